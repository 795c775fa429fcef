/*
 * Drives the seller's Cotizador window end to end through the UI test helper. Each test opens it
 * via Login with a seller answered in FormVendedor, types codes as a clerk would, and scripts each
 * dialog with ui.When before the click that opens it. It then reads the quote back from the server
 * by the folio shown on screen, so each check proves a change was both applied and saved.
 * ui.Messages collects the message boxes shown, and UI.Printed returns the texts sent to a named
 * printer, which lets a test compare counts before and after an action.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace POS.Tests
{
    /// <summary>
    /// The seller station (role 1): Cotizador as Login opens it for vendedor/1234, the dialogs it
    /// opens, and each step read back from the server.
    /// </summary>
    public class CotizadorVendedorTests
    {
        // Opens Cotizador through Login; on load it asks for the seller (FormVendedor).
        static Cotizador Open(UI ui, string seller = "jperez")
        {
            // The handler is registered before Start because the seller prompt appears while
            // Cotizador loads, and Start is what triggers that load; registered afterwards, the
            // dialog would find no script.
            ui.When<FormVendedor>(f => { UI.Get<TextBox>(f, "inputVendedor").Text = seller; UI.Click(f, "BtnAceptar_Click"); });
            // Start logs in with these credentials and returns the form Login opened; the cast
            // throws if this role opened some other form.
            var c = (Cotizador)ui.Start("vendedor", "1234");
            // Pumps pending window messages so the load and the seller dialog finish before the
            // test types anything.
            Application.DoEvents();
            return c;
        }

        // Types a code (and a quantity) and presses Return, as at the counter.
        static void Type(Cotizador c, string code, string qty = "")
        {
            UI.Get<TextBox>(c, "product_code").Text = code;
            UI.Get<TextBox>(c, "product_qty").Text = qty;
            // The key handler is invoked directly with Return instead of a real key press; an
            // empty quantity is left to the form, and the totals below show it counts as one unit.
            UI.Call(c, "Product_qty_KeyUp", null, new KeyEventArgs(Keys.Return));
            Application.DoEvents();
        }

        /// <summary>
        /// The folio label reads "-----" while no quote exists yet, as the unknown-code and print
        /// tests assert.
        /// </summary>
        static string Folio(Cotizador c) => UI.Get<Label>(c, "labelFolio").Text;

        // The quote as the server stored it.
        static JObject Stored(string folio) => (JObject)JsonConvert.DeserializeObject(new Api().consultarCotizacion(folio));

        /// <summary>
        /// First throws when no line has the code, so a missing line fails the test at once instead
        /// of returning null.
        /// </summary>
        static JToken Line(JObject doc, string code) => doc["lines"].First(l => (string)l["code"] == code);

        [Fact]
        public void AddsTwoProductsByCodeAndOneByBarcodeWithAQuantity()
        {
            using (var ui = new UI())
            {
                var c = Open(ui);
                // The first accepted code is what creates the quote and its folio.
                Type(c, "1008");
                // Each change is saved at once: the first line already has its folio.
                Assert.Single(Stored(Folio(c))["lines"]);
                Type(c, "1010", "2");
                // This 13-digit barcode resolves to product 1009, which is why 1009 is the third
                // code in the expected list.
                Type(c, "7801234500042", "3");
                var doc = Stored(Folio(c));
                Assert.Equal(new[] { "1008", "1010", "1009" }, doc["lines"].Select(l => (string)l["code"]));
                Assert.Equal(3, (int)Line(doc, "1009")["quantity"]);
                // 39990 + 2 × 21990 + 3 × 14990 = 39990 + 43980 + 44970 = 128940.
                Assert.Equal(39990 + 2 * 21990 + 3 * 14990, (int)doc["total"]);
                Assert.Equal("jperez", (string)doc["sellercode"]);
            }
        }

        [Fact]
        public void TakesTheTierPriceWhenTheQuantityReachesATier()
        {
            using (var ui = new UI())
            {
                var c = Open(ui);
                // Nine units already reach a tier, so the stored price is 4990 rather than the
                // base price.
                Type(c, "1004", "9");
                Assert.Equal(4990, (int)Line(Stored(Folio(c)), "1004")["price"]);
                // Typing the same code again adds to the existing line instead of making a new
                // one. 9 + 1 = 10 units reach the next tier of 4490, and 10 × 4490 = 44900.
                Type(c, "1004", "1");
                // Reads the in-memory Documento through the form's documento field, because
                // aliases and barcodes are checked on the Linea object and not on the server copy.
                var linea = UI.Get<Documento>(c, "documento").Lineas.Single(l => l.Code == "1004");
                Assert.Equal(new object[] { "CAM29" }, linea.getAlias());
                // CAM29 is held as an alias only, so it must not also appear among the barcodes.
                Assert.DoesNotContain("CAM29", linea.getBarcodes());
                var line = Line(Stored(Folio(c)), "1004");
                Assert.Equal(10, (int)line["quantity"]);
                Assert.Equal(4490, (int)line["price"]);
                Assert.Equal(44900, (int)line["total"]);
            }
        }

        [Fact]
        public void ChangesAQuantityInTheCart()
        {
            using (var ui = new UI())
            {
                var c = Open(ui);
                Type(c, "1006");
                Type(c, "1009");
                var cart = UI.Get<DataGridView>(c, "cart");
                // Column 1 of the cart is the quantity and row 0 is the first line, 1006.
                // BeginEdit and EndEdit go through the grid's own edit events, as a user's typing
                // would.
                cart.CurrentCell = cart[1, 0];
                cart.BeginEdit(true);
                cart.EditingControl.Text = "4";
                cart.EndEdit();
                Application.DoEvents();
                var doc = Stored(Folio(c));
                Assert.Equal(4, (int)Line(doc, "1006")["quantity"]);
                // 4 × 24990 + 14990 = 99960 + 14990 = 114950.
                Assert.Equal(4 * 24990 + 14990, (int)doc["total"]);
            }
        }

        [Fact]
        public void DeletesALineWithTheDeleteKey()
        {
            using (var ui = new UI())
            {
                var c = Open(ui);
                Type(c, "1008");
                Type(c, "1010");
                // Delete arms a delete mode, shown by labelDelete, so the next code typed removes
                // that line instead of adding it.
                UI.Call(c, "KeyEvent", c, new KeyEventArgs(Keys.Delete));
                Assert.True(UI.Get<Label>(c, "labelDelete").Visible);
                Type(c, "1008");
                // A successful removal hides the banner again.
                Assert.False(UI.Get<Label>(c, "labelDelete").Visible);
                Assert.Equal(new[] { "1010" }, Stored(Folio(c))["lines"].Select(l => (string)l["code"]));
                // A code that is not in the cart is refused and the banner stays.
                UI.Call(c, "KeyEvent", c, new KeyEventArgs(Keys.Delete));
                Type(c, "1003");
                Assert.Contains("Producto no encontrado", ui.Messages);
                Assert.True(UI.Get<Label>(c, "labelDelete").Visible);
            }
        }

        [Fact]
        public void TakesACustomerFromBuscarClienteAndItsBestPrice()
        {
            using (var ui = new UI())
            {
                var c = Open(ui);
                Type(c, "1004");
                // PictureBox1_Click_1 opens BuscarCliente. The script searches by a fragment of
                // the name and then presses Return in the results, so the result that is current
                // gets taken into the quote.
                ui.When<BuscarCliente>(f =>
                {
                    UI.Get<TextBox>(f, "inputRz").Text = "Pedal";
                    UI.Call(f, "InputRz_KeyUp", null, new KeyEventArgs(Keys.Return));
                    UI.Call(f, "Resultados_KeyUp", null, new KeyEventArgs(Keys.Return));
                });
                UI.Click(c, "PictureBox1_Click_1");
                var doc = Stored(Folio(c));
                Assert.Equal("78999111-1", (string)doc["customerCode"]);
                Assert.Equal("Club Deportivo Pedal Ltda", (string)doc["customerName"]);
                // A customer with bestprice gets the lowest tier whatever the quantity.
                Assert.Equal(3990, (int)Line(doc, "1004")["price"]);
            }
        }

        [Fact]
        public void TakesANewCustomerMadeInEditorCliente()
        {
            var api = new Api();
            // Ticks % 9000000 lies in 0..8999999, and adding 10000000 keeps the body at eight
            // digits, 10000000..18999999, so each run very likely creates a customer that does not
            // exist yet.
            string body = (DateTime.Now.Ticks % 9000000 + 10000000).ToString();
            // Tries each possible check character in order and keeps the first one validarRut
            // accepts; First throws if none passes.
            string rut = body + "-" + "0123456789K".First(d => api.validarRut(body + d));
            string name = "Cliente " + body;
            using (var ui = new UI())
            {
                var c = Open(ui);
                Type(c, "1009");
                // BtnCrear in BuscarCliente opens EditorCliente, and that editor's script fills
                // and saves the customer, which then arrives in the quote.
                ui.When<BuscarCliente>(f => UI.Click(f, "BtnCrear_Click"));
                ui.When<EditorCliente>(f =>
                {
                    UI.Get<TextBox>(f, "inputRut").Text = rut;
                    UI.Get<TextBox>(f, "inputNombre").Text = name;
                    UI.Get<TextBox>(f, "inputEmail").Text = "nuevo@correo.cl";
                    UI.Click(f, "BtnGuardar_Click");
                });
                UI.Click(c, "PictureBox1_Click_1");
                var doc = Stored(Folio(c));
                Assert.Equal(rut, (string)doc["customerCode"]);
                Assert.Equal(name, (string)doc["customerName"]);
                Assert.Equal("nuevo@correo.cl", (string)doc["customerEmail"]);
            }
        }

        [Fact]
        public void EditorClienteRefusesAnInvalidRutAndAMissingName()
        {
            using (var ui = new UI())
            {
                var c = Open(ui);
                Type(c, "1009");
                // BuscarCliente is closed after Crear so that no customer is picked once the
                // editor has been cancelled.
                ui.When<BuscarCliente>(f => { UI.Click(f, "BtnCrear_Click"); f.Close(); });
                ui.When<EditorCliente>(f =>
                {
                    // The first save uses a RUT that validarRut refuses; the second uses a valid
                    // RUT with an empty name; Cancel then closes the editor. ui.Messages must hold
                    // exactly those two messages, in that order.
                    UI.Get<TextBox>(f, "inputRut").Text = "12345678-0";
                    UI.Get<TextBox>(f, "inputNombre").Text = "Cliente sin RUT válido";
                    UI.Click(f, "BtnGuardar_Click");
                    UI.Get<TextBox>(f, "inputRut").Text = "12345678-5";
                    UI.Get<TextBox>(f, "inputNombre").Text = "";
                    UI.Click(f, "BtnGuardar_Click");
                    UI.Click(f, "BtnCancelar_Click");
                });
                UI.Click(c, "PictureBox1_Click_1");
                Assert.Equal(new[] { "RUT inválido", "Debe ingresar RUT y nombre" }, ui.Messages);
                // Neither refused save nor the cancel changed the customer on the stored quote.
                Assert.Equal("66666666-6", (string)Stored(Folio(c))["customerCode"]);
            }
        }

        [Fact]
        public void TakesASellerFromFormVendedorAndRefusesAnUnknownOne()
        {
            using (var ui = new UI())
            {
                var c = Open(ui);
                Type(c, "1009");
                // BtnUser opens FormVendedor again in the middle of a quote, and a known code
                // replaces both the stored seller code and the seller name.
                ui.When<FormVendedor>(f => { UI.Get<TextBox>(f, "inputVendedor").Text = "mgonzalez"; UI.Click(f, "BtnAceptar_Click"); });
                UI.Click(c, "BtnUser_Click");
                var doc = Stored(Folio(c));
                Assert.Equal("mgonzalez", (string)doc["sellercode"]);
                Assert.Equal("María González", (string)doc["sellername"]);

                // An unknown seller code is refused with a message, and the stored seller stays
                // mgonzalez.
                ui.When<FormVendedor>(f => { UI.Get<TextBox>(f, "inputVendedor").Text = "nadie"; UI.Click(f, "BtnAceptar_Click"); });
                UI.Click(c, "BtnUser_Click");
                Assert.Contains("Código de vendedor no existe", ui.Messages);
                Assert.Equal("mgonzalez", (string)Stored(Folio(c))["sellercode"]);
            }
        }

        [Fact]
        public void AttachesAnOTMadeInEditorOT()
        {
            // Points the printer setting at "Boleta" so that UI.Printed("Boleta") captures the
            // work-order print.
            Properties.Settings.Default.printer = "Boleta";
            // Ticks make the item text unique, so the OT read back below is surely the one this
            // run created.
            string item = "Bicicleta " + DateTime.Now.Ticks;
            using (var ui = new UI())
            {
                var c = Open(ui);
                Type(c, "1012");
                // BtnConfig_Click on Cotizador opens BuscarOT, and its Crear button leads on to
                // EditorOT.
                ui.When<BuscarOT>(f => UI.Click(f, "BtnCrear_Click"));
                ui.When<EditorOT>(f =>
                {
                    UI.Get<TextBox>(f, "inputRut").Text = "12345678-5";
                    UI.Get<TextBox>(f, "inputNombre").Text = "Juan Carlos Muñoz";
                    UI.Get<TextBox>(f, "inputArticulo").Text = item;
                    UI.Get<TextBox>(f, "inputDescripcion").Text = "Cambio de cadena";
                    UI.Get<TextBox>(f, "inputPrecio").Text = "15000";
                    UI.Click(f, "BtnGuardar_Click");
                });
                UI.Click(c, "BtnConfig_Click");
                int ot = (int)Stored(Folio(c))["ot"];
                Assert.True(ot > 0);
                var work = (JObject)JsonConvert.DeserializeObject(new Api().consultarOT(ot.ToString()));
                Assert.Equal(item, (string)work["customer_item"]);
                Assert.Equal("jperez", (string)work["sellercode"]);
                // The label is "OT" followed by the id zero-padded to six digits, so id 42 shows
                // as OT000042.
                Assert.Equal("OT" + ot.ToString("D6"), UI.Get<Label>(c, "labelOT").Text);
                // Saving the OT also prints its work order on the configured printer.
                Assert.Contains(UI.Printed("Boleta"), t => t.Contains("ORDEN DE TRABAJO OT" + ot.ToString("D6")));
            }
        }

        [Fact]
        public void FindsAnOTByNumberAndByRutReprintsItAndAttachesIt()
        {
            Properties.Settings.Default.printer = "Boleta";
            using (var ui = new UI())
            {
                var c = Open(ui);
                Type(c, "1012");
                // Creates the OT straight through Api, so nothing is printed at creation; its id
                // is read from the JSON the call returns.
                int ot = (int)JObject.Parse(new Api().guardarOT("", "12345678-5", "Juan Carlos Muñoz", "", "", "Reloj", "Pila", "5000", "jperez", ""))["id"];
                string otText = "OT" + ot.ToString("D6");
                string[] byNumber = null, byRut = null;
                // The print count is taken before the dialog opens, so the Single at the end
                // proves exactly one print came from the dialog and none from the space key.
                int printed = UI.Printed("Boleta").Length;
                ui.When<BuscarOT>(f =>
                {
                    var grid = UI.Get<DataGridView>(f, "resultados");
                    // Reads column 0 of every result row as text; an empty cell yields null
                    // instead of throwing.
                    Func<string[]> shown = () => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value?.ToString()).ToArray();
                    UI.Get<TextBox>(f, "inputOT").Text = ot.ToString();
                    UI.Call(f, "InputOT_KeyUp", null, new KeyEventArgs(Keys.Return));
                    byNumber = shown();
                    // A space typed in the name box is text: only the button reprints.
                    f.ActiveControl = UI.Get<TextBox>(f, "inputRz");
                    // With inputRz active, the form-level KeyUp must treat the space as typing,
                    // not as a print command.
                    UI.Call(f, "BuscarOT_KeyUp", null, new KeyEventArgs(Keys.Space));
                    UI.Click(f, "BtnImprimir_Click");
                    UI.Click(f, "Button1_Click");
                    // The masked box gets digits only, and these are the same RUT the OT was saved
                    // with above.
                    UI.Get<MaskedTextBox>(f, "inputRut").Text = "123456785";
                    UI.Call(f, "InputRut_KeyUp", null, new KeyEventArgs(Keys.Return));
                    byRut = shown();
                    int i = Array.IndexOf(byRut, otText);
                    // If the OT is not listed, the dialog is closed without choosing anything, so
                    // the test reaches the asserts and fails on byRut.
                    if (i < 0) { f.Close(); return; }
                    grid.ClearSelection();
                    grid.Rows[i].Selected = true;
                    // Return on the results grid attaches the selected OT to the quote and closes
                    // the search.
                    UI.Call(f, "Resultados_KeyUp", null, new KeyEventArgs(Keys.Return));
                });
                UI.Click(c, "BtnConfig_Click");
                Assert.Equal(new[] { otText }, byNumber);
                Assert.Contains(otText, byRut);
                Assert.Contains("ORDEN DE TRABAJO " + otText, UI.Printed("Boleta").Skip(printed).Single());
                Assert.Equal(otText, UI.Get<Label>(c, "labelOT").Text);
                Assert.Equal(ot, (int)Stored(Folio(c))["ot"]);
            }
        }

        [Fact]
        public void StepsBackAndForthBetweenQuotes()
        {
            using (var ui = new UI())
            {
                var c = Open(ui);
                Type(c, "1008");
                string first = Folio(c);
                // PictureBox2_Click starts a new empty quote; the next code typed gives it its own
                // folio.
                UI.Click(c, "PictureBox2_Click");
                Type(c, "1010");
                string second = Folio(c);
                // BtnBack_Click loads the previous quote and PictureBox1_Click the next one; each
                // load replaces both the folio and the cart.
                UI.Click(c, "BtnBack_Click");
                Assert.Equal(first, Folio(c));
                Assert.Equal("1008", UI.Get<DataGridView>(c, "cart")[0, 0].Value);
                UI.Click(c, "PictureBox1_Click");
                Assert.Equal(second, Folio(c));
                Assert.Equal("1010", UI.Get<DataGridView>(c, "cart")[0, 0].Value);
                // Past the last quote.
                UI.Click(c, "PictureBox1_Click");
                // Stepping past the newest quote shows a message and leaves the current quote
                // loaded.
                Assert.Contains("Ultimo folio", ui.Messages);
                Assert.Equal(second, Folio(c));
            }
        }

        [Fact]
        public void FindsAQuoteByFolio()
        {
            using (var ui = new UI())
            {
                var c = Open(ui);
                Type(c, "1011", "2");
                string folio = Folio(c);
                UI.Click(c, "PictureBox2_Click");
                ui.When<ConsultarCotizacion>(f => { UI.Get<TextBox>(f, "inputNro").Text = folio; UI.Click(f, "BtnBuscar_Click"); });
                // BtnSearch_Click opens ConsultarCotizacion, whose script searches the saved folio
                // after a new quote has been started.
                UI.Click(c, "BtnSearch_Click");
                Assert.Equal(folio, Folio(c));
                var cart = UI.Get<DataGridView>(c, "cart");
                Assert.Equal("1011", cart[0, 0].Value);
                // The quantity cell holds a double, so it is compared with 2.0; an int 2 boxed as
                // object would not be equal.
                Assert.Equal(2.0, cart[1, 0].Value);
                // Its 8 digits typed in the code box load it too.
                UI.Click(c, "PictureBox2_Click");
                // Typing the folio in the code box loads that quote instead of looking for a
                // product.
                Type(c, folio);
                Assert.Equal(folio, Folio(c));
                Assert.Equal("1011", cart[0, 0].Value);
            }
        }

        [Fact]
        public void PrintsTheQuoteToTheReceiptPrinter()
        {
            Properties.Settings.Default.printer = "Boleta";
            Properties.Settings.Default._01_cot = "1";
            using (var ui = new UI())
            {
                var c = Open(ui);
                Type(c, "1008");
                Type(c, "1009", "2");
                string folio = Folio(c);
                int before = UI.Printed("Boleta").Length;
                // Space at form level prints the current quote on the receipt printer.
                UI.Call(c, "KeyEvent", c, new KeyEventArgs(Keys.Space));
                var printed = UI.Printed("Boleta");
                Assert.Equal(before + 1, printed.Length);
                string t = printed.Last();
                Assert.Contains("COTIZACION " + folio, t);
                Assert.Contains("CASCO MTB TALLA M", t);
                Assert.Contains("LUZ DELANTERA LED USB", t);
                // The label is padded to 32 characters and the amount to 10. 39990 + 2 × 14990 =
                // 69970, and N0 formats it with the current culture's group separator.
                Assert.Contains("Total a pagar:".PadRight(32) + "$ " + (39990 + 2 * 14990).ToString("N0").PadLeft(10), t);
                // print1 counts the prints of this quote; one print gives 1.
                Assert.Equal(1, (int)Stored(folio)["print1"]);
                // After printing, the form moves to a fresh quote that has no folio yet.
                Assert.Equal("-----", Folio(c));
                // Printing starts a new quote; back on the printed one its seller cannot change.
                UI.Click(c, "BtnBack_Click");
                Assert.Equal(folio, Folio(c));
                UI.Click(c, "BtnUser_Click");
                Assert.Contains("La cotización ya impresa no se puede cambiar el vendedor", ui.Messages);
            }
        }

        [Fact]
        public void AnUnknownProductCodeIsRefused()
        {
            using (var ui = new UI())
            {
                var c = Open(ui);
                // An unknown code is reported with its text and adds nothing.
                Type(c, "NOEXISTE");
                Assert.Contains("Producto NOEXISTE no existe", ui.Messages);
                // OT and six characters that are not all digits is a product code too.
                Type(c, "OT12AB34");
                Assert.Contains("Producto OT12AB34 no existe", ui.Messages);
                // No line was added and no quote was created by either refused code.
                Assert.Equal(0, UI.Get<DataGridView>(c, "cart").Rows.Count);
                Assert.Equal("-----", Folio(c));
            }
        }
    }
}
