/*
 * Builds a return of goods line by line and saves it as one document through the Api service. The
 * cashier may first load a closed sale by folio. That sets the customer and reference and limits
 * codes to that sale's lines at the price paid. entrycode adds each code to the devolucion table
 * shown in the grid, merging repeats, and procesar copies the table into documento, saves it,
 * shows and prints the voucher, then closes the form. Voiding a voucher is a separate call that
 * uses only the typed code.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// A customer's return of goods (document type 14, stock in). Saving gives the "DV" + 6
    /// characters voucher, worth the sum of the lines, that Cotizador redeems; it is shown and
    /// printed. A voucher can also be voided by its code.
    /// </summary>
    public partial class Devoluciones : Form
    {
        /// <summary>
        /// The grid's rows, with columns for code, description, quantity, unit price and line
        /// total. It is the only source of lines when the document is saved.
        /// </summary>
        DataTable devolucion = new DataTable();
        private Api service = new Api();
        /// <summary>
        /// Keeps the customer and sale reference from cargarVenta until procesar. Its lines are
        /// rebuilt from the table only when saving.
        /// </summary>
        Documento documento = new Documento();
        /// <summary>
        /// Lines of the sale being returned; null when no sale is loaded (current prices are used).
        /// </summary>
        JArray venta = null;

        public Devoluciones()
        {
            InitializeComponent();
        }

        private void Devoluciones_Load(object sender, EventArgs e)
        {
            KeyPreview = true;

            // Columns are added here, not in the designer. The index-based widths and the
            // r[0]..r[4] accesses below depend on this order.
            devolucion.Columns.Add("Código", typeof(string));
            devolucion.Columns.Add("Descripción", typeof(string));
            devolucion.Columns.Add("Cantidad", typeof(int));
            devolucion.Columns.Add("Precio", typeof(int));
            devolucion.Columns.Add("Total", typeof(int));

            detdevolucion.DataSource = devolucion;

            detdevolucion.Columns[0].Width = 65;
            detdevolucion.Columns[1].Width = 170;
            detdevolucion.Columns[2].Width = 55;
            detdevolucion.Columns[3].Width = 60;
            detdevolucion.Columns[4].Width = 65;
            foreach (DataGridViewColumn c in detdevolucion.Columns)
                c.SortMode = DataGridViewColumnSortMode.NotSortable;

            detdevolucion.ReadOnly = true;
            detdevolucion.RowHeadersVisible = false;
            detdevolucion.AllowUserToOrderColumns = false;
            detdevolucion.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            detdevolucion.AllowUserToResizeRows = false;
            detdevolucion.AllowUserToResizeColumns = false;
            detdevolucion.AllowUserToAddRows = false;
            detdevolucion.AllowUserToDeleteRows = false;
            detdevolucion.MultiSelect = false;

            // Customer used when no sale is loaded. cargarVenta overwrites it.
            documento.customerCode = "66666666-6";
            inputQty.Text = "1";
            inputCode.Select();
        }

        private void Devoluciones_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.F2) { btnProcesar.PerformClick(); }
        }

        /// <summary>
        /// Loads a closed sale: its customer goes to the return and its lines give the prices.
        /// </summary>
        private void cargarVenta()
        {
            // The reply is read as a JSON object that has either an "error" key or the sale's
            // fields.
            JObject result = (JObject)JsonConvert.DeserializeObject(service.consultarCotizacion(inputVenta.Text.Trim()));
            if (result.ContainsKey("error"))
            {
                service.err(result["error"].ToString());
                return;
            }
            // Only a sale whose "closed" field is the string "1" can be returned. Any other value
            // stops here with nothing changed.
            if (!result["closed"].ToString().Equals("1"))
            {
                service.err("La venta no esta cerrada");
                return;
            }

            // idref ties the return to the sale, and the printed voucher shows it as "Venta:".
            documento.idref = result["folio"].ToString();
            documento.customerCode = result["customerCode"].ToString();
            documento.customerName = result["customerName"].ToString();
            documento.customerAddress = result["customerAddress"].ToString();
            documento.customerCounty = result["customerCounty"].ToString();
            documento.customerCity = result["customerCity"].ToString();
            documento.customerEmail = result["customerEmail"].ToString();
            documento.customerPhone = result["customerPhone"].ToString();
            documento.customerCellphone = result["customerCellphone"].ToString();
            documento.customerActivity = result["customerActivity"].ToString();
            documento.customerContact = result["customerContact"].ToString();
            venta = JArray.Parse(result["lines"].ToString());

            // Lines added before this load were priced another way, so the table and the total are
            // reset.
            devolucion.Rows.Clear();
            labelTotal.Text = "Total: $0";
            labelCliente.Text = "Cliente: " + documento.customerCode + " " + documento.customerName;
            inputCode.Select();
        }

        /// <summary>
        /// Adds the product with the typed quantity at the price paid in the loaded sale (its line
        /// total over its quantity), or at its current price when no sale is loaded.
        /// </summary>
        private void entrycode()
        {
            string cod = inputCode.Text.Trim();
            if (cod.Length == 0) return;
            int cant;
            try
            {
                // Text that Convert cannot read as an integer, including an empty box, falls back
                // to 1.
                cant = Convert.ToInt32(inputQty.Text.Trim());
            }
            catch
            {
                cant = 1;
            }

            JObject result = (JObject)JsonConvert.DeserializeObject(service.consultarProducto(cod, "1"));
            if (result.ContainsKey("error"))
            {
                service.err(result["error"].ToString());
                return;
            }

            // From here the code returned by the service is used, both to match the sale's lines
            // and to find an existing row in the table.
            cod = result["code"].ToString();
            int precio = Convert.ToInt32(result["price"].ToString());
            if (venta != null)
            {
                JToken linea = venta.FirstOrDefault(l => l["code"].ToString().Equals(cod));
                if (linea == null)
                {
                    service.err("El producto no esta en la venta");
                    return;
                }
                // Example: a sale line with total 10000 and quantity 3 gives 3333.33, which rounds
                // to 3333. Math.Round sends exact halves to the even number, so 2500.5 becomes
                // 2500.
                precio = (int)Math.Round(linea["total"].Value<double>() / linea["quantity"].Value<double>());
            }

            // Entering the same code again adds to its row. Entries of 2 and then 1 at 3333 leave
            // quantity 3 and a total of 9999.
            DataRow row = devolucion.Rows.Cast<DataRow>().FirstOrDefault(r => r[0].Equals(cod));
            if (row == null)
                row = devolucion.Rows.Add(cod, result["description"].ToString(), 0, precio, 0);
            row[2] = (int)row[2] + cant;
            row[4] = (int)row[2] * (int)row[3];
            // The total is summed again from every row each time, so the label always matches the
            // table.
            labelTotal.Text = "Total: $" + devolucion.Rows.Cast<DataRow>().Sum(r => (int)r[4]);

            inputCode.Text = "";
            inputQty.Text = "1";
            inputCode.Select();
        }

        private void procesar()
        {
            documento.comment = inputMensaje.Text;

            // Fewer than four characters after trimming are rejected, for example "ok" or "  abc
            // ".
            if (documento.comment.Trim().Length <= 3)
            {
                service.err("Debe ingresar un comentario más largo");
                inputMensaje.Focus();
                return;
            }

            if (devolucion.Rows.Count == 0)
            {
                service.err("No se estan devolviendo productos");
                return;
            }

            if (MessageBox.Show("Va a procesar la devolución", "Seguro?", MessageBoxButtons.YesNo,
                  MessageBoxIcon.Information) != DialogResult.Yes)
                return;

            // Disabled before saving so a second click or F2 (which goes through PerformClick)
            // cannot send the document again. It is enabled again only on error.
            btnProcesar.Enabled = false;
            documento.type = 14;
            // Lines are rebuilt from the table and numbered from 0 in row order. A retry after a
            // failed save therefore does not duplicate them.
            documento.Lineas.Clear();
            foreach (DataRow r in devolucion.Rows)
                documento.addLinea(new Linea { LineNo = documento.Lineas.Count, Code = r[0].ToString(), Description = r[1].ToString(), Qty = (int)r[2], Price = (int)r[3] });
            documento.calcular(false);
            // The voucher is worth the lines, without the cash rounding.
            documento.Total = documento.Subtotal;

            JObject result = (JObject)JsonConvert.DeserializeObject(service.guardarDocumento(documento));
            if (result.ContainsKey("error"))
            {
                btnProcesar.Enabled = true;
                service.err(result["error"].ToString());
                return;
            }

            // The folio from the reply is the voucher code that is shown, printed and put in the
            // barcode.
            documento.folio = result["folio"].ToString();
            documento.id = result["id"].ToString();
            MessageBox.Show("Vale de devolución " + documento.folio + " por $" + documento.Total, "Listo",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            string printer = POS.Properties.Settings.Default.printer.Trim();
            // Without a printer setting the voucher is still saved and shown, then the form closes
            // without printing.
            if (printer.Length > 0)
                Print(printer, ImprimirVista());
            else
                service.err("Seleccione impresora en menu de herramientas");
            Close();
        }

        /// <summary>
        /// Builds the whole ticket in memory as bytes for Print. It has a leading escape sequence,
        /// a header, the customer, the sale when there is one, two lines per item, the total, a
        /// barcode of the folio and a cut. Item and total lines use 40 columns: 30 for the text and
        /// 10 right-aligned for the amount.
        /// </summary>
        public byte[] ImprimirVista()
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter bw = new BinaryWriter(ms))
            {
                // BinaryWriter writes these ASCII characters as one byte each.
                bw.Write('\u001B');
                bw.Write('@');
                PosExt.SendText(bw, "=======================================");
                PosExt.Centrar(bw);
                PosExt.SendText(bw, "VALE DE DEVOLUCION " + documento.folio);
                PosExt.Izquierda(bw);
                PosExt.SendText(bw, "=======================================");
                PosExt.SendText(bw, "Cliente: " + documento.customerCode + " " + documento.customerName);
                if (documento.idref.Length > 0)
                    PosExt.SendText(bw, "Venta: " + documento.idref);
                PosExt.FeedLines(bw, 1);
                foreach (Linea item in documento.getLineas())
                {
                    string desc = item.Description;
                    // Descriptions are cut to 30 characters so each one fits on its own line.
                    if (desc.Length > 30)
                        desc = desc.Substring(0, 30);
                    PosExt.SendText(bw, desc, 1);
                    // Example: code A1, quantity 3 at $3333 prints "[A1] 3 x $3333" padded to 30,
                    // then "$9999" right-aligned in 10.
                    PosExt.SendText(bw, ("[" + item.Code + "] " + item.Qty + " x $" + item.Price).PadRight(30) + ("$" + item.Total).PadLeft(10));
                }
                PosExt.SendText(bw, "TOTAL".PadRight(30) + ("$" + documento.Total).PadLeft(10));
                PosExt.FeedLines(bw, 2);
                PosExt.Centrar(bw);
                PosExt.CodigoBarra(bw, "{B" + documento.folio);
                PosExt.SendText(bw, documento.folio);
                PosExt.FeedLines(bw, 1);
                PosExt.Izquierda(bw);
                PosExt.Finish(bw);
                PosExt.Cortar(bw);

                // Flushed before ToArray so the writer holds back no buffered bytes.
                bw.Flush();
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Sends the bytes to a Windows printer through the spooler API. It opens the printer,
        /// starts a document and a page, writes, then ends them and closes in reverse order. A
        /// failure to open or to start throws Win32Exception with the last Windows error.
        /// </summary>
        public void Print(string printerName, byte[] document)
        {
            NativeMethods.DOC_INFO_1 di = new NativeMethods.DOC_INFO_1();
            // "RAW" sends the bytes unchanged, so the printer's own command codes reach it.
            di.pDataType = "RAW";
            di.pDocName = "POS";

            IntPtr hPrinter = IntPtr.Zero;
            if (!NativeMethods.OpenPrinter(printerName.Normalize(), out hPrinter, IntPtr.Zero))
                throw new Win32Exception();
            if (!NativeMethods.StartDocPrinter(hPrinter, 1, di))
                throw new Win32Exception();

            // WritePrinter takes a pointer, so the bytes are copied into unmanaged memory. That
            // memory is freed after the page ends.
            IntPtr pUnmanagedBytes = Marshal.AllocCoTaskMem(document.Length);
            Marshal.Copy(document, 0, pUnmanagedBytes, document.Length);

            if (!NativeMethods.StartPagePrinter(hPrinter))
                throw new Win32Exception();

            int nBytesWritten;
            NativeMethods.WritePrinter(hPrinter, pUnmanagedBytes, document.Length, out nBytesWritten);

            NativeMethods.EndPagePrinter(hPrinter);
            Marshal.FreeCoTaskMem(pUnmanagedBytes);
            NativeMethods.EndDocPrinter(hPrinter);
            NativeMethods.ClosePrinter(hPrinter);
        }

        private void BtnAnular_Click(object sender, EventArgs e)
        {
            // The designer sets the box to upper case, so the code is sent in capitals. An empty
            // box does nothing.
            string vale = inputVale.Text.Trim();
            if (vale.Length == 0) return;
            if (MessageBox.Show("Va a anular el vale " + vale, "Seguro?", MessageBoxButtons.YesNo,
                  MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // This call does not depend on the loaded sale or the table. Only the voucher code is
            // sent.
            JObject result = (JObject)JsonConvert.DeserializeObject(service.anularDevolucion(vale));
            if (result.ContainsKey("error"))
            {
                service.err(result["error"].ToString());
                return;
            }
            MessageBox.Show("Vale " + vale + " anulado", "Listo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            inputVale.Text = "";
        }

        private void BtnProcesar_Click(object sender, EventArgs e)
        {
            procesar();
        }

        private void BtnEsc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            entrycode();
        }

        private void InputVenta_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter loads the sale, and focus moves to the code box only when the load succeeds.
            if (e.KeyCode == Keys.Return)
                cargarVenta();
        }

        private void InputCode_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter here only moves to the quantity box. The line is added by Enter there or by
            // the >> button.
            if (e.KeyCode == Keys.Return)
                inputQty.Select();
        }

        private void InputQty_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                entrycode();
        }
    }
}
