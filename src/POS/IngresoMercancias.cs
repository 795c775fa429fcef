/*
 * Builds a goods document by hand: product codes with quantities go into an in-memory table shown
 * in the grid, a reason is written, and everything is saved as one document through the Api.
 * entrycode looks each code up on the server and adds or merges a row; procesar checks the reason
 * and the list, copies the rows into documento as lines and sends it with guardarDocumento. The
 * tipo and accion fields are what a subclass changes to save another document type with its own
 * wording.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// Goods in (document type 13), the twin of SalidaMercancias. DevolucionesProveedor reuses it
    /// with another type and a supplier.
    /// </summary>
    public partial class IngresoMercancias : Form
    {
        /// <summary>
        /// Holds the entered rows as code, description and integer quantity, in that column order,
        /// which procesar and entrycode read by index.
        /// </summary>
        DataTable ingreso = new DataTable();
        internal Api service = new Api();
        internal Documento documento = new Documento();
        protected int tipo = 13;
        protected string accion = "el ingreso de mercancias";

        public string returnVal = "";
        /// <summary>
        /// Set only by the one-product constructor; it hides the code box and changes where focus
        /// goes.
        /// </summary>
        bool subform = false;
        string supercode = "";

        /// <summary>
        /// Opened from MantenedorProducto: every entry is that product, and a save hands back
        /// returnVal "OK" with DialogResult.OK.
        /// </summary>
        public IngresoMercancias(string code) : this()
        {
            supercode = code;
            subform = true;
            labelCode.Visible = false;
            inputCode.Visible = false;
        }

        public IngresoMercancias()
        {
            InitializeComponent();
        }

        private void IngresoMercancias_Load(object sender, EventArgs e)
        {
            KeyPreview = true;

            ingreso.Columns.Add("Código", typeof(string));
            ingreso.Columns.Add("Descripción", typeof(string));
            ingreso.Columns.Add("Cantidad", typeof(int));

            detingreso.DataSource = ingreso;

            // Widths are set by index after binding, because the grid builds its columns from the
            // table's three columns.
            detingreso.Columns[0].Width = 65;
            detingreso.Columns[1].Width = 240;
            detingreso.Columns[2].Width = 65;
            foreach (DataGridViewColumn c in detingreso.Columns)
                c.SortMode = DataGridViewColumnSortMode.NotSortable;

            detingreso.ReadOnly = true;
            detingreso.RowHeadersVisible = false;
            detingreso.AllowUserToOrderColumns = false;
            detingreso.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            detingreso.AllowUserToResizeRows = false;
            detingreso.AllowUserToResizeColumns = false;
            detingreso.AllowUserToAddRows = false;
            detingreso.AllowUserToDeleteRows = false;
            detingreso.MultiSelect = false;

            inputQty.Text = "1";
            // When subform, the code box is hidden, so focus starts on the quantity.
            if (subform) inputQty.Select();
            else inputCode.Select();
        }

        private void IngresoMercancias_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.F2) { btnProcesar.PerformClick(); }
        }

        private void procesar()
        {
            documento.comment = inputMensaje.Text;

            // The reason must have more than three characters after trimming: "ok  " (2) is
            // rejected, "roto" (4) passes.
            if (documento.comment.Trim().Length <= 3)
            {
                service.err("Debe ingresar un comentario más largo");
                inputMensaje.Focus();
                return;
            }

            if (ingreso.Rows.Count == 0)
            {
                service.err("No hay productos en la lista");
                return;
            }

            if (MessageBox.Show("Va a procesar " + accion, "Seguro?", MessageBoxButtons.YesNo,
                  MessageBoxIcon.Information) != DialogResult.Yes)
                return;

            // Disabled so a second F2 or click cannot send the document again while this save
            // runs; an error re-enables it.
            btnProcesar.Enabled = false;
            documento.type = tipo;
            // Lines are rebuilt from the grid, so a retry after an error does not duplicate them.
            documento.Lineas.Clear();
            // LineNo takes the number of lines held before this one is added, and the quantity is
            // cast back from the table's int column.
            foreach (DataRow r in ingreso.Rows)
                documento.addLinea(new Linea { LineNo = documento.Lineas.Count, Code = r[0].ToString(), Description = r[1].ToString(), Qty = (int)r[2] });
            documento.calcular(false);

            JObject result = (JObject)JsonConvert.DeserializeObject(service.guardarDocumento(documento));
            if (result.ContainsKey("error"))
            {
                btnProcesar.Enabled = true;
                service.err(result["error"].ToString());
                return;
            }

            if (subform)
            {
                returnVal = "OK";
                DialogResult = DialogResult.OK;
            }
            else
                MessageBox.Show("Se proceso " + accion + " con éxito", "Listo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        private void BtnProcesar_Click(object sender, EventArgs e)
        {
            procesar();
        }

        private void InputCode_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the code box only moves to the quantity; the product is added by Enter
            // there or by the >> button.
            if (e.KeyCode == Keys.Return)
                inputQty.Select();
        }

        /// <summary>
        /// Adds the product of the code box (or the preloaded one) with the typed quantity; a
        /// product already in the list gets the quantity added.
        /// </summary>
        public void entrycode()
        {
            string cod = subform ? supercode : inputCode.Text.Trim();
            if (cod.Length == 0) return;
            int cant;
            try
            {
                cant = Convert.ToInt32(inputQty.Text.Trim());
            }
            catch
            {
                // Any text that is not an integer, such as "" or "2.5", counts as 1.
                cant = 1;
            }

            JObject result = (JObject)JsonConvert.DeserializeObject(service.consultarProducto(cod, "1"));
            if (result.ContainsKey("error"))
            {
                service.err(result["error"].ToString());
                return;
            }

            // The row key is the code the server returns, not the typed text, so two typed codes
            // that resolve to the same product merge into one row.
            cod = result["code"].ToString();
            // Exact, case-sensitive match on the code column; a row holding 3 units plus an entry
            // of 2 becomes 5.
            DataRow row = ingreso.Rows.Cast<DataRow>().FirstOrDefault(r => r[0].Equals(cod));
            if (row == null)
                ingreso.Rows.Add(cod, result["description"].ToString(), cant);
            else
                row[2] = (int)row[2] + cant;

            inputCode.Text = "";
            inputQty.Text = "1";
            // In subform mode focus moves to the reason, whose Enter then jumps to the save
            // button; otherwise it returns to the code box for the next scan.
            if (subform) inputMensaje.Select();
            else inputCode.Select();
        }

        private void BtnEsc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            entrycode();
        }

        private void InputQty_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                entrycode();
        }

        private void InputMensaje_KeyDown(object sender, KeyEventArgs e)
        {
            // Opened for one product, Enter in the reason goes to the save button.
            if (e.KeyCode == Keys.Return && subform)
            {
                e.SuppressKeyPress = true;
                btnProcesar.Select();
            }
        }
    }
}
