/*
 * Lets the user record a manual stock-out. Products are looked up by code through Api, their
 * quantities are summed in the devolucion table that the grid shows, and the whole table is saved
 * as a Documento together with a reason text. The parameterless constructor lets the user type
 * codes. The code constructor sets subform, so one fixed product is entered and a successful save
 * closes the form with DialogResult.OK. Load has to run before any entry, because it creates the
 * table columns and resets documento. ImprimirVista, Print, RenderLogo and GetBitmapData build raw
 * receipt-printer bytes and send them to a printer.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace POS
{
    public partial class SalidaMercancias : Form
    {
        /// <summary>
        /// Working list of lines to be saved: code, description and quantity, all stored as
        /// strings. entrycode fills it, and procesar turns it into documento lines.
        /// </summary>
        DataTable devolucion = new DataTable();
        Api service = new Api();

        /// <summary>
        /// Holds the header that Load resets; procesar later fills its lines, comment, folio and
        /// id. ImprimirVista prints from this object, not from its own parameters.
        /// </summary>
        Documento documento = new Documento();
        /// <summary>
        /// Set to 1 on load and never read.
        /// </summary>
        public int sinref = 0;

        /// <summary>
        /// Set to "OK" only after a successful save in subform mode, so the caller can read the
        /// outcome after the form closes.
        /// </summary>
        public string returnVal = "";
        public int subform = 0;
        /// <summary>
        /// When not empty, this code replaces whatever is in inputCode for every entry, so the
        /// typed code box can stay hidden.
        /// </summary>
        public string supercode = "";

        /// <summary>
        /// Subform mode: the product is fixed by code, so the code label and box are hidden and the
        /// user only gives a quantity and a reason.
        /// </summary>
        public SalidaMercancias(string code)
        {
            InitializeComponent();
            supercode = code;
            subform = 1;
            labelCode.Visible = false;
            inputCode.Visible = false;
        }

        public SalidaMercancias()
        {
            InitializeComponent();
        }
        private void SalidaMercancias_Load(object sender, EventArgs e)
        {
            // Lets the form see key presses first, so Escape and F2 reach SalidaMercancias_KeyUp
            // even while a text box has focus.
            KeyPreview = true;

            devolucion.Columns.Add("Código", typeof(string));
            devolucion.Columns.Add("Descripción", typeof(string));
            devolucion.Columns.Add("Cantidad", typeof(string));

            detdevolucion.DataSource = devolucion;

            // Widths 65 + 240 + 65 = 370 pixels fit inside the 422-pixel grid.
            detdevolucion.Columns[0].Width = 65;
            detdevolucion.Columns[1].Width = 240;
            detdevolucion.Columns[2].Width = 65;

            detdevolucion.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            detdevolucion.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            detdevolucion.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;

            detdevolucion.ReadOnly = true;
            detdevolucion.RowHeadersVisible = false;
            detdevolucion.AllowUserToOrderColumns = false;
            detdevolucion.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            detdevolucion.AllowUserToResizeRows = false;
            detdevolucion.AllowUserToResizeColumns = false;

            // With no new-row placeholder, the grid row count equals devolucion.Rows.Count;
            // procesar relies on this when it checks the grid but loops over the table.
            detdevolucion.AllowUserToAddRows = false;
            detdevolucion.AllowUserToDeleteRows = false;

            detdevolucion.MultiSelect = false;

            sinref = 1;

            // A fresh document each time the form loads, so no lines, folio or customer data carry
            // over.
            documento = new Documento();
            documento.folio = "";
            documento.sellercode = "";
            documento.sellername = "";
            documento.type = 15;
            documento.subtype = 0;
            documento.Subtotal = 0;
            documento.Descuento = 0;
            documento.Porcentaje = 0;
            documento.tipoDescuento = 0;
            documento.Total = 0;
            documento.Impuestos = 0;
            documento.Neto = 0;
            documento.idref = "";
            documento.Lineas.Clear();
            documento.customerCode = "";
            documento.customerName = "";

            documento.customerAddress = "";
            documento.customerCounty = "";
            documento.customerCity = "";
            documento.customerEmail = "";
            documento.customerPhone = "";
            documento.customerCellphone = "";
            documento.customerActivity = "";
            documento.customerContact = "";
            documento.closed = 0;
            documento.ot = 0;

            inputCode.Enabled = true;
            inputQty.Enabled = true;
            inputCode.Text = "";
            inputQty.Text = "1";

            // Focus starts on quantity in subform mode because the code is already known.
            if (subform == 1)
            {
                inputQty.Focus();
                inputQty.Select();
            }
            else
            {
                inputCode.Focus();
                inputCode.Select();
            }
        }

        public void calcular()
        {
        }

        private void SalidaMercancias_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.F2) { btnProcesar.PerformClick(); }
        }

        private void procesar()
        {
            documento.comment = inputMensaje.Text;

            // Requires at least four non-blank characters: "abc " fails after trimming, while
            // "abcd" passes.
            if (documento.comment.Trim().Length <= 3)
            {
                service.err("Debe ingresar un comentario más largo");
                inputMensaje.Focus();
                return;
            }

            if (detdevolucion.Rows.Count > 0)
            {
                if (MessageBox.Show("Va a procesar la salida de mercancias",
                      "Seguro?", MessageBoxButtons.YesNo,
                      MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // Disabled while the save request runs so a second click cannot post the same
                    // document twice; it is enabled again only if the server returns an error.
                    btnProcesar.Enabled = false;
                    documento.type = 15;
                    documento.subtype = 0;
                    // Lines are rebuilt from the table on every attempt, so a retry after an error
                    // does not duplicate them.
                    documento.Lineas.Clear();
                    for (int i = 0; i < devolucion.Rows.Count; i++)
                        documento.addLinea(new Linea
                        {
                            Code = devolucion.Rows[i][0].ToString(),
                            Description = devolucion.Rows[i][1].ToString(),
                            Qty = Convert.ToInt32(devolucion.Rows[i][2]),
                            Price = 0,
                            Total = 0
                        });
                    // Prices are zero, so the totals computed here describe quantities only.
                    documento.calcular(false);

                    String post = service.guardarDocumento(documento);
                    Console.WriteLine("postserver: " + post);

                    // The reply is read as JSON: an "error" key means failure, and otherwise
                    // "folio" and "id" identify the saved document.
                    JObject result = (JObject)JsonConvert.DeserializeObject(post);
                    if (result.ContainsKey("error"))
                    {
                        btnProcesar.Enabled = true;
                        service.err(result["error"].ToString());
                    }
                    else
                    {
                        documento.folio = result["folio"].ToString();
                        documento.id = result["id"].ToString();
                        if (subform == 1)
                        {
                            returnVal = "OK";
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                        else
                        {
                            MessageBox.Show("Se proceso la salida con éxito",
                            "Listo", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            Close();
                        }
                    }
                }
            }
            else service.err("No se estan devolviendo productos");
        }

        public byte[] ImprimirVista(int doctype, string folio)
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter bw = new BinaryWriter(ms))
            {
                // ESC @ is the ESC/POS printer initialise command; it is sent again after
                // AbrirCaja and before the header.
                bw.Write('\u001B');
                bw.Write('@');
                PosExt.AbrirCaja(bw);
                bw.Write('\u001B');
                bw.Write('@');
                bw.Write('\u001B');
                bw.Write('@');
                PosExt.SendText(bw, "=======================================");
                PosExt.Centrar(bw);
                PosExt.SendText(bw, "SALIDA MERCANCIA " + documento.folio.Trim());
                PosExt.Izquierda(bw);
                PosExt.SendText(bw, "=======================================");
                PosExt.FeedLines(bw, 1);
                foreach (Linea item in documento.getLineas())
                {
                    String desc = item.Description;
                    // Descriptions longer than 30 characters are cut to their first 30 so each one
                    // fits on one receipt line.
                    if (desc.Length > 30)
                        desc = desc.Substring(0, 30);
                    double cantidad = item.Qty;
                    PosExt.SendText(bw, desc, 1);
                    // The bracketed code is padded to 9, so the columns line up for codes of
                    // different lengths.
                    PosExt.SendText(bw, ("[" + item.Code + "]").PadRight(9) + " x " + cantidad.ToString());
                }
                PosExt.NormalFont(bw, "", true);
                PosExt.FeedLines(bw, 2);
                PosExt.Centrar(bw);
                PosExt.CodigoBarra(bw, "{B" + documento.folio.Trim());
                PosExt.SendText(bw, documento.folio.Trim());
                PosExt.FeedLines(bw, 1);
                PosExt.Izquierda(bw);
                PosExt.Finish(bw);
                PosExt.Cortar(bw);

                bw.Flush();
                // Returns the whole command stream, ready to pass to Print, which sends it
                // unchanged as RAW data.
                return ms.ToArray();
            }
        }

        public void Print(string printerName, Byte[] document)
        {
            NativeMethods.DOC_INFO_1 di = new NativeMethods.DOC_INFO_1();
            di.pDataType = "RAW";
            di.pDocName = "POS";

            IntPtr hPrinter = IntPtr.Zero;
            // Each Win32Exception built without arguments takes the last Win32 error, so every one
            // is created straight after the failing call.
            if (!NativeMethods.OpenPrinter(printerName.Normalize(), out hPrinter, IntPtr.Zero))
            {
                throw new Win32Exception();
            }
            if (!NativeMethods.StartDocPrinter(hPrinter, 1, di))
            {
                // The printer is closed before the error, read first, goes up.
                var error = new Win32Exception();
                NativeMethods.ClosePrinter(hPrinter);
                throw error;
            }

            // Allocate some unmanaged memory for those bytes.
            IntPtr pUnmanagedBytes = Marshal.AllocCoTaskMem(document.Length);
            // Copy the managed byte array into the unmanaged array.
            Marshal.Copy(document, 0, pUnmanagedBytes, document.Length);

            if (!NativeMethods.StartPagePrinter(hPrinter))
            {
                var error = new Win32Exception();
                Marshal.FreeCoTaskMem(pUnmanagedBytes);
                NativeMethods.EndDocPrinter(hPrinter);
                NativeMethods.ClosePrinter(hPrinter);
                throw error;
            }

            int nBytesWritten;
            // A failed or short write is raised once the printer is closed.
            bool written = NativeMethods.WritePrinter(hPrinter, pUnmanagedBytes, document.Length, out nBytesWritten) && nBytesWritten == document.Length;
            // Built before the cleanup calls, which could otherwise overwrite the last error of
            // WritePrinter.
            var writeError = new Win32Exception();

            NativeMethods.EndPagePrinter(hPrinter);
            // Both the unmanaged buffer and the printer handle are released on success as well as
            // on a failed write.
            Marshal.FreeCoTaskMem(pUnmanagedBytes);
            NativeMethods.EndDocPrinter(hPrinter);
            NativeMethods.ClosePrinter(hPrinter);
            if (!written) throw writeError;
        }

        private static void RenderLogo(BinaryWriter bw)
        {
            BitmapData bmd = GetBitmapData();
            BitArray dots = bmd.Dots;
            // Only the two lowest bytes are sent. On a little-endian machine byte 0 is the low
            // byte, so a width of 300 goes out as 44 then 1.
            byte[] widthBytes = BitConverter.GetBytes(bmd.Width);
            bw.Write('\n');
            bw.Write('\u001B');
            // ESC 3 with 24 sets the line spacing to 24 dots, the height of one bit-image band, so
            // bands print without gaps.
            bw.Write('3');
            bw.Write(((byte)24));

            int offset = 0;
            while (offset < bmd.Height)
            {
                bw.Write('\u001B');
                bw.Write('*');         // bit-image mode
                bw.Write((byte)33);    // 24-dot double-density
                bw.Write(widthBytes[0]);  // width low byte
                bw.Write(widthBytes[1]);  // width high byte

                for (int x = 0; x < bmd.Width; ++x)
                {
                    for (int k = 0; k < 3; ++k)
                    {
                        byte slice = 0;
                        for (int b = 0; b < 8; ++b)
                        {
                            // This equals offset + 8k + b. For offset 24, k 1 and b 3, y is 35,
                            // the fourth pixel of the second byte in the second band.
                            int y = (((offset / 8) + k) * 8) + b;
                            // Calculate the location of the pixel we want in the bit array.
                            // It'll be at (y * width) + x.
                            int i = (y * bmd.Width) + x;
                            // If the image is shorter than 24 dots, pad with zero.
                            bool v = false;
                            if (i < dots.Length)
                            {
                                v = dots[i];
                            }

                            // Bits are packed most significant first, so the top pixel of each
                            // 8-pixel slice is bit 7.
                            slice |= (byte)((v ? 1 : 0) << (7 - b));
                        }
                        bw.Write(slice);
                    }
                }
                // Each pass prints one 24-dot band. An image 50 pixels high takes three passes
                // (offsets 0, 24 and 48), and the last pass reads past the bottom, so it gets zero
                // bits.
                offset += 24;
                bw.Write('\n');
            }
        }

        public static Bitmap ConvertToBitmap(String fileName)
        {
            Console.WriteLine("abriendo: " + fileName);
            using (Stream bmpStream = System.IO.File.Open(fileName, FileMode.Open, FileAccess.Read))
            {
                Image image = Image.FromStream(bmpStream);

                // The image is copied into a new Bitmap while the stream is still open, because an
                // Image loaded from a stream needs that stream for its lifetime and the using
                // block closes it.
                return new Bitmap(image);
            }
        }

        private static BitmapData GetBitmapData()
        {
            Console.WriteLine("GetBitmapData: " + Path.GetDirectoryName(Application.ExecutablePath));
            // The logo is read from images\logo.jpg under the folder of the running executable.
            string bmpFilePath = Path.GetDirectoryName(Application.ExecutablePath) + @"\images\logo.jpg";
            using (var bitmap = ConvertToBitmap(bmpFilePath))
            {
                #region Bytes
                const int threshold = 127;
                int index = 0;
                // One bit per pixel, row by row, so pixel (x, y) sits at y * width + x, the same
                // index RenderLogo uses.
                BitArray dots = new BitArray(bitmap.Width * bitmap.Height);

                for (int y = 0; y < bitmap.Height; ++y)
                {
                    for (int x = 0; x < bitmap.Width; ++x)
                    {
                        Color color = bitmap.GetPixel(x, y);
                        // Weighted grey level. White (255, 255, 255) gives 255 and stays blank;
                        // grey (100, 100, 100) gives 100, which is below 127, so that pixel prints
                        // as a dot.
                        int luminance = (int)(color.R * 0.3 + color.G * 0.59 + color.B * 0.11);
                        dots[index] = (luminance < threshold);
                        index++;
                    }
                }
                #endregion Bytes

                return new BitmapData
                {
                    Dots = dots,
                    Height = bitmap.Height,
                    Width = bitmap.Width
                };
            }
        }

        private void BtnProcesar_Click(object sender, EventArgs e)
        {
            procesar();
        }

        private void InputCode_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the code box only moves focus to quantity; the lookup happens from the
            // quantity box or the >> button.
            if (e.KeyCode == Keys.Return)
            {
                inputQty.Select();
                inputQty.Focus();
            }
        }

        public void entrycode()
        {
            // Nothing happens when the code box is blank and no fixed code was given.
            if (inputCode.Text.Trim().Length <= 0 && supercode.Equals("")) return;
            string cod = inputCode.Text.Trim();
            if (!supercode.Equals("")) cod = supercode;
            int cant = 0;
            try
            {
                // Any text that does not parse falls back to 1, including the empty box left after
                // the previous entry. Values that do parse, including zero or negative ones, are
                // used as they are.
                cant = Convert.ToInt32(inputQty.Text.Trim());
            }
            catch
            {
                cant = 1;
            }

            // Asks the server for the product. The reply is JSON with either an "error" key or the
            // product's code and description.
            string saleproduct = service.consultarProducto(cod, "1");

            JObject result = (JObject)JsonConvert.DeserializeObject(saleproduct);
            if (result.ContainsKey("error"))
            {
                service.err(result["error"].ToString());
                return;
            }
            else
            {
                int added = 0;
                // A repeated product adds to the existing row instead of making a new one. The match
                // is against the code the server returns, so an alias or barcode finds its row.
                for (int y = 0; y < devolucion.Rows.Count; y++)
                {
                    if (devolucion.Rows[y][0].ToString().Equals(result["code"].ToString()))
                    {
                        // The stored string is read as a number and the new quantity is added: a
                        // row holding 3 plus an entry of 2 becomes 5.
                        devolucion.Rows[y][2] = Convert.ToInt32(devolucion.Rows[y][2]) + cant;
                        added = 1;
                    }
                }

                // New rows take the code and description from the server reply.
                if (added == 0)
                    devolucion.Rows.Add(new object[] { result["code"].ToString(), result["description"].ToString(), cant.ToString() });

                inputCode.Text = "";
                // Quantity is cleared rather than set back to 1; the parse fallback in the next
                // entry then supplies 1.
                inputQty.Text = "";

                if (subform == 1)
                {
                    // In subform mode the single product is now entered, so focus moves on to the
                    // reason text.
                    inputMensaje.Focus();
                    inputMensaje.Select();
                }
                else
                {
                    inputCode.Select();
                    inputCode.Focus();
                }
            }
        }

        private void BtnEsc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            this.entrycode();
        }

        private void InputCode_TextChanged(object sender, EventArgs e)
        {
        }

        private void InputQty_TextChanged(object sender, EventArgs e)
        {
        }

        private void InputQty_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.entrycode();
            }
        }

        private void InputMensaje_KeyDown(object sender, KeyEventArgs e)
        {
            // In subform mode Enter in the reason box does not add a newline; it moves focus to
            // the save button. In the other mode Enter still adds a line break to the multiline
            // text.
            if (e.KeyCode == Keys.Return && subform == 1)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                btnProcesar.Focus();
                btnProcesar.Select();
            }
        }
    }
}
