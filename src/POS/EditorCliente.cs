using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace POS
{
    public partial class EditorCliente : Form
    {
        private Api service = new Api();
        private string code = "";

        /// <summary>
        /// The saved customer's code; set just before DialogResult becomes OK.
        /// </summary>
        public string returnVal { get; set; }

        /// <summary>
        /// A new customer.
        /// </summary>
        public EditorCliente()
        {
            InitializeComponent();
            this.KeyPreview = true;
        }

        /// <summary>
        /// Edits the customer with that code; the code cannot change.
        /// </summary>
        public EditorCliente(string code) : this()
        {
            this.code = code;
            this.Text = "Editar Cliente";
        }

        private void EditorCliente_Load(object sender, EventArgs e)
        {
            Dictionary<string, string> comunas = new Dictionary<string, string>();
            comunas.Add("", "");
            foreach (JToken i in JArray.Parse(service.consultarComunas())) comunas.Add(i["id"].ToString(), i["name"].ToString());
            inputComuna.DataSource = new BindingSource(comunas, null);
            inputComuna.DisplayMember = "Value";
            inputComuna.ValueMember = "Key";
            inputComuna.DropDownStyle = ComboBoxStyle.DropDownList;

            if (code.Equals(""))
            {
                inputRut.Select();
                return;
            }
            JObject c = (JObject)JsonConvert.DeserializeObject(service.consultarCliente(code));
            if (c.ContainsKey("error"))
            {
                service.err(c["error"].ToString());
                Close();
                return;
            }
            inputRut.Text = c["code"].ToString();
            inputRut.ReadOnly = true;
            inputNombre.Text = c["name"].ToString();
            inputGiro.Text = c["activity"].ToString();
            inputDireccion.Text = c["address"].ToString();
            // The customer carries its county by name.
            inputComuna.SelectedIndex = Math.Max(0, inputComuna.FindStringExact(c["county"].ToString()));
            inputCiudad.Text = c["city"].ToString();
            inputContacto.Text = c["contact"].ToString();
            inputFono.Text = c["phone"].ToString();
            inputCelular.Text = c["cellphone"].ToString();
            inputEmail.Text = c["email"].ToString();
            inputNotas.Text = c["notes"] == null ? "" : c["notes"].ToString();
            inputCredito.Text = c["credit"] == null ? "0" : c["credit"].ToString();
            inputBestprice.Checked = c["bestprice"].ToString().Equals("1");
            inputNombre.Select();
        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            if (inputRut.Text.Trim().Equals("") || inputNombre.Text.Trim().Equals(""))
            {
                service.err("Debe ingresar RUT y nombre");
                return;
            }
            string rut = code;
            if (rut.Equals(""))
            {
                // A new code is stored as the RUT body, a dash and the check digit, e.g. 12345678-5.
                rut = inputRut.Text.Trim().ToUpper().Replace(".", "").Replace("-", "");
                if (!service.validarRut(rut))
                {
                    service.err("RUT inválido");
                    return;
                }
                rut = rut.Substring(0, rut.Length - 1) + "-" + rut.Substring(rut.Length - 1);
            }
            double credito = 0;
            double.TryParse(inputCredito.Text, out credito);

            JObject res = (JObject)JsonConvert.DeserializeObject(service.guardarCliente(rut, inputNombre.Text.Trim(), inputGiro.Text.Trim(),
                inputDireccion.Text.Trim(), inputComuna.SelectedValue.ToString(), inputCiudad.Text.Trim(), inputContacto.Text.Trim(),
                inputFono.Text.Trim(), inputCelular.Text.Trim(), inputEmail.Text.Trim(), inputNotas.Text.Trim(), credito,
                inputBestprice.Checked ? "1" : "0"));
            if (res.ContainsKey("error"))
            {
                service.err(res["error"].ToString());
                return;
            }
            returnVal = rut;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void EditorCliente_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2) btnGuardar.PerformClick();
            else if (e.KeyCode == Keys.Escape) Close();
        }
    }
}
