/*
 * Searches work orders and lets the caller pick one. Pressing Enter in any of the four filter
 * boxes runs buscar, which sends all four filters to the service, parses the JSON reply and
 * refills the shared DataTable shown in the grid. Pressing Enter on the selected grid row stores
 * that row's order code in returnVal and closes the dialog with OK. Creating a new order through
 * EditorOT returns its code the same way. The columns are added in Load, which has to run before
 * buscar fills any rows.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Windows.Forms;

namespace POS
{
    public partial class BuscarOT : Form
    {
        /// <summary>
        /// Each row array built in buscar must match the nine columns added in Load, in the same
        /// order.
        /// </summary>
        DataTable dt = new DataTable();
        Api service = new Api();

        /// <summary>
        /// The caller reads this after an OK result; it holds an order code such as "OT000042".
        /// </summary>
        public string returnVal { get; set; }
        public string vcode { get; set; }

        public BuscarOT(string vcode)
        {
            InitializeComponent();

            // The form receives keys before the focused control does, so its KeyUp shortcuts work
            // from any box or the grid.
            this.KeyPreview = true;

            this.vcode = vcode;
        }

        private void BuscarOT_Load(object sender, EventArgs e)
        {
            GridBinding.Follow(resultados, dt);
            resultados.DataSource = dt;
            // The grid builds its columns from these, and the indexes 0 to 8 below refer to them
            // in this order.
            dt.Columns.Add("OT", typeof(string));
            dt.Columns.Add("RUT", typeof(string));
            dt.Columns.Add("Nombre/Razón Social", typeof(string));
            dt.Columns.Add("Teléfono", typeof(string));
            dt.Columns.Add("Ingreso", typeof(string));
            dt.Columns.Add("Entrega", typeof(string));
            dt.Columns.Add("Vendedor", typeof(string));
            dt.Columns.Add("Monto", typeof(string));
            dt.Columns.Add("Estado", typeof(string));

            resultados.DataSource = dt;
            resultados.Columns[0].Width = 85;
            resultados.Columns[1].Width = 85;
            resultados.Columns[2].Width = 150;
            resultados.Columns[3].Width = 65;
            resultados.Columns[4].Width = 110;
            resultados.Columns[5].Width = 110;
            resultados.Columns[6].Width = 130;
            resultados.Columns[7].Width = 80;
            resultados.Columns[8].Width = 80;
            // Only the order-number column can be sorted by clicking its header.
            resultados.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
            resultados.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.Columns[7].SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.Columns[8].SortMode = DataGridViewColumnSortMode.NotSortable;

            resultados.ReadOnly = true;
            resultados.RowHeadersVisible = false;
            resultados.AllowUserToOrderColumns = false;
            resultados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            resultados.AllowUserToResizeRows = false;
            resultados.AllowUserToResizeColumns = true;
            resultados.AllowUserToAddRows = false;
            resultados.AllowUserToDeleteRows = false;
            resultados.MultiSelect = false;
            inputOT.Select();
        }

        private void buscar() {
            // All four filters go out together, whichever box Enter was pressed in. The cast
            // requires the reply to be a JSON array.
            JArray ordenes = (JArray)JsonConvert.DeserializeObject(service.consultarOT(inputRut.Text, inputRz.Text,inputItem.Text,inputOT.Text));
            dt.Rows.Clear();
            int rows = 0;
            foreach (JToken c in ordenes)
            {
                // Example: id 42 becomes "OT000042". Price 150000 is formatted with N0, using the
                // current culture's group separator, to "150,000", then padded to 10 characters,
                // giving "$    150,000".
                dt.Rows.Add(new object[]
                {
                    "OT" + c["id"].ToString().PadLeft(6,'0'),c["customer_code"].ToString(),c["customer_name"].ToString(),c["customer_phone"].ToString(),c["received_at_es"].ToString() ,c["delivered_at_es"].ToString() ,c["sellername"].ToString(),
                    "$ " + c["price"].Value<int>().ToString("N0").PadLeft(10),
                    c["status_name"].ToString(),
                });

                rows++;
            }

            // With no rows, reprint and modify are disabled, so their shortcuts do nothing through
            // PerformClick.
            if (rows == 0)
            {
                service.err("Sin resultados");
                btnImprimir.Enabled = false;
                btnTerminar.Enabled = false;

            }
            else
            {
                // The first row is selected and the grid gets focus, so a second Enter returns
                // that order at once.
                resultados.ClearSelection();
                resultados.Rows[0].Selected = true;
                resultados.Rows[0].Cells[0].Selected = true;
                resultados.Focus();
                btnImprimir.Enabled = true;
                btnTerminar.Enabled = true;
            }
        }


        //busqueda RESPETANDO mascara
        private void InputRut_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) buscar();
            // Text holds the nine mask positions with "_" prompts and no literals. After Backspace
            // removes a character, a "_" is put back at the left so the entry stays right-aligned.
            if (e.KeyCode == Keys.Back) { inputRut.Text = "_" + inputRut.Text; inputRut.SelectionStart = inputRut.Mask.Length + 1; }
        }
        private void InputRz_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                buscar();
        }



        private void Button1_Click(object sender, EventArgs e)
        {
            // Only the rows and the filters are cleared. The columns stay, and focus goes back to
            // the order-number box.
            dt.Rows.Clear();
            inputRz.Text = "";
            inputRut.Text = "";
            inputItem.Text = "";
            inputOT.Text = "";
            inputOT.Select();

        }

        private void Resultados_KeyUp(object sender, KeyEventArgs e)
        {
            // With no selected row, keys pass through untouched.
            if (resultados.SelectedRows.Count == 0)
                return;

            e.Handled = true;
            e.SuppressKeyPress = true;
            if (e.KeyCode == Keys.Return)
            {
                // Cell 0 holds the order code that the caller receives.
                returnVal = resultados.SelectedRows[0].Cells[0].Value.ToString();
                // Setting DialogResult on a modal form closes it.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Shortcuts go through PerformClick, so a disabled button ignores its key the same way it
        /// ignores a click. A space typed in a text box is text, not a reprint.
        /// </summary>
        private void BuscarOT_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
                btnLimpiar.PerformClick();
            else if (e.KeyCode == Keys.F9)
                btnCrear.PerformClick();
            else if (e.KeyCode == Keys.Space && !(ActiveControl is TextBoxBase))
                btnImprimir.PerformClick();
            else if (e.KeyCode == Keys.F1)
            { 
                btnTerminar.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        void seleccionar(string code)
        {
         
        }

        private void Resultados_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is marked handled on key down so the grid does not act on it, and KeyUp reads
            // the row the user chose.
            if (e.KeyData == Keys.Return)
            {
                e.Handled = true;
            }
        }

        private void BtnCrear_Click(object sender, EventArgs e)
        {
            // The new order's code is passed up, and this dialog closes, only when the editor
            // returns OK with a non-blank code. Otherwise the search stays open.
            using (var frm = new EditorOT(vcode))
            {
                if (frm.ShowDialog() == DialogResult.OK && !frm.returnVal.Trim().Equals(""))
                {
                    Console.WriteLine("Creacion de OT resultante: " + frm.returnVal);
                    returnVal = frm.returnVal;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        private void InputRut_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (e.KeyChar == (char)Keys.Back || e.KeyChar == (char)Keys.Enter) return;

            // New characters enter from the right and the leftmost one drops off. For example,
            // "________1" followed by "2" becomes "_______12".
            string s = inputRut.Text + e.KeyChar.ToString();
            inputRut.Text = s.Substring(1, s.Length - 1);
            // This puts the caret at the end, where the next character is added.
            inputRut.SelectionStart = inputRut.Mask.Length + 1;
        }

        private void InputRut_Click(object sender, EventArgs e)
        {

            inputRut.SelectionStart = inputRut.Mask.Length + 1;
            // A click selects the whole RUT so that typing replaces it.
            inputRut.SelectAll();
            inputRut.Focus();
        }

        private void Button1_Click_1(object sender, EventArgs e)
        {
            // Closing without setting DialogResult leaves the modal result as Cancel.
            this.Close();
        }

        private void InputItem_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                buscar();
        }

        private void InputRut_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {

        }

        private void InputOT_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                buscar();
        }

        private void BtnImprimir_Click(object sender, EventArgs e)
        {
            // The row comes from the first selected cell. Because FullRowSelect is on, that is the
            // selected row.
            if (resultados.SelectedCells.Count > 0)
                using (var frm = new EditorOT(Convert.ToString(resultados.Rows[resultados.SelectedCells[0].RowIndex].Cells[0].Value), "REPRINT"))
                {
                }
        }

        private void BtnTerminar_Click(object sender, EventArgs e)
        {
            // The editor opens in EDIT mode for the order code in the selected row.
            if (resultados.SelectedCells.Count > 0)
                using (var frm = new EditorOT(Convert.ToString(resultados.Rows[resultados.SelectedCells[0].RowIndex].Cells[0].Value), "EDIT"))
                {
                    frm.ShowDialog();
                }
        }


    }
}
