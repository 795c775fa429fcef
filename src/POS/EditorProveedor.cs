/*
 * A Windows Forms dialog that fills the comuna list from the service when it loads. On save it
 * trims every field, sends them to guardarProveedor and parses the JSON reply, closing with
 * DialogResult.OK only when the reply has no "error" key. Load turns on KeyPreview, so the form's
 * KeyUp sees Escape and F2 even while focus is inside a field.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace POS
{
    /// <summary>
    /// Creates a provider. RUT and razón social are required; the RUT is checked with
    /// validarRut and saved without dots, and that code is handed back in returnVal.
    /// </summary>
    public partial class EditorProveedor : Form
    {
        private Api service = new Api();
        /// <summary>
        /// Set only after a successful save, so it stays null when the dialog is closed any other
        /// way; callers should check DialogResult first.
        /// </summary>
        public string returnVal { get; set; }

        public EditorProveedor()
        {
            InitializeComponent();
        }

        private void EditorProveedor_Load(object sender, EventArgs e)
        {
            this.KeyPreview = true;
            foreach (JToken comuna in (JArray)JsonConvert.DeserializeObject(service.consultarComunas()))
            {
                comboComuna.Items.Add(new ComboboxItem { Text = comuna["name"].ToString(), Value = comuna["id"].ToString() });
            }
            inputRut.Select();
        }

        private void EditorProveedor_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.F2) btnGuardar.PerformClick();
        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            // Example: " 12.345.678-k " becomes "12345678-K", because only dots are removed and
            // the hyphen is kept.
            string code = inputRut.Text.Trim().Replace(".", "").ToUpper();
            if (code == "" || inputRz.Text.Trim() == "")
            {
                service.err("Debe indicar RUT y razón social");
                return;
            }
            if (!service.validarRut(code))
            {
                service.err("RUT inválido");
                return;
            }
            // If no comuna is picked, an empty string is sent instead of casting a null item.
            string comuna = comboComuna.SelectedItem == null ? "" : ((ComboboxItem)comboComuna.SelectedItem).Value.ToString();
            string ret = service.guardarProveedor(code, inputRz.Text.Trim(), inputGiro.Text.Trim(), inputDireccion.Text.Trim(), comuna,
                inputCiudad.Text.Trim(), inputContacto.Text.Trim(), inputFono.Text.Trim(), inputCelular.Text.Trim(),
                inputEmail.Text.Trim(), inputNotas.Text.Trim());
            JObject resp = (JObject)JsonConvert.DeserializeObject(ret);
            // An "error" reply keeps the dialog open with its data, so the user can correct it and
            // press F2 again.
            if (resp.ContainsKey("error"))
            {
                service.err(resp["error"].ToString());
                return;
            }
            returnVal = code;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnEscape_Click(object sender, EventArgs e) => Close();
    }
}
