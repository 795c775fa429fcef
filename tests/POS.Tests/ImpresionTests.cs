/*
 * Prints barcode labels from BuscarCodigoParaBarra to the printer picked in its printbox, reads
 * the jobs back with UI.Printed and checks that the choice is kept in Settings. It then opens the
 * same lookup from a product that is not saved yet and expects printing to stay disabled.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace POS.Tests
{
    public class ImpresionTests
    {
        [Fact]
        public void ALabelPrintedFromBuscarCodigoParaBarraLandsInTheChosenPrinter()
        {
            using (var ui = new UI())
            {
                ui.Start("admin", "admin");
                // Jobs already sent to this printer are counted, so only the new ones are read.
                int before = UI.Printed("Etiquetas").Length;
                var form = new BuscarCodigoParaBarra();
                form.Show();
                var printers = UI.Get<ComboBox>(form, "printbox");
                Assert.Contains("Etiquetas", printers.Items.Cast<string>());
                printers.SelectedItem = "Etiquetas";
                UI.Get<CheckBox>(form, "withPrice").Checked = true;

                // A barcode finds its product; three labels print as two jobs of two labels.
                UI.Get<TextBox>(form, "inputNro").Text = "78000012";
                // Return on the number box runs the product lookup.
                UI.Call(form, "InputNro_KeyUp", null, new KeyEventArgs(Keys.Return));
                UI.Get<TextBox>(form, "inputQty").Text = "3";
                UI.Click(form, "BtnPrint_Click");

                var jobs = UI.Printed("Etiquetas").Skip(before).ToArray();
                Assert.Equal(2, jobs.Length);
                Assert.Contains("^FD>;1002^FS", jobs[0]);
                Assert.Contains("^FDBICICLETA URBANA ARO 28 ^FS", jobs[0]);
                Assert.Contains("^FDPASEO^FS", jobs[0]);
                Assert.Contains("$ " + 229990.ToString("N0"), jobs[0]);
                // Picking the printer also stores it in the etiqueta setting.
                Assert.Equal("Etiquetas", Properties.Settings.Default.etiqueta);

                // A new product, not saved yet, has no label: the lookup's error shows and printing stays off.
                form.Close();
                var producto = new MantenedorProducto("");
                producto.Show();
                bool? print = null;
                // The handler records whether printing is enabled and closes the lookup so the
                // click can return; print stays null if the lookup never opens, which makes
                // Assert.False fail.
                ui.When<BuscarCodigoParaBarra>(b => { print = UI.Get<Button>(b, "btnPrint").Enabled; b.Close(); });
                UI.Click(producto, "InputImprimirCodBarra_Click");
                Assert.False(print);
            }
        }
    }
}
