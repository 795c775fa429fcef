using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;

namespace POS
{
    public partial class NuevoMovimientoCaja : Form
    {
        private Api service = new Api();
        /// <summary>
        /// 1 records cash put into the till, 2 cash taken out (the type sent to /cash-move).
        /// </summary>
        int tipo;

        public NuevoMovimientoCaja(int tipo)
        {
            InitializeComponent();
            KeyPreview = true;
            this.tipo = tipo;
            this.Text = tipo == 1 ? "NUEVO INGRESO" : "NUEVO RETIRO";
            this.amountBox.Text = tipo == 1 ? "Monto en efectivo a ingresar" : "Monto en efectivo a retirar";
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Records the cash movement. An amount that does not parse is reported as "Monto
        /// inválido"; any other error, such as a network or reply error, as it is.
        /// </summary>
        private void ingresar_Click(object sender, EventArgs e)
        {
            try
            {
                // Parsed with the current culture. The key filter also lets through other
                // punctuation, such as '-' or '.', so Parse can still fail or read the value
                // differently from what was meant.
                double monto = Double.Parse(this.retiroMonto.Text);
                if(monto <= 0)
                {
                    MessageBox.Show("Monto inválido", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (MessageBox.Show(tipo == 1 ? "¿Confirma el monto a ingresar?" : "¿Confirma el monto a retirar?", this.Text, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The amount goes as whole pesos; the user is the logged-in seller.
                    String response = service.procesaMovimientoCaja(tipo, comentario.Text.Trim(), Convert.ToInt32(monto));
                    JObject responseObj = (JObject)JsonConvert.DeserializeObject(response);
                    // Only an exact "OK" in "res" counts as success. The form closes only
                    // on success, so the user can fix the input and retry.
                    if (responseObj["res"].ToString() != "OK")
                    {
                        MessageBox.Show(responseObj["msg"].ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(responseObj["msg"].ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex is FormatException || ex is OverflowException ? "Monto inválido" : ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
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

        private void NuevoMovimientoCaja_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.F2)
            {
                ingresar.PerformClick();
            }
        }
    }
}
