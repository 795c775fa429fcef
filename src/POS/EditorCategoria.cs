using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace POS
{
    /// <summary>
    /// New or edited category (mode 0, /categorys) or family (mode 1, /familys), the two lists
    /// of Categorias. An empty id is a new entry.
    /// </summary>
    public partial class EditorCategoria : Form
    {
        private int mode;
        private string id = "";
        private Api service = new Api();

        public EditorCategoria(int mode)
        {
            this.mode = mode;
            InitializeComponent();
        }

        public EditorCategoria(int mode, string id, string name)
        {
            this.mode = mode;
            this.id = id;
            InitializeComponent();
            inputNombre.Text = name;
        }

        private void EditorCategoria_Load(object sender, EventArgs e)
        {
            this.KeyPreview = true;
            this.Text = mode == 0 ? "Subcategoria" : "Categoria";
            label2.Text = (id == "" ? "Nueva " : "Editar ") + this.Text.ToLower();
        }

        private void EditorCategoria_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.F2) btnGuardar.PerformClick();
        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            if (inputNombre.Text.Trim() == "")
            {
                service.err("Debe indicar el nombre");
                return;
            }
            string editMode = id == "" ? "NEW" : "EDIT";
            string ret = mode == 0 ? service.guardarCategoria(id, inputNombre.Text.Trim(), editMode)
                : service.guardarFamilia(id, inputNombre.Text.Trim(), editMode);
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
