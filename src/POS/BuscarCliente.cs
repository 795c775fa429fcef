/*
 * Shows a modal customer search. On Enter in either input field, the RUT and razón social text
 * both go to service.consultarCliente, and the JSON array it returns refills the grid through the
 * shared DataTable dt. Enter on a selected grid row puts that row's RUT in returnVal, sets
 * DialogResult to OK and closes. F9 opens EditorCliente and passes the new customer's value
 * through the same way, F5 clears the search, and Escape closes without a result.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Windows.Forms;

namespace POS
{
    public partial class BuscarCliente : Form
    {
        /// <summary>
        /// Set only just before the dialog closes with DialogResult.OK, so a caller should read it
        /// only after ShowDialog returns OK.
        /// </summary>
        public string returnVal { get; set; }
        DataTable dt = new DataTable();
        Api service = new Api();
        public BuscarCliente()
        {
            InitializeComponent();
            // Lets the form see key events before the focused control, so F5, F9 and Escape in
            // BuscarCliente_KeyUp work from any field.
            KeyPreview = true;
        }

        private void BuscarCliente_Load(object sender, EventArgs e)
        {
            GridBinding.Follow(resultados, dt);
            resultados.DataSource = dt;

            // The widths and sort modes below index Columns[0] and Columns[1], which exist only
            // once the table has these two columns and is bound again.
            dt.Columns.Add("RUT", typeof(string));
            dt.Columns.Add("Razón Social", typeof(string));
   
            resultados.DataSource = dt;


            resultados.Columns[0].Width = 95;
            resultados.Columns[1].Width = 320;
            resultados.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.ReadOnly = true;
            resultados.RowHeadersVisible = false;
            resultados.AllowUserToOrderColumns = false;
            resultados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            resultados.AllowUserToResizeRows = false;
            resultados.AllowUserToResizeColumns = true;
            resultados.AllowUserToAddRows = false;
            resultados.AllowUserToDeleteRows = false;
            resultados.MultiSelect = false;
            // Focus starts on the razón social field.
            inputRz.Select();
        }

        private void buscar()
        {
            // Both fields are always sent together. The response must be a JSON array, and each
            // element must carry "code" and "name".
            JArray jsonResponse = (JArray)Newtonsoft.Json.JsonConvert.DeserializeObject(service.consultarCliente(inputRut.Text, inputRz.Text));
            // Earlier results are dropped before the new ones are added.
            dt.Rows.Clear();
            int count = 0;
            foreach (var obj in jsonResponse)
            {
                dt.Rows.Add(new object[] { obj["code"].ToString(), obj["name"].ToString() });
                count += 1;
            }
            // For an empty array the grid stays empty and only the "Sin resultados" message
            // appears.
            if (count == 0)
            {
                service.err("Sin resultados");
            }
            else
            {
                // The first row is selected and the grid focused, so a single Enter picks the top
                // result.
                resultados.ClearSelection();
                resultados.Rows[0].Selected = true;
                resultados.Rows[0].Cells[0].Selected = true;
                resultados.Focus();
            }
        }

        private void InputRut_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buscar();
            }
        }

        private void InputRz_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buscar();
            }
        }

        /// <summary>
        /// Handles btnLimpiar (also reached through F5). It empties the results and both inputs,
        /// then returns focus to razón social.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            dt.Rows.Clear();
            inputRz.Text = "";
            inputRut.Text = "";
            inputRz.Select();
        }


        private void Resultados_KeyUp(object sender, KeyEventArgs e)
        {
            // With no selected row, keys pass through untouched. With one, every key release is
            // consumed here.
            if (resultados.SelectedRows.Count == 0) return;
            e.Handled = true;
            e.SuppressKeyPress = true;
            // Column 0 is the RUT, which becomes the dialog's result.
            if (e.KeyCode == Keys.Return) seleccionar(resultados.SelectedRows[0].Cells[0].Value.ToString());
        }

        private void BuscarCliente_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5) btnLimpiar.PerformClick();
            else if (e.KeyCode == Keys.F9) {
                btnCrear.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape) Close();
        }

        private void seleccionar(String code)
        {
            returnVal = code;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Resultados_KeyDown(object sender, KeyEventArgs e)
        {
            // Consumes Enter on key down, so the grid's own Enter handling does not move the
            // selection to the next row before Resultados_KeyUp reads it.
            if (e.KeyData == Keys.Return)
            {
                e.Handled = true;
                return;
            }
        }

        private void BtnCrear_Click(object sender, EventArgs e)
        {
            using (EditorCliente formNuevo = new EditorCliente())
            {
                // This dialog closes only if EditorCliente returns OK with a non-blank value.
                // Otherwise it stays open for another search.
                if (formNuevo.ShowDialog() == DialogResult.OK && !formNuevo.returnVal.Trim().Equals(""))
                {
                    Console.WriteLine("Creacion de cliente resultante: " + formNuevo.returnVal);
                    // The created customer's value is passed through as this dialog's own result.
                    returnVal = formNuevo.returnVal;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        private void InputRut_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void InputRut_Click(object sender, EventArgs e)
        {
            // Clicking the RUT field selects its whole text, so typing replaces the previous RUT.
            inputRut.SelectionStart = inputRut.Mask.Length + 1;
            inputRut.SelectAll();
            inputRut.Focus();
        }
    }
}
