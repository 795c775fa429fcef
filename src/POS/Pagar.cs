/*
 * Payment dialog that splits a given total across five payment types and shows the amount paid and
 * the change or shortfall as the user types. Accepting checks that the total is covered, copies
 * the amounts into public fields and sets DialogResult to OK; the caller reads those fields after
 * ShowDialog returns.
 */
using System;
using System.Windows.Forms;

namespace POS
{
    public partial class Pagar : Form
    {
        private Api service = new Api();
        /// <summary>
        /// Set with the amounts below just before DialogResult becomes OK. efectivo is the cash
        /// applied to the document: the change is taken out of the cash received.
        /// </summary>
        public bool returnVal = false;
        public double efectivo, tarjeta, cheque, transferencia, credito;
        public string tarjeta_num = "", cheque_numero = "";
        private double total;

        public Pagar(double total)
        {
            InitializeComponent();
            // Lets the form's KeyUp see F2 and Esc while a text box has focus.
            KeyPreview = true;
            this.total = total;
            labelTotal.Text = "$ " + total.ToString("N0");
            // Fills the labels before any typing; the handler ignores its arguments.
            Montos_TextChanged(null, null);
        }

        private double valor(TextBox t)
        {
            double v;
            // Empty or unparseable text counts as 0.
            double.TryParse(t.Text, out v);
            return v;
        }

        private double pagado()
        {
            return valor(inputEfectivo) + valor(inputTarjeta) + valor(inputCheque) + valor(inputTransferencia) + valor(inputCredito);
        }

        private void Montos_TextChanged(object sender, EventArgs e)
        {
            // Total 1500 with 2000 in cash gives 500, shown as "Vuelto $ 500"; with 1000 in cash
            // it shows "Falta $ 500".
            double diferencia = pagado() - total;
            labelPagado.Text = "$ " + pagado().ToString("N0");
            labelDiferenciaTitulo.Text = diferencia >= 0 ? "Vuelto" : "Falta";
            labelDiferencia.Text = "$ " + Math.Abs(diferencia).ToString("N0");
        }

        private void aceptar()
        {
            double vuelto = pagado() - total;
            if (vuelto < 0)
            {
                service.err("El pago no cubre el total");
                return;
            }
            // Change comes out of cash only: total 1500, cash 2000 gives efectivo 1500; card 2000
            // and no cash gives 0.
            efectivo = Math.Max(0, valor(inputEfectivo) - vuelto);
            tarjeta = valor(inputTarjeta);
            cheque = valor(inputCheque);
            transferencia = valor(inputTransferencia);
            credito = valor(inputCredito);
            tarjeta_num = inputTarjetaNum.Text.Trim();
            cheque_numero = inputChequeNum.Text.Trim();
            // Set before DialogResult, which closes the modal form.
            returnVal = true;
            this.DialogResult = DialogResult.OK;
        }

        private void Montos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys get through, so amounts are whole numbers.
            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        private void Pagar_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.F2)
            {
                aceptar();
            }
        }

        private void BtnAceptar_Click(object sender, EventArgs e)
        {
            aceptar();
        }

        private void BtnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
