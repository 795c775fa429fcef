/*
 * Edits one discount as a percentage and an amount kept in step. Typing in either box recomputes
 * the other from monto, the base shown in labelMonto. The caller builds the form with the current
 * values, shows it as a dialog and reads the public fields on OK. Because TextChanged writes the
 * fields at once, they also hold the edited values after Escape or Cancel.
 */
using System;
using System.Windows.Forms;

namespace POS
{
    public partial class DescuentoEditar : Form
    {
        /// <summary>
        /// Read by Descuentos after OK: tipo 1 is the document discount (porcentage of the
        /// subtotal), tipo 2 the discount of the line with that code (amount is per unit).
        /// </summary>
        public int tipo;
        public string code;
        public double porcentage;
        public double amount;
        /// <summary>
        /// Base of the percentage, either the subtotal or the unit price as passed in. It is never
        /// changed after construction.
        /// </summary>
        private double monto;
        // Set while one box is rewritten from the other, so its TextChanged does not echo back.
        private bool sincronizando = true;

        public DescuentoEditar(int tipo, double monto, double descuento, double porcentaje, string code, string description)
        {
            InitializeComponent();
            KeyPreview = true;
            this.tipo = tipo;
            this.monto = monto;
            this.amount = descuento;
            this.porcentage = porcentaje;
            this.code = code;
            labelTitulo.Text = tipo == 1 ? "Descuento global" : code + " " + description;
            labelBase.Text = tipo == 1 ? "Subtotal" : "Precio unitario";
            labelMonto.Text = "$ " + monto.ToString("N0");
            inputAmount.Text = descuento.ToString("0");
            inputPorcentaje.Text = porcentaje.ToString("0.##");
            sincronizando = false;
        }

        private void DescuentoEditar_Load(object sender, EventArgs e)
        {
            inputPorcentaje.Select();
            inputPorcentaje.SelectAll();
        }

        private void InputAmount_TextChanged(object sender, EventArgs e)
        {
            if (sincronizando) return;
            // Text that does not parse leaves amount at 0. Example: monto 20000 and amount 1500
            // give 1500*100/20000 = 7.5 %. A base of 0 gives 0 % instead of dividing by zero.
            double.TryParse(inputAmount.Text, out amount);
            porcentage = monto > 0 ? amount * 100 / monto : 0;
            sincronizando = true;
            inputPorcentaje.Text = porcentage.ToString("0.##");
            sincronizando = false;
        }

        private void InputPorcentaje_TextChanged(object sender, EventArgs e)
        {
            if (sincronizando) return;
            double.TryParse(inputPorcentaje.Text, out porcentage);
            // Example: monto 20000 at 12.5 % gives 2500. The box shows the value rounded to whole
            // units by "0", while the field keeps any fraction.
            amount = monto * porcentage / 100;
            sincronizando = true;
            inputAmount.Text = amount.ToString("0");
            sincronizando = false;
        }

        private void Input_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Punctuation is let through for the decimal separator. double.TryParse reads the text
            // with the current culture. A minus sign also counts as punctuation.
            if (!char.IsNumber(e.KeyChar) && !char.IsPunctuation(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void DescuentoEditar_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.F2)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void BtnAceptar_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void BtnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
