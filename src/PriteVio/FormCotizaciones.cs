/*
 * Shows the saved quotations in a read-only grid and hands the one picked by double-click to the
 * owning form. On load it builds a four-column table, binds it to the grid, asks the server for
 * the list and adds one row per entry. A double-click reads the number from the row's first cell,
 * passes it to the owner's buscarCotizacion and closes this form.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Windows.Forms;

namespace PriteVio
{
    public partial class FormCotizaciones : Form
    {
        private Api pritevio = new Api();
        /// <summary>
        /// Backing table of the grid; its column order sets the grid's columns, so Cells[0] in the
        /// double-click handler is the quotation number.
        /// </summary>
        private DataTable dt = new DataTable();
        public FormCotizaciones()
        {
            this.InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void formCotizaciones_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Columns are added on Load before the table is bound, because the widths below
            // address the bound grid columns by index.
            dt.Columns.Add("Num. Cotización", typeof(string));
            dt.Columns.Add("Cod. Cliente", typeof(string));
            dt.Columns.Add("Cliente", typeof(string));
            dt.Columns.Add("Total Cotización", typeof(string));
            this.grilla.ReadOnly = true;
            this.grilla.DataSource = dt;
            this.grilla.Columns[0].Width = 120;
            this.grilla.Columns[1].Width = 100;
            this.grilla.Columns[2].Width = 250;
            this.grilla.Columns[3].Width = 120;
            this.grilla.AllowUserToResizeColumns = false;
            this.grilla.AllowUserToResizeRows = false;
            this.grilla.AllowUserToAddRows = false;
            this.grilla.RowHeadersVisible = false;
            this.grilla.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            
            //Cargar las cotizaciones
            JObject responseObj = (JObject)JsonConvert.DeserializeObject(pritevio.consultarCotizaciones());
            // The reply must be a JSON object with a 'data' array; otherwise the cast, the lookup
            // or the parse throws out of Load and the wait cursor is not reset.
            JArray cotizaciones = JArray.Parse(responseObj["data"].ToString());
            foreach (JToken cotizacion in cotizaciones)
            {
                // Each entry fills the four columns in order, with the total shown as text, so a
                // totalbruto of 15000 appears as "$ 15000".
                dt.Rows.Add(new object[] {  cotizacion["folio"],cotizacion["rut"],cotizacion["nombrecliente"],"$ "+cotizacion["totalbruto"]  });
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Wired to CellDoubleClick. Owner must be a Venta, otherwise the cast throws. A
        /// double-click on the column header gives RowIndex -1 and is ignored. The number is read
        /// from the grid row, which a sorted grid shows in another order than the table.
        /// </summary>
        private void grilla_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            String numeroCotizacion = grilla.Rows[e.RowIndex].Cells[0].Value.ToString();
            ((Venta)Owner).buscarCotizacion(numeroCotizacion);
            this.Close();
        }

        private void Grilla_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}
