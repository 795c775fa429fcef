/*
 * Product search dialog. It fills four filter combos from the Api service when it loads, and sends
 * the typed code, description and chosen filters to consultarProducto. The JSON array that comes
 * back is turned into string rows in dt, which the grid shows. Return or a double-click on a row
 * stores that row's code in returnVal and closes with DialogResult OK. F2, F5 and Esc work
 * anywhere on the form because key preview is on.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace POS
{
    public partial class BuscarProducto : Form
    {
        /// <summary>
        /// Backing table for the grid. Its columns are built once in BuscarProducto_Load and its
        /// rows are replaced on every search.
        /// </summary>
        DataTable dt = new DataTable();
        private Api service = new Api();

        /// <summary>
        /// The chosen product's code; set just before DialogResult becomes OK.
        /// </summary>
        public string returnVal { get; set; }

        /// <summary>
        /// Search from the sales counter.
        /// </summary>
        public BuscarProducto()
        {
            InitializeComponent();
            // Key events reach the form before the focused control, so BuscarProducto_KeyUp sees
            // F2, F5 and Esc even while typing in a box or moving in the grid.
            this.KeyPreview = true;
        }

        /// <summary>
        /// Search from the main menu (mode 1): the code picked is opened in the product editor.
        /// </summary>
        public BuscarProducto(int modo) : this()
        {
            // Any other mode value keeps the default title.
            if (modo == 1) this.Text = "Buscar Producto - Mantenedor";
        }

        private void BuscarProducto_Load(object sender, EventArgs e)
        {
            // All four columns are strings because price and stock are stored already formatted
            // for display.
            dt.Columns.Add("Código", typeof(string));
            dt.Columns.Add("Descripción", typeof(string));
            dt.Columns.Add("Precio", typeof(string));
            dt.Columns.Add("Stock", typeof(string));
            resultados.DataSource = dt;

            // Column indexes follow the order the columns were added above: code, description,
            // price, stock.
            resultados.Columns[0].Width = 110;
            resultados.Columns[1].Width = 360;
            resultados.Columns[2].Width = 100;
            resultados.Columns[3].Width = 60;
            resultados.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            resultados.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            foreach (DataGridViewColumn c in resultados.Columns) c.SortMode = DataGridViewColumnSortMode.NotSortable;
            resultados.ReadOnly = true;
            resultados.RowHeadersVisible = false;
            resultados.AllowUserToOrderColumns = false;
            resultados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            resultados.AllowUserToResizeRows = false;
            resultados.AllowUserToAddRows = false;
            resultados.AllowUserToDeleteRows = false;
            resultados.MultiSelect = false;

            // Filter lists: "" (Todos) sends no filter.
            llenar(comboLinea, JArray.Parse(service.consultarLineas()), "id", "name");
            llenar(comboGrupo, JArray.Parse(service.consultarGrupos()), "id", "name");
            llenar(comboSubgrupo, JArray.Parse(service.consultarSubgrupos()), "id", "name");
            llenar(comboProveedor, JArray.Parse(service.consultarProveedor()), "code", "name");
            inputDescripcion.Select();
        }

        private void llenar(ComboBox combo, JArray items, string key, string name)
        {
            Dictionary<string, string> keyValue = new Dictionary<string, string>();
            keyValue.Add("", "Todos");
            foreach (JToken i in items) keyValue.Add(i[key].ToString(), i[name].ToString());
            combo.DataSource = new BindingSource(keyValue, null);
            combo.DisplayMember = "Value";
            combo.ValueMember = "Key";
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void buscar()
        {
            JArray productos = (JArray)JsonConvert.DeserializeObject(service.consultarProducto(inputCodigo.Text.Trim(), inputDescripcion.Text.Trim(), "description", "ASC",
                comboLinea.SelectedValue.ToString(), comboGrupo.SelectedValue.ToString(), comboSubgrupo.SelectedValue.ToString(), comboProveedor.SelectedValue.ToString()));
            dt.Rows.Clear();
            foreach (JToken p in productos)
            {
                // Price is read as an int and formatted with group separators, so 12500 becomes "$
                // 12,500" or "$ 12.500" depending on the culture. A product with no stock field
                // shows an empty cell.
                dt.Rows.Add(new object[] { p["code"].ToString(), p["description"].ToString(),
                    "$ " + p["price"].Value<int>().ToString("N0"), p["stock"] == null ? "" : p["stock"].ToString() });
            }
            if (dt.Rows.Count == 0)
            {
                service.err("Sin resultados");
            }
            else
            {
                // The first row is selected and the grid takes focus, so pressing Return right
                // away picks the top result.
                resultados.ClearSelection();
                resultados.Rows[0].Selected = true;
                resultados.Rows[0].Cells[0].Selected = true;
                resultados.Focus();
            }
        }

        private void seleccionar(string code)
        {
            // returnVal is assigned before DialogResult so the caller can read it as soon as
            // ShowDialog returns OK.
            returnVal = code;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void Input_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) buscar();
        }

        private void BtnBuscar_Click(object sender, EventArgs e)
        {
            buscar();
        }

        private void BtnLimpiar_Click(object sender, EventArgs e)
        {
            dt.Rows.Clear();
            inputCodigo.Text = "";
            inputDescripcion.Text = "";
            comboLinea.SelectedIndex = 0;
            comboGrupo.SelectedIndex = 0;
            comboSubgrupo.SelectedIndex = 0;
            comboProveedor.SelectedIndex = 0;
            inputDescripcion.Select();
        }

        private void Resultados_KeyDown(object sender, KeyEventArgs e)
        {
            // Return on key down would move the grid to the next row before KeyUp reads it.
            if (e.KeyData == Keys.Return) e.Handled = true;
        }

        private void Resultados_KeyUp(object sender, KeyEventArgs e)
        {
            // Once a row is selected, every key release is marked handled, but only Return picks
            // the row.
            if (resultados.SelectedRows.Count == 0) return;
            e.Handled = true;
            e.SuppressKeyPress = true;
            if (e.KeyCode == Keys.Return) seleccionar(resultados.SelectedRows[0].Cells[0].Value.ToString());
        }

        private void Resultados_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row, so double-clicking a header does nothing.
            if (e.RowIndex >= 0) seleccionar(resultados.Rows[e.RowIndex].Cells[0].Value.ToString());
        }

        private void BuscarProducto_KeyUp(object sender, KeyEventArgs e)
        {
            // PerformClick sends F2 and F5 through the same handlers as the buttons.
            if (e.KeyCode == Keys.F2) btnBuscar.PerformClick();
            else if (e.KeyCode == Keys.F5) btnLimpiar.PerformClick();
            else if (e.KeyCode == Keys.Escape) Close();
        }
    }
}
