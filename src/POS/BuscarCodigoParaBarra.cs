/*
 * Looks up a product by code and prints its barcode label on a chosen printer. Enter in the code
 * field calls service.consultarProducto, and the lookup fills codigo, precio, descripcion1 and
 * descripcion2. imprimirCodigo then turns those properties and the withPrice box into a byte
 * stream of label commands, and Print sends it unchanged through the spooler. BtnPrint_Click saves
 * the chosen printer and the price flag to the application settings; BuscarCodigoParaBarra_Load
 * reads them back to preselect both the next time. A lookup must succeed before printing, because
 * imprimirCodigo reads the looked-up fields.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Printing;
using POS.Properties;

namespace POS
{
    public partial class BuscarCodigoParaBarra : Form
    {
        /// <summary>
        /// These public properties hold the last successful lookup, shared between the lookup
        /// handler and imprimirCodigo.
        /// </summary>
        Api service = new Api();
        public string returnVal { get; set; }
        public string precio { get; set; }
        public string descripcion1 { get; set; }
        public string descripcion2 { get; set; }
        public string codigo { get; set; }


        public BuscarCodigoParaBarra() 
        {
            InitializeComponent();
            inputNro.Select();
            inputNro.Focus();
            inputQty.Text = "1";
            btnPrint.Enabled = false;
        }

        /// <summary>
        /// Opens with a code already looked up: the lookup runs as if Enter had been pressed in the
        /// code field, and focus goes to the quantity.
        /// </summary>
        public BuscarCodigoParaBarra(String code)
        {
            InitializeComponent();
            inputNro.Text = code;
            InputNro_KeyUp(null, new KeyEventArgs(Keys.Return));
            inputQty.Text = "1";
            inputQty.Focus();
            inputQty.SelectAll();
            // A code that the lookup refused leaves nothing to print.
            btnPrint.Enabled = codigo != null;
        }

        private void BuscarCodigoParaBarra_Load(object sender, EventArgs e)
        {
            KeyPreview = true;

            // The saved setting "1" checks the price box. Any other value leaves it unchecked.
            String lastwithprice = Properties.Settings.Default.withprice.ToString();
            try
            {
                withPrice.Checked = lastwithprice.Equals("1");
                // Lists the installed printers through a WMI query.
                System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("SELECT * from Win32_Printer");
                String impant = "";
                try
                {
                    impant = Properties.Settings.Default.etiqueta.ToString();
                }
                catch (Exception ex) { }
                int j = 0;
                foreach (System.Management.ManagementObject printer in searcher.Get())
                {
                    var name = printer.GetPropertyValue("Name");
                    var status = printer.GetPropertyValue("Status");
                    // Printers whose status contains "Degraded" are left out.
                    if (!status.ToString().Contains("Degraded"))
                    {
                        printbox.Items.Add(name.ToString());
                        // j counts only the printers that were added, so it matches the combo box
                        // index of the saved printer. The name comparison ignores case.
                        if (impant.Equals(name.ToString(), StringComparison.InvariantCultureIgnoreCase)) printbox.SelectedIndex = j;
                        j++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading settings or querying printers is shown as a message,
                // and the form stays open.
                service.err(ex.Message);
            }
        }

        private void InputNro_TextChanged(object sender, EventArgs e)
        {
        }

        private void InputNro_KeyUp(object sender, KeyEventArgs e)
        {
            // A blank code does nothing. The field is read-only only while the request is in
            // progress and is writable again on both the success and the error path.
            if (e.KeyCode == Keys.Return && !inputNro.Text.Trim().Equals(""))
            {
                String response = service.consultarProducto(inputNro.Text.Trim(), "1");
                inputNro.ReadOnly = true;
                JObject jsonResponse = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response);
                // If the response has an "error" key, the message is shown, the code field is
                // emptied, and the fields from any earlier lookup are kept.
                if (jsonResponse.ContainsKey("error"))
                {
                    service.err(jsonResponse["error"].ToString());
                    inputNro.Text = "";
                    inputNro.SelectAll();
                }
                else
                {
                    // The price is read as an integer and stored as text.
                    precio = jsonResponse["price"].Value<int>().ToString();
                    codigo = jsonResponse["code"].ToString();
                    // The description is split into two lines: at most 24 characters, then at most
                    // 22. A 50-character description gives characters 0–23 and 24–45; the last 4
                    // are dropped.
                    string desc = jsonResponse["description"].ToString().Replace("Ñ", "N");
                    if (desc.Length > 24)
                    {
                        descripcion1 = desc.Substring(0, 24);
                        int len = desc.Length - 24;
                        if (len > 22) len = 22;
                        descripcion2 = desc.Substring(24, len);
                    }
                    else
                    {
                        descripcion1 = desc;
                        descripcion2 = "";
                    }
                    btnPrint.Enabled = true;
                    labelD1.Text = descripcion1;
                    labelD2.Text = descripcion2;
                    // Shown as "$ " plus the price grouped by thousands in the current culture.
                    labelPrecio.Text = "$ " + Convert.ToInt32(precio).ToString("N0");
                    inputQty.Focus();
                    inputQty.Select();
                }
                inputNro.ReadOnly = false;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void InputNro_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace reach the field.
            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        private void InputQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        private void InputQty_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Pressing Enter in the quantity prints, then returns focus to the code field for
                // the next product.
                btnPrint.PerformClick();
                inputNro.Select();
                inputNro.Focus();
            }
        }

        private void BtnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        public byte[] imprimirCodigo()
        {
            using (MemoryStream stream = new MemoryStream())
                using (StreamWriter writer = new StreamWriter(stream))
                {
                // The barcode data starts with ";" when the code has exactly 4 characters and ":"
                // for any other length.
                string subconjunto = ";";
                if (!codigo.Length.Equals(4)) subconjunto = ":";
                   writer.Write("\u0010^XA");
                   writer.Write("\u0010^MMT");
                   writer.Write("\u0010^PW823");
                   writer.Write("\u0010^LL0240");
                   writer.Write("\u0010^LS0");
                   // The same barcode, both description lines, the code and the optional price are
                   // drawn twice, at a left x offset and a right x offset, so one stream carries
                   // two copies.
                   writer.Write("\u0010^BY2, 3, 50 ^FT30, 236 ^BCN,, N, N");
                   writer.Write("\u0010^FD>"+subconjunto + codigo.ToUpper() + "^FS");
                   writer.Write("\u0010^FT31,98^A0N,28,28 ^FH\\^FD" + descripcion1.ToUpper() + "^FS");
                   writer.Write("\u0010^FT31,132^A0N,28,28 ^FH\\^FD" + descripcion2.ToUpper() + "^FS");
                   writer.Write("\u0010^FT285,224^A0N,45,45 ^FH\\^FD" + codigo.ToUpper() + " ^FS");
                if (withPrice.Checked)
                {
                       // The price is drawn only while the box is checked, in the same "$ "
                       // grouped format as the on-screen label.
                       writer.Write("\u0010^FT13,183^A0N,56,55 ^FH\\^FD$ " + Convert.ToInt32(precio).ToString("N0") + "^FS");
                }
                   writer.Write("\u0010^BY2,3,50^FT453,236 ^BCN,,N,N");
                   writer.Write("\u0010^FD>" + subconjunto + codigo.ToUpper() + "^FS");
                   writer.Write("\u0010^FT440,98^A0N,28,28 ^FH\\^FD" + descripcion1.ToUpper() + "^FS");
                   writer.Write("\u0010^FT440,132^A0N,28,28 ^FH\\^FD" + descripcion2.ToUpper() + "^FS");
                   writer.Write("\u0010^FT712,224^A0N,45,45 ^FH\\^FD" + codigo.ToUpper() + " ^FS");
                if (withPrice.Checked)
                {
                       writer.Write("\u0010^FT440,183^A0N,56,55 ^FH\\^FD$ " + Convert.ToInt32(precio).ToString("N0") + "^FS");
                }
                   writer.Write("\u0010^PQ1,0,1,Y^XZ");
                   writer.Flush();
                   // The writer is flushed first so that every command is in the stream before its
                   // bytes are copied out.
                   return stream.ToArray();
                }
        }


        /// <summary>
        /// Sends the bytes to the named printer as a RAW document. The calls go in order: open,
        /// start document, start page, write, then end page, end document and close in reverse.
        /// Each failure path releases what was already acquired before throwing a Win32Exception.
        /// </summary>
        public void Print(string printerName, byte[] document)
        {
            NativeMethods.DOC_INFO_1 di = new NativeMethods.DOC_INFO_1();
            di.pDataType = "RAW";
            di.pDocName = "POS";
            IntPtr hPrinter = IntPtr.Zero;
            if (!NativeMethods.OpenPrinter(printerName.Normalize(), out hPrinter, IntPtr.Zero))
                throw new Win32Exception();

            if (!NativeMethods.StartDocPrinter(hPrinter, 1, di))
            {
                // The printer is closed before the error, read first, goes up.
                var error = new Win32Exception();
                NativeMethods.ClosePrinter(hPrinter);
                throw error;
            }

            // The bytes are copied into unmanaged memory for the write call. This buffer is freed
            // on the success path and on the page-failure path.
            IntPtr unmanagedBytes = Marshal.AllocCoTaskMem(document.Length);
            Marshal.Copy(document, 0, unmanagedBytes, document.Length);

            if (!NativeMethods.StartPagePrinter(hPrinter))
            {
                // The error is read before cleanup, as in the document-start case, and the buffer,
                // document and printer are then released.
                var error = new Win32Exception();
                Marshal.FreeCoTaskMem(unmanagedBytes);
                NativeMethods.EndDocPrinter(hPrinter);
                NativeMethods.ClosePrinter(hPrinter);
                throw error;
            }

            int nBytesWritten;
            // The count of bytes written is not checked.
            NativeMethods.WritePrinter(hPrinter, unmanagedBytes, document.Length, out nBytesWritten);

            NativeMethods.EndPagePrinter(hPrinter);
            Marshal.FreeCoTaskMem(unmanagedBytes);
            NativeMethods.EndDocPrinter(hPrinter);
            NativeMethods.ClosePrinter(hPrinter);
        }

        private void BtnPrint_Click(object sender, EventArgs e)
        {
            // Saves the chosen printer and the price flag before printing, so that
            // BuscarCodigoParaBarra_Load restores them next time.
            Properties.Settings.Default.etiqueta = printbox.Text;
            Properties.Settings.Default.withprice = withPrice.Checked ? "1" : "0";
            Properties.Settings.Default.Save();
            Console.WriteLine("IMPRIME: " + Properties.Settings.Default.etiqueta);
            if (Properties.Settings.Default.etiqueta.Equals(""))
            {
                service.err("Impresora no configurada");
            } else
            {
                int trabajos = 1;
                try
                {
                    // Each job prints two copies, so the quantity is halved and rounded up: 5
                    // gives 3 jobs, 4 gives 2, and 0 gives none. Text that cannot be parsed leaves
                    // the value at 1.
                    trabajos = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(Convert.ToInt32(inputQty.Text))/2));
                } catch (Exception ex) { }
                // Each job rebuilds the stream from the current fields and sends it as a separate
                // spooler document.
                for (int i = 0; i < trabajos; i++) Print(Properties.Settings.Default.etiqueta, imprimirCodigo());
            }
        }

        private void BtnPrint_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void BuscarCodigoParaBarra_KeyUp(object sender, KeyEventArgs e)
        {
            // With KeyPreview set in BuscarCodigoParaBarra_Load, Escape closes the form from any
            // field.
            if (e.KeyCode == Keys.Escape) Close();
        }

        private void BuscarCodigoParaBarra_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
    }
}
