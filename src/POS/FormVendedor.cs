/*
 * Small modal prompt that asks for a seller code, starting from the current one, and hands the
 * trimmed text back in returnVal with DialogResult.OK; Esc or Cerrar close without setting either.
 */
using System;
using System.Windows.Forms;

namespace POS
{
    public partial class FormVendedor : Form
    {
        /// <summary>
        /// The seller username typed; the caller checks it against its sellers.
        /// </summary>
        public string returnVal { get; set; }

        public FormVendedor(string currentSeller)
        {
            InitializeComponent();
            // Lets the form's KeyUp see Esc, Enter and F2 while the text box has focus.
            KeyPreview = true;
            inputVendedor.Text = currentSeller;
        }

        private void FormVendedor_Load(object sender, EventArgs e)
        {
            inputVendedor.Select();
            // Selected so typing replaces the current seller instead of appending to it.
            inputVendedor.SelectAll();
        }

        private void aceptar()
        {
            returnVal = inputVendedor.Text.Trim();
            // returnVal is set first, since setting DialogResult closes a modal form.
            this.DialogResult = DialogResult.OK;
        }

        private void FormVendedor_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.Return || e.KeyCode == Keys.F2)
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
