/*
 * A Windows Forms screen that searches orders through an Api service, shows the matches in a grid,
 * and reprints the selected order as a receipt or as barcode labels. A search fills the DataTable
 * dt behind the grid. Selecting a row sets folioActivo, which the two print buttons read. Each
 * print first reloads that order into documento through loadFolioActivo and cargarDocumento. It
 * then builds a byte stream, either the receipt in ImprimirVista or the label pairs in
 * ImprimirEtiquetas, and hands it to Print, which sends it raw through the Windows spooler. A
 * right-click menu and a double-click open the order for editing or void it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// A single form that holds the search filters, result grid, printer choices and the last
    /// loaded order as instance state.
    /// </summary>
    public class BuscarPedido : Form
    {
        /// <summary>
        /// Designer-created controls. Their positions, texts and event wiring are set in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.DataGridView resultados;
        private System.Windows.Forms.Button btnLimpiar;
        private System.Windows.Forms.Button btnCrear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelrz;
        private System.Windows.Forms.TextBox inputRz;
        private System.Windows.Forms.MaskedTextBox inputRut;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox inputPedido;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox inputFactura;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPedido;
        private System.Windows.Forms.GroupBox gbp1;
        private System.Windows.Forms.Button btnEtiquetas;
        private System.Windows.Forms.ComboBox printboxPedido;
        private System.Windows.Forms.ComboBox printboxEtiqueta;
        private System.Windows.Forms.Label labelPedido;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// Backing table for the grid. buscar clears and refills it, and Resultados_RowStateChanged
        /// uses its row count to show or hide the reprint group.
        /// </summary>
        private DataTable dt = new DataTable();
        /// <summary>
        /// Used for every server call and also for error messages through service.err.
        /// </summary>
        private Api service = new Api();

        /// <summary>
        /// Replaced by cargarDocumento on each successful print request; ImprimirVista and
        /// BtnEtiquetas_Click read it afterwards.
        /// </summary>
        private Documento documento = new Documento();
        /// <summary>
        /// Folio of the row whose state last changed, or empty when none; both print buttons refuse
        /// to work while it is empty.
        /// </summary>
        public string folioActivo = "";

        private System.ComponentModel.IContainer components = null;

        public BuscarPedido()
        {
            InitializeComponent();
            // Lets the form's KeyUp handler see F5, F9 and Escape even while a child control such
            // as the grid or a text box has focus.
            KeyPreview = true;
        }

        private void BuscarPedido_Load(object sender, EventArgs e)
        {
            GridBinding.Follow(resultados, dt);
            resultados.DataSource = dt;

            // The columns are added after the grid is bound, and the index-based width, sort and
            // alignment settings below rely on this order; column 2 (Pedido) is the folio that
            // other handlers read by index.
            dt.Columns.Add("RUT", typeof(string));
            dt.Columns.Add("Nombre/Razón Social", typeof(string));
            dt.Columns.Add("Pedido", typeof(string));
            dt.Columns.Add("Factura", typeof(string));
            dt.Columns.Add("Ingreso", typeof(string));
            dt.Columns.Add("Vencimiento", typeof(string));
            dt.Columns.Add("Bodega", typeof(string));
            dt.Columns.Add("Monto", typeof(string));
            dt.Columns.Add("Estado", typeof(string));

            resultados.Columns[0].Width = 85;
            resultados.Columns[1].Width = 290;
            resultados.Columns[2].Width = 90;
            resultados.Columns[3].Width = 90;
            resultados.Columns[4].Width = 110;
            resultados.Columns[5].Width = 110;
            resultados.Columns[6].Width = 110;
            resultados.Columns[7].Width = 80;
            resultados.Columns[8].Width = 65;

            resultados.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            // Only the Pedido column can be sorted by clicking its header.
            resultados.Columns[2].SortMode = DataGridViewColumnSortMode.Automatic;
            resultados.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.Columns[7].SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.Columns[8].SortMode = DataGridViewColumnSortMode.NotSortable;

            resultados.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            resultados.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            resultados.ReadOnly = true;
            resultados.RowHeadersVisible = false;
            resultados.AllowUserToOrderColumns = true;
            resultados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            resultados.AllowUserToResizeRows = false;
            resultados.AllowUserToResizeColumns = true;
            resultados.AllowUserToAddRows = false;
            resultados.AllowUserToDeleteRows = false;
            resultados.MultiSelect = false;

            inputFactura.Select();

            // PRINT
            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * from Win32_Printer");
            String selprint = "";
            // Any failure reading the saved setting leaves the name empty, so no receipt printer
            // is preselected.
            try
            {
                selprint = Properties.Settings.Default.printer.ToString();
            }
            catch (Exception ex)
            {
            }

            String selprintetiqueta = "";
            try
            {
                selprintetiqueta = Properties.Settings.Default.etiqueta.ToString();
            }
            catch (Exception ex)
            {
            }

            // i counts only the printers actually added, so it matches their index in both combo
            // boxes; skipped printers do not advance it.
            int i = 0;
            foreach (ManagementObject mo in mos.Get())
            {
                object printerName = mo.GetPropertyValue("Name");
                object status = mo.GetPropertyValue("Status");

                // Printers whose WMI Status contains "Degraded" are left out of both lists.
                if (!status.ToString().Contains("Degraded"))
                {
                    printboxPedido.Items.Add(printerName.ToString());
                    printboxEtiqueta.Items.Add(printerName.ToString());
                    // The saved name is matched case-insensitively. If nothing matches, the
                    // drop-down list stays unselected and its Text is empty, which the print
                    // buttons then reject.
                    if (selprint.Equals(printerName.ToString(), StringComparison.InvariantCultureIgnoreCase)) { this.printboxPedido.SelectedIndex = i; }
                    if (selprintetiqueta.Equals(printerName.ToString(), StringComparison.InvariantCultureIgnoreCase)) { this.printboxEtiqueta.SelectedIndex = i; }
                    i++;
                }
            }
        }

        /// <summary>
        /// Sends the four filter fields as typed to consultarPedidos and expects a JSON array, one
        /// element per order. The RUT field's Text includes prompt characters but not mask
        /// literals.
        /// </summary>
        private void buscar()
        {
            JArray jdata = (JArray)JsonConvert.DeserializeObject(
           service.consultarPedidos(inputRut.Text, inputRz.Text, inputPedido.Text, inputFactura.Text));

            // Old rows are removed before the new ones are added, so an empty response leaves an
            // empty grid.
            dt.Rows.Clear();

            int i = 0;

            foreach (JToken json in jdata)
            {
                // Fields are mapped in column order; Vencimiento is always blank and Bodega always
                // "TIENDA". The total is read as an integer and grouped with the current culture's
                // separator, e.g. 125000 as 125,000 or 125.000.
                dt.Rows.Add(json["customerCode"].ToString(),
                            json["customerName"].ToString(),
                            json["folio"].ToString(),
                            json["comment"].ToString(),
                            json["created_at_es"].ToString(),
                            "",
                            "TIENDA",
                            json["total"].Value<int>().ToString("N0"),
                            json["status_name"].ToString()
                            );

                i++;
            }

            // i is the number of rows added. With results, the first row is selected and focus
            // moves to the grid, which also sets folioActivo through RowStateChanged.
            if (i == 0)
            {
                service.err("Sin resultados");
            }
            else
            {
                resultados.ClearSelection();
                resultados.Rows[0].Selected = true;
                resultados.Rows[0].Cells[0].Selected = true;
                resultados.Focus();
            }
        }

        private void InputRut_KeyUp(object sender, KeyEventArgs e)
        {
            // After Backspace, an underscore is prepended so the text moves one place right, the
            // reverse of the shift done in InputRut_KeyPress, and the caret goes back past the
            // end.
            if (e.KeyCode == Keys.Back)
            {
                this.inputRut.Text = "_" + this.inputRut.Text;
                this.inputRut.SelectionStart = this.inputRut.Mask.Length + 1;
            }
        }

        /// <summary>
        /// Wired to btnLimpiar and reached by F5. It resets the table, hides the reprint group,
        /// forgets the active folio, empties all filters and returns focus to the invoice field.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            dt.Rows.Clear();
            gbp1.Visible = false;
            folioActivo = "";
            this.inputRz.Text = "";
            this.inputRut.Text = "";
            this.inputPedido.Text = "";
            this.inputFactura.Text = "";
            this.inputFactura.Focus();
        }

        private void Resultados_KeyUp(object sender, KeyEventArgs e)
        {
            if (resultados.SelectedRows.Count == 0) {
                return;
            }

            // Key presses on a grid with a selection are suppressed here, after their KeyDown
            // handling.
            e.SuppressKeyPress = true;

            if (e.KeyCode == Keys.Return)
            {
            }
        }

        /// <summary>
        /// Shortcuts go through PerformClick so they run the same handlers as the buttons: F5
        /// clears and F9 opens a new order form.
        /// </summary>
        private void BuscarPedido_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                btnLimpiar.PerformClick();
            }
            else if (e.KeyCode == Keys.F9)
            {
                btnCrear.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void seleccionar(String code)
        {
        }

        private void Resultados_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is marked handled so the grid does not move its selection down a row.
            if (e.KeyData == Keys.Return) { e.Handled = true; }
        }

        private void BtnCrear_Click(object sender, EventArgs e)
        {
            // Opens a new order form without blocking this one.
            new Pedido().Show();
        }

        private void InputRut_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace and Enter are left to their own handlers.
            if (e.KeyChar == (char)Keys.Back || e.KeyChar == (char)Keys.Enter) { return; };
            // Digits enter from the right. The typed character is appended and the first character
            // dropped, so with the empty prompt "_________" typing 1 then 2 gives "________1" and
            // then "_______12".
            String p = this.inputRut.Text + e.KeyChar.ToString();
            this.inputRut.Text = p.Substring(1, p.Length - 1);
            // The caret is put past the end of the 12-character mask so the next key again lands
            // at the right edge.
            this.inputRut.SelectionStart = this.inputRut.Mask.Length + 1;
        }

        private void InputRut_Click(object sender, EventArgs e)
        {
            this.inputRut.SelectionStart = this.inputRut.Mask.Length + 1;
            this.inputRut.SelectAll();
            this.inputRut.Focus();
        }

        private void Button1_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        private void InputRut_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {
        }

        private void BtnImprimir_Click(object sender, EventArgs e)
        {
            // Reads column 0 (RUT) of the row holding the first selected cell and returns when
            // nothing is selected.
            if (resultados.SelectedCells.Count <= 0) { return; }

            using (var panel = new EditorOT(System.Convert.ToString(resultados.Rows[resultados.SelectedCells[0].RowIndex].Cells[0].Value), "REPRINT"))
            {
            }
        }

        /// <summary>
        /// Enter in any of the four filter boxes runs the search; this handler and the three below
        /// are identical. Handled and SuppressKeyPress stop the key from reaching the control.
        /// </summary>
        private void InputRut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) { return; };
            buscar();
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        private void InputFactura_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) { return; };
            buscar();
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        private void InputPedido_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) { return; };
            buscar();
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        private void InputRz_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) { return; };
            buscar();
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// This fires on every row state change, including changes during the grid's own rebinding.
        /// The folio is read from column 2 of the event's grid row, which a sorted grid shows in
        /// another order than the bound table.
        /// </summary>
        private void Resultados_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // The reprint group is shown only while the table has rows, and labelPedido shows the
            // folio that the print buttons will use.
            if (dt.Rows.Count > 0)
            {
                folioActivo = e.Row.Cells[2].Value.ToString();
                labelPedido.Text = folioActivo;
                gbp1.Visible = true;
            }
            else {
                gbp1.Visible = false;
            }
        }

        private void BtnPedido_Click(object sender, EventArgs e)
        {
            // The chosen printer is stored in user settings before validation, so an empty choice
            // is saved too.
            Properties.Settings.Default.printer = this.printboxPedido.Text;
            Properties.Settings.Default.Save();

            if (folioActivo.Equals("") || Properties.Settings.Default.printer.Equals(""))
            {
                service.err("Seleccione pedido e impresora");
            }
            else {
                if (folioActivo.Equals("")) { return; }

                // The order is reloaded from the service before printing, so the receipt reflects
                // its current server state; an order that does not load is not printed.
                if (!loadFolioActivo()) { return; }
                
                // ImprimirVista reads the documento just reloaded and sends the bytes to the
                // printer shown in the combo box.
                Print(this.printboxPedido.Text, ImprimirVista());
            }
        }

        /// <summary>
        /// If the service returns an "error" key, the message is shown, documento is left
        /// unchanged and false is returned.
        /// </summary>
        private bool loadFolioActivo()
        {
            // consultarPedido returns a single JSON object for the folio; on success it is passed
            // to cargarDocumento, which replaces documento.
            JObject jdata = (JObject)JsonConvert.DeserializeObject(service.consultarPedido(folioActivo));

            if (jdata.ContainsKey("error"))
            {
                service.err(jdata["error"].ToString());
                return false;
            }
            else
            {
                cargarDocumento(jdata);
                return true;
            }
        }

        private void cargarDocumento(JObject data)
        {
            // A fresh Documento is built each time, so nothing carries over from an order loaded
            // earlier. Each key is read directly. A missing key yields null from the JObject
            // indexer, and the call made on it throws.
            documento = new Documento();
            documento.folio = data["folio"].ToString();
            documento.sellercode = data["sellercode"].ToString();
            documento.sellername = data["sellername"].ToString();
            documento.type = data["type"].Value<int>();
            documento.subtype = data["subtype"].Value<int>();
            documento.Subtotal = data["subtotal"].Value<int>();
            documento.Descuento = data["discounts"].Value<int>();
            documento.Porcentaje = data["porc"].Value<double>();
            documento.tipoDescuento = data["discountType"].Value<int>();
            documento.Total = data["total"].Value<int>();
            documento.Impuestos = data["tax"].Value<int>();
            documento.Neto = data["neto"].Value<int>();
            documento.id = data["id"].ToString();

            documento.Lineas.Clear();

            documento.customerCode = data["customerCode"].ToString();

            documento.customerName = data["customerName"].ToString();
            documento.customerAddress = data["customerAddress"].ToString();
            documento.customerCounty = data["customerCounty"].ToString();
            documento.customerCity = data["customerCity"].ToString();
            documento.customerEmail = data["customerEmail"].ToString();
            documento.customerPhone = data["customerPhone"].ToString();
            documento.customerCellphone = data["customerCellphone"].ToString();
            documento.customerActivity = data["customerActivity"].ToString();
            documento.customerContact = data["customerContact"].ToString();
            documento.comment = data["comment"].ToString();

            documento.closed = data["closed"].Value<int>();
            documento.ot = data["ot"].Value<int>();

            // The lines value is parsed again from its string form. LineNo counts from 0 in server
            // order. Price comes from "price" and is used on the receipt; salePrice comes from
            // "current_price" and is used on labels.
            JArray array = JArray.Parse(data["lines"].ToString());

            int lineNo = 0;
            foreach (JToken json in array)
            {
                documento.addLinea(new Linea
                {
                    Qty = json["quantity"].Value<int>(),
                    Code = json["code"].ToString(),
                    Description = json["description"].ToString(),
                    Total = json["total"].Value<int>(),
                    Price = json["price"].Value<int>(),
                    salePrice = json["current_price"].Value<int>(),
                    descuentoValor = json["discount"].Value<int>(),
                    descuentoPorcentaje = json["porc"].Value<double>(),
                    LineNo = lineNo++,
                });
            }
            if (documento.closed == 1)
            {
            }
        }

        public byte[] ImprimirVista()
        {
            // The whole receipt is built in memory and returned as one byte array for Print.
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                // The ESC @ printer-initialize sequence is written before and again after the
                // PosExt.AbrirCaja call.
                bw.Write((char)0x1B);
                bw.Write((char)0x40);
                PosExt.AbrirCaja(bw);

                bw.Write((char)0x1B);
                bw.Write((char)0x40);

                // The date printed is the moment of reprinting, not the order's creation date.
                PosExt.SendText(bw, "FECHA INGRESO: " + DateTime.Now.ToString("dd'/'MM'/'yyyy HH:mm"));
                PosExt.SendText(bw, "PROVEEDOR: " + documento.customerCode);
                PosExt.SendText(bw, "RAZON SOCIAL: "+ documento.customerName);
                PosExt.SendText(bw, "FACTURA: " + documento.comment);
                PosExt.FeedLines(bw, 1);
                PosExt.SendText(bw, "=======================================");
                PosExt.Centrar(bw);
                PosExt.SendText(bw, "PEDIDO " + documento.folio.Trim());
                PosExt.Izquierda(bw);
                PosExt.SendText(bw, "=======================================");
                PosExt.FeedLines(bw, 1);

                foreach (Linea productoLinea in documento.getLineas())
                {
                    String descripcion = productoLinea.Description;
                    // Descriptions longer than 30 characters are cut to 30.
                    if(descripcion.Length > 30) { descripcion = descripcion.Substring(0, 30); }
                    double precio = productoLinea.Price;
                    double cantidad = productoLinea.Qty;
                    // The line total is recomputed as Qty × Price and does not use the server's
                    // line Total. Example: 3 units at 1500 print 4,500.
                    double total = productoLinea.Qty * productoLinea.Price;

                    PosExt.SendText(bw, descripcion, 1);

                    // Example with code A12, 3 units at 1500: "[A12]" padded to 9, plus " 3 x
                    // 1,500", is 19 characters. PadRight(13) therefore adds nothing, and the total
                    // follows as "$ " with 4,500 right-aligned in 10.
                    PosExt.SendText(bw, (("[" + productoLinea.Code + "]").PadRight(9) + " " + cantidad.ToString() + " x " + precio.ToString("N0")).PadRight(13,' ')+ "$ " + total.ToString("N0").PadLeft(10, ' '));

                }

                PosExt.FeedLines(bw, 2);
                PosExt.SendText(bw, "-------------------------------");

                // IVA is computed here as 19% of documento.Neto, rounded to whole pesos, and
                // added to it. Example: Neto 10000 gives IVA 1900 and Total 11900.
                double Iva = Math.Round((documento.Neto * (19.0 / 100.0)), 0);
                double Tot = (documento.Neto + Iva);

                // Labels are padded to 18 characters and amounts right-aligned in 12, so the three
                // totals line up in one column.
                PosExt.SendText(bw, "Neto:".PadRight(18, ' ') + "$ " + documento.Neto.ToString("N0").PadLeft(12,' '));
                PosExt.SendText(bw, "IVA:".PadRight(18, ' ') + "$ " + Iva.ToString("N0").PadLeft(12, ' '));
                PosExt.SendText(bw, "Total:".PadRight(18, ' ') + "$ " + Tot.ToString("N0").PadLeft(12,' '));

                PosExt.NormalFont(bw, "", true);
                PosExt.Izquierda(bw);
                PosExt.Finish(bw);
                PosExt.Cortar(bw);
                // Flushing the writer before ToArray makes sure all buffered bytes are in the
                // stream.
                bw.Flush();
                return ms.ToArray();

            }
        }

        /// <summary>
        /// Sends the bytes unchanged to the named printer through the Windows spooler. The "RAW"
        /// data type makes the spooler pass them straight to the device. The steps run in order:
        /// open, start document, start page, write, end page, end document, close.
        /// </summary>
        public void Print(string printerName, byte[] document)
        {
            NativeMethods.DOC_INFO_1 di = new NativeMethods.DOC_INFO_1();
            di.pDataType = "RAW";
            di.pDocName = "POS";

            IntPtr hPrinter = IntPtr.Zero;
            // A parameterless Win32Exception picks up the last Win32 error. Nothing has been
            // allocated yet, so nothing needs releasing.
            if (NativeMethods.OpenPrinter(printerName.Normalize(), out hPrinter, IntPtr.Zero) == false) { throw new Win32Exception(); };
            // On a failed start the printer is closed before the error, read first, goes up.
            if (NativeMethods.StartDocPrinter(hPrinter, 1, di) == false) { var error = new Win32Exception(); NativeMethods.ClosePrinter(hPrinter); throw error; };
            // WritePrinter takes a pointer, so the managed array is copied into unmanaged memory,
            // which is freed on both the failure and success paths.
            IntPtr pBytes = Marshal.AllocCoTaskMem(document.Length);
            Marshal.Copy(document, 0, pBytes, document.Length);

            if (NativeMethods.StartPagePrinter(hPrinter) == false)
            {
                var error = new Win32Exception();
                Marshal.FreeCoTaskMem(pBytes);
                NativeMethods.EndDocPrinter(hPrinter);
                NativeMethods.ClosePrinter(hPrinter);
                throw error;
            };
            int dwWritten;
            NativeMethods.WritePrinter(hPrinter, pBytes, document.Length, out dwWritten);
            // The page is ended before the document, and the handle is closed last.
            NativeMethods.EndPagePrinter(hPrinter);
            Marshal.FreeCoTaskMem(pBytes);
            NativeMethods.EndDocPrinter(hPrinter);

            NativeMethods.ClosePrinter(hPrinter);
        }

        private void Gbp1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the order-editing form for the given folio without blocking this form.
        /// </summary>
        private void modificarPedido(string folio)
        {
            new Pedido(folio).Show();
        }

        private void Resultados_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index below 0 is the header row, which is ignored; otherwise the folio in
            // column 2 of the clicked row is opened.
            if (e.RowIndex < 0) { return; }
            modificarPedido(resultados.Rows[e.RowIndex].Cells[2].Value.ToString());
        }

        private void modificarPedidoContext(object sender, EventArgs e)
        {
            // Relies on Resultados_MouseClick having selected the right-clicked row before the
            // menu was shown.
            modificarPedido(resultados.SelectedRows[0].Cells[2].Value.ToString());
        }
        private void anularPedidoContext(object sender, EventArgs e)
        {
            anularPedido(resultados.SelectedRows[0].Cells[2].Value.ToString());
        }

        /// <summary>
        /// Asks for confirmation, then voids the order on the server. On success it reruns buscar
        /// with the current filters so the grid shows the new state; on an "error" key the message
        /// is shown and the grid is left as it was.
        /// </summary>
        public void anularPedido(String pedido)
        {
            DialogResult dialogResult = MessageBox.Show("Va a anular el ingreso, se van a reversar las cantidades", 
                                                        "Seguro?", 
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Information);
            if (dialogResult == DialogResult.Yes)
            {
                JObject jdata = (JObject)JsonConvert.DeserializeObject(service.anularPedido(pedido));
                if (jdata.ContainsKey("error"))
                {
                    service.err(jdata["error"].ToString());
                }
                else
                {
                    buscar();
                    MessageBox.Show("Anulado con éxito", "Anulación", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
        }

        /// <summary>
        /// The edit and void items are added only when the right-click lands on a data row, which
        /// it selects, since they act on the selected row. A click elsewhere shows an empty menu.
        /// </summary>
        private void Resultados_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                System.Windows.Forms.ContextMenu menu = new System.Windows.Forms.ContextMenu();
                if (resultados.HitTest(e.X, e.Y).RowIndex >= 0)
                {
                    resultados.ClearSelection();
                    // HitTest is called again with the same coordinates, so it gives the same row
                    // that passed the check above.
                    resultados.Rows[resultados.HitTest(e.X, e.Y).RowIndex].Selected = true;
                    menu.MenuItems.Add("Modificar el pedido", new EventHandler(modificarPedidoContext));
                    menu.MenuItems.Add("-");
                    menu.MenuItems.Add("Anular el pedido", new EventHandler(anularPedidoContext));
                }
                menu.Show(resultados, new Point(e.X, e.Y));
            }
        }

        private void BtnEtiquetas_Click(object sender, EventArgs e)
        {
            // Set to 1 while a label is held waiting for its partner and to 0 once a pair is
            // printed.
            int etiquetaPendiente = 0;

            // The label printer choice is saved before validation, just like the receipt printer
            // in BtnPedido_Click.
            Properties.Settings.Default.etiqueta = this.printboxEtiqueta.Text;
            Properties.Settings.Default.Save();

            if (folioActivo.Equals("") || Properties.Settings.Default.etiqueta.Equals(""))
            {
                service.err("Seleccione pedido e impresora");
            }
            else
            {
                if (folioActivo.Equals("")) { return; }

                if (!loadFolioActivo()) { return; }

                int i = 0;
                string code1 = "";
                string desc1a = "";
                string desc1b = "";
                string price1 = "";


                // Labels are printed two per strip. Each unit of quantity is one label, so a line
                // with Qty 3 gives three labels. Even positions of the running counter are held in
                // code1/desc1a/desc1b/price1, and odd positions send the held label together with
                // the current one in a single job.
                foreach (Linea productoLinea in documento.getLineas())
                {
                    // An uppercase Ñ is replaced by N in the loaded line itself before the
                    // description is split.
                    productoLinea.Description = productoLinea.Description.Replace("Ñ", "N");
                    // A line with Qty 0 or less produces no labels, and an order without lines
                    // prints nothing.
                    for(int cant = 0; cant < productoLinea.Qty; cant++)
                    {
                        // Example: line A with Qty 2, then line B with Qty 1. i=0 holds A, i=1
                        // prints A and A together, and i=2 holds B, which the block after the loop
                        // prints alone.
                        if (i % 2 != 0)
                        {
                            var code = productoLinea.Code;
                            string desc2a;
                            string desc2b;
                            // The first 24 characters go on the first text row and at most the
                            // next 22 on the second; the rest is dropped. A 50-character
                            // description gives characters 0–23 and 24–45, and 46–49 are lost.
                            if (productoLinea.Description.Length > 24)
                            {
                                desc2a = productoLinea.Description.Substring(0, 24);
                                int l = productoLinea.Description.Length - 24;
                                if (l > 22) { l = 22; }
                                desc2b = productoLinea.Description.Substring(24, l);
                            }
                            else
                            {
                                desc2a = productoLinea.Description;
                                desc2b = "";
                            }
                            // Labels show the current sale price, not the order price used on the
                            // receipt.
                            string price = productoLinea.salePrice.ToString();
                            Print(this.printboxEtiqueta.Text, ImprimirEtiquetas(code1, code, desc1a, desc1b, desc2a, desc2b, price1, price));
                            etiquetaPendiente = 0;
                        }
                        else
                        {
                            code1 = productoLinea.Code;
                            if (productoLinea.Description.Length > 24)
                            {
                                desc1a = productoLinea.Description.Substring(0, 24);
                                int l = productoLinea.Description.Length - 24;
                                if (l > 22) { l = 22; }
                                desc1b = productoLinea.Description.Substring(24, l);
                            }
                            else
                            {
                                desc1a = productoLinea.Description;
                                desc1b = "";
                            }
                            price1 = productoLinea.salePrice.ToString();
                            etiquetaPendiente = 1;
                        }
                        i++;
                    }
                    
                }

                // After the loop, etiquetaPendiente is 1 when a label is still held without a partner.
                // That label is printed alone, with filler text and price "0" in the second slot.
                if (etiquetaPendiente == 1)
                {
                    Print(this.printboxEtiqueta.Text, ImprimirEtiquetas(code1, "", desc1a, desc1b, "xxxxx","xxxxx", price1, "0"));
                }
            }
        }

        /// <summary>
        /// Builds one label job holding two labels side by side. The left label's fields sit at x
        /// 13–259 and the right one's at x 440–713 on an 823-dot-wide strip. The StreamWriter
        /// writes the text in UTF-8.
        /// </summary>
        public byte[] ImprimirEtiquetas(String code1, String code2, String desc1a, String desc1b, String desc2a, String desc2b, String price1, String price2)
        {
            using (var ms = new MemoryStream())
            using (var bw = new StreamWriter(ms))
            {
                string separador1 = ";";
                string separador2 = ";";
                // A code shorter than 4 characters gets ":" after ">" in its barcode data, and
                // longer ones get ";". For example A12 uses ":" and A123 uses ";"; the empty
                // second code of a lone label also uses ":".
                if(code1.Length <4) { separador1 = ":"; }
                if(code2.Length <4) { separador2 = ":"; }

                bw.Write("" + (char)0x10 + "^XA"); // Inicio
                bw.Write("" + (char)0x10 + "^MMT");
                bw.Write("" + (char)0x10 + "^PW823"); // Width
                bw.Write("" + (char)0x10 + "^LL0240"); // Length
                bw.Write("" + (char)0x10 + "^LS0");
                bw.Write("" + (char)0x10 + "^BY3, 3, 52 ^FT13, 236 ^BCN,, N, N");
                bw.Write("" + (char)0x10 + "^FD>" + separador1 + code1.ToUpper() + "^FS");
                bw.Write("" + (char)0x10 + "^FT31,98^A0N,28,28 ^FH\\^FD" + desc1a.ToUpper() + "^FS");
                bw.Write("" + (char)0x10 + "^FT31,132^A0N,28,28 ^FH\\^FD" + desc1b.ToUpper() + "^FS");
                bw.Write("" + (char)0x10 + "^FT259,224^A0N,45,45 ^FH\\^FD" + code1.ToUpper() + " ^FS");
                // Both prices are parsed back to integers for grouping, so each must be an integer
                // string. The salePrice text and the "0" passed for a lone label are. A lone
                // label's second slot prints "$ 0".
                int p1 = Convert.ToInt32(price1);
                bw.Write("" + (char)0x10 + "^FT13,183^A0N,56,55 ^FH\\^FD$ " + p1.ToString("N0") + "^FS");
                bw.Write("" + (char)0x10 + "^BY3,3,52^FT457,236 ^BCN,,N,N");
                bw.Write("" + (char)0x10 + "^FD>" + separador2 + code2.ToUpper() + "^FS");
                bw.Write("" + (char)0x10 + "^FT440,98^A0N,28,28 ^FH\\^FD" + desc2a.ToUpper() + "^FS");
                bw.Write("" + (char)0x10 + "^FT440,132^A0N,28,28 ^FH\\^FD" + desc2b.ToUpper() + "^FS");
                bw.Write("" + (char)0x10 + "^FT713,224^A0N,45,45 ^FH\\^FD" + code2.ToUpper() + " ^FS");
                p1 = Convert.ToInt32(price2);
                bw.Write("" + (char)0x10 + "^FT440,183^A0N,56,55 ^FH\\^FD$ " + p1.ToString("N0") + "^FS");
                bw.Write("" + (char)0x10 + "^PQ1,0,1,Y^XZ");

                bw.Flush();

                return ms.ToArray();

            }
        }

        /// <summary>
        /// Standard form disposal: the component container is released when present, then the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires the events. Limpiar calls Button1_Click, Cerrar calls
        /// Button1_Click_1, and the grid gets its click, key and row-state handlers. The RUT box
        /// uses mask "99.999.999-A" with prompt characters included in Text, and the reprint group
        /// starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuscarPedido));
            this.resultados = new System.Windows.Forms.DataGridView();
            this.btnLimpiar = new System.Windows.Forms.Button();
            this.btnCrear = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelrz = new System.Windows.Forms.Label();
            this.inputRz = new System.Windows.Forms.TextBox();
            this.inputRut = new System.Windows.Forms.MaskedTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.inputPedido = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.inputFactura = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPedido = new System.Windows.Forms.Button();
            this.gbp1 = new System.Windows.Forms.GroupBox();
            this.labelPedido = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.printboxEtiqueta = new System.Windows.Forms.ComboBox();
            this.printboxPedido = new System.Windows.Forms.ComboBox();
            this.btnEtiquetas = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.resultados)).BeginInit();
            this.gbp1.SuspendLayout();
            this.SuspendLayout();
            // 
            // resultados
            // 
            this.resultados.BackgroundColor = System.Drawing.Color.White;
            this.resultados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.resultados.Location = new System.Drawing.Point(16, 88);
            this.resultados.Name = "resultados";
            this.resultados.Size = new System.Drawing.Size(1084, 340);
            this.resultados.TabIndex = 0;
            this.resultados.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Resultados_CellDoubleClick);
            this.resultados.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.Resultados_RowStateChanged);
            this.resultados.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Resultados_KeyDown);
            this.resultados.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Resultados_KeyUp);
            this.resultados.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Resultados_MouseClick);
            // 
            // btnLimpiar
            // 
            this.btnLimpiar.Location = new System.Drawing.Point(751, 472);
            this.btnLimpiar.Name = "btnLimpiar";
            this.btnLimpiar.Size = new System.Drawing.Size(124, 40);
            this.btnLimpiar.TabIndex = 2;
            this.btnLimpiar.Text = "Limpiar Búsqueda (F5)";
            this.btnLimpiar.UseVisualStyleBackColor = true;
            this.btnLimpiar.Click += new System.EventHandler(this.Button1_Click);
            // 
            // btnCrear
            // 
            this.btnCrear.Location = new System.Drawing.Point(881, 472);
            this.btnCrear.Name = "btnCrear";
            this.btnCrear.Size = new System.Drawing.Size(106, 40);
            this.btnCrear.TabIndex = 3;
            this.btnCrear.Text = "Nueva factura (F9)";
            this.btnCrear.UseVisualStyleBackColor = true;
            this.btnCrear.Click += new System.EventHandler(this.BtnCrear_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "RUT Proveedor";
            // 
            // labelrz
            // 
            this.labelrz.AutoSize = true;
            this.labelrz.Location = new System.Drawing.Point(14, 58);
            this.labelrz.Name = "labelrz";
            this.labelrz.Size = new System.Drawing.Size(112, 13);
            this.labelrz.TabIndex = 5;
            this.labelrz.Text = "Nombre/Razon Social";
            // 
            // inputRz
            // 
            this.inputRz.Location = new System.Drawing.Point(132, 55);
            this.inputRz.Name = "inputRz";
            this.inputRz.Size = new System.Drawing.Size(275, 20);
            this.inputRz.TabIndex = 6;
            this.inputRz.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputRz_KeyDown);
            // 
            // inputRut
            // 
            this.inputRut.Location = new System.Drawing.Point(132, 29);
            this.inputRut.Mask = "99.999.999-A";
            this.inputRut.Name = "inputRut";
            this.inputRut.Size = new System.Drawing.Size(161, 20);
            this.inputRut.TabIndex = 7;
            this.inputRut.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePrompt;
            this.inputRut.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.InputRut_MaskInputRejected);
            this.inputRut.Click += new System.EventHandler(this.InputRut_Click);
            this.inputRut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputRut_KeyDown);
            this.inputRut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputRut_KeyPress);
            this.inputRut.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputRut_KeyUp);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(993, 471);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(106, 40);
            this.button1.TabIndex = 11;
            this.button1.Text = "Cerrar (ESC)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1_Click_1);
            // 
            // inputPedido
            // 
            this.inputPedido.Location = new System.Drawing.Point(601, 55);
            this.inputPedido.Name = "inputPedido";
            this.inputPedido.Size = new System.Drawing.Size(106, 20);
            this.inputPedido.TabIndex = 13;
            this.inputPedido.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputPedido_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(528, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Num. Pedido";
            // 
            // inputFactura
            // 
            this.inputFactura.Location = new System.Drawing.Point(601, 29);
            this.inputFactura.Name = "inputFactura";
            this.inputFactura.Size = new System.Drawing.Size(106, 20);
            this.inputFactura.TabIndex = 15;
            this.inputFactura.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputFactura_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(528, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Num. Factura";
            // 
            // btnPedido
            // 
            this.btnPedido.Location = new System.Drawing.Point(275, 50);
            this.btnPedido.Name = "btnPedido";
            this.btnPedido.Size = new System.Drawing.Size(88, 23);
            this.btnPedido.TabIndex = 17;
            this.btnPedido.Text = "PEDIDO";
            this.btnPedido.UseVisualStyleBackColor = true;
            this.btnPedido.Click += new System.EventHandler(this.BtnPedido_Click);
            // 
            // gbp1
            // 
            this.gbp1.Controls.Add(this.labelPedido);
            this.gbp1.Controls.Add(this.label4);
            this.gbp1.Controls.Add(this.printboxEtiqueta);
            this.gbp1.Controls.Add(this.printboxPedido);
            this.gbp1.Controls.Add(this.btnEtiquetas);
            this.gbp1.Controls.Add(this.btnPedido);
            this.gbp1.Location = new System.Drawing.Point(16, 439);
            this.gbp1.Name = "gbp1";
            this.gbp1.Size = new System.Drawing.Size(580, 79);
            this.gbp1.TabIndex = 18;
            this.gbp1.TabStop = false;
            this.gbp1.Text = "Reimprimir";
            this.gbp1.Visible = false;
            this.gbp1.Enter += new System.EventHandler(this.Gbp1_Enter);
            // 
            // labelPedido
            // 
            this.labelPedido.AutoSize = true;
            this.labelPedido.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPedido.Location = new System.Drawing.Point(7, 50);
            this.labelPedido.Name = "labelPedido";
            this.labelPedido.Size = new System.Drawing.Size(84, 20);
            this.labelPedido.TabIndex = 22;
            this.labelPedido.Text = "# 000000";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(99, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Impresoras";
            // 
            // printboxEtiqueta
            // 
            this.printboxEtiqueta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printboxEtiqueta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.printboxEtiqueta.FormattingEnabled = true;
            this.printboxEtiqueta.Location = new System.Drawing.Point(369, 19);
            this.printboxEtiqueta.Name = "printboxEtiqueta";
            this.printboxEtiqueta.Size = new System.Drawing.Size(205, 24);
            this.printboxEtiqueta.TabIndex = 20;
            // 
            // printboxPedido
            // 
            this.printboxPedido.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printboxPedido.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.printboxPedido.FormattingEnabled = true;
            this.printboxPedido.Location = new System.Drawing.Point(163, 19);
            this.printboxPedido.Name = "printboxPedido";
            this.printboxPedido.Size = new System.Drawing.Size(200, 24);
            this.printboxPedido.TabIndex = 19;
            // 
            // btnEtiquetas
            // 
            this.btnEtiquetas.Location = new System.Drawing.Point(486, 50);
            this.btnEtiquetas.Name = "btnEtiquetas";
            this.btnEtiquetas.Size = new System.Drawing.Size(88, 23);
            this.btnEtiquetas.TabIndex = 18;
            this.btnEtiquetas.Text = "ETIQUETAS";
            this.btnEtiquetas.UseVisualStyleBackColor = true;
            this.btnEtiquetas.Click += new System.EventHandler(this.BtnEtiquetas_Click);
            // 
            // BuscarPedido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1112, 524);
            this.Controls.Add(this.gbp1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.inputFactura);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.inputPedido);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.inputRut);
            this.Controls.Add(this.inputRz);
            this.Controls.Add(this.labelrz);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCrear);
            this.Controls.Add(this.btnLimpiar);
            this.Controls.Add(this.resultados);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BuscarPedido";
            this.Text = " ";
            this.Load += new System.EventHandler(this.BuscarPedido_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BuscarPedido_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.resultados)).EndInit();
            this.gbp1.ResumeLayout(false);
            this.gbp1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
