/*
 * Lists warehouses, or the locations of one warehouse when opened with locations set to 1, by
 * loading rows from the Api service into a two-column table bound to the grid. Clicking a row
 * stores its code and name and enables the actions, and every reload through refrescar clears that
 * selection and disables them again. New and edit open EditarBodega and reload on OK, while delete
 * asks for confirmation and reloads unless the response holds an error. The locations button opens
 * a nested Bodegas for the chosen warehouse. In location mode a printer list is shown, and a label
 * for the selected location is built as bytes and sent to the chosen printer by Print.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace POS
{
    public partial class Bodegas : Form
    {
        private string code { get; set; }
        /// <summary>
        /// Code of the last clicked row, set only by the cell handler and read by edit, delete, the
        /// locations button and label printing.
        /// </summary>
        private string activeCode { get; set; }
        /// <summary>
        /// Mode flag from the constructor: Load treats 1 as location mode and any other value as
        /// warehouse mode, while refrescar and delete treat 0 as warehouse mode.
        /// </summary>
        private int locations { get; set; }
        /// <summary>
        /// Backs the grid; refrescar clears and refills its rows, and its two columns become the
        /// grid's columns.
        /// </summary>
        private DataTable familias = new DataTable();
        private Api service = new Api();
        public string activeName = "";
        /// <summary>
        /// Warehouse code in location mode; it is passed to the location Api calls and printed
        /// upper-cased on the label. The parameterless constructor leaves it empty and locations at
        /// 0.
        /// </summary>
        public string warehouse = "";

        public Bodegas()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Both fields are set before InitializeComponent, and Load reads them later to pick the
        /// mode.
        /// </summary>
        public Bodegas(int locations, string warehouse)
        {
            this.locations = locations;
            this.warehouse = warehouse;
            InitializeComponent();
        }

        private void Bodegas_Load(object sender, EventArgs e)
        {
            // Lets Escape reach Bodegas_KeyUp while a child control such as the grid has focus.
            this.KeyPreview = true;

            // The columns are added before binding so the grid generates exactly the two columns
            // that the next lines index as 0 and 1.
            familias.Columns.Add("Codigo", typeof(string));
            familias.Columns.Add("Nombre", typeof(string));
            detvendedores.DataSource = familias;

            this.detvendedores.Columns[0].Width = 65;
            this.detvendedores.Columns[1].Width = 180;

            this.detvendedores.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
            this.detvendedores.Columns[1].SortMode = DataGridViewColumnSortMode.Automatic;

            this.detvendedores.ReadOnly = true;
            this.detvendedores.RowHeadersVisible = false;
            this.detvendedores.AllowUserToOrderColumns = false;
            this.detvendedores.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.detvendedores.AllowUserToResizeRows = false;
            this.detvendedores.AllowUserToResizeColumns = true;
            this.detvendedores.AllowUserToAddRows = false;
            this.detvendedores.AllowUserToDeleteRows = false;
            this.detvendedores.MultiSelect = false;

            // All row actions start disabled and are enabled only by a row click.
            this.btnEditar.Enabled = false;
            this.impBtn.Enabled = false;
            this.impBtn.Visible = false;
            this.impresoraLabel.Visible = false;
            this.btnEliminar.Enabled = false;
            this.locationBtn.Visible = false;
            this.printbox.Visible = false;
            
            this.Text = "Bodegas";
            this.label2.Text = "Bodegas";

            // Location mode shows the label printing controls, and warehouse mode shows the
            // locations button instead, still disabled until a row is clicked.
            if(locations == 1){
                this.Text = "Ubicaciones";
                this.label2.Text = "Ubicaciones";
                this.impBtn.Visible = true;
                this.printbox.Visible = true;
                this.impresoraLabel.Visible = true;
            }else{
                this.locationBtn.Visible = true;
                this.locationBtn.Enabled = false;
            }

            //cargamos en box las impresoras
            ManagementObjectSearcher search = new ManagementObjectSearcher("SELECT * from Win32_Printer");
            // If the saved setting cannot be read, imp stays empty and no printer is preselected.
            string imp = "";
            try
            {
                imp = Properties.Settings.Default.etiqueta.ToString();
            }
            catch (Exception)
            {
            }

            // i counts only the printers actually added, so it stays equal to each item's index in
            // printbox. A printer whose status contains Degraded is skipped and does not advance
            // it.
            int i = 0;
            ManagementObjectCollection printers = search.Get();
            foreach (var printer in printers)
            {
                var name = printer.GetPropertyValue("Name");
                var status = printer.GetPropertyValue("Status");
                if (!status.ToString().Contains("Degraded"))
                {
                    printbox.Items.Add(name.ToString());
                    // A case-insensitive match with the saved label printer preselects it; if
                    // several names match, the last one wins.
                    if (imp.Equals(name.ToString(), StringComparison.InvariantCultureIgnoreCase)) printbox.SelectedIndex = i;

                    i++;
                }

            }
            printers.Dispose();
            search.Dispose();

            // The grid is filled only after the columns, flags and printer list are set up.
            refrescar();


        }

        /// <summary>
        /// Queries warehouses when locations is 0, otherwise the locations of warehouse. The
        /// response is cast to a JSON array whose items each need code and name, and each item
        /// becomes one row in the returned order.
        /// </summary>
        private void refrescar()
        {
            string response;
            if(locations==0){
                response = service.consultaBodegas();
            }else{
                response = service.consultarUbicaciones(warehouse);
            }
            JArray filas = (JArray)JsonConvert.DeserializeObject(response);

            // Clearing first keeps a reload from duplicating the earlier rows.
            familias.Rows.Clear();

            foreach (var fila in filas)
            {
                familias.Rows.Add(fila["code"].ToString(), fila["name"].ToString());
            }
            // The rows may have changed, so the selection is cleared and the actions are disabled.
            // activeCode keeps its old value, but no button can use it until another row is
            // clicked.
            this.detvendedores.ClearSelection();
            this.impBtn.Enabled = false;
            this.btnEditar.Enabled = false;
            this.btnEliminar.Enabled = false;
            this.locationBtn.Enabled = false;
        }

        private void Bodegas_KeyUp(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == System.Windows.Forms.Keys.Escape) this.Close();
        }

        /// <summary>
        /// Opens the editor modally in the current mode and reloads the grid only when it returns
        /// OK.
        /// </summary>
        private void BtnNuevo_Click(object sender, EventArgs e)
        {
            using (var frm = new EditarBodega(locations,warehouse))
            {
                var result = frm.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    this.refrescar();
                }
            }
        }

        private void BtnEditar_Click(object sender, EventArgs e)
        {
            // Hands the editor the code and name captured from the clicked row.
            using (var frm = new EditarBodega(locations,activeCode, activeName, warehouse))
            {
                var result = frm.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    this.refrescar();
                }
            }
        }

        private void BtnEliminar_Click(object sender, EventArgs e)
        {

            var result = System.Windows.Forms.MessageBox.Show("Esta seguro?", "Eliminar? Se perderan las asociaciones", MessageBoxButtons.YesNo);


            // Nothing is sent unless the user answers Yes.
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                string response;

                if(locations==0){
                    response = service.borrarBodega(activeCode);
                }else{
                    response = service.borrarLocacion(activeCode, warehouse);
                }

                // The response is read as a JSON object. An error key shows its text through
                // service.err and leaves the grid unchanged, and any other object counts as
                // success and triggers a reload.
                JObject resp = (JObject)JsonConvert.DeserializeObject(response);
                if (resp.ContainsKey("error"))
                    service.err(resp["error"].ToString());
                else
                {
                    this.refrescar();
                }
            }
        }

        private void BtnEscape_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Wired to both single and double cell clicks. Column-header cells have RowIndex -1 and
        /// row-header cells have ColumnIndex -1, so both are ignored.
        /// </summary>
        private void Detvendedores_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            // Reads the clicked grid row: with Automatic sorting on the grid columns, a sorted view
            // can show rows in a different order than the table.
            activeCode = detvendedores.Rows[e.RowIndex].Cells[0].Value.ToString();
            activeName = detvendedores.Rows[e.RowIndex].Cells[1].Value.ToString();

            // A valid row click enables every action, including the ones hidden in the current
            // mode.
            this.btnEditar.Enabled = true;
            this.btnEliminar.Enabled = true;
            this.impBtn.Enabled = true;
            this.locationBtn.Enabled = true;
        }

        private void locationBtn_Click(object sender, EventArgs e)
        {
            // Opens a second Bodegas in location mode with the selected warehouse's code as its
            // warehouse. It is modal, so this form waits until it closes.
            using (var frm = new Bodegas(1,activeCode))
            {
                var result = frm.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    this.refrescar();
                }
            }
            
        }

        private void printbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
        private void button1_Click_1(object sender, EventArgs e)
        {
            // The combo's text is saved as the label printer before the check. With nothing
            // selected in this drop-down list the text is empty, so the stored name is cleared as
            // well and 'Impresora no configurada' is shown.
            Properties.Settings.Default.etiqueta = this.printbox.Text;
            Properties.Settings.Default.Save();
            Console.WriteLine("IMPRIME: " + Properties.Settings.Default.etiqueta);
            if (Properties.Settings.Default.etiqueta.Equals(""))
                service.err("Impresora no configurada");
            else
                Print(Properties.Settings.Default.etiqueta, imprimirCodigo());

        }

        /// <summary>
        /// The code is U followed by activeCode left-padded with zeros to five characters: 42 gives
        /// U00042, and 123456 stays U123456. The code, activeName and upper-cased warehouse are
        /// each written twice, at x positions near 45 and near 460, and every command string starts
        /// with char 0x10.
        /// </summary>
        public byte[] imprimirCodigo()
        {
            using (MemoryStream memoryStream = new MemoryStream())
            using (StreamWriter writer = new StreamWriter(memoryStream))
            {

                String codigo = "U"+ activeCode.PadLeft(5,'0');

                // cadenas de impresion imp
                writer.Write((char)0x10 + "^XA");
                writer.Write((char)0x10 + "^MMT");
                writer.Write((char)0x10 + "^PW823");
                writer.Write((char)0x10 + "^LL0240");
                writer.Write((char)0x10 + "^LS0");
                writer.Write((char)0x10 + "^BY2, 3, 50 ^FT45, 236 ^BCN,, N, N");
                writer.Write((char)0x10 + "^FD" + codigo + "^FS");
                writer.Write((char)0x10 + "^FT45,105^A0N,42,42 ^FH\\^FD" + activeName + "^FS");
                writer.Write((char)0x10 + "^FT45,140^A0N,42,42 ^FH\\^FD" + warehouse.ToUpper() + "^FS");
                writer.Write((char)0x10 + "^BY2,3,50^FT475,236 ^BCN,,N,N");
                writer.Write((char)0x10 + "^FD" + codigo + "^FS");
                writer.Write((char)0x10 + "^FT460,105^A0N,42,42 ^FH\\^FD" + activeName + "^FS");
                writer.Write((char)0x10 + "^FT460,140^A0N,42,42 ^FH\\^FD" + warehouse.ToUpper() + "^FS");
                writer.Write((char)0x10 + "^PQ1,0,1,Y^XZ");

                // StreamWriter buffers its output, so without this flush ToArray could miss the
                // tail of the label.
                writer.Flush();
                return memoryStream.ToArray();
            }

        }

        /// <summary>
        /// Sends the bytes to the named printer through the Windows spooler in a fixed order: open,
        /// start document, start page, write, then end page, end document and close. A failing step
        /// first undoes the steps already opened and then throws a Win32Exception.
        /// </summary>
        public void Print(string printerName, byte[] document)
        {
            NativeMethods.DOC_INFO_1 documentInfo = new NativeMethods.DOC_INFO_1();
            // RAW tells the spooler to pass the bytes through to the printer without rendering
            // them.
            documentInfo.pDataType = "RAW";
            documentInfo.pDocName = "POS";
            IntPtr unmanagedPointer = IntPtr.Zero;

            // A failure here throws with the last Win32 error, read before the handles opened
            // earlier are closed.
            if (!NativeMethods.OpenPrinter(printerName.Normalize(), out unmanagedPointer, IntPtr.Zero))
                throw new Win32Exception();

            if (!NativeMethods.StartDocPrinter(unmanagedPointer, 1, documentInfo))
            {
                // Built before ClosePrinter so it carries StartDocPrinter's error code and not one
                // set by the cleanup call.
                var error = new Win32Exception();
                NativeMethods.ClosePrinter(unmanagedPointer);
                throw error;
            }



            // WritePrinter takes a pointer, so the bytes are copied to unmanaged memory. The block
            // is freed on the page-start failure and again after the write.
            var unmanagedBytes = Marshal.AllocCoTaskMem(document.Length);
            Marshal.Copy(document, 0, unmanagedBytes, document.Length);

            if (!NativeMethods.StartPagePrinter(unmanagedPointer))
            {
                var error = new Win32Exception();
                Marshal.FreeCoTaskMem(unmanagedBytes);
                NativeMethods.EndDocPrinter(unmanagedPointer);
                NativeMethods.ClosePrinter(unmanagedPointer);
                throw error;
            }
            int bytesWritten;
            // A failed or short write is raised once the printer is closed.
            bool written = NativeMethods.WritePrinter(unmanagedPointer, unmanagedBytes, document.Length, out bytesWritten) && bytesWritten == document.Length;
            // Built directly after the write so it holds the write's last error. It is thrown only
            // when written is false, and only after the page, memory, document and handle are
            // released.
            var writeError = new Win32Exception();

            NativeMethods.EndPagePrinter(unmanagedPointer);

            Marshal.FreeCoTaskMem(unmanagedBytes);
            NativeMethods.EndDocPrinter(unmanagedPointer);

            NativeMethods.ClosePrinter(unmanagedPointer);
            if (!written) throw writeError;


        }

    }
}
