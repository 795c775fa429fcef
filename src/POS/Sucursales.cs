/*
 * Reads stores, warehouses and counties from the Api service as JSON arrays and keeps stores in a
 * DataTable bound to the grid. Load fills the two combos first and then calls refrescar, so a row
 * click can select its warehouse and county. activeCode is the state shared by every handler: a
 * row click sets it, limpiar resets it to "", and guardar and the delete button send it to the
 * service. Any response with an "error" key goes to service.err and leaves the editor untouched;
 * any other response reloads the list, which also clears the editor.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// Stores list with its editor on the same form: clicking a row loads it for editing, NUEVO
    /// clears the editor for a new store (code "" lets the service pick one).
    /// </summary>
    public partial class Sucursales : Form
    {
        /// <summary>
        /// Holds the code of the store being edited. It is "" whenever the editor holds a new
        /// store.
        /// </summary>
        private string activeCode = "";
        private DataTable sucursales = new DataTable();
        private Api service = new Api();

        public Sucursales()
        {
            InitializeComponent();
        }

        private void Sucursales_Load(object sender, EventArgs e)
        {
            // Lets the form's KeyUp handler see F2 and Esc even while a text box or combo has
            // focus.
            this.KeyPreview = true;

            string[] cols = { "Codigo", "Nombre", "Bodega venta", "Direccion", "Comuna", "Telefono", "Cod. fiscal" };
            int[] widths = { 50, 150, 90, 150, 90, 100, 80 };
            // The table's columns must exist before binding, because the grid builds its columns
            // from them. widths is then applied by position, so it must follow the order of cols.
            foreach (string col in cols) sucursales.Columns.Add(col, typeof(string));
            detsucursales.DataSource = sucursales;
            for (int i = 0; i < cols.Length; i++) detsucursales.Columns[i].Width = widths[i];
            detsucursales.ReadOnly = true;
            detsucursales.RowHeadersVisible = false;
            detsucursales.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            detsucursales.AllowUserToResizeRows = false;
            detsucursales.AllowUserToAddRows = false;
            detsucursales.AllowUserToDeleteRows = false;
            detsucursales.MultiSelect = false;

            Dictionary<string, string> bodegas = new Dictionary<string, string>();
            // Each warehouse needs "code" and "name". A repeated code makes Dictionary.Add throw,
            // and the form then fails to load.
            foreach (var item in (JArray)JsonConvert.DeserializeObject(service.consultaBodegas()))
            {
                bodegas.Add(item["code"].ToString(), item["name"].ToString());
            }
            // The combo shows each pair's Value (the name), and SelectedValue is its Key (the
            // code). Saving sends the code, and a row click selects by the code stored in column
            // 2.
            bodega.DataSource = new BindingSource(bodegas, null);
            bodega.DisplayMember = "Value";
            bodega.ValueMember = "Key";

            // A store keeps its county by name.
            foreach (var item in (JArray)JsonConvert.DeserializeObject(service.consultarComunas()))
            {
                comuna.Items.Add(item["name"].ToString());
            }

            // Called last, so the combos are already filled when the editor is reset.
            refrescar();
        }

        private void refrescar()
        {
            // The rows are replaced, not merged. Clearing the selection and calling limpiar keeps
            // a later save from overwriting the store that was previously open.
            sucursales.Rows.Clear();
            foreach (var s in (JArray)JsonConvert.DeserializeObject(service.consultarSucursales()))
            {
                sucursales.Rows.Add(s["code"].ToString(), s["name"].ToString(), s["sales_warehouse"].ToString(),
                    s["address"].ToString(), s["county"].ToString(), s["phone"].ToString(), s["fiscal_code"].ToString());
            }
            detsucursales.ClearSelection();
            limpiar();
        }

        private void limpiar()
        {
            activeCode = "";
            editor.Text = "Nueva sucursal";
            nombre.Text = "";
            direccion.Text = "";
            telefono.Text = "";
            fiscal.Text = "";
            comuna.SelectedIndex = -1;
            btnEliminar.Enabled = false;
            nombre.Focus();
        }

        private void guardar()
        {
            // A null SelectedValue (no warehouses loaded) is sent as "". The county is sent as its
            // displayed text.
            string response = service.guardarSucursal(activeCode, nombre.Text, bodega.SelectedValue == null ? "" : bodega.SelectedValue.ToString(),
                direccion.Text, comuna.Text, telefono.Text, fiscal.Text);
            JObject resp = (JObject)JsonConvert.DeserializeObject(response);
            if (resp.ContainsKey("error"))
                service.err(resp["error"].ToString());
            else
                refrescar();
        }

        private void Detsucursales_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on a column header gives row index -1.
            if (e.RowIndex < 0) return;
            var row = detsucursales.Rows[e.RowIndex];
            // The cell indices follow the column order set in Load.
            activeCode = row.Cells[0].Value.ToString();
            editor.Text = "Sucursal " + activeCode;
            nombre.Text = row.Cells[1].Value.ToString();
            bodega.SelectedValue = row.Cells[2].Value.ToString();
            direccion.Text = row.Cells[3].Value.ToString();
            comuna.SelectedItem = row.Cells[4].Value.ToString();
            telefono.Text = row.Cells[5].Value.ToString();
            fiscal.Text = row.Cells[6].Value.ToString();
            btnEliminar.Enabled = true;
        }

        private void BtnNuevo_Click(object sender, EventArgs e)
        {
            detsucursales.ClearSelection();
            limpiar();
        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            guardar();
        }

        private void BtnEliminar_Click(object sender, EventArgs e)
        {
            // The button is enabled only after a row click, so activeCode here is always a loaded
            // store's code.
            if (MessageBox.Show("Esta seguro?", "Eliminar sucursal", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            JObject resp = (JObject)JsonConvert.DeserializeObject(service.borrarSucursal(activeCode));
            if (resp.ContainsKey("error"))
                service.err(resp["error"].ToString());
            else
                refrescar();
        }

        private void Sucursales_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2) guardar();
            if (e.KeyCode == Keys.Escape) this.Close();
        }

        private void BtnEscape_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
