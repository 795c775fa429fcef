/*
 * Searches suppliers by RUT and business name and hands the chosen code to the caller through
 * returnVal with DialogResult OK. Return in either input runs buscar, which loads the service's
 * JSON array into the table and moves focus to the first row, and Return in the grid then picks
 * that row. F5 clears the search, F9 opens EditorProveedor and passes on a non-blank code it
 * returns, and Escape closes without a result. The RUT box keeps its masked text aligned to the
 * right by shifting characters in on each keypress.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

namespace POS
{
    public partial class BuscarProveedor : Form
    {

        private DataTable dt = new DataTable();
        private Api service = new Api();
        /// <summary>
        /// Set just before closing with OK, either from a grid row or from a newly created
        /// supplier; callers should read it only on OK.
        /// </summary>
        public string returnVal { get; set; }

        public BuscarProveedor()
        {
            InitializeComponent();
            // Lets F5, F9 and Escape reach the form's KeyUp handler while an input or the grid has
            // focus.
            this.KeyPreview = true;
        }

        private void BuscarProveedor_Load(object sender, EventArgs e)
        {

            //  Create the data source.
            GridBinding.Follow(resultados, dt);
            resultados.DataSource = dt;
            dt.Columns.Add("RUT", typeof(string));
            dt.Columns.Add("Razón Social", typeof(string));

            // Bind the data source to the DataGridView.
            resultados.DataSource = dt;

            // Give the DataGridView columns a fixed width.
            this.resultados.Columns[0].Width = 95;
            this.resultados.Columns[1].Width = 320;

            // With sorting off, the rows keep the service's order, so Rows[0] in buscar is the
            // first result.
            this.resultados.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.resultados.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;


            this.resultados.ReadOnly = true;
            this.resultados.RowHeadersVisible = false;
            this.resultados.AllowUserToOrderColumns = false;
            this.resultados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.resultados.AllowUserToResizeRows = true;
            this.resultados.AllowUserToResizeColumns = false;
            this.resultados.AllowUserToAddRows = false;
            this.resultados.AllowUserToDeleteRows = false;
            this.resultados.MultiSelect = false;

            this.inputRz.Select();

        }

        /// <summary>
        /// Sends the RUT box's text, which includes the mask's prompt characters, together with the
        /// name text. Each array item's code and name become one row, and an empty array shows 'Sin
        /// resultados' and leaves the grid empty.
        /// </summary>
        private void buscar() {
            JArray proveedores = (JArray) JsonConvert.DeserializeObject(service.consultarProveedor(inputRut.Text, inputRz.Text));

            dt.Rows.Clear();
            int filas = 0;

            foreach (var proveedor in proveedores)
            {
                dt.Rows.Add(proveedor["code"].ToString(), proveedor["name"].ToString());
                filas++;
            }

            if (filas == 0)
            {
                service.err("Sin resultados");
            }
            else
            {
                // Selects row 0 and focuses the grid so that the next Return picks it.
                resultados.ClearSelection();
                resultados.Rows[0].Selected = true;
                resultados.Rows[0].Cells[0].Selected = true;
                resultados.Focus();
            }
        }

        private void InputRut_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) buscar();

            // After the box has deleted a character, an underscore is prepended so the remaining
            // text shifts one place right, the reverse of the shift made in InputRut_KeyPress.
            if (e.KeyCode == Keys.Back)
            {
                this.inputRut.Text = "_" + this.inputRut.Text;
                // Mask.Length + 1 is 13 for this mask, past the last position, so the caret is
                // placed at the end.
                this.inputRut.SelectionStart = this.inputRut.Mask.Length + 1;
            }
        }

        private void InputRz_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) buscar();
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            dt.Rows.Clear();
            inputRz.Text = "";
            inputRut.Text = "";
            inputRz.Select();
        }

        private void Resultados_KeyUp(object sender, KeyEventArgs e)
        {
            // Any key pressed with a row selected is marked handled, but only Return picks the
            // code of the first selected row.
            if (resultados.SelectedRows.Count == 0) return;
            e.Handled = true;
            e.SuppressKeyPress = true;

            if (e.KeyCode == System.Windows.Forms.Keys.Return) seleccionar(resultados.SelectedRows[0].Cells[0].Value.ToString());

        }

        private void BuscarProveedor_KeyUp(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == System.Windows.Forms.Keys.F5) btnLimpiar.PerformClick();

            else if (e.KeyCode == System.Windows.Forms.Keys.F9)
            {
                btnCrear.PerformClick();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Escape) Close();

        }

        /// <summary>
        /// Setting DialogResult before Close makes ShowDialog return OK to the caller, who then
        /// reads returnVal.
        /// </summary>
        private void seleccionar(string code)
        {
            returnVal = code;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Resultados_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks Return as handled on key down so the grid keeps the current row instead of
            // moving to the next one before Resultados_KeyUp reads the selection.
            if (e.KeyData == Keys.Return) e.Handled = true;
        }

        private void BtnCrear_Click(object sender, EventArgs e)
        {
            using (var frm = new EditorProveedor())
            {
                var result = frm.ShowDialog();

                // A new supplier counts only when the editor returns OK with a non-blank
                // returnVal; that code becomes this form's result and the search closes as well.
                if (result == System.Windows.Forms.DialogResult.OK && !frm.returnVal.Trim().Equals(""))
                {
                    Console.WriteLine("Creacion de proveedor resultante: "+ frm.returnVal);
                    returnVal = frm.returnVal;
                    DialogResult = DialogResult.OK;
                    Close();
                }
                
            }
        }

        /// <summary>
        /// Backspace and Return are left to the KeyUp handler; every other character is
        /// appended and the first character dropped, shifting the text left by one. For example,
        /// "_1.234.567-8" with "9" typed becomes "1.234.567-89" before the mask reapplies.
        /// </summary>
        private void InputRut_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Back || e.KeyChar == (char)Keys.Enter)
            {
                return;
            }
            else
            {
                string nuevoRut = this.inputRut.Text + e.KeyChar;
                this.inputRut.Text = nuevoRut.Substring(1, nuevoRut.Length - 1);
                this.inputRut.SelectionStart = this.inputRut.Mask.Length + 1;
            }
        }

        private void InputRut_Click(object sender, EventArgs e)
        {
            this.inputRut.SelectionStart = this.inputRut.Mask.Length + 1;
            // Focuses the box with all of its text selected.
            this.inputRut.SelectAll();
            this.inputRut.Focus();
        }
    }
}
