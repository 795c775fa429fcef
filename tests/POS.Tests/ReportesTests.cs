/*
 * Tests the sales, purchases and weekly reports and the store maintenance screen against records
 * made through the screens themselves. Made creates a return voucher, a purchase order closed with
 * an invoice, and a cashier's sale that redeems the voucher, and keeps their numbers in static
 * fields that every test shares. Each test then opens its screen after an admin login and runs the
 * query. It reads either the grid's DataTable through Rows or an exported workbook through Export,
 * and picks rows by those saved numbers. Earlier data stays in place, so some checks use lower
 * bounds instead of exact totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace POS.Tests
{
    public class ReportesTests
    {
        /// <summary>
        /// What the screens made once for the report tests: a return voucher (Devoluciones), a sale
        /// closed by the cashier that redeems it (Cotizador with Pagar), and a purchase order closed
        /// with its invoice (BuscarPedido, then Pedido).
        /// </summary>
        static string voucher, sale, invoice;

        /// <summary>
        /// Made does its work once per test process. The guard tests sale, which is assigned last,
        /// so a failure partway through leaves it null and the next caller repeats the whole setup.
        /// </summary>
        static void Made()
        {
            if (sale != null) return;
            using (var ui = new UI())
            {
                Properties.Settings.Default.printer = "Boleta";
                ui.Start("admin", "admin").Hide();
                var d = new Devoluciones();
                d.Show();
                UI.Get<TextBox>(d, "inputCode").Text = "1010";
                // The product code is looked up first, and a reason is entered before processing
                // creates the voucher.
                UI.Click(d, "BtnOk_Click");
                UI.Get<TextBox>(d, "inputMensaje").Text = "Candado con falla";
                UI.Click(d, "BtnProcesar_Click");
                // The voucher number is the fourth space-separated word of the message; for
                // example, Vale de devolución 123 gives 123.
                voucher = ui.Messages.Single(m => m.StartsWith("Vale de devolución ")).Split(' ')[3];

                new BuscarPedido().Show();
                // Last picks the newest form of each type in case earlier ones are still open.
                UI.Click(Application.OpenForms.OfType<BuscarPedido>().Last(), "BtnCrear_Click");
                var pedido = Application.OpenForms.OfType<Pedido>().Last();
                // The supplier search opened by the search button is answered by selecting a fixed
                // supplier tax id.
                ui.When<BuscarProveedor>(b => UI.Call(b, "seleccionar", "77123456-9"));
                UI.Click(pedido, "BtnSearch_Click");
                UI.Get<MaskedTextBox>(pedido, "inputCode").Text = "1006";
                // Enter on the code field loads product 1006, and Enter on the price field takes
                // the line of 3 units at 14000 each, 42000 in all.
                UI.Call(pedido, "InputCode_KeyUp", null, new KeyEventArgs(Keys.Return));
                UI.Get<MaskedTextBox>(pedido, "inputQty").Text = "3";
                UI.Get<MaskedTextBox>(pedido, "inputCompra").Text = "14000";
                UI.Call(pedido, "InputPrecio_KeyUp", null, new KeyEventArgs(Keys.Return));
                // The invoice is the clock ticks modulo 100000000, at most eight digits, so each
                // setup run writes a different invoice and later tests can find it with Single.
                invoice = (DateTime.Now.Ticks % 100000000).ToString();
                UI.Get<MaskedTextBox>(pedido, "inputFactura").Text = invoice;
                UI.Click(pedido, "Button1_Click");
                Assert.Contains("Se proceso la compra con exito", ui.Messages);

                var cot = (Cotizador)ui.Start("caja", "1234");
                // The quantity is set before code 1010 is added, giving two units, and the voucher
                // then takes off one unit's worth: 2 × 21990 − 21990 = 21990.
                UI.Get<TextBox>(cot, "product_qty").Text = "2";
                cot.productAdd("1010");
                cot.productAdd(voucher);
                var doc = UI.Get<Documento>(cot, "documento");
                Assert.Equal(21990, doc.Total);
                string folio = doc.folio;
                // The Pagar screen is answered with 25000 in cash, which covers the 21990 total.
                ui.When<Pagar>(p =>
                {
                    UI.Get<TextBox>(p, "inputEfectivo").Text = "25000";
                    UI.Click(p, "BtnAceptar_Click");
                });
                // Space starts payment of the open document.
                UI.Call(cot, "KeyEvent", cot, new KeyEventArgs(Keys.Space));
                // An empty folio after payment shows that a new document has begun, so the folio
                // read before payment is kept as the sale number.
                Assert.Equal("", UI.Get<Documento>(cot, "documento").folio);
                sale = folio;
            }
        }

        /// <summary>The rows of a report's grid table, as column name to text.</summary>
        static List<Dictionary<string, string>> Rows(Form report)
        {
            // Each DataRow becomes a dictionary keyed by column name with ToString values, so
            // numbers are compared in the form the table holds them.
            var dt = UI.Get<DataTable>(report, "dt");
            return dt.Rows.Cast<DataRow>().Select(r => dt.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => r[c].ToString())).ToList();
        }

        /// <summary>Answers the save dialog of an export with a new file and returns the rows of its first sheet (header = keys).</summary>
        static List<Dictionary<string, string>> Export(UI ui, Form report, string handler)
        {
            // A new temp file name on each call keeps exports apart, and the file is deleted once
            // it has been read.
            var path = Path.Combine(Path.GetTempPath(), "t10_" + Guid.NewGuid().ToString("N") + ".xlsx");
            ui.When<SaveFileDialog>(d => UI.Choose(d, path));
            UI.Click(report, handler);
            XNamespace x = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            List<List<string>> rows;
            // An xlsx file is a zip archive; only sheet1 is read, and each row becomes the text of
            // its cells in order.
            using (var zip = ZipFile.OpenRead(path))
                rows = XDocument.Load(zip.GetEntry("xl/worksheets/sheet1.xml").Open()).Descendants(x + "row")
                    .Select(r => r.Elements(x + "c").Select(c => c.Value).ToList()).ToList();
            File.Delete(path);
            // Row 0 is the header, and each later row is paired with it cell by cell; Zip stops at
            // the shorter of the two.
            return rows.Skip(1).Select(r => rows[0].Zip(r, (k, v) => new { k, v }).ToDictionary(p => p.k, p => p.v)).ToList();
        }

        static T Open<T>(UI ui) where T : Form, new()
        {
            // The admin login runs first and its menu is hidden, so only the new form stays
            // visible.
            ui.Start("admin", "admin").Hide();
            var form = new T();
            form.Show();
            return form;
        }

        [Fact]
        public void SalesReportShowsTheSaleAndItsReturnVoucherInEachGrouping()
        {
            Made();
            using (var ui = new UI())
            {
                var report = Open<ReporteVentas>(ui);
                // The empty grouping leaves all three boxes unchecked, because the box loop checks
                // only the box whose name equals the grouping.
                foreach (var grouping in new[] { "", "agrupa_dias", "agrupa_vendedor", "agrupa_documento" })
                {
                    foreach (var box in new[] { "agrupa_dias", "agrupa_vendedor", "agrupa_documento" })
                        UI.Get<CheckBox>(report, box).Checked = box == grouping;
                    UI.Click(report, "BtnQuery_Click");
                    var rows = Rows(report);
                    // Single requires exactly one row whose description is the voucher number, in
                    // every grouping.
                    var dv = rows.Single(r => r["Descripcion"] == voucher);
                    bool perDocument = grouping == "agrupa_documento";
                    // Grouping by day drops the Hora column and grouping by seller drops Vendedor,
                    // while the other groupings keep both.
                    Assert.Equal(grouping != "agrupa_dias", dv.ContainsKey("Hora"));
                    Assert.Equal(grouping != "agrupa_vendedor", dv.ContainsKey("Vendedor"));
                    // Grouping by document leaves Documento and Folio empty on the voucher row.
                    Assert.Equal(perDocument ? "" : "BOLETA ELECT", dv["Documento"]);
                    Assert.Equal(perDocument ? "" : sale, dv["Folio"]);
                    // The voucher row is a DV line at −21990 in both Total and Efect., formatted
                    // with N0 in the current culture.
                    Assert.Equal(new[] { "DV", "caja", (-21990).ToString("N0"), (-21990).ToString("N0"), "" },
                        new[] { dv["Código"], dv["Cajero"], dv["Total"], dv["Efect."], dv["Comentario"] });
                    // The product line is 2 × 21990 = 43980, and it is checked only when rows
                    // still carry their folio.
                    if (!perDocument)
                        Assert.Equal((43980).ToString("N0"), rows.Single(r => r["Folio"] == sale && r["Código"] == "1010")["Total"]);
                }
            }
        }

        [Fact]
        public void SalesReportExcelHoldsTheSaleRows()
        {
            Made();
            using (var ui = new UI())
            {
                var report = Open<ReporteVentas>(ui);
                UI.Click(report, "BtnQuery_Click");
                // The export uses lower-case field names and plain numbers, unlike the grid's
                // formatted text.
                var rows = Export(ui, report, "BtnExcel_Click").Where(r => r["folio"] == sale).ToList();
                // The sale's rows come in a fixed order, product line first and voucher line
                // second, so rows[1] is the voucher.
                Assert.Equal(new[] { "1010:2:43980", "DV:1:-21990" }, rows.Select(r => r["code"] + ":" + r["quantity"] + ":" + r["total"]));
                Assert.Equal(voucher, rows[1]["description"]);
            }
        }

        [Fact]
        public void PurchasesReportAndItsExcelShowTheClosedOrder()
        {
            Made();
            using (var ui = new UI())
            {
                var report = Open<ReporteCompras>(ui);
                UI.Click(report, "BtnQuery_Click");
                // The grid shows the supplier's name and N0 amounts: 3 × 14000 = 42000.
                var row = Rows(report).Single(r => r["Factura"] == invoice);
                Assert.Equal(new[] { "Distribuidora Rueda SpA", "1006", "3", (14000).ToString("N0"), (42000).ToString("N0"), "RECIBIDO" },
                    new[] { row["Proveedor"], row["Código"], row["Cantidad"], row["Costo"], row["Total"], row["Estado"] });
                var xrow = Export(ui, report, "BtnExcel_Click").Single(r => r["factura"] == invoice);
                // The export gives the supplier's tax id instead of its name, and plain numbers.
                Assert.Equal(new[] { "77123456-9", "1006", "3", "14000", "42000", "RECIBIDO" },
                    new[] { xrow["proveedor_rut"], xrow["code"], xrow["quantity"], xrow["price"], xrow["total"], xrow["status_name"] });
            }
        }

        [Fact]
        public void WeeklySalesExcelCountsTheSaleOfToday()
        {
            Made();
            using (var ui = new UI())
            {
                var report = Open<ReporteVentasSemanal>(ui);
                // The first week offered is the current one; the cashier's sale has no seller.
                var row = Export(ui, report, "BtnSave_Click").Single(r => r["fecha"] == DateTime.Today.ToString("dd-MM-yyyy") && r["vendedor"] == "");
                // These are lower bounds, because other sales made today, including repeated setup
                // runs, are counted in the same row.
                Assert.True(int.Parse(row["documentos"]) >= 1);
                Assert.True(int.Parse(row["total"]) >= 21990 && int.Parse(row["efectivo"]) >= 21990);
            }
        }

        [Fact]
        public void StoresAreCreatedEditedAndDeleted()
        {
            using (var ui = new UI())
            {
                var form = Open<Sucursales>(ui);
                var grid = UI.Get<DataGridView>(form, "detsucursales");
                // A random six-character suffix keeps the name unique across runs, so the lookups
                // below can use Single and SingleOrDefault.
                string name = "SUCURSAL T10 " + Guid.NewGuid().ToString("N").Substring(0, 6);
                // stored reads the store list again on every call, so each check sees what was
                // saved rather than what the grid shows.
                Func<JObject> stored = () => JArray.Parse(new Api().consultarSucursales()).Cast<JObject>().SingleOrDefault(s => s["name"].ToString() == name);
                // select clicks the grid row whose second cell holds the name, which chooses the
                // store before an edit or a delete.
                Action select = () => UI.Call(form, "Detsucursales_CellClick", grid,
                    new DataGridViewCellEventArgs(0, grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == name).Index));

                UI.Click(form, "BtnNuevo_Click");
                UI.Get<TextBox>(form, "nombre").Text = name;
                UI.Get<ComboBox>(form, "bodega").SelectedValue = "B02";
                UI.Get<TextBox>(form, "direccion").Text = "Los Leones 10";
                UI.Get<ComboBox>(form, "comuna").SelectedItem = "Providencia";
                UI.Get<TextBox>(form, "telefono").Text = "+56 2 1111 2222";
                UI.Get<TextBox>(form, "fiscal").Text = "81230010";
                UI.Click(form, "BtnGuardar_Click");
                var s = stored();
                // The saved fields are matched in order to warehouse, address, county, phone and
                // fiscal code.
                Assert.Equal(new[] { "B02", "Los Leones 10", "Providencia", "+56 2 1111 2222", "81230010" },
                    new[] { "sales_warehouse", "address", "county", "phone", "fiscal_code" }.Select(k => s[k].ToString()));

                select();
                UI.Get<TextBox>(form, "direccion").Text = "Los Leones 20";
                UI.Get<ComboBox>(form, "bodega").SelectedValue = "B01";
                UI.Click(form, "BtnGuardar_Click");
                // The unchanged code shows that saving updated the existing store instead of
                // adding a new one.
                Assert.Equal(s["code"].ToString(), stored()["code"].ToString());
                Assert.Equal(new[] { "Los Leones 20", "B01", "Providencia" }, new[] { "address", "sales_warehouse", "county" }.Select(k => stored()[k].ToString()));

                select();
                UI.Click(form, "BtnEliminar_Click");
                Assert.Null(stored());
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells[1].Value.ToString() == name);
                // The only message allowed in the whole test is the Esta seguro? confirmation.
                Assert.DoesNotContain(ui.Messages, m => m != "Esta seguro?");
            }
        }

        [Fact]
        public void FiltersAndRefusals()
        {
            Made();
            using (var ui = new UI())
            {
                // The seller filter: "Sin vendedor" keeps the cashier's sale, a seller leaves it out.
                var ventas = Open<ReporteVentas>(ui);
                var vendedor = UI.Get<ComboBox>(ventas, "vendedor");
                vendedor.SelectedValue = "-1";
                UI.Click(ventas, "BtnQuery_Click");
                Assert.Contains(Rows(ventas), r => r["Folio"] == sale);
                // Every row is then without a seller.
                Assert.All(Rows(ventas), r => Assert.Equal("", r["Vendedor"]));
                vendedor.SelectedValue = "jperez";
                UI.Click(ventas, "BtnQuery_Click");
                Assert.DoesNotContain(Rows(ventas), r => r["Folio"] == sale);

                // The supplier filter leaves out the orders of the others; nothing bought in the range: no export.
                var compras = new ReporteCompras();
                compras.Show();
                UI.Get<ComboBox>(compras, "proveedor").SelectedValue = "76111222-8";
                UI.Click(compras, "BtnQuery_Click");
                Assert.DoesNotContain(Rows(compras), r => r["Factura"] == invoice);
                // Both ends of the range are set to the same long-past day, on which nothing was
                // bought, so the export is refused.
                UI.Get<DateTimePicker>(compras, "compraDesde").Value = UI.Get<DateTimePicker>(compras, "compraHasta").Value = new DateTime(2001, 1, 1);
                UI.Click(compras, "BtnQuery_Click");
                UI.Click(compras, "BtnExcel_Click");
                Assert.Contains("No hay registros para exportar", ui.Messages);

                // A store needs a name, and one with users cannot be deleted.
                var sucursales = new Sucursales();
                sucursales.Show();
                // Saving with no name entered is refused.
                UI.Click(sucursales, "BtnGuardar_Click");
                Assert.Contains("Debe indicar el nombre", ui.Messages);
                var grid = UI.Get<DataGridView>(sucursales, "detsucursales");
                // The store with code 1 has users, so its deletion is refused, and the store list
                // still contains it afterwards.
                UI.Call(sucursales, "Detsucursales_CellClick", grid,
                    new DataGridViewCellEventArgs(0, grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "1").Index));
                UI.Click(sucursales, "BtnEliminar_Click");
                Assert.Contains("La sucursal tiene usuarios asignados", ui.Messages);
                Assert.Contains(JArray.Parse(new Api().consultarSucursales()), t => t["code"].ToString() == "1");
            }
        }
    }
}
