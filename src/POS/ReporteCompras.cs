/*
 * Shows purchase lines from the service, filtered by supplier, a purchase date range and a sale
 * date range, either in the grid with a running total or as an Excel file downloaded to a path the
 * user picks. Load fills the date defaults, the supplier list and the grid columns; then the
 * button, the F2 key and the export button all go through buscar, which sends the current filter
 * values. The DataTable dt is the shared state: buscar refills it, and the export button checks it
 * for rows before asking for the file.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace POS
{
    public partial class ReporteCompras : Form
    {
        /// <summary>
        /// dt backs the grid; columns are added once in Load, and each grid query replaces the
        /// rows.
        /// </summary>
        private DataTable dt = new DataTable();
        private Api service = new Api();

        public ReporteCompras()
        {
            InitializeComponent();
        }

        private void ReporteCompras_Load(object sender, EventArgs e)
        {
            // KeyPreview sends KeyUp to the form before the focused control, so F2 and Esc work
            // from any field.
            this.KeyPreview = true;
            compraDesde.Value = DateTime.Today.AddDays(-1);
            compraHasta.Value = DateTime.Today;
            ventaDesde.Value = DateTime.Today.AddDays(-1);
            ventaHasta.Value = DateTime.Today;

            // "" = every supplier.
            Dictionary<string, string> proveedores = new Dictionary<string, string>();
            // Add throws ArgumentException on a repeated key, so the service's supplier codes must
            // be unique and not empty.
            proveedores.Add("", "Todos");
            // The cast assumes the service answers with a JSON array; any other shape throws
            // InvalidCastException.
            JArray _items = (JArray)JsonConvert.DeserializeObject(service.consultarProveedor());
            foreach (var item in _items)
            {
                proveedores.Add(item["code"].ToString(), item["name"].ToString());
            }
            // Binding a dictionary exposes KeyValuePair items: Value is shown, and Key is the code
            // that buscar reads back by casting SelectedItem.
            proveedor.DataSource = new BindingSource(proveedores, null);
            proveedor.DisplayMember = "Value";
            proveedor.ValueMember = "Key";

            string[] cols = { "Fecha", "Folio", "Factura", "Proveedor", "Código", "Descripcion", "Cantidad", "Costo", "Total", "Estado", "Vendido", "Stock" };
            int[] widths = { 80, 70, 80, 160, 80, 220, 70, 80, 90, 80, 70, 70 };
            foreach (string col in cols) dt.Columns.Add(col, typeof(string));
            resultados.DataSource = dt;
            // Setting DataSource first makes the grid generate one column per table column, so
            // Columns[i] exists and lines up with widths[i].
            for (int i = 0; i < cols.Length; i++) resultados.Columns[i].Width = widths[i];
            resultados.ReadOnly = true;
            resultados.RowHeadersVisible = false;
            resultados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            resultados.AllowUserToResizeRows = false;
            resultados.AllowUserToAddRows = false;
            resultados.AllowUserToDeleteRows = false;
            resultados.MultiSelect = false;
            inputTotal.Enabled = false;
        }

        /// <summary>excel 1 exports (the service answers {url}); otherwise the grid is filled.</summary>
        public void buscar(int excel)
        {
            // Only the date part of each picker is sent, formatted as yyyy-MM-dd.
            string result = service.consultarCompras(((KeyValuePair<string, string>)proveedor.SelectedItem).Key,
                compraDesde.Value.ToString("yyyy-MM-dd"), compraHasta.Value.ToString("yyyy-MM-dd"),
                ventaDesde.Value.ToString("yyyy-MM-dd"), ventaHasta.Value.ToString("yyyy-MM-dd"), excel);

            if (excel == 1)
            {
                JObject _json = (JObject)JsonConvert.DeserializeObject(result);
                var _save = new SaveFileDialog();
                _save.Filter = "Excel (*.xlsx)|*.xlsx";
                if (_save.ShowDialog() == DialogResult.OK)
                {
                    var client = new System.Net.WebClient();
                    // The JSON url is appended to the service base address, and DownloadFile
                    // blocks until the file is written; if the dialog is cancelled, nothing is
                    // downloaded and the grid is left unchanged.
                    client.DownloadFile(service.getService() + _json["url"].ToString(), _save.FileName);
                }
                return;
            }
            // The rows are cleared first so that repeated queries do not append to the previous
            // results.
            dt.Rows.Clear();
            double _total = 0;
            foreach (var item in (JArray)JsonConvert.DeserializeObject(result))
            {
                dt.Rows.Add(new String[] {
                    item["fecha"].ToString(),
                    item["folio"].ToString().Trim(),
                    item["factura"].ToString().Trim(),
                    item["proveedor"].ToString().Trim(),
                    item["code"].ToString().Trim(),
                    item["description"].ToString().Trim(),
                    item["quantity"].Value<double>().ToString("N0"),
                    item["price"].Value<double>().ToString("N0"),
                    item["total"].Value<double>().ToString("N0"),
                    item["status_name"].ToString(),
                    item["vendido"].Value<double>().ToString("N0"),
                    item["stock"].Value<double>().ToString("N0")
                });
                // The sum uses the unrounded totals, so the shown lines may not add up to the
                // shown total: two lines of 1.4 display as 1 each, but the total is 3.
                _total += item["total"].Value<double>();
            }
            inputTotal.Text = "$ " + _total.ToString("N0");
        }

        private void BtnQuery_Click(object sender, EventArgs e)
        {
            buscar(0);
        }

        private void BtnExcel_Click(object sender, EventArgs e)
        {
            // The guard looks at the rows from the last grid query, while the export uses the
            // filter values as they are now.
            if (dt.Rows.Count == 0)
            {
                service.err("No hay registros para exportar");
                return;
            }
            exportando.Visible = true;
            buscar(1);
            exportando.Visible = false;
        }

        private void ReporteCompras_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2) buscar(0);
            if (e.KeyCode == Keys.Escape) Close();
        }

        private void BtnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
