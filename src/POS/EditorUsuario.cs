/*
 * A Windows Forms dialog that, on load, fills the branch combo and the permission checklist from
 * the service. When editing, it also copies the stored user into the fields and locks the username
 * box. Saving checks the required fields and selections, collects the ids of the ticked
 * permissions and sends everything to guardarUsuario with a NEW or EDIT flag. A reply with an
 * "error" key shows the message and leaves the dialog open; otherwise it closes with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace POS
{
    /// <summary>
    /// New user (username "") or edit of an existing one. The permission list holds the tools of
    /// /permission (the edited user's, ticked where "can" is 1; for a new user the logged-in
    /// user's, unticked). A blank password on edit keeps the current one.
    /// </summary>
    public partial class EditorUsuario : Form
    {
        /// <summary>
        /// An empty string means a new user; the value is fixed at construction and decides the
        /// paths in both load and save.
        /// </summary>
        private string username;
        private Api service = new Api();

        public EditorUsuario(string username)
        {
            this.username = username;
            InitializeComponent();
        }

        private void EditorUsuario_Load(object sender, EventArgs e)
        {
            this.KeyPreview = true;
            foreach (JToken sucursal in (JArray)JsonConvert.DeserializeObject(service.consultarSucursales()))
            {
                comboSucursal.Items.Add(new ComboboxItem { Text = sucursal["name"].ToString(), Value = sucursal["code"].ToString() });
            }
            // Each module's "items" field is parsed again as its own JSON array. Because of the
            // &&, "can" is read only when editing.
            JArray modulos = (JArray)JsonConvert.DeserializeObject(service.ConsultarPermisos(username == "" ? Program.vendedorUsuario : username));
            foreach (JToken modulo in modulos)
            {
                foreach (JToken item in (JArray)JsonConvert.DeserializeObject(modulo["items"].ToString()))
                {
                    listPermisos.Items.Add(new ComboboxItem { Text = item["name"].ToString(), Value = item["id"].ToString() },
                        username != "" && item["can"].ToString() == "1");
                }
            }
            label2.Text = "Nuevo usuario";
            chkActivo.Checked = true;
            if (username == "") return;
            label2.Text = "Editar usuario";
            JObject usuario = (JObject)JsonConvert.DeserializeObject(service.consultarUsuarios(username));
            if (usuario.ContainsKey("error"))
            {
                service.err(usuario["error"].ToString());
                return;
            }
            inputCodigo.Text = usuario["username"].ToString();
            inputCodigo.Enabled = false;
            inputNombre.Text = usuario["name"].ToString();
            inputEmail.Text = usuario["email"].ToString();
            chkActivo.Checked = usuario["active"].ToString() == "1";
            // FindStringExact returns -1 when the stored role or branch name is not listed, which
            // leaves the combo unselected and makes save ask for a selection.
            comboPerfil.SelectedIndex = comboPerfil.FindStringExact(usuario["role_name"].ToString());
            comboSucursal.SelectedIndex = comboSucursal.FindStringExact(usuario["store_name"].ToString());
        }

        private void EditorUsuario_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.F2) btnGuardar.PerformClick();
        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            string code = inputCodigo.Text.Trim(), name = inputNombre.Text.Trim();
            // The password is required only for a new user.
            if (code == "" || name == "" || (username == "" && inputPasswd.Text == ""))
            {
                service.err("Debe indicar usuario, nombre y contraseña");
                return;
            }
            if (comboPerfil.SelectedIndex < 0 || comboSucursal.SelectedIndex < 0)
            {
                service.err("Seleccione perfil y sucursal");
                return;
            }
            List<string> perms = new List<string>();
            // CheckedItems holds the ComboboxItem objects added on load, so each Value is a
            // permission id.
            foreach (ComboboxItem item in listPermisos.CheckedItems)
            {
                perms.Add(item.Value.ToString());
            }
            // The role is sent as its display text, while the branch is sent as the code held in
            // its Value; the password is sent untrimmed.
            string ret = service.guardarUsuario(code, name, inputPasswd.Text, inputEmail.Text.Trim(), comboPerfil.Text,
                chkActivo.Checked ? "1" : "0", username == "" ? "NEW" : "EDIT", perms,
                ((ComboboxItem)comboSucursal.SelectedItem).Value.ToString());
            JObject resp = (JObject)JsonConvert.DeserializeObject(ret);
            if (resp.ContainsKey("error"))
            {
                service.err(resp["error"].ToString());
                return;
            }
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnEscape_Click(object sender, EventArgs e) => Close();
    }
}
