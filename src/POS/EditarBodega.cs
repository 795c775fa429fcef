/*
 * A dialog that creates or renames a warehouse, or a location inside one. The first constructor
 * opens it in NEW mode. The second opens it in EDIT mode, filling in the fields and locking the
 * code. Saving checks both fields, sends them with the mode to the warehouse or location call, and
 * closes with DialogResult.OK only when the answer has no "error" key. F2 saves and ESC closes.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace POS
{
    /// <summary>
    /// New or edited warehouse (locations 0) or location of the warehouse "warehouse"
    /// (locations 1), as listed by Bodegas. The code is fixed once the entry exists.
    /// </summary>
    public partial class EditarBodega : Form
    {
        private int locations;
        private string warehouse;
        private string mode = "NEW";
        private Api service = new Api();

        public EditarBodega(int locations, string warehouse)
        {
            this.locations = locations;
            this.warehouse = warehouse;
            InitializeComponent();
        }

        public EditarBodega(int locations, string code, string name, string warehouse)
        {
            this.locations = locations;
            this.warehouse = warehouse;
            // The mode string is sent unchanged to the service call, which uses it to tell a new
            // entry from an edit.
            this.mode = "EDIT";
            InitializeComponent();
            inputCodigo.Text = code;
            inputCodigo.Enabled = false;
            inputNombre.Text = name;
        }

        private void EditarBodega_Load(object sender, EventArgs e)
        {
            // KeyPreview lets the form's KeyUp handler see F2 and ESC even while a text box has
            // focus.
            this.KeyPreview = true;
            this.Text = locations == 0 ? "Bodega" : "Ubicación";
            label2.Text = locations == 0 ? "Bodega" : "Ubicación de bodega " + warehouse;
        }

        private void EditarBodega_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.F2) btnGuardar.PerformClick();
        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            string code = inputCodigo.Text.Trim(), name = inputNombre.Text.Trim();
            // The fields are checked after trimming, so whitespace alone counts as empty and
            // nothing is sent.
            if (code == "" || name == "")
            {
                service.err("Debe indicar código y nombre");
                return;
            }
            // A locations value of 0 saves a warehouse; any other value saves a location under
            // warehouse.
            string ret = locations == 0 ? service.guardarBodega(code, name, mode)
                : service.guardarLocacion(code, name, warehouse, mode);
            JObject resp = (JObject)JsonConvert.DeserializeObject(ret);
            if (resp.ContainsKey("error"))
            {
                service.err(resp["error"].ToString());
                return;
            }
            // Setting DialogResult before Close makes ShowDialog return OK. Escape and the error
            // paths close without it, so a caller can refresh only after a successful save.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnEscape_Click(object sender, EventArgs e) => Close();
    }
}
