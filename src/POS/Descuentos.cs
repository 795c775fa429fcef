/*
 * Lets the user choose between a discount on the whole quote and one on the marked row of the open
 * form named "Cotizador", which must be open when this dialog loads or is used. On load it
 * disables the choices that do not apply, and F1, F4 and Escape stand in for the buttons. Each
 * choice opens a DescuentoEditar seeded from Cotizador values. When the editor returns OK, its
 * results are copied into the public fields and this dialog closes with OK, so callers should read
 * those fields only after an OK result.
 */
using System;
using System.Windows.Forms;

namespace POS
{
    public partial class Descuentos : Form
    {
        public string code;

        /// <summary>
        /// Read from Cotizador on load: 1 disables the line button and 2 disables the global
        /// button.
        /// </summary>
        public int tipoDescuento = 0;
        public int tipo = 0;
        public double amount = 0;
        public double porcentage = 0;

        public Descuentos()
        {
            InitializeComponent();
        }

        private void Descuentos_Load(object sender, EventArgs e)
        {
            // Without this, the form's KeyUp would not see the keys while a button has focus.
            KeyPreview = true;

            Cotizador parentForm = Application.OpenForms["Cotizador"] as Cotizador;

            tipoDescuento = parentForm.getTipoDescuento();
            // A marked row whose code is "DV" cannot take a line discount.
            if (parentForm.getMarkRow("code").Equals("DV"))
            {
                btnLinea.Enabled = false;
            }
            

            if (tipoDescuento == 1)
            {
                btnLinea.Enabled = false;
            }
            else if (tipoDescuento == 2)
            {
                btnGlobal.Enabled = false;
            }

            // With no items there is no row to discount, so only the global choice can stay
            // enabled.
            if (parentForm.getTotalItems() < 1)
            {
                btnLinea.Enabled = false;
            }


        }

        private void Descuentos_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.F1 && btnGlobal.Enabled)
            {
                btnGlobal.PerformClick();
            }
            else if (e.KeyCode == Keys.F4 && btnLinea.Enabled)
            {
                btnLinea.PerformClick();
            }

        }

        /// <summary>
        /// Fields are set before Close, so they already hold the editor's values when the caller's
        /// ShowDialog returns OK.
        /// </summary>
        private void cerrar(int tipo, string code, double porcentage, double amount)
        {
            this.tipo = tipo;
            this.code = code;
            this.porcentage = porcentage;
            this.amount = amount;
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BtnGlobal_Click(object sender, EventArgs e)
        {
            Cotizador parentForm = Application.OpenForms["Cotizador"] as Cotizador;

            // Mode 1 works on the subtotal, so code and description are empty because no single
            // row is involved.
            using (var form = new DescuentoEditar(1,
                parentForm.getSubtotal(),
                parentForm.getDescuento(),
                parentForm.getPorcentaje(),
                "",
                ""))
            {
                var result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    cerrar(form.tipo, form.code, form.porcentage, form.amount);
                    Console.WriteLine("Closing Tipo :: " + form.tipo);
                    Console.WriteLine("Closing Monto :: " + form.amount);
                    Console.WriteLine("Closing Porc :: " + form.porcentage);
                    Console.WriteLine("Closing Code :: " + form.code);

                }
            }

        }

        private void BtnLinea_Click(object sender, EventArgs e)
        {
            Cotizador parentForm = Application.OpenForms["Cotizador"] as Cotizador;


            // Mode 2 is seeded from the marked row, with its total and discount value converted to
            // whole numbers while the percentage stays a double.
            using (var form = new DescuentoEditar(2, System.Convert.ToInt32(parentForm.getMarkRow("total")),
                System.Convert.ToInt32(parentForm.getMarkRow("descuentoValor")),
                System.Convert.ToDouble(parentForm.getMarkRow("descuentoPorc")),
                parentForm.getMarkRow("code"),
                parentForm.getMarkRow("description"))
                )
            {

                var result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    cerrar(form.tipo, form.code, form.porcentage, form.amount);

                    Console.WriteLine("Closing Tipo :: " + form.tipo);
                    Console.WriteLine("Closing Monto :: " + form.amount);
                    Console.WriteLine("Closing Porc :: " + form.porcentage);
                    Console.WriteLine("Closing Code :: " + form.code);

                }


            }
        }

        private void Button3_Click(object sender, EventArgs e)
        {
            // Closing without cerrar leaves the result at Cancel, so a caller that checks for OK
            // ignores the fields.
            Close();
        }
    }
}
