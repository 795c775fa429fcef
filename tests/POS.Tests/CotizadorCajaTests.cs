/*
 * Drives the cashier's Cotizador window end to end and checks both the widgets and what the Api
 * stores for each folio. Each test opens a UI and logs in through Caja. It queues handlers with
 * When for each modal dialog it expects, and only then clicks the button that opens that dialog.
 * Results are read back by folio through Stored and compared as integer arrays built by Ints.
 * Printed tickets are read from UI.Printed, counting only the jobs added after a test's own
 * starting count.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace POS.Tests
{
    /// <summary>
    /// The sales counter as the cashier (role 5) gets it from Login: discounts, payment of a boleta
    /// and a factura, the printed fiscal tickets, cash movements and return vouchers.
    /// </summary>
    public class CotizadorCajaTests
    {
        // The cashier, logged in through Login, with the receipt printer set and one copy of each ticket.
        static Cotizador Caja(UI ui)
        {
            // The receipt printer must be set before Start, because the payment tests count jobs
            // sent to "Boleta"; the two copy settings make each boleta and factura print exactly
            // once.
            Properties.Settings.Default.printer = "Boleta";
            Properties.Settings.Default._02_bol = "1";
            Properties.Settings.Default._03_fac = "1";
            return (Cotizador)ui.Start("caja", "1234");
        }

        // Types a code (and a quantity) in the product box and presses Return.
        static void Type(Cotizador c, string code, string qty = "")
        {
            // The quantity goes in first because the Return on the code box is what consumes both
            // fields; an empty quantity leaves the window's default.
            UI.Get<TextBox>(c, "product_qty").Text = qty;
            UI.Get<TextBox>(c, "product_code").Text = code;
            UI.Call(c, "Product_code_KeyUp", null, new KeyEventArgs(Keys.Return));
        }

        /// <summary>
        /// The label reads "-----" while no document exists, as the unknown-code test shows; any
        /// other value is the folio the Api knows the document by.
        /// </summary>
        static string Folio(Cotizador c) => UI.Get<Label>(c, "labelFolio").Text;

        /// <summary>
        /// Reads the document back from the Api rather than from the form, so each assertion checks
        /// what was stored.
        /// </summary>
        static JObject Stored(string folio) => JObject.Parse(new Api().consultarCotizacion(folio));

        /// <summary>
        /// The explicit int cast on each token means a missing or non-numeric field fails the test
        /// instead of counting as zero.
        /// </summary>
        static int[] Ints(JToken o, params string[] keys) => keys.Select(k => (int)o[k]).ToArray();

        // Answers the next Pagar with these amounts.
        static void Pay(UI ui, string cash, string card = "", string cardNum = "")
        {
            // Only queues the answer; the caller must click the button that opens Pagar
            // afterwards, since the dialog is modal and would otherwise block the test.
            ui.When<Pagar>(p =>
            {
                UI.Get<TextBox>(p, "inputEfectivo").Text = cash;
                UI.Get<TextBox>(p, "inputTarjeta").Text = card;
                UI.Get<TextBox>(p, "inputTarjetaNum").Text = cardNum;
                UI.Click(p, "BtnAceptar_Click");
            });
        }

        // Descuentos, then DescuentoEditar through its global or line button, with a percentage or an amount.
        static void Discount(UI ui, Cotizador c, string button, string box, string value)
        {
            // Both handlers are queued before the click because Descuentos opens DescuentoEditar
            // from inside its own modal loop; button picks the global or the line path, and box
            // picks percentage or amount.
            ui.When<Descuentos>(d => UI.Click(d, button));
            ui.When<DescuentoEditar>(e => { UI.Get<TextBox>(e, box).Text = value; UI.Click(e, "BtnAceptar_Click"); });
            UI.Click(c, "PictureBox1_Click_2");
        }

        [Fact]
        public void ADocumentDiscountAndThenALineDiscountAreStored()
        {
            using (var ui = new UI())
            {
                var c = Caja(ui);
                Type(c, "1004", "2");
                Type(c, "1009");
                string folio = Folio(c);

                Discount(ui, c, "BtnGlobal_Click", "inputPorcentaje", "5");
                // Traced: 24970 × 5 % = 1248.5, which rounds half to even to 1248; then 24970 −
                // 1248 = 23722, which rounds to 23720.
                var doc = Stored(folio);
                // 5 % of 24970 rounded half to even, and the total rounded to 10 pesos.
                Assert.Equal(new[] { 1, 5, 1248, 23720 }, Ints(doc, "discountType", "porc", "discounts", "total"));

                // While the document discount stands, the line button is off; a 0 % drops it.
                bool lineaEnabled = true;
                // The handler captures the button state into a local, because the dialog is only
                // reachable while it is open; it then reuses the global path to clear the
                // discount.
                ui.When<Descuentos>(d => { lineaEnabled = UI.Get<Button>(d, "btnLinea").Enabled; UI.Click(d, "BtnGlobal_Click"); });
                ui.When<DescuentoEditar>(e => { UI.Get<TextBox>(e, "inputPorcentaje").Text = "0"; UI.Click(e, "BtnAceptar_Click"); });
                UI.Click(c, "PictureBox1_Click_2");
                Assert.False(lineaEnabled);

                // The selected (last) row takes the line discount.
                Discount(ui, c, "BtnLinea_Click", "inputPorcentaje", "10");
                doc = Stored(folio);
                // 1499 is 10 % of the 1009 row's 14990 (1499.0, no rounding needed), and
                // discountType moves from 1 to 2.
                Assert.Equal(new[] { 2, 1499 }, Ints(doc, "discountType", "discounts"));
                // SelectMany flattens the (porc, discount) pairs of both rows, so the first row
                // must carry no discount at all.
                Assert.Equal(new[] { 0, 0, 10, 1499 }, doc["lines"].SelectMany(l => Ints(l, "porc", "discount")));
            }
        }

        [Fact]
        public void ADiscountAboveTenAsksTheSupervisorCodeBeforePayment()
        {
            using (var ui = new UI())
            {
                var c = Caja(ui);
                var box = UI.Get<GroupBox>(c, "supervisorBox");

                // 10 pesos off goes straight to payment.
                Type(c, "1013");
                string folio = Folio(c);
                // A line discount of 10 as a plain amount is the case that must not raise
                // supervisorBox.
                Discount(ui, c, "BtnLinea_Click", "inputAmount", "10");
                Pay(ui, "2000");
                UI.Click(c, "btnPagarManual_Click");
                Assert.False(box.Visible);
                Assert.Equal(new[] { 1, 10 }, Ints(Stored(folio), "closed", "discounts"));

                Type(c, "1006");
                folio = Folio(c);
                // On the 24990 product, 5 % is 1249.5, which rounds half to even to 1250, the
                // figure asserted once payment goes through.
                Discount(ui, c, "BtnGlobal_Click", "inputPorcentaje", "5");
                int pagos = 0;
                // The counter proves Pagar was never opened while the supervisor check was
                // pending; it reaches 1 only after an accepted code.
                ui.When<Pagar>(p => { pagos++; UI.Get<TextBox>(p, "inputEfectivo").Text = "30000"; UI.Click(p, "BtnAceptar_Click"); });
                UI.Click(c, "btnPagarManual_Click");
                Assert.True(box.Visible);
                Assert.Equal(0, pagos);

                UI.Get<TextBox>(c, "supervisorCode").Text = "1111";
                UI.Click(c, "SupervisorBtn_Click");
                Assert.Contains("Código de supervisor inválido", ui.Messages);
                Assert.Equal(0, pagos);
                // The sale must still be open after a refused code, so a wrong code neither pays
                // nor closes the document.
                Assert.Equal(0, (int)Stored(folio)["closed"]);

                UI.Get<TextBox>(c, "supervisorCode").Text = "9999";
                UI.Click(c, "SupervisorBtn_Click");
                Assert.Equal(1, pagos);
                Assert.False(box.Visible);
                // The accepted code both hides the box and resumes the pending payment without a
                // second click on the pay button.
                Assert.Equal(new[] { 1, 1250 }, Ints(Stored(folio), "closed", "discounts"));
            }
        }

        [Fact]
        public void ABoletaFromASellersQuoteIsPaidInCashAndCardAndPrintedWithItsPayments()
        {
            using (var ui = new UI())
            {
                // The seller station makes the quote; the cashier types its folio.
                ui.When<FormVendedor>(f => UI.Click(f, "BtnAceptar_Click"));
                var v = (Cotizador)ui.Start("vendedor", "1234");
                Type(v, "1004", "2");
                Type(v, "1009");
                string folio = Folio(v);
                // The seller window is disposed so that only the cashier form reacts to later
                // dialogs.
                v.Dispose();

                var c = Caja(ui);
                // The number of jobs already printed is noted here so that Skip(...).Single()
                // isolates this sale's one ticket.
                int printed = UI.Printed("Boleta").Length;
                // Typing an existing folio into the product box loads that quote instead of adding
                // a line.
                Type(c, folio);
                Assert.Equal(folio, Folio(c));
                Pay(ui, "20000", "20000", "4321");
                UI.Click(c, "btnPagarManual_Click");

                var doc = Stored(folio);
                // The change comes out of the cash.
                Assert.Equal(new[] { 1, 39, 24970, 4970, 20000, 4321 }, Ints(doc, "closed", "fiscal_code", "total", "cash", "card", "card_num"));
                Assert.Equal("caja", (string)doc["cashier"]);

                var ticket = UI.Printed("Boleta").Skip(printed).Single();
                Assert.Contains("BOLETA ELECTRONICA\n" + (string)doc["fiscal_num"] + "\n", ticket);
                Assert.Contains("VENDEDOR: " + (string)doc["sellername"], ticket);
                Assert.Contains("MEDIOS DE PAGO:", ticket);
                // The ticket pads the label to 23 characters, then "$ ", then the amount formatted
                // with N0 and padded left to 10.
                Assert.Contains("EFECTIVO:".PadRight(23) + "$ " + 4970.ToString("N0").PadLeft(10), ticket);
                Assert.Contains("TRANSBANK:".PadRight(23) + "$ " + 20000.ToString("N0").PadLeft(10), ticket);
                Assert.Contains("NUM. COMPROBANTE:".PadRight(23) + "4321", ticket);
                Assert.Empty(ui.Messages);
            }
        }

        [Fact]
        public void AFacturaNeedsACustomerWithRutAndPrintsItsPayments()
        {
            using (var ui = new UI())
            {
                var c = Caja(ui);
                int printed = UI.Printed("Boleta").Length;
                Type(c, "1006");
                string folio = Folio(c);
                // Ctrl+F switches the open document to a factura, which is stored as subtype 4.
                UI.Call(c, "Cotizador_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.F));
                Assert.Equal(4, (int)Stored(folio)["subtype"]);

                // The generic customer cannot take a factura: the payment dialog does not open.
                UI.Click(c, "btnPagarManual_Click");
                Assert.Contains("Factura requiere un cliente con RUT", ui.Messages);
                Assert.Equal(0, (int)Stored(folio)["closed"]);

                // The search for "Carlos" runs on Return, and a second Return on the results takes
                // the selected customer.
                ui.When<BuscarCliente>(b =>
                {
                    UI.Get<TextBox>(b, "inputRz").Text = "Carlos";
                    UI.Call(b, "InputRz_KeyUp", null, new KeyEventArgs(Keys.Return));
                    UI.Call(b, "Resultados_KeyUp", null, new KeyEventArgs(Keys.Return));
                });
                UI.Click(c, "PictureBox1_Click_1");
                Assert.Equal("12345678-5", (string)Stored(folio)["customerCode"]);

                // Paying exactly the 24990 total by card leaves cash at 0, so the EFECTIVO line
                // must be left off the ticket.
                Pay(ui, "", "24990", "999");
                UI.Click(c, "btnPagarManual_Click");
                var doc = Stored(folio);
                Assert.Equal(new[] { 1, 33, 24990, 0 }, Ints(doc, "closed", "fiscal_code", "card", "cash"));

                var ticket = UI.Printed("Boleta").Skip(printed).Single();
                Assert.Contains("FACTURA ELECTRONICA\n" + (string)doc["fiscal_num"] + "\n", ticket);
                Assert.Contains("RUT: 12345678-5", ticket);
                Assert.Contains("RAZON SOCIAL: Juan Carlos Mu", ticket);
                Assert.Contains("FORMA DE PAGO: CONTADO", ticket);
                Assert.Contains("MEDIOS DE PAGO:", ticket);
                Assert.Contains("TRANSBANK:".PadRight(23) + "$ " + 24990.ToString("N0").PadLeft(10), ticket);
                Assert.DoesNotContain("EFECTIVO:", ticket);
            }
        }

        [Fact]
        public void ACashInAndACashOutAreRecorded()
        {
            using (var ui = new UI())
            {
                var c = Caja(ui);
                // The random tag makes the comments unique, so Single finds this run's movements
                // among every row of the daily report.
                string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
                ui.When<NuevoMovimientoCaja>(m =>
                {
                    // A zero amount is refused and the dialog stays for another try.
                    UI.Get<TextBox>(m, "retiroMonto").Text = "0";
                    // The first click, with 0, is refused with "Monto inválido"; the handler then
                    // retries in the same dialog, so one When serves both attempts.
                    UI.Click(m, "ingresar_Click");
                    UI.Get<TextBox>(m, "retiroMonto").Text = "5000";
                    UI.Get<TextBox>(m, "comentario").Text = "ingreso " + tag;
                    UI.Click(m, "ingresar_Click");
                });
                UI.Click(c, "btnNuevoIngreso_Click");
                ui.When<NuevoMovimientoCaja>(m =>
                {
                    UI.Get<TextBox>(m, "retiroMonto").Text = "2000";
                    UI.Get<TextBox>(m, "comentario").Text = "retiro " + tag;
                    UI.Click(m, "ingresar_Click");
                });
                UI.Click(c, "btnNuevoRetiro_Click");

                // The exact message sequence also proves that each movement asked for confirmation
                // before saving.
                Assert.Equal(new[] { "Monto inválido", "¿Confirma el monto a ingresar?", "Ingreso registrado: $ 5000",
                    "¿Confirma el monto a retirar?", "Retiro registrado: $ 2000" }, ui.Messages);
                var moves = JObject.Parse(new Api().informeDiarioCaja("", "", true))["movimientos"];
                var ingreso = moves.Single(m => (string)m["comments"] == "ingreso " + tag);
                var retiro = moves.Single(m => (string)m["comments"] == "retiro " + tag);
                // An ingreso is stored as type 1 and a retiro as type 2, both with the amount
                // typed and not its sign.
                Assert.Equal(new[] { 1, 5000 }, Ints(ingreso, "type", "amount"));
                Assert.Equal(new[] { 2, 2000 }, Ints(retiro, "type", "amount"));
                Assert.Equal("caja", (string)retiro["username"]);
            }
        }

        [Fact]
        public void AReturnVoucherLowersTheSaleOnce()
        {
            using (var ui = new UI())
            {
                var c = Caja(ui);
                Type(c, "1006");
                string folio = Folio(c);
                // The lowercase code is accepted as the voucher, and typing it again in uppercase
                // must not add it a second time; Single below checks that.
                Type(c, "dv000001");
                Type(c, "DV000001");
                var doc = Stored(folio);
                var dv = doc["lines"].Single(l => (string)l["code"] == "DV");
                Assert.Equal("DV000001", (string)dv["description"]);
                Assert.Equal(-14990, (int)dv["price"]);
                // The voucher line carries a negative price, so the 24990 total falls by 14990.
                Assert.Equal(24990 - 14990, (int)doc["total"]);
            }
        }

        [Fact]
        public void AnUnknownProductOrVoucherCodeIsRefusedWithItsMessage()
        {
            using (var ui = new UI())
            {
                var c = Caja(ui);
                Type(c, "NOEXISTE77");
                Assert.Equal(new[] { "Producto NOEXISTE77 no existe" }, ui.Messages);
                // The folio still reads "-----", so a refused first code creates no document.
                Assert.Equal("-----", Folio(c));
                Assert.Equal("", UI.Get<TextBox>(c, "product_code").Text);

                Type(c, "1013");
                Type(c, "DV999999");
                Assert.Equal("Devolución DV999999 no existe", ui.Messages.Last());
                // Only the 1013 line remains, so a refused voucher adds no line to an existing
                // document.
                Assert.Single(Stored(Folio(c))["lines"]);
            }
        }

        [Fact]
        public void TheCopiesChosenInConfigArePrintedByCotizador()
        {
            // Config saves the settings for the next start: they are put back afterwards.
            string printer = Properties.Settings.Default.printer, copies = Properties.Settings.Default._02_bol;
            using (var ui = new UI())
            {
                var c = Caja(ui);
                try
                {
                    // The printer is cleared so that the assertion below can only pass if Config
                    // wrote it.
                    Properties.Settings.Default.printer = "";
                    ui.When<Config>(f =>
                    {
                        UI.Get<ComboBox>(f, "printbox").SelectedItem = "Boleta";
                        // c02 sets the copies printed for a boleta, which is stored in _02_bol and
                        // restored in finally.
                        UI.Get<NumericUpDown>(f, "c02").Value = 2;
                        UI.Click(f, "BtnGuardar_Click");
                    });
                    UI.Click(c, "BtnPrinter_Click");
                    Assert.Equal("Boleta", Properties.Settings.Default.printer);

                    int printed = UI.Printed("Boleta").Length;
                    Type(c, "1013");
                    string folio = Folio(c);
                    Pay(ui, "2000");
                    UI.Click(c, "btnPagarManual_Click");
                    var jobs = UI.Printed("Boleta").Skip(printed).ToArray();
                    Assert.Equal(2, jobs.Length);
                    // Both jobs carry the same fiscal number, so they are copies of one sale, not
                    // two sales.
                    Assert.All(jobs, j => Assert.Contains("BOLETA ELECTRONICA\n" + (string)Stored(folio)["fiscal_num"] + "\n", j));
                }
                finally
                {
                    Properties.Settings.Default.printer = printer;
                    Properties.Settings.Default._02_bol = copies;
                    Properties.Settings.Default.Save();
                }
            }
        }

        [Fact]
        public void ABlankPriceOrQuantityCellKeepsItsValueAndTheCounterGoesOn()
        {
            using (var ui = new UI())
            {
                var c = Caja(ui);
                Type(c, "1007");
                Type(c, "1013");
                var cart = UI.Get<DataGridView>(c, "cart");
                // Column 3 and then column 1 of the first row are blanked; the assertion below
                // shows these hold price and quantity.
                foreach (int column in new[] { 3, 1 })
                {
                    cart.CurrentCell = cart[column, 0];
                    cart.BeginEdit(true);
                    cart.EditingControl.Text = "";
                    cart.EndEdit();
                    // DoEvents lets the grid finish the end-edit handlers before checking that
                    // edit mode ended and focus stayed on the grid.
                    Application.DoEvents();
                    Assert.False(cart.IsCurrentCellInEditMode);
                    Assert.True(cart.Focused);
                }
                // The blank cells left quantity 1 and price 7990 unchanged in the stored line.
                Assert.Equal(new[] { 1, 7990 }, Ints(Stored(Folio(c))["lines"][0], "quantity", "price"));

                // After F5, adding 1012 gives a document whose only line is 1012, so the previous
                // lines are not carried over.
                UI.Call(c, "KeyEvent", null, new KeyEventArgs(Keys.F5));
                Type(c, "1012");
                Assert.Equal(25000, (int)Stored(Folio(c))["lines"].Single()["price"]);
            }
        }
    }
}
