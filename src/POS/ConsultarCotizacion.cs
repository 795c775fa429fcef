/*
 * Asks for a quote folio and returns it as digits only. Enter, F2 or the search button set
 * returnVal and DialogResult OK. Escape or the close button leave returnVal unset. The constructor
 * fills the box from a label, and Load selects that text so typing replaces it.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace POS
{
    public partial class ConsultarCotizacion : Form
    {
        /// <summary>
        /// The folio typed, digits only; set just before DialogResult becomes OK.
        /// </summary>
        public string returnVal { get; set; }

        public ConsultarCotizacion(string folioLabel)
        {
            InitializeComponent();
            // KeyPreview lets the form's KeyUp see Enter, F2 and Escape even while the text box
            // has focus.
            KeyPreview = true;
            // The label shows "-----" when no quote is loaded, which leaves the box empty.
            inputNro.Text = new string(folioLabel.Where(char.IsDigit).ToArray());
        }

        private void ConsultarCotizacion_Load(object sender, EventArgs e)
        {
            inputNro.Select();
            inputNro.SelectAll();
        }

        private void aceptar()
        {
            // Filtering again covers pasted text, which KeyPress does not screen. An empty box
            // gives an empty string.
            returnVal = new string(inputNro.Text.Where(char.IsDigit).ToArray());
            this.DialogResult = DialogResult.OK;
        }

        private void InputNro_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters pass so Backspace and the clipboard shortcuts still work.
            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        private void ConsultarCotizacion_KeyUp(object sender, KeyEventArgs e)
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

        private void BtnBuscar_Click(object sender, EventArgs e)
        {
            aceptar();
        }

        private void BtnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
