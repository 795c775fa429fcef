/*
 * Exercises stock documents, products, purchase orders, returns, merges and the kardex. Data is
 * set up directly through Api with MakeProduct and Move; the forms are then opened from the menu
 * with openTool, or constructed directly, and worked with Enter, Add and Process, which imitate
 * typing and pressing Return. Modal forms are handled by ui.When callbacks that must be registered
 * before the action that opens them. Results are read back through Product, Stock and Kardex so
 * the check does not rest on the form's own state.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace POS.Tests
{
    /// <summary>
    /// Stock documents and products end to end, as the admin works them from the main menu:
    /// each test makes its own products (unique codes) and reads the result back from the server.
    /// </summary>
    public class InventarioTests
    {
        /// <summary>
        /// A counter appended to the clock, so codes made in the same hundredth of a second still
        /// differ, e.g. "T9" + "14030712" + "0".
        /// </summary>
        static int n;
        /// <summary>
        /// Every code built here starts with "T9".
        /// </summary>
        static string NewCode() => "T9" + DateTime.Now.ToString("HHmmssff") + (n++);

        static JObject Product(string code) => JObject.Parse(new Api().consultarProducto(code, "1"));
        /// <summary>
        /// Sums quantity over every entry the inventory lookup returns, so the result is the
        /// product's total across warehouses.
        /// </summary>
        static int Stock(string code) => JArray.Parse(new Api().consultarProductoInventario(code)).Sum(w => (int)w["quantity"]);
        /// <summary>
        /// The date range spans every move these tests can make.
        /// </summary>
        static JArray Kardex(string code) => JArray.Parse(new Api().consultarKardex(code, "2000-01-01", "2100-01-01", 0));

        /// <summary>A product saved through the client's Api, with goods in of qtyIn units.</summary>
        static string MakeProduct(int qtyIn = 0)
        {
            var code = NewCode();
            new Api().guardarProducto(code, "PRODUCTO " + code, "1000", "", "", "", "", "", "", "", "1", "1", "", "", new DataTable(), new DataTable(), "1");
            // Stock comes in through a type 13 document, so the kardex starts with a goods-in
            // line.
            if (qtyIn > 0) Move(13, code, qtyIn);
            return code;
        }

        /// <summary>A stock document of that type (13 in, 15 out, 16 to a supplier) for one product.</summary>
        static void Move(int type, string code, int qty)
        {
            // The document is built and saved without any form, so it does not depend on the
            // screens under test.
            var doc = new Documento { type = type, comment = "preparación" };
            doc.addLinea(new Linea { Code = code, Description = code, Qty = qty });
            new Api().guardarDocumento(doc);
        }

        /// <summary>
        /// A small PNG for the photo dialog. Mono's file dialog, opened on a folder with images, can
        /// hang as it closes: the program opens it on the Desktop, made here when missing.
        /// </summary>
        static string Foto()
        {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            // A unique name in the temp folder, so tests never share a file.
            var foto = Path.Combine(Path.GetTempPath(), NewCode() + ".png");
            using (var bmp = new Bitmap(4, 4)) bmp.Save(foto, System.Drawing.Imaging.ImageFormat.Png);
            return foto;
        }

        /// <summary>Types into a box and presses Return on it.</summary>
        static void Enter(object form, string box, string text, string handler)
        {
            UI.Get<TextBoxBase>(form, box).Text = text;
            // The key handler is called with a null sender and a Return key.
            UI.Call(form, handler, null, new KeyEventArgs(Keys.Return));
        }

        /// <summary>A stock screen's entry: code (if any), quantity and Return; then the reason and the save button.</summary>
        static void Add(Form f, string code, int qty)
        {
            // A null code leaves the box as the form filled it, for a screen opened from a
            // product.
            if (code != null) UI.Get<TextBox>(f, "inputCode").Text = code;
            Enter(f, "inputQty", qty.ToString(), "InputQty_KeyUp");
        }

        static void Process(Form f, string reason)
        {
            UI.Get<TextBox>(f, "inputMensaje").Text = reason;
            UI.Click(f, "BtnProcesar_Click");
        }

        /// <summary>BuscarProveedor as a user works it: a name and Return, then Return on the first row.</summary>
        static void PickSupplier(BuscarProveedor b, string name)
        {
            // The name is searched with Return, and Return on the results takes the first row.
            Enter(b, "inputRz", name, "InputRz_KeyUp");
            UI.Call(b, "Resultados_KeyUp", null, new KeyEventArgs(Keys.Return));
        }

        [Fact]
        public void AProductIsMadeAndThenEditedInMantenedorProducto()
        {
            using (var ui = new UI())
            {
                var menu = ui.Start("admin", "admin");
                var code = NewCode();
                string proposed = null;
                // Runs on the form that openTool "1" opens, and reads the code that form proposes
                // before replacing it.
                ui.When<MantenedorProducto>(f =>
                {
                    proposed = UI.Get<TextBox>(f, "inputCode").Text;
                    UI.Get<TextBox>(f, "inputCode").Text = code;
                    UI.Get<TextBox>(f, "inputDescription").Text = "CADENA 9V PRUEBA";
                    UI.Get<TextBox>(f, "inputPrecio").Text = "5990";
                    UI.Get<TextBox>(f, "precio_qty").Text = "10";
                    UI.Get<TextBox>(f, "precio_precio").Text = "5500";
                    // A tier of 10 units at 5500 is added before the product is saved.
                    UI.Click(f, "precio_save_Click");
                    UI.Click(f, "BtnGuardar_Click");
                });
                // Read before the form opens, so it can be compared with the code the form
                // proposes.
                var next = (string)JObject.Parse(new Api().consultarProximoArticulo())["code"];
                UI.Call(menu, "openTool", "1");
                Assert.Equal(next, proposed);
                Assert.Equal("CADENA 9V PRUEBA", (string)Product(code)["description"]);

                var foto = Foto();
                ui.When<MantenedorProducto>(f =>
                {
                    // A barcode is added by typing it and pressing Return.
                    Enter(f, "inputCodBarra", "BC" + code, "InputCodBarra_KeyUp");
                    UI.Get<TextBox>(f, "inputAlias").Text = "AL" + code;
                    UI.Click(f, "inputAliasPlus_Click");
                    UI.Get<ComboBox>(f, "ubicas").SelectedItem = "B01-A1-Pasillo A estante 1";
                    UI.Click(f, "Ubicaplus_Click");
                    // A nested handler answers the file dialog that changePhoto_Click opens.
                    ui.When<OpenFileDialog>(d => UI.Choose(d, foto));
                    UI.Click(f, "changePhoto_Click");
                    UI.Get<TextBox>(f, "precio_qty").Text = "50";
                    UI.Get<TextBox>(f, "precio_precio").Text = "5000";
                    UI.Click(f, "precio_save_Click");
                    UI.Get<TextBox>(f, "inputPrecio").Text = "6490";
                    UI.Get<TextBox>(f, "packageQuantity").Text = "12";
                    UI.Click(f, "BtnGuardar_Click");
                });
                // ShowDialog blocks until the handler saves the product and the form closes.
                using (var edit = new MantenedorProducto(code)) edit.ShowDialog();

                // Looking up the new barcode must return the product's own code.
                var p = Product("BC" + code);
                Assert.Equal(code, (string)p["code"]);
                Assert.Equal(6490, (int)p["price"]);
                Assert.Equal(12, (int)p["packageQuantity"]);
                // The new tier is saved next to the first one, with the lower quantity first.
                Assert.Equal(new[] { "10:5500", "50:5000" }, p["prices"].Select(t => t["qty"] + ":" + t["price"]));
                Assert.Equal("AL" + code, (string)p["alias"].Single()["alias"]);
                var ubica = JArray.Parse(new Api().consultarProductoUbicaciones(code)).Single();
                Assert.Equal("B01-A1", ubica["warehouse_code"] + "-" + ubica["location_code"]);
                using (var web = new WebClient())
                    Assert.Equal(File.ReadAllBytes(foto), web.DownloadData((string)p["imageurl"]));
                // No message of any kind was shown along the way.
                Assert.Empty(ui.Messages);
            }
        }

        [Fact]
        public void AFailedPhotoUploadShowsWhyAndGivesTheFormBack()
        {
            using (var ui = new UI())
            {
                ui.Start("admin", "admin");
                var foto = Foto();
                bool enabled = false;
                ui.When<MantenedorProducto>(f =>
                {
                    // No server listens there.
                    typeof(Api).GetField("ServiceUrl", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(UI.Get<Api>(f, "service"), "http://127.0.0.1:9");
                    ui.When<OpenFileDialog>(d => UI.Choose(d, foto));
                    UI.Click(f, "changePhoto_Click");
                    // After the failed upload, every top-level control is enabled again and the
                    // wait label is hidden.
                    enabled = f.Controls.Cast<Control>().All(c => c.Enabled) && !UI.Get<Label>(f, "waitLoading").Visible;
                    f.Close();
                });
                using (var edit = new MantenedorProducto("1004")) edit.ShowDialog();
                Assert.True(enabled);
                // Exactly one message tells why the upload failed.
                Assert.Single(ui.Messages);
            }
        }

        [Fact]
        public void ADeletedPriceTierIsNotSavedAgain()
        {
            using (var ui = new UI())
            {
                ui.Start("admin", "admin");
                var code = NewCode();
                var tiers = new DataTable();
                // The tier table uses the same columns the form shows: type, quantity and value.
                foreach (var column in new[] { "Tipo", "Cant.", "Valor" }) tiers.Columns.Add(column);
                tiers.Rows.Add("Desde", "6", "900");
                tiers.Rows.Add("Desde", "12", "800");
                new Api().guardarProducto(code, "PRODUCTO " + code, "1000", "", "", "", "", "", "", "", "1", "1", "", "", tiers, new DataTable(), "1");
                string[] shown = null;
                ui.When<MantenedorProducto>(f =>
                {
                    var grid = UI.Get<DataGridView>(f, "dtPrecios");
                    grid.ClearSelection();
                    // The first tier, 6 at 900, is selected and deleted before a new one of 24 at
                    // 700 is added.
                    grid.Rows[0].Selected = true;
                    UI.Click(f, "precio_borra_Click");
                    UI.Get<TextBox>(f, "precio_qty").Text = "24";
                    UI.Get<TextBox>(f, "precio_precio").Text = "700";
                    UI.Click(f, "precio_save_Click");
                    // The grid's quantity and value columns, as they stand before saving.
                    shown = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + ":" + r.Cells[2].Value).ToArray();
                    UI.Click(f, "BtnGuardar_Click");
                });
                using (var edit = new MantenedorProducto(code)) edit.ShowDialog();
                Assert.Equal(new[] { "12:800", "24:700" }, shown);
                // The server holds the same two tiers, so the deleted one was not saved again.
                Assert.Equal(new[] { "12:800", "24:700" }, Product(code)["prices"].Select(t => t["qty"] + ":" + t["price"]));
            }
        }

        [Fact]
        public void GoodsInFromTheProductAndTheMenuAndGoodsOutMoveItsStock()
        {
            using (var ui = new UI())
            {
                var menu = ui.Start("admin", "admin");
                var code = MakeProduct();
                string grilla = null;
                ui.When<MantenedorProducto>(f =>
                {
                    // Goods in opened from the product already carries its code, so Add passes
                    // null.
                    ui.When<IngresoMercancias>(g =>
                    {
                        Add(g, null, 7);
                        Process(g, "Compra en local");
                    });
                    UI.Click(f, "IngresoProducto_Click");
                    // Each row of the inventario table is a warehouse and its quantity.
                    grilla = string.Join(";", UI.Get<DataTable>(f, "inventario").Rows.Cast<DataRow>().Select(r => r[0] + "=" + r[1]));
                    f.Close();
                });
                using (var producto = new MantenedorProducto(code)) producto.ShowDialog();
                Assert.Equal("B01=7;B02=0", grilla);   // reloaded when the goods-in dialog closes

                ui.When<IngresoMercancias>(g =>
                {
                    Add(g, code, 3);
                    Process(g, "Traspaso recibido");
                });
                // Menu tool "8" opens goods in, and tool "9" below opens goods out.
                UI.Call(menu, "openTool", "8");
                ui.When<SalidaMercancias>(g =>
                {
                    Add(g, code, 4);
                    Process(g, "Merma de taller");
                });
                UI.Call(menu, "openTool", "9");

                // 7 + 3 − 4 = 6 units in all.
                Assert.Equal(6, Stock(code));
                // The kardex keeps the moves in order, with goods out signed negative and the
                // reason as additional text.
                Assert.Equal(new[] { "INGRESO DE MERCANCIAS 7 Compra en local", "INGRESO DE MERCANCIAS 3 Traspaso recibido", "SALIDA DE MERCANCIAS -4 Merma de taller" },
                    Kardex(code).Select(k => k["type_name"] + " " + k["quantity"] + " " + k["additional"]));
                Assert.Contains("Se proceso la salida con éxito", ui.Messages);
            }
        }

        [Fact]
        public void APurchaseOrderFromASupplierInvoiceIsClosedFoundPrintedAndNullified()
        {
            using (var ui = new UI())
            {
                var menu = ui.Start("admin", "admin");
                int before = Stock("1004");
                UI.Call(menu, "openTool", "17");
                // BuscarPedido opens without blocking, so it is found among the open forms.
                var buscar = Application.OpenForms.OfType<BuscarPedido>().Last();
                UI.Click(buscar, "BtnCrear_Click");
                var pedido = Application.OpenForms.OfType<Pedido>().Last();
                ui.When<BuscarProveedor>(b => PickSupplier(b, "ciclos"));
                UI.Click(pedido, "BtnSearch_Click");
                UI.Get<MaskedTextBox>(pedido, "inputFactura").Text = "4521";
                // button3_Click loads the invoice's lines into the grid.
                UI.Click(pedido, "button3_Click");
                Assert.Equal(3, UI.Get<DataGridView>(pedido, "resultados").Rows.Count);
                var folio = UI.Get<Documento>(pedido, "documento").folio;
                // Button1_Click saves and closes the order, which puts the goods into stock.
                UI.Click(pedido, "Button1_Click");
                Assert.Contains("Se proceso la compra con exito", ui.Messages);

                // Invoice 4521: 50 x 1004, 10 x 1005, 2 x 1001 at net cost, 5 % global discount.
                var orden = JObject.Parse(new Api().consultarPedido(folio));
                // Worked from these numbers: 5 % of 645000 is 32250, and 645000 − 32250 = 612750
                // net.
                Assert.Equal("76111222-8 1 3 645000 32250 612750 729172", string.Join(" ", orden["customerCode"], orden["closed"], orden["lines"].Count(),
                    orden["subtotal"], orden["discounts"], orden["neto"], orden["total"]));
                Assert.Equal(before + 50, Stock("1004"));
                // The lines are numbered from 0 in the order they were loaded.
                Assert.Equal(new[] { 0, 1, 2 }, orden["lines"].Select(l => (int)l["lineNo"]));

                // The search by invoice runs on KeyDown, not KeyUp.
                Enter(buscar, "inputFactura", "4521", "InputFactura_KeyDown");
                var grid = UI.Get<DataGridView>(buscar, "resultados");
                // Column 2 holds the folio and column 8 the order's state.
                var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[2].Value == folio);
                Assert.Equal("RECIBIDO", row.Cells[8].Value);
                grid.ClearSelection();
                row.Selected = true;
                UI.Get<ComboBox>(buscar, "printboxPedido").SelectedItem = "Boleta";
                UI.Click(buscar, "BtnPedido_Click");
                var printed = UI.Printed("Boleta").Last();
                Assert.Contains("PEDIDO " + folio, printed);
                Assert.Contains("PROVEEDOR: 76111222-8\nRAZON SOCIAL: Importadora Ciclos Ltda\nFACTURA: 4521\n", printed);
                Assert.Contains(" 50 x " + 2500.ToString("N0"), printed);
                // Each amount label is padded to 18 characters and each amount to 12, grouped by
                // the current culture's N0 format.
                Assert.Contains("Neto:".PadRight(18) + "$ " + 612750.ToString("N0").PadLeft(12), printed);
                Assert.Contains("Total:".PadRight(18) + "$ " + 729172.ToString("N0").PadLeft(12), printed);

                // Voids the selected row's order, as the context menu item does.
                UI.Call(buscar, "anularPedidoContext", null, EventArgs.Empty);
                Assert.Contains("Anulado con éxito", ui.Messages);
                Assert.Equal("ANULADO", grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[2].Value == folio).Cells[8].Value);
                // Voiding takes the 50 units back out of stock.
                Assert.Equal(before, Stock("1004"));
            }
        }

        [Fact]
        public void AnOpenOrderReopenedKeepsItsGlobalDiscountAndEditsTheLineDoubleClicked()
        {
            using (var ui = new UI())
            {
                ui.Start("admin", "admin");
                var pedido = new Pedido();
                pedido.Show();
                ui.When<BuscarProveedor>(b => PickSupplier(b, "ciclos"));
                UI.Click(pedido, "BtnSearch_Click");
                UI.Get<MaskedTextBox>(pedido, "inputFactura").Text = "4521";
                UI.Click(pedido, "button3_Click");
                var folio = UI.Get<Documento>(pedido, "documento").folio;
                // Closing saves the open order, which is then reopened by its folio.
                pedido.Close();

                // 50 x 1004, 10 x 1005, 2 x 1001 with their new sale prices and a 5 % global
                // discount, saved as it is opened.
                Func<string> server = () =>
                {
                    var o = JObject.Parse(new Api().consultarPedido(folio));
                    return string.Join(" ", o["lines"].Select(l => l["code"] + "x" + l["quantity"] + "@" + l["salePrice"])) + " " + o["discounts"];
                };
                pedido = new Pedido(folio);
                pedido.Show();
                // Reopening the order must not change it on the server.
                Assert.Equal("1004x50@4990 1005x10@19990 1001x2@349990 32250", server());
                Assert.Equal("32250", UI.Get<TextBoxBase>(pedido, "inputDescGlobalMonto").Text);

                // A header double-click edits nothing; a line keeps its product when only its
                // quantity changes, and takes the code typed in for it.
                UI.Call(pedido, "Resultados_CellDoubleClick", null, new DataGridViewCellEventArgs(0, -1));
                // Row 0 is edited: the quantity becomes 40, and Return on the price commits the
                // line.
                UI.Call(pedido, "Resultados_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
                UI.Get<TextBoxBase>(pedido, "inputQty").Text = "40";
                UI.Call(pedido, "InputPrecio_KeyUp", null, new KeyEventArgs(Keys.Return));
                // Row 1 is edited by typing another code, which keeps the line's quantity and
                // price and replaces its product.
                UI.Call(pedido, "Resultados_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 1));
                Enter(pedido, "inputCode", "1006", "InputCode_KeyUp");
                pedido.Close();
                Assert.StartsWith("1004x40@4990 1006x10@19990 1001x2@349990 ", server());
                Assert.Empty(ui.Messages);

                // An order that does not load shows why and closes as it opens.
                var missing = new Pedido("NOEXISTE");
                missing.Show();
                // DoEvents lets the failed load and the close run before the form's visibility is
                // checked.
                Application.DoEvents();
                Assert.False(missing.Visible);
                Assert.Equal(new[] { "Pedido NOEXISTE no existe" }, ui.Messages);
            }
        }

        [Fact]
        public void BuscarPedidoActsOnTheOrderClickedInASortedListAndOnTheRowRightClicked()
        {
            using (var ui = new UI())
            {
                var menu = ui.Start("admin", "admin");
                var factura = NewCode();
                // Two type 12 documents carry the same invoice text, so one search lists both
                // orders.
                for (int i = 0; i < 2; i++)
                {
                    var doc = new Documento { type = 12, comment = factura };
                    doc.addLinea(new Linea { Code = "1004", Description = "1004", Qty = 1 });
                    new Api().guardarDocumento(doc);
                }
                UI.Call(menu, "openTool", "17");
                var buscar = Application.OpenForms.OfType<BuscarPedido>().Last();
                Enter(buscar, "inputFactura", factura, "InputFactura_KeyDown");
                var grid = UI.Get<DataGridView>(buscar, "resultados");
                var dt = UI.Get<DataTable>(buscar, "dt");

                // Sorted by folio, the grid shows the two orders in the other order than the table.
                grid.Sort(grid.Columns[2], System.ComponentModel.ListSortDirection.Ascending);
                // If the ascending sort happens to match the table, the descending sort is used
                // instead, so the grid's order always differs from the table's.
                if (Equals(dt.Rows[0][2], grid.Rows[0].Cells[2].Value)) grid.Sort(grid.Columns[2], System.ComponentModel.ListSortDirection.Descending);
                string first = (string)grid.Rows[0].Cells[2].Value, second = (string)grid.Rows[1].Cells[2].Value;
                Assert.NotEqual(dt.Rows[0][2], first);
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                // folioActivo follows the selected grid row, not the table row with the same
                // index.
                Assert.Equal(first, buscar.folioActivo);

                // A right-click on the second row while the first is selected voids the second.
                // Mono runs a context menu in a loop of its own: another thread has it taken and closed.
                const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
                Menu shown = null;
                var cell = grid.GetCellDisplayRectangle(2, 1, true);
                // A one-shot timer fires after 300 ms on another thread, moves onto the UI thread
                // with BeginInvoke, keeps the open menu from the form's private tracker and
                // deactivates it, which ends the menu's loop so the right-click call returns.
                using (new System.Threading.Timer(_ => buscar.BeginInvoke((Action)(() =>
                {
                    var tracker = typeof(Control).GetProperty("ActiveTracker", All).GetValue(buscar);
                    shown = (Menu)tracker.GetType().GetField("TopMenu", All).GetValue(tracker);
                    tracker.GetType().GetMethod("Deactivate", All).Invoke(tracker, null);
                })), null, 300, System.Threading.Timeout.Infinite))
                    UI.Call(buscar, "Resultados_MouseClick", grid, new MouseEventArgs(MouseButtons.Right, 1, cell.X + 5, cell.Y + 5, 0));
                // The item of the kept menu is clicked after the menu has closed.
                shown.MenuItems.Cast<MenuItem>().Single(i => i.Text == "Anular el pedido").PerformClick();
                // Maps each folio to its state, because sorting leaves the row order unknown.
                var status = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells[2].Value, r => (string)r.Cells[8].Value);
                Assert.Equal("ANULADO", status[second]);
                Assert.Equal("PENDIENTE", status[first]);
            }
        }

        [Fact]
        public void AReturnFromASaleGivesAVoucherThatLowersASaleAtTheCounter()
        {
            using (var ui = new UI())
            {
                var menu = ui.Start("admin", "admin");
                // The voucher prints to the printer named in this setting.
                Properties.Settings.Default.printer = "Boleta";
                int before = Stock("1004");
                Devoluciones devolucion = null;
                ui.When<Devoluciones>(d =>
                {
                    devolucion = d;
                    Enter(d, "inputVenta", "10000003", "InputVenta_KeyUp");   // seed sale: 2 x 1004 at 4990, 1 x 1009
                    Add(d, "1004", 1);
                    Process(d, "Cambio de medida");
                });
                UI.Call(menu, "openTool", "14");
                var vale = UI.Get<Documento>(devolucion, "documento").folio;
                // Voucher folios are "DV" followed by six digits.
                Assert.Matches("^DV[0-9]{6}$", vale);
                Assert.Contains("Vale de devolución " + vale + " por $4990", ui.Messages);
                // The printed voucher contains "{B" followed by the folio.
                Assert.Contains("{B" + vale, UI.Printed("Boleta").Last());
                // The returned unit goes back into stock.
                Assert.Equal(before + 1, Stock("1004"));

                // Accepts the FormVendedor dialog that appears when the seller logs in.
                ui.When<FormVendedor>(f => UI.Click(f, "BtnAceptar_Click"));
                var cotizador = ui.Start("vendedor", "1234");
                Enter(cotizador, "product_code", "1009", "Product_code_KeyUp");
                // The voucher code is typed in lower case at the counter and still recognised.
                Enter(cotizador, "product_code", vale.ToLower(), "Product_code_KeyUp");
                var venta = JObject.Parse(new Api().consultarCotizacion(UI.Get<Documento>(cotizador, "documento").folio));
                // The voucher takes its 4990 off the sale's total.
                Assert.Equal(14990 - 4990, (int)venta["total"]);
                Assert.Equal("DV " + vale + " -4990", string.Join(" ", venta["lines"].Last()["code"], venta["lines"].Last()["description"], venta["lines"].Last()["price"]));
            }
        }

        [Fact]
        public void ASupplierReturnTakesTheGoodsOutToTheSupplierPickedInBuscarProveedor()
        {
            using (var ui = new UI())
            {
                var menu = ui.Start("admin", "admin");
                var code = MakeProduct(5);
                string estado = null;
                ui.When<DevolucionesProveedor>(d =>
                {
                    // The process button is disabled before a supplier is chosen.
                    estado = UI.Get<Button>(d, "btnProcesar").Enabled + " ";
                    ui.When<BuscarProveedor>(b => PickSupplier(b, "andinos"));
                    UI.Click(d, "BtnProveedor_Click");
                    estado += UI.Get<Button>(d, "btnProcesar").Enabled + " " + UI.Get<Label>(d, "labelProveedor").Text;
                    Add(d, code, 2);
                    Process(d, "Producto fallado");
                });
                UI.Call(menu, "openTool", "19");

                Assert.Equal("False True 96555444-0 Accesorios Andinos S.A.", estado);   // saving waits for the supplier
                // 5 − 2 = 3 units.
                Assert.Equal(3, Stock(code));
                var move = Kardex(code).Last();
                Assert.Equal("DEVOLUCION A PROVEEDOR -2 Accesorios Andinos S.A.", move["type_name"] + " " + move["quantity"] + " " + move["pname"]);
            }
        }

        [Fact]
        public void MixMergesTwoProductsIntoTheCodeChosenAsFinal()
        {
            using (var ui = new UI())
            {
                var menu = ui.Start("admin", "admin");
                string a = MakeProduct(2), b = MakeProduct(5);
                UI.Call(menu, "openTool", "23");
                var mix = Application.OpenForms.OfType<Mix>().Last();
                Enter(mix, "inputCode", a, "InputCode_KeyUp");
                Enter(mix, "inputCode", b, "InputCode_KeyUp");
                var grid = UI.Get<DataGridView>(mix, "detmix");
                grid.ClearSelection();
                // The second row, product b, is selected as the code that remains.
                grid.Rows[1].Selected = true;
                UI.Click(mix, "BtnSelect_Click");
                UI.Click(mix, "BtnProcesar_Click");

                Assert.Contains("Fusion de productos realizada con exito", ui.Messages);
                // 2 + 5 = 7 units end up on b.
                Assert.Equal(7, Stock(b));
                // Looking up a now returns product b.
                Assert.Equal(b, (string)Product(a)["code"]);
            }
        }

        [Fact]
        public void KardexShowsEveryMoveWithItsTotalAndExportsThemToExcel()
        {
            using (var ui = new UI())
            {
                var menu = ui.Start("admin", "admin");
                var code = MakeProduct(5);
                // Goods out of 2 and a return of 1 to a supplier, after 5 in.
                Move(15, code, 2);
                Move(16, code, 1);
                UI.Call(menu, "openTool", "4");
                var kardex = Application.OpenForms.OfType<Kardex>().Last();
                Enter(kardex, "inputCode", code, "InputCode_KeyDown");
                var rows = UI.Get<DataTable>(kardex, "dt").Rows.Cast<DataRow>().ToList();
                // Column 3 holds the move's type and column 7 its quantity.
                Assert.Equal(new[] { "INGRESO DE MERCANCIAS 5", "SALIDA DE MERCANCIAS -2", "DEVOLUCION A PROVEEDOR -1" }, rows.Take(3).Select(r => r[3] + " " + r[7]));
                // The last row is the total, 5 − 2 − 1 = 2.
                Assert.Equal("TOTAL 2", rows.Last()[0] + " " + rows.Last()[7]);

                var file = Path.Combine(Path.GetTempPath(), "kardex_" + code + ".xlsx");
                ui.When<SaveFileDialog>(d => UI.Choose(d, file));
                UI.Click(kardex, "BtnExcel_Click");
                var xlsx = File.ReadAllBytes(file);
                // An xlsx file is a zip archive, so it starts with "PK".
                Assert.Equal("PK", Encoding.ASCII.GetString(xlsx, 0, 2));
                Assert.Contains("xl/worksheets/sheet1.xml", Encoding.ASCII.GetString(xlsx));
                UI.Get<Button>(kardex, "btnSalir").PerformClick();
                // btnSalir closes and disposes the kardex form.
                Assert.True(kardex.IsDisposed);
            }
        }

        [Fact]
        public void GoodsInRefusesAShortReasonAnEmptyListAndAnUnknownCodeAndTheCounterRefusesAVoidedVoucher()
        {
            using (var ui = new UI())
            {
                var menu = ui.Start("admin", "admin");
                ui.When<IngresoMercancias>(g =>
                {
                    // "abc" is refused as too short; "abcd" passes the length rule and fails on
                    // the empty list.
                    Process(g, "abc");
                    Process(g, "abcd");
                    // An unknown code is entered with Return on the quantity handler.
                    Enter(g, "inputCode", "NO-EXISTE-T9", "InputQty_KeyUp");
                    g.Close();
                });
                UI.Call(menu, "openTool", "8");
                // Each refusal shows one message, in this order.
                Assert.Equal(new[] { "Debe ingresar un comentario más largo", "No hay productos en la lista", "Producto NO-EXISTE-T9 no existe" }, ui.Messages);

                // A voucher made without a sale takes the current price; voided, the counter refuses it.
                Properties.Settings.Default.printer = "Boleta";
                var code = MakeProduct();
                Devoluciones devolucion = null;
                ui.When<Devoluciones>(d =>
                {
                    devolucion = d;
                    Add(d, code, 2);
                    Process(d, "Sin boleta");
                });
                UI.Call(menu, "openTool", "14");
                var vale = UI.Get<Documento>(devolucion, "documento").folio;
                // With no sale, the voucher is worth 2 units at the product's price of 1000.
                Assert.Contains("Vale de devolución " + vale + " por $2000", ui.Messages);
                ui.When<Devoluciones>(d =>
                {
                    UI.Get<TextBox>(d, "inputVale").Text = vale;
                    UI.Click(d, "BtnAnular_Click");
                    d.Close();
                });
                UI.Call(menu, "openTool", "14");
                Assert.Contains("Vale " + vale + " anulado", ui.Messages);
                // Voiding the voucher takes the 2 returned units back out, so stock returns to 0.
                Assert.Equal(0, Stock(code));

                ui.When<FormVendedor>(f => UI.Click(f, "BtnAceptar_Click"));
                var cotizador = ui.Start("vendedor", "1234");
                Enter(cotizador, "product_code", vale, "Product_code_KeyUp");
                Assert.Contains("Devolución " + vale + " anulada", ui.Messages);
                // The refused voucher adds no line to the sale.
                Assert.Empty(UI.Get<Documento>(cotizador, "documento").Lineas);
            }
        }
    }
}
