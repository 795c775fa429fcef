/*
 * Shows the sellers returned by the API, with their sales for today and this month, and lets the
 * operator create, edit or delete one. Load builds the DataTable columns and then calls refrescar
 * to fill them from JSON. A row click stores the seller code in activo, which the edit and delete
 * buttons use. After each successful editor dialog or deletion the list is reloaded and the
 * selection reset.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using RestSharp;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace POS
{
    public partial class Vendedores : Form
    {
        /// <summary>
        /// Seller code from column 0 of the last clicked row; it stays set after a reload, so
        /// refrescar disables the buttons that read it.
        /// </summary>
        private String activo { get; set; }
        DataTable vendedores = new DataTable();
        Api service = new Api();
        public Vendedores()
        {
            InitializeComponent();
        }

        private void Vendedores_Load(object sender, EventArgs e)
        {
            this.KeyPreview = true;
            // The column order must match the value order in refrescar's Rows.Add call, and the
            // positions used for widths below.
            vendedores.Columns.Add("Código", typeof(String));
            vendedores.Columns.Add("Nombre", typeof(String));
            vendedores.Columns.Add("Ventas hoy", typeof(String));
            vendedores.Columns.Add("Ventas este mes", typeof(String));
            vendedores.Columns.Add("Activo", typeof(String));
            detvendedores.DataSource = vendedores;
            detvendedores.Columns[0].Width = 65;
            detvendedores.Columns[1].Width = 180;
            detvendedores.Columns[2].Width = 120;
            detvendedores.Columns[3].Width = 120;
            detvendedores.Columns[4].Width = 110;
            detvendedores.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
            detvendedores.Columns[1].SortMode = DataGridViewColumnSortMode.Automatic;
            detvendedores.Columns[2].SortMode = DataGridViewColumnSortMode.Automatic;
            detvendedores.Columns[3].SortMode = DataGridViewColumnSortMode.Automatic;
            detvendedores.Columns[4].SortMode = DataGridViewColumnSortMode.Automatic;
            detvendedores.ReadOnly = true;
            detvendedores.RowHeadersVisible = false;
            detvendedores.AllowUserToOrderColumns = false;
            detvendedores.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            detvendedores.AllowUserToResizeRows = false;
            detvendedores.AllowUserToResizeColumns = true;
            detvendedores.AllowUserToAddRows = false;
            detvendedores.AllowUserToDeleteRows = false;
            detvendedores.MultiSelect = false;
            btnEditar.Enabled = false;
            btnEliminar.Enabled = false;
            refrescar();
        }

        private void refrescar()
        {
            var data = service.consultarVendedores();
            JArray filas = (JArray)JsonConvert.DeserializeObject(data);
            vendedores.Rows.Clear();
            foreach (JToken fila in filas)
            {
                // The totals are converted to int and formatted with "N0", which adds the current
                // culture's group separators with no decimals, e.g. 1234567 becomes "1,234,567" in
                // en-US. Because the cells are strings, automatic sorting on those columns
                // compares text, not numbers.
                vendedores.Rows.Add(fila["username"].ToString(),
                    fila["name"].ToString(),
                    fila["total_hoy"].Value<int>().ToString("N0"),
                    fila["total_mes"].Value<int>().ToString("N0"),
                    fila["active_name"].ToString());
            }
            // The selection is cleared and the buttons disabled so nothing acts on activo until a
            // row is clicked again.
            detvendedores.ClearSelection();
            btnEditar.Enabled = false;
            btnEliminar.Enabled = false;
        }

        private void Vendedores_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void BtnNuevo_Click(object sender, EventArgs e)
        {
            // An empty code opens the editor for a new seller; only an OK result triggers a
            // reload.
            using (var form = new EditorVendedor(""))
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
            using (var form = new EditorVendedor(activo))
            {
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    refrescar();
                }
            }
        }

        private void BtnEliminar_Click(object sender, EventArgs e)
        {
            // Deletion needs a Yes confirmation. An "error" key in the JSON reply is shown through
            // service.err, and otherwise the list is reloaded.
            if (MessageBox.Show("Esta Seguro?", "Eliminar vendedor", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                var res = service.borrarVendedor(activo);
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
            // Header clicks (RowIndex -1) are ignored so sorting does not enable the buttons.
            if (e.RowIndex < 0)
                return;
            // Reads the code from the grid's selected row rather than from e.RowIndex; with
            // full-row, single selection this is the row the user clicked.
            activo = detvendedores.SelectedRows[0].Cells[0].Value.ToString();
            btnEditar.Enabled = true;
            btnEliminar.Enabled = true;
        }

        private void Detvendedores_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            activo = detvendedores.SelectedRows[0].Cells[0].Value.ToString();
            // Sends the double click through the edit button's handler, so editing follows the
            // same path as a button click.
            btnEditar.PerformClick();
        }
    }
}
