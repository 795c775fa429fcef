/*
 * Dialog that creates or edits one seller: on load it leaves the fields blank for a new seller or
 * fills them from consultarVendedores, and on save it sends code, name, active flag and a NEW or
 * EDIT mode to guardarVendedor. Server replies are JSON objects, and a reply with an "error" key
 * is shown through service.err and stops that step.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace POS
{
    /// <summary>
    /// New seller (username "") or edit of an existing one, loaded from /sellers/{username}.
    /// </summary>
    public partial class EditorVendedor : Form
    {
        /// <summary>
        /// Empty means a new seller; it also picks the NEW or EDIT mode sent on save.
        /// </summary>
        private string username;
        private Api service = new Api();

        public EditorVendedor(string username)
        {
            this.username = username;
            InitializeComponent();
        }

        private void EditorVendedor_Load(object sender, EventArgs e)
        {
            this.KeyPreview = true;
            label2.Text = "Nuevo vendedor";
            // A new seller starts active; edit mode overwrites this from the server reply.
            chkActivo.Checked = true;
            if (username == "") return;
            label2.Text = "Editar vendedor";
            JObject vendedor = (JObject)JsonConvert.DeserializeObject(service.consultarVendedores(username));
            if (vendedor.ContainsKey("error"))
            {
                service.err(vendedor["error"].ToString());
                return;
            }
            inputCodigo.Text = vendedor["username"].ToString();
            // The code is what the seller was loaded by, so it is locked in edit mode.
            inputCodigo.Enabled = false;
            inputNombre.Text = vendedor["name"].ToString();
            // Only the string "1" counts as active; any other value leaves the box unchecked.
            chkActivo.Checked = vendedor["active"].ToString() == "1";
        }

        private void EditorVendedor_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.F2) btnGuardar.PerformClick();
        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            string code = inputCodigo.Text.Trim(), name = inputNombre.Text.Trim();
            if (code == "" || name == "")
            {
                service.err("Debe indicar código y nombre");
                return;
            }
            JObject resp = (JObject)JsonConvert.DeserializeObject(service.guardarVendedor(code, name,
                chkActivo.Checked ? "1" : "0", username == "" ? "NEW" : "EDIT"));
            if (resp.ContainsKey("error"))
            {
                service.err(resp["error"].ToString());
                return;
            }
            // Only a successful save returns OK; Esc or the close button leave it unset.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnEscape_Click(object sender, EventArgs e) => Close();
    }
}
