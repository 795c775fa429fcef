/*
 * Shows the system users returned by the API in a read-only grid and lets the operator create,
 * edit, delete, or print a badge for the selected user. Load first builds the DataTable columns
 * and then calls refrescar, which fills the rows; that order is required because the grid's
 * columns are generated from the table. A cell click copies the row's code, name and hidden
 * security code into the activo, nombre and card fields, and the buttons act on those fields.
 * Printing saves the chosen printer to settings, builds a label as raw bytes in imprimirCodigo and
 * sends them through Print.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace POS
{
    public partial class Usuarios : Form
    {
        /// <summary>
        /// Username from column 0 of the last clicked row; EditorUsuario and borrarUsuario receive
        /// it. It keeps its old value after refrescar, which is why refrescar disables the buttons
        /// until a row is clicked again.
        /// </summary>
        private String activo { get; set; }
        /// <summary>
        /// Value of the hidden "Cod. Seguridad" column (index 4) of the clicked row; it becomes the
        /// barcode data on the printed label.
        /// </summary>
        private String card { get; set; }
        private String nombre { get; set; }
        /// <summary>
        /// Backing table for detusuarios; its column order must match the Rows.Add order in
        /// refrescar and the cell indices 0, 1 and 4 read in the click handlers.
        /// </summary>
        DataTable usuarios = new DataTable();
        Api service = new Api();
        public Usuarios()
        {
            InitializeComponent();
        }

        private void Usuarios_Load(object sender, EventArgs e)
        {
            // KeyPreview lets the form's KeyUp see Escape even while the grid has focus.
            this.KeyPreview = true;

            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("SELECT * from Win32_Printer");
            string actual = "";
            try
            {
                // If the saved printer setting is missing or reading it throws, the exception is
                // swallowed and actual stays empty, so no printer is preselected.
                actual = Properties.Settings.Default.etiqueta.ToString();
            }
            catch (Exception)
            {
            }
            // contador counts only the printers added to the combo box, so it equals the new
            // item's index. Example: printers A (OK), B (Degraded) and C (OK) with C saved give
            // items A and C, and C is selected at index 1.
            int contador = 0;
            foreach (System.Management.ManagementObject mo in searcher.Get())
            {
                Object Name = mo.GetPropertyValue("Name");
                Object Status = mo.GetPropertyValue("Status");

                if (Status.ToString().Contains("Degraded") == false)
                {
                    printbox.Items.Add(Name.ToString());
                    if (actual.Equals(Name.ToString(), StringComparison.InvariantCultureIgnoreCase))
                        printbox.SelectedIndex = contador;
                    contador = contador + 1;
                }
            }
            // The grid generates its columns from this table when DataSource is set, so the width
            // and sort settings below refer to columns by this position.
            usuarios.Columns.Add("Código", typeof(String));
            usuarios.Columns.Add("Nombre", typeof(String));
            usuarios.Columns.Add("Perfil", typeof(String));
            usuarios.Columns.Add("Activo", typeof(String));
            usuarios.Columns.Add("Cod. Seguridad", typeof(String));
            usuarios.Columns.Add("Sucursal", typeof(String));
            detusuarios.DataSource = usuarios;
            detusuarios.Columns[0].Width = 100;
            detusuarios.Columns[1].Width = 180;
            detusuarios.Columns[2].Width = 120;
            detusuarios.Columns[3].Width = 120;
            detusuarios.Columns[4].Width = 120;
            detusuarios.Columns[5].Width = 120;
            detusuarios.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
            detusuarios.Columns[1].SortMode = DataGridViewColumnSortMode.Automatic;
            detusuarios.Columns[2].SortMode = DataGridViewColumnSortMode.Automatic;
            detusuarios.Columns[3].SortMode = DataGridViewColumnSortMode.Automatic;
            detusuarios.Columns[4].SortMode = DataGridViewColumnSortMode.Automatic;
            detusuarios.Columns[5].SortMode = DataGridViewColumnSortMode.Automatic;
            //codigo de seguridad
            detusuarios.Columns[4].Visible = false;
            detusuarios.ReadOnly = true;
            detusuarios.RowHeadersVisible = false;
            detusuarios.AllowUserToOrderColumns = false;
            detusuarios.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            detusuarios.AllowUserToResizeRows = false;
            detusuarios.AllowUserToResizeColumns = true;
            detusuarios.AllowUserToAddRows = false;
            detusuarios.AllowUserToDeleteRows = false;
            detusuarios.MultiSelect = false;
            btnEditar.Enabled = false;
            btnEliminar.Enabled = false;
            btnImprimeCodigo.Enabled = false;
            refrescar();
        }

        private void refrescar()
        {
            // The response must be a JSON array. A missing key gives a null token, and ToString on
            // it throws, which stops the reload partway through.
            var data = service.consultarUsuarios();
            JArray filas = (JArray)JsonConvert.DeserializeObject(data);
            // Existing rows are cleared before refilling, so each call fully replaces the list
            // instead of appending to it.
            usuarios.Rows.Clear();
            foreach (JToken fila in filas)
            {
                usuarios.Rows.Add(fila["username"].ToString(),
                   fila["name"].ToString(),
                   fila["role_name"].ToString(),
                   fila["active_name"].ToString(),
                   fila["card"].ToString(),
                   fila["store_name"].ToString()
                   );
            }
            // The selection is cleared and the buttons disabled because activo, nombre and card
            // may point to a row that no longer exists.
            detusuarios.ClearSelection();
            btnEditar.Enabled = false;
            btnEliminar.Enabled = false;
            btnImprimeCodigo.Enabled = false;
        }

        private void Usuarios_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void BtnNuevo_Click(object sender, EventArgs e)
        {
            // Passes an empty code instead of activo for a new user; the list reloads only when
            // the editor returns OK.
            using (var form = new EditorUsuario(""))
            {
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    refrescar();
                }
            }
        }

        private void BtnEditar_Click(object sender, EventArgs e)
        {
            using (var form = new EditorUsuario(activo))
            {
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    refrescar();
                }
            }
        }
        /// <summary>
        /// Writes the label commands as text through a StreamWriter into memory, with the code and
        /// name in upper case. Flush is needed before ToArray, because otherwise the writer's
        /// buffered text would not be in the stream yet.
        /// </summary>
        public byte[] imprimirCodigo(String codigo, String nombre)
        {
            using (MemoryStream ms = new MemoryStream())
            using (StreamWriter writer = new StreamWriter(ms))
            {
                String separador = ":";
                writer.Write("\u0010^XA"); //raw command preamble
                writer.Write("\u0010^MMT");
                writer.Write("\u0010^PW823");
                writer.Write("\u0010^LL0240");
                writer.Write("\u0010^LS0");
                writer.Write("\u0010^BY3, 3, 52 ^FT437, 236 ^BCN,, N, N");
                writer.Write("\u0010^FD>" + separador + codigo.ToUpper() + "^FS");
                writer.Write("\u0010^FT440,98^A0N,28,28 ^FH\\^FD" + nombre.ToUpper() + "^FS");
                writer.Write("\u0010^PQ1,0,1,Y^XZ");
                writer.Flush();// flush content into the MemoryStream
                return ms.ToArray();// return byte array
            }
        }
        /// <summary>
        /// Sends the bytes to the named printer through the spooler calls in this order: open,
        /// start document, start page, write, end page, end document, close. Each failure path
        /// undoes only the steps already done. The unmanaged copy of the buffer must be freed on
        /// every path.
        /// </summary>
        public void Print(string printerName, byte[] document)
        {
            NativeMethods.DOC_INFO_1 documentDescriptor = new NativeMethods.DOC_INFO_1();
            // The "RAW" data type passes the bytes to the printer as they are, with no driver
            // rendering.
            documentDescriptor.pDataType = "RAW";
            documentDescriptor.pDocName = "POS";
            IntPtr pBytes;
            IntPtr hPrinter = IntPtr.Zero;

            if (!NativeMethods.OpenPrinter(printerName.Normalize(), out hPrinter, IntPtr.Zero))
                throw new Win32Exception();

            if (!NativeMethods.StartDocPrinter(hPrinter, 1, documentDescriptor))
            {
                // The printer is closed before the error, read first, goes up.
                var error = new Win32Exception();
                NativeMethods.ClosePrinter(hPrinter);
                throw error;
            }

            pBytes = Marshal.AllocCoTaskMem(document.Length);
            Marshal.Copy(document, 0, pBytes, document.Length);

            if (!NativeMethods.StartPagePrinter(hPrinter))
            {
                // The Win32Exception is created before cleanup so it records the StartPagePrinter
                // error rather than an error from the calls that follow.
                var error = new Win32Exception();
                Marshal.FreeCoTaskMem(pBytes);
                NativeMethods.EndDocPrinter(hPrinter);
                NativeMethods.ClosePrinter(hPrinter);
                throw error;
            }

            int dwWritten;
            NativeMethods.WritePrinter(hPrinter, pBytes, document.Length, out dwWritten);
            NativeMethods.EndPagePrinter(hPrinter);
            Marshal.FreeCoTaskMem(pBytes);
            NativeMethods.EndDocPrinter(hPrinter);
            NativeMethods.ClosePrinter(hPrinter);
        }

        private void BtnEliminar_Click(object sender, EventArgs e)
        {
            // Nothing is deleted unless the user answers Yes. The API replies with a JSON object,
            // and an "error" key in it means the deletion failed, so the list is reloaded only
            // when that key is absent.
            if (MessageBox.Show("Esta Seguro?", "Eliminar usuario", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                var res = service.borrarUsuario(activo);
                JObject resp = (JObject)JsonConvert.DeserializeObject(res);
                if (resp.ContainsKey("error"))
                    service.err(resp["error"].ToString());
                else
                    refrescar();
            }
        }

        private void BtnEscape_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Detvendedores_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a column header click, which sorts the grid and must not change
            // the selection fields.
            if (e.RowIndex < 0)
                return;
            activo = detusuarios.Rows[e.RowIndex].Cells[0].Value.ToString();
            nombre = detusuarios.Rows[e.RowIndex].Cells[1].Value.ToString();
            card = detusuarios.Rows[e.RowIndex].Cells[4].Value.ToString();


            btnEditar.Enabled = true;
            btnEliminar.Enabled = true;
            btnImprimeCodigo.Enabled = true;
        }

        private void Detvendedores_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            activo = detusuarios.Rows[e.RowIndex].Cells[0].Value.ToString();
            nombre = detusuarios.Rows[e.RowIndex].Cells[1].Value.ToString();
            card = detusuarios.Rows[e.RowIndex].Cells[4].Value.ToString();
            // Reuses the edit button's handler so a double click opens the same editor with the
            // values just stored.
            btnEditar.PerformClick();

        }

        private void BtnImprimeCodigo_Click(object sender, EventArgs e)
        {
            // The combo box text is saved as the label printer before it is checked, so an empty
            // choice also overwrites the stored setting. With a DropDownList, the text is empty
            // when nothing is selected.
            POS.Properties.Settings.Default.etiqueta = printbox.Text;
            POS.Properties.Settings.Default.Save();
            if (POS.Properties.Settings.Default.etiqueta.Equals(""))
            {
                service.err("Impresora no configurada");
                return;
            }
            else
            {
                // Prints only when a row is selected; the card and nombre values come from the
                // last clicked row.
                if (detusuarios.SelectedRows.Count > 0)
                {
                    Print(POS.Properties.Settings.Default.etiqueta, imprimirCodigo(card, nombre));
                }
            }
        }
    }
}
