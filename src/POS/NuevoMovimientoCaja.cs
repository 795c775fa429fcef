using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;

namespace PriteVio
{
    public partial class Retiro : Form
    {
        Api pritevio = new Api();
        /// <summary>
        /// 1 means use the logged-in account and 0 means use the typed credentials. The radio
        /// buttons keep it in step.
        /// </summary>
        int useMe = 1;

        public Retiro()
        {
            InitializeComponent();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Records a cash withdrawal. Any exception here, including network or JSON errors, is
        /// reported to the user as "Monto inválido".
        /// </summary>
        private void ingresar_Click(object sender, EventArgs e)
        {
            try
            {
                // Parsed with the current culture. The key filter also lets through other
                // punctuation, such as '-' or '.', so Parse can still fail or read the value
                // differently from what was meant.
                double retiroMontoValue = Double.Parse(this.retiroMonto.Text);
                if(retiroMontoValue <= 0)
                {
                    MessageBox.Show("Monto inválido", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (MessageBox.Show("¿Confirma el monto a retirar?", "Ingreso de retiro", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                        int flagIngreso = 0;
                        String usuario = "";
                        String clave = "";
                        // With the active account, the stored session password is resent with each
                        // withdrawal.
                        if (useMe == 1)
                        {
                            usuario = Program.username;
                            clave = Program.password;
                            flagIngreso = 1;

                        }
                        else if (useMe == 0)
                        {
                            usuario = txtUsuario.Text.Trim();
                            clave = claveUsuario.Text.Trim();
                            // Empty or blank credentials keep flagIngreso at 0, so no request is
                            // sent and the dialog stays open.
                            if(usuario == "" || clave =="")
                            {
                                MessageBox.Show("Debe indicar usuario y clave", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                flagIngreso = 1;
                            }
                        }
                        if (flagIngreso == 1)
                        {
                            String response = pritevio.AgregarRetiro(retiroMontoValue, PriteVio.Properties.Settings.Default.IDCaja, Program.store.ToString(), usuario, clave);
                            JObject responseObj = (JObject)JsonConvert.DeserializeObject(response);
                            // Only an exact "OK" in "res" counts as success. The form closes only
                            // on success, so the user can fix the input and retry.
                            if (responseObj["res"].ToString() != "OK")
                            {
                                MessageBox.Show(responseObj["msg"].ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                MessageBox.Show(responseObj["msg"].ToString(), "Retiro realizado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.Close();
                            }
                        } 
                }
            }
            catch{
                MessageBox.Show("Monto inválido", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Filters keystrokes only. Pasted text is not filtered, so parsing still has to handle bad
        /// input.
        /// </summary>
        private void retiroMonto_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Block any key that is not a digit, punctuation or a control key
            if (!Char.IsNumber(e.KeyChar) && !Char.IsPunctuation(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// CheckedChanged fires on both radio buttons when either one changes. These handlers set
        /// state regardless of Checked, so whichever fires last decides the final state.
        /// </summary>
        private void useOtherAccount_CheckedChanged(object sender, EventArgs e)
        {
            this.txtUsuario.Enabled = true;
            this.claveUsuario.Enabled = true;
            this.useMe = 0;
        }

        private void useThisAccount_CheckedChanged(object sender, EventArgs e)
        {
            this.txtUsuario.Enabled = false;
            this.claveUsuario.Enabled = false;
            this.useMe = 1;
        }
    }
}
