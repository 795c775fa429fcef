using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// The start: logs in against the server whose address is typed here, fills Program from the
    /// answer and opens the sales counter (roles 1 and 5) or the main menu (the other roles).
    /// Closing the opened screen ends the application.
    /// </summary>
    public partial class Login : Form
    {
        private Api service = new Api();

        public Login()
        {
            InitializeComponent();
            this.KeyPreview = true;
            inputServidor.Text = Properties.Settings.Default.Rest;
        }

        private void BtnIngresar_Click(object sender, EventArgs e)
        {
            // This constructor saves the address into Settings.Rest for every later Api.
            Api api = new Api(inputServidor.Text.Trim());
            // A failed connection has already been shown by Api.Login.
            JObject data = JsonConvert.DeserializeObject(api.Login(inputUsuario.Text.Trim(), inputClave.Text, Environment.MachineName, "pos", "es", Application.ProductVersion)) as JObject;
            if (data == null)
            {
                return;
            }
            if (data.ContainsKey("error"))
            {
                service.err(data["error"].ToString());
                return;
            }

            // The answer's keys are the names of Program's fields, the token among them: it is set
            // before any other Api is built, since each one copies it.
            foreach (var field in typeof(Program).GetFields())
            {
                if (data[field.Name] != null) field.SetValue(null, data[field.Name].ToString());
            }

            service = new Api();
            JArray vendedores = (JArray)JsonConvert.DeserializeObject(service.consultarVendedores());
            JArray permisos = (JArray)JsonConvert.DeserializeObject(service.ConsultarPermisos(Program.vendedorUsuario));
            int rol = int.Parse(Program.rolID);
            Form pantalla;
            if (rol == 1 || rol == 5)
            {
                // The sales counter takes the ids of the tools the user may use.
                JArray ids = new JArray();
                foreach (JToken modulo in permisos)
                {
                    foreach (JToken item in JArray.Parse(modulo["items"].ToString()))
                    {
                        if (item["can"].ToString() == "1") ids.Add(item["id"].ToString());
                    }
                }
                pantalla = new Cotizador(vendedores, rol, ids);
            }
            else
            {
                pantalla = new Modulos(vendedores, rol, permisos);
            }
            pantalla.FormClosed += (s, a) => this.Close();
            this.Hide();
            pantalla.Show();
        }

        private void BtnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Login_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) this.Close();
            if (e.KeyCode == Keys.F2) BtnIngresar_Click(sender, e);
        }
    }
}
