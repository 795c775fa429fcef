/*
 * Lets a seller create, edit or reprint a work order and prints its ticket. The constructor that
 * takes a mode fills the inputs from the service's JSON and, for a reprint, prints before the form
 * is ever shown. On save, the inputs go to the service and the returned id replaces the field. A
 * new order's ticket is printed, and the caller gets returnVal with DialogResult OK. Printing
 * builds a byte stream in ImprimirVista and sends it unchanged to the configured printer through
 * Print. The id field is shared by every step: empty means a new order, and it becomes the number
 * printed on the ticket.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace POS
{
    public partial class EditorOT : Form
    {
        /// <summary>
        /// id stays empty for a new order, and guardarOT receives it as is; after a save or a load
        /// it holds the service's id.
        /// </summary>
        private Api service = new Api();
        /// <summary>
        /// Sent to the service on save and printed as VENDEDOR on the ticket.
        /// </summary>
        private string id = "";
        private string sellercode = "";
        /// <summary>
        /// True when the order came from the load constructor, which lets Load tell a failed load
        /// apart from a new order.
        /// </summary>
        private bool editar = false;

        /// <summary>
        /// The saved work order as "OT" + 6 digits; set just before DialogResult becomes OK.
        /// </summary>
        public string returnVal { get; set; }

        /// <summary>
        /// A new work order taken by that seller.
        /// </summary>
        public EditorOT(string sellercode)
        {
            InitializeComponent();
            // Lets the form's KeyUp handler see F2 and Esc even while a text box has focus.
            this.KeyPreview = true;
            this.sellercode = sellercode;
            // A new order's delivery date defaults to tomorrow; a loaded order overwrites it.
            inputEntrega.Value = DateTime.Today.AddDays(1);
        }

        /// <summary>
        /// otText is "OT" + 6 digits. "EDIT" loads it for editing; "REPRINT" prints its ticket
        /// here and the form is never shown.
        /// </summary>
        public EditorOT(string otText, string mode) : this("")
        {
            editar = true;
            this.Text = "Editar Orden de Trabajo " + otText;
            // Only the digits are sent to the service, e.g. "OT000123" becomes "000123".
            JObject ot = (JObject)JsonConvert.DeserializeObject(service.consultarOT(otText.Replace("OT", "")));
            // On error, id stays empty, so Load closes the form before the user sees it.
            if (ot.ContainsKey("error"))
            {
                service.err(ot["error"].ToString());
                return;
            }
            id = ot["id"].ToString();
            sellercode = ot["sellercode"].ToString();
            inputRut.Text = ot["customer_code"].ToString();
            inputNombre.Text = ot["customer_name"].ToString();
            inputEmail.Text = ot["customer_email"].ToString();
            inputFono.Text = ot["customer_phone"].ToString();
            inputArticulo.Text = ot["customer_item"].ToString();
            inputDescripcion.Text = ot["description"].ToString();
            DateTime entrega;
            // If delivered_at does not parse, the default of tomorrow is kept.
            if (DateTime.TryParse(ot["delivered_at"].ToString(), out entrega)) inputEntrega.Value = entrega;
            inputPrecio.Text = ot["price"].ToString();
            // This must run after every field above is set, because ImprimirVista reads id and the
            // inputs.
            if (mode.Equals("REPRINT")) imprimir();
        }

        /// <summary>
        /// Load only fires when the form is shown, so a REPRINT caller that never shows it is not
        /// affected.
        /// </summary>
        private void EditorOT_Load(object sender, EventArgs e)
        {
            // An order that could not be loaded is not edited.
            if (editar && id.Equals("")) Close();
        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            JObject res = (JObject)JsonConvert.DeserializeObject(service.guardarOT(id, inputRut.Text.Trim(), inputNombre.Text.Trim(), inputFono.Text.Trim(),
                inputEmail.Text.Trim(), inputArticulo.Text.Trim(), inputDescripcion.Text.Trim(), inputPrecio.Text.Trim(), sellercode,
                inputEntrega.Value.ToString("yyyy-MM-dd")));
            if (res.ContainsKey("error"))
            {
                service.err(res["error"].ToString());
                return;
            }
            // This must be read before the next line replaces id; only an order that had no id
            // before prints here.
            bool nueva = id.Equals("");
            id = res["id"].ToString();
            // A new order hands its ticket over the counter.
            if (nueva) imprimir();
            // An id of "123" gives "OT000123"; an id longer than six digits is kept whole.
            returnVal = "OT" + id.PadLeft(6, '0');
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void EditorOT_KeyUp(object sender, KeyEventArgs e)
        {
            // F2 goes through the save button, so it follows the same path as a click.
            if (e.KeyCode == Keys.F2) btnGuardar.PerformClick();
            else if (e.KeyCode == Keys.Escape) Close();
        }

        /// <summary>
        /// Prints the order's ticket, Settings._07_ot copies (1 when not a number), on the receipt
        /// printer.
        /// </summary>
        private void imprimir()
        {
            if (POS.Properties.Settings.Default.printer.ToString().Equals(""))
            {
                service.err("Seleccione impresora en menu de herramientas");
                return;
            }
            int copias;
            // A value of zero or less runs the loop no times and prints nothing.
            if (!int.TryParse(POS.Properties.Settings.Default._07_ot.ToString(), out copias)) copias = 1;
            for (int i = 0; i < copias; i++)
            {
                // The ticket is rebuilt for each copy, so the FECHA line uses the clock at that
                // moment.
                Print(POS.Properties.Settings.Default.printer.ToString(), ImprimirVista());
            }
        }

        /// <summary>
        /// Builds one ticket from id, sellercode, the Program header values and the current input
        /// text; it sends nothing to the printer.
        /// </summary>
        public byte[] ImprimirVista()
        {
            string ot = "OT" + id.PadLeft(6, '0');
            double precio = 0;
            // A price that does not parse prints as 0.
            double.TryParse(inputPrecio.Text, out precio);
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    bw.Write((char)0x1B);
                    bw.Write((char)0x40);
                    PosExt.SendText(bw, Program.rut.Trim().ToUpper());
                    PosExt.SendText(bw, Program.razonsocial.ToUpper());
                    PosExt.SendText(bw, "DIRECCION: " + Program.direccion.Trim().ToUpper());
                    PosExt.SendText(bw, "COMUNA: " + Program.comuna.ToUpper());
                    PosExt.SendText(bw, Program.region);
                    PosExt.SendText(bw, "FONO: " + Program.fono.Trim());
                    PosExt.SendText(bw, "GIRO: " + Program.giro.Trim());
                    PosExt.FeedLines(bw, 1);
                    PosExt.SendText(bw, "FECHA: " + DateTime.Now.ToString("dd'/'MM'/'yyyy HH:mm"));
                    PosExt.SendText(bw, "VENDEDOR: " + sellercode);
                    PosExt.FeedLines(bw, 1);
                    PosExt.SendText(bw, "=============================================");
                    PosExt.Centrar(bw);
                    PosExt.SendText(bw, "ORDEN DE TRABAJO " + ot);
                    PosExt.Izquierda(bw);
                    PosExt.SendText(bw, "=============================================");
                    PosExt.SendText(bw, "CLIENTE: " + inputNombre.Text.Trim().ToUpper());
                    PosExt.SendText(bw, "RUT: " + inputRut.Text.Trim());
                    PosExt.SendText(bw, "FONO: " + inputFono.Text.Trim());
                    PosExt.SendText(bw, "EMAIL: " + inputEmail.Text.Trim());
                    PosExt.FeedLines(bw, 1);
                    PosExt.SendText(bw, "ARTICULO: " + inputArticulo.Text.Trim());
                    // Carriage returns are removed so that multiline text keeps only the line
                    // feeds.
                    PosExt.SendText(bw, "TRABAJO: " + inputDescripcion.Text.Trim().Replace("\r", ""));
                    PosExt.FeedLines(bw, 1);
                    PosExt.SendText(bw, "FECHA ENTREGA: " + inputEntrega.Value.ToString("dd'/'MM'/'yyyy"));
                    // Label padded to 33, plus "$ ", plus the price padded to 10, makes a
                    // 45-character line; N0 rounds to whole units and groups digits by the current
                    // culture.
                    PosExt.SendText(bw, "VALOR:".PadRight(33, ' ') + "$ " + precio.ToString("N0").PadLeft(10, ' '));
                    PosExt.FeedLines(bw, 1);
                    PosExt.Centrar(bw);
                    // The same order number is printed as text under the barcode.
                    PosExt.CodigoBarra(bw, "{B" + ot);
                    PosExt.SendText(bw, ot);
                    PosExt.FeedLines(bw, 1);
                    PosExt.Izquierda(bw);
                    PosExt.Finish(bw);
                    PosExt.Cortar(bw);
                    bw.Flush();
                    // Flush comes first so that all the writer's bytes are in the stream before it
                    // is copied.
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// The RAW data type hands the bytes to the spooler as they are, without rendering through
        /// a driver.
        /// </summary>
        public void Print(string printerName, byte[] document)
        {
            NativeMethods.DOC_INFO_1 DocInfo1 = new NativeMethods.DOC_INFO_1();
            DocInfo1.pDataType = "RAW";
            DocInfo1.pDocName = "POS";
            IntPtr hPrinter = IntPtr.Zero;
            if (!NativeMethods.OpenPrinter(printerName.Normalize(), out hPrinter, IntPtr.Zero))
                throw new Win32Exception();
            if (!NativeMethods.StartDocPrinter(hPrinter, 1, DocInfo1))
                throw new Win32Exception();
            // WritePrinter takes an unmanaged pointer, so the bytes are copied into memory from
            // the task allocator and freed after the page ends.
            IntPtr unmanagedBytes = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(document.Length);
            System.Runtime.InteropServices.Marshal.Copy(document, 0, unmanagedBytes, document.Length);
            if (!NativeMethods.StartPagePrinter(hPrinter))
                throw new Win32Exception();
            int bytesWritten;
            NativeMethods.WritePrinter(hPrinter, unmanagedBytes, document.Length, out bytesWritten);
            NativeMethods.EndPagePrinter(hPrinter);
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(unmanagedBytes);
            NativeMethods.EndDocPrinter(hPrinter);
            NativeMethods.ClosePrinter(hPrinter);
        }
    }
}
