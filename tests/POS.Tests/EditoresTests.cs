/*
 * Drives the admin list forms and their editor dialogs through the UI helper: each test logs in as
 * admin, shows a list form, takes its bound DataTable by field name, and registers a ui.When
 * handler that fills and saves the editor before clicking the button that opens it. Row, Pick and
 * Save share one convention: a row is found by the text in one column and selected in the grid
 * before a handler runs. Results are checked twice, in the form's table and through Api. Tag,
 * taken once from the clock, keeps every code and name unique to the run.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace POS.Tests
{
    /// <summary>
    /// The main menu's list forms (Categorias, Usuarios, Vendedores, Bodegas, BuscarProveedor) and
    /// the editors they open, against the stand-in server.
    /// </summary>
    public class EditoresTests
    {
        /// <summary>
        /// Nine digits of the time of day, e.g. 14:03:07.123 gives "140307123"; it is computed once
        /// per process, so every test in the class shares it, and NewRut parses it as an int while
        /// the Bodegas test cuts substrings from it.
        /// </summary>
        static readonly string Tag = DateTime.Now.ToString("HHmmssfff");

        /// <summary>
        /// The cast throws if the server answers with a JSON object instead of an array, so only
        /// list endpoints go through this helper.
        /// </summary>
        static JArray Get(string json) => (JArray)JsonConvert.DeserializeObject(json);

        /// <summary>Index of the row whose column col holds value in the form's bound table.</summary>
        static int Row(DataTable t, int col, string value) =>
            t.Rows.Cast<DataRow>().ToList().FindIndex(r => r[col].ToString() == value);

        /// <summary>Clicks the row whose column col holds value, as the user does before a button.</summary>
        static void Pick(Form f, string grid, string handler, DataTable t, int col, string value)
        {
            // FindIndex gives -1 when nothing matches, and the assertion turns that into a
            // readable failure before g.Rows[i] can throw; the table index is used as the grid
            // index, which holds only while the grid is unsorted.
            int i = Row(t, col, value);
            Assert.True(i >= 0, value + " no está en la lista");
            var g = UI.Get<DataGridView>(f, grid);
            // Clearing first leaves the picked row as the only selection, so a handler that reads
            // the selected rows cannot see an earlier pick.
            g.ClearSelection();
            g.Rows[i].Selected = true;
            // The handler is invoked as a click on column 0 of row i would raise it, with the grid
            // as sender.
            UI.Call(f, handler, g, new DataGridViewCellEventArgs(0, i));
        }

        /// <summary>Fills the editor's text boxes (name, text, name, text...) and saves.</summary>
        static void Save(Form editor, params string[] fields)
        {
            // Fields come in name/value pairs, so an odd count throws on fields[i + 1]; with no
            // pairs the method only clicks save.
            for (int i = 0; i < fields.Length; i += 2) UI.Get<TextBox>(editor, fields[i]).Text = fields[i + 1];
            UI.Click(editor, "BtnGuardar_Click");
        }

        /// <summary>
        /// Mode 0 works categories and mode 1 families; the server lambda and the direct delete
        /// below pick the matching Api calls from it.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void CategoriasCreatesEditsMovesAndDeletes(int mode)
        {
            using (var ui = new UI())
            {
                ui.Start("admin", "admin");
                var f = new Categorias(mode);
                f.Show();
                var t = UI.Get<DataTable>(f, "familias");
                var api = new Api();
                // A lambda, so every call fetches the list from the server again instead of
                // reusing an earlier answer.
                Func<JArray> server = () => Get(mode == 0 ? api.consultaCategorias() : api.consultaFamilias());
                // The mode is part of the name because both theory runs share one Tag within a
                // process and would otherwise create the same entry.
                string name = "Cat" + mode + Tag, renamed = name + "b";

                // Registered before the click, because BtnNuevo_Click opens the editor and the
                // handler runs as it opens.
                ui.When<EditorCategoria>(e => Save(e, "inputNombre", name));
                UI.Click(f, "BtnNuevo_Click");
                // Column 1 of the bound table holds the entry's name and column 2 its product
                // count, read below.
                Assert.True(Row(t, 1, name) >= 0);

                Pick(f, "detvendedores", "Detvendedores_CellContentDoubleClick", t, 1, name);
                ui.When<EditorCategoria>(e => Save(e, "inputNombre", renamed));
                UI.Click(f, "BtnEditar_Click");
                // Exactly one entry carries the new name and none the old one, so the edit renamed
                // the entry rather than adding a second one.
                Assert.Equal(1, server().Count(c => (string)c["name"] == renamed));
                Assert.DoesNotContain(server(), c => (string)c["name"] == name);

                // Every product of the first entry that has any moves to the new one, and back.
                var from = server().First(c => (int)c["total"] > 0);
                int total = (int)from["total"];
                foreach (var (a, b) in new[] { ((string)from["name"], renamed), (renamed, (string)from["name"]) })
                {
                    Pick(f, "detvendedores", "Detvendedores_CellContentDoubleClick", t, 1, a);
                    // moveAllCategory_Click prepares the move for the selected entry; the target
                    // is then chosen by name in bodegaMover, and btnMover_Click carries the move
                    // out.
                    UI.Click(f, "moveAllCategory_Click");
                    UI.Get<ComboBox>(f, "bodegaMover").SelectedItem = b;
                    UI.Click(f, "btnMover_Click");
                    // The form's table must show the full count on the target and zero on the
                    // source after each pass, so it is reloaded after a move.
                    Assert.Equal(total, (int)t.Rows[Row(t, 1, b)][2]);
                    Assert.Equal(0, (int)t.Rows[Row(t, 1, a)][2]);
                }
                Assert.Equal(total, (int)server().First(c => (string)c["name"] == (string)from["name"])["total"]);

                // The renamed entry holds no products after the second pass, so deleting it
                // touches nothing else.
                Pick(f, "detvendedores", "Detvendedores_CellContentDoubleClick", t, 1, renamed);
                UI.Click(f, "BtnEliminar_Click");
                Assert.True(Row(t, 1, renamed) < 0);
                Assert.DoesNotContain(server(), c => (string)c["name"] == renamed);

                // A delete that the server refuses (the entry is gone already) shows its error.
                ui.When<EditorCategoria>(e => Save(e, "inputNombre", name));
                UI.Click(f, "BtnNuevo_Click");
                Pick(f, "detvendedores", "Detvendedores_CellContentDoubleClick", t, 1, name);
                // The id is read before the entry is deleted behind the form's back, while the
                // form's table still lists it, so BtnEliminar_Click goes to the server with an id
                // that no longer exists.
                string id = (string)server().First(c => (string)c["name"] == name)["id"];
                if (mode == 0) api.borrarCategoria(id); else api.borrarFamilia(id);
                UI.Click(f, "BtnEliminar_Click");
                // ui.Messages keeps every message shown in this test in order: the confirmation of
                // each of the two deletes, then the server's refusal.
                Assert.Equal(new[] { "Esta seguro?", "Esta seguro?", "No existe" }, ui.Messages);
            }
        }

        [Fact]
        public void UsuariosCreatesEditsPrintsAndDeletesAUserOfAStoreFromStores()
        {
            using (var ui = new UI())
            {
                ui.Start("admin", "admin");
                var api = new Api();
                string store = "SUC " + Tag, code = "u" + Tag;
                // A new store is created before Usuarios opens, so the editor's store combo must
                // show it as loaded from the server.
                api.guardarSucursal("", store, "B01", "Calle 1", "1", "22222222", "");
                var f = new Usuarios();
                f.Show();
                var t = UI.Get<DataTable>(f, "usuarios");
                // Filled inside the handler, because the editor has closed by the time the
                // assertions run.
                object[] stores = null;

                ui.When<EditorUsuario>(e =>
                {
                    var combo = UI.Get<ComboBox>(e, "comboSucursal");
                    stores = combo.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                    UI.Get<ComboBox>(e, "comboPerfil").SelectedItem = "Vendedor";
                    // FindStringExact returns -1 when the store is missing, which would leave no
                    // store selected.
                    combo.SelectedIndex = combo.FindStringExact(store);
                    Save(e, "inputCodigo", code, "inputNombre", "Usuario " + Tag, "inputPasswd", "clave");
                });
                UI.Click(f, "BtnNuevo_Click");
                // The combo lists exactly the server's store names, in the server's order.
                Assert.Equal(Get(api.consultarSucursales()).Select(s => (string)s["name"]), stores);
                // In the usuarios table, column 0 holds the code, column 2 the profile and column
                // 5 the store name.
                Assert.Equal(store, t.Rows[Row(t, 0, code)][5]);

                // An edit with a blank password keeps it: the user logs in with it as a cashier.
                Pick(f, "detusuarios", "Detvendedores_CellClick", t, 0, code);
                ui.When<EditorUsuario>(e =>
                {
                    UI.Get<ComboBox>(e, "comboPerfil").SelectedItem = "Cajero";
                    Save(e, "inputNombre", "Cajero " + Tag);
                });
                UI.Click(f, "BtnEditar_Click");
                var user = JObject.Parse(api.consultarUsuarios(code));
                Assert.Equal("Cajero " + Tag, (string)user["name"]);
                Assert.Equal("Cajero", (string)t.Rows[Row(t, 0, code)][2]);
                // The store was not touched in this edit and must survive it.
                Assert.Equal(store, (string)user["store_name"]);

                var printers = UI.Get<ComboBox>(f, "printbox");
                Assert.Contains("Etiquetas", printers.Items.Cast<string>());
                printers.SelectedItem = "Etiquetas";
                Pick(f, "detusuarios", "Detvendedores_CellClick", t, 0, code);
                // Jobs are counted first so that only the job this click prints is read back.
                int before = UI.Printed("Etiquetas").Length;
                UI.Click(f, "BtnImprimeCodigo_Click");
                // Single fails unless exactly one new job reached that printer.
                var label = UI.Printed("Etiquetas").Skip(before).Single();
                // The label carries the user's card exactly as the server returns it, and the name
                // in upper case.
                Assert.Contains("^FD>:" + (string)user["card"] + "^FS", label);
                Assert.Contains("CAJERO " + Tag, label);

                // ui.Start returns the first form shown after login; the edited cashier lands in
                // Cotizador.
                Assert.IsType<Cotizador>(ui.Start(code, "clave"));

                Pick(f, "detusuarios", "Detvendedores_CellClick", t, 0, code);
                UI.Click(f, "BtnEliminar_Click");
                Assert.True(Row(t, 0, code) < 0);
                // Once the user is deleted, the server's lookup for that code answers with an
                // object holding an error key.
                Assert.True(JObject.Parse(api.consultarUsuarios(code)).ContainsKey("error"));
            }
        }

        [Fact]
        public void VendedoresCreatesEditsAndDeletesASeller()
        {
            using (var ui = new UI())
            {
                ui.Start("admin", "admin");
                var api = new Api();
                string code = "v" + Tag;
                var f = new Vendedores();
                f.Show();
                var t = UI.Get<DataTable>(f, "vendedores");

                ui.When<EditorVendedor>(e => Save(e, "inputCodigo", code, "inputNombre", "Vendedor " + Tag));
                UI.Click(f, "BtnNuevo_Click");
                // Column 4 shows the state as text, and a new seller starts out active.
                Assert.Equal("Activo", t.Rows[Row(t, 0, code)][4]);

                Pick(f, "detvendedores", "Detvendedores_CellClick", t, 0, code);
                // Unchecking chkActivo makes the seller inactive, which the server stores as "0".
                ui.When<EditorVendedor>(e => { UI.Get<CheckBox>(e, "chkActivo").Checked = false; Save(e, "inputNombre", "Otro " + Tag); });
                UI.Click(f, "BtnEditar_Click");
                Assert.Equal("Inactivo", t.Rows[Row(t, 0, code)][4]);
                var seller = JObject.Parse(api.consultarVendedores(code));
                Assert.Equal("Otro " + Tag, (string)seller["name"]);
                Assert.Equal("0", (string)seller["active"]);

                Pick(f, "detvendedores", "Detvendedores_CellClick", t, 0, code);
                UI.Click(f, "BtnEliminar_Click");
                Assert.True(Row(t, 0, code) < 0);
                Assert.DoesNotContain(Get(api.consultarVendedores()), s => (string)s["username"] == code);
            }
        }

        [Fact]
        public void BodegasCreatesAWarehouseAndItsLocationsAndPrintsALocationLabel()
        {
            using (var ui = new UI())
            {
                ui.Start("admin", "admin");
                var api = new Api();
                // The codes are short cuts of Tag, e.g. "140307123" gives warehouse "W307123" and
                // location "L7123".
                string wh = "W" + Tag.Substring(3), loc = "L" + Tag.Substring(5);
                var f = new Bodegas();
                f.Show();
                // Bodegas binds a table also named familias, with the code in column 0 and the
                // name in column 1.
                var t = UI.Get<DataTable>(f, "familias");

                ui.When<EditarBodega>(e => Save(e, "inputCodigo", wh, "inputNombre", "Bodega " + Tag));
                UI.Click(f, "BtnNuevo_Click");
                Pick(f, "detvendedores", "Detvendedores_CellContentDoubleClick", t, 0, wh);
                ui.When<EditarBodega>(e => Save(e, "inputNombre", "Bodega nueva"));
                UI.Click(f, "BtnEditar_Click");
                Assert.Equal("Bodega nueva", t.Rows[Row(t, 0, wh)][1]);

                // The locations of the chosen warehouse: new, edit, label, delete.
                string[] names = new string[3], label = null;
                // Anything thrown inside the nested handler is kept here, because the handler runs
                // while locationBtn_Click blocks; it is asserted once the click returns.
                Exception failed = null;
                Pick(f, "detvendedores", "Detvendedores_CellContentDoubleClick", t, 0, wh);
                // The warehouse list is hidden while a second Bodegas form, opened for the picked
                // warehouse, works its locations.
                f.Hide();
                // Matches the Bodegas form that locationBtn_Click opens; it uses the same buttons
                // and the same EditarBodega editor, here for locations.
                ui.When<Bodegas>(b =>
                {
                    try
                    {
                        var lt = UI.Get<DataTable>(b, "familias");
                        ui.When<EditarBodega>(e => Save(e, "inputCodigo", loc, "inputNombre", "Estante"));
                        UI.Click(b, "BtnNuevo_Click");
                        // SingleOrDefault gives null when the warehouse has no location and throws
                        // when it has more than one.
                        names[0] = Get(api.consultarUbicaciones(wh)).Select(l => (string)l["name"]).SingleOrDefault();
                        Pick(b, "detvendedores", "Detvendedores_CellContentDoubleClick", lt, 0, loc);
                        ui.When<EditarBodega>(e => Save(e, "inputNombre", "Estante 2"));
                        UI.Click(b, "BtnEditar_Click");
                        names[1] = (string)lt.Rows[Row(lt, 0, loc)][1];
                        // The printer is chosen on the locations form itself, because that form
                        // prints the label.
                        UI.Get<ComboBox>(b, "printbox").SelectedItem = "Etiquetas";
                        Pick(b, "detvendedores", "Detvendedores_CellContentDoubleClick", lt, 0, loc);
                        int before = UI.Printed("Etiquetas").Length;
                        // button1_Click_1 prints the selected location's label.
                        UI.Click(b, "button1_Click_1");
                        label = UI.Printed("Etiquetas").Skip(before).ToArray();
                        UI.Click(b, "BtnEliminar_Click");
                        // The local row count and the server's count go into one string, so a
                        // single comparison covers both.
                        names[2] = lt.Rows.Count + " " + Get(api.consultarUbicaciones(wh)).Count;
                    }
                    catch (Exception x) { failed = x; }
                    // Close sits outside the try, so the dialog closes even after a failure and
                    // locationBtn_Click can return.
                    b.Close();
                });
                UI.Click(f, "locationBtn_Click");
                Assert.Null(failed);
                Assert.Equal(new[] { "Estante", "Estante 2", "0 0" }, names);
                // The single label must hold the location code, the location's new name and the
                // warehouse code in that order; (?s) lets .* cross line breaks.
                Assert.Matches("(?s)\\^FDU" + loc.PadLeft(5, '0') + "\\^FS.*\\^FDEstante 2\\^FS.*\\^FD" + wh + "\\^FS", Assert.Single(label));

                // Shown again so the warehouse can be picked and deleted from the list.
                f.Show();
                Pick(f, "detvendedores", "Detvendedores_CellContentDoubleClick", t, 0, wh);
                UI.Click(f, "BtnEliminar_Click");
                Assert.True(Row(t, 0, wh) < 0);
                Assert.DoesNotContain(Get(api.consultaBodegas()), w => (string)w["code"] == wh);
            }
        }

        [Fact]
        public void AfterSortingTheGridByAColumnAClickTakesTheRowClicked()
        {
            using (var ui = new UI())
            {
                ui.Start("admin", "admin");
                var bodegas = new Bodegas();
                var categorias = new Categorias();
                // Bodegas and Categorias get the same check.
                foreach (var f in new Form[] { bodegas, categorias })
                {
                    f.Show();
                    var grid = UI.Get<DataGridView>(f, "detvendedores");
                    grid.Sort(grid.Columns[1], System.ComponentModel.ListSortDirection.Descending);
                    // Sorting must really reorder the grid so that row 0 differs from table row 0;
                    // otherwise the double-click could not tell a grid index from a table index.
                    Assert.NotEqual(UI.Get<DataTable>(f, "familias").Rows[0][1], grid.Rows[0].Cells[1].Value);
                    // A double-click on grid row 0, which after sorting is not table row 0.
                    UI.Call(f, "Detvendedores_CellContentDoubleClick", grid, new DataGridViewCellEventArgs(0, 0));
                }
                // activeName matches the clicked grid row, so the handler read the row from the
                // grid and not from the table.
                Assert.Equal(UI.Get<DataGridView>(bodegas, "detvendedores").Rows[0].Cells[1].Value, bodegas.activeName);
                // The move prompt names the active entry, so the text of lblMover shows which row
                // Categorias took.
                UI.Click(categorias, "moveAllCategory_Click");
                Assert.Equal("Mover todo desde " + UI.Get<DataGridView>(categorias, "detvendedores").Rows[0].Cells[1].Value + " hasta:",
                    UI.Get<Label>(categorias, "lblMover").Text);
            }
        }

        /// <summary>A new valid RUT (body and check digit) that no one has used.</summary>
        static string NewRut(Api api)
        {
            // An eight-digit body from 70,000,000 to 78,999,999, e.g. Tag 140307123 gives
            // 140307123 % 9000000 = 5307123 and body 75307123.
            var body = (int.Parse(Tag) % 9000000 + 70000000).ToString();
            // Each character of "0123456789K" is tried as the check digit until validarRut accepts
            // one; First throws if none is accepted.
            return body + "-" + "0123456789K".First(dv => api.validarRut(body + "-" + dv));
        }

        [Fact]
        public void PedidoTakesAProviderCreatedFromItsSupplierSearch()
        {
            using (var ui = new UI())
            {
                ui.Start("admin", "admin");
                var api = new Api();
                string rut = NewRut(api);
                var pedido = new Pedido();
                pedido.Show();
                // Both handlers are registered first: BtnSearch_Click opens BuscarProveedor, whose
                // create button opens EditorProveedor, and the saved supplier comes back into
                // Pedido.
                ui.When<BuscarProveedor>(b => UI.Click(b, "BtnCrear_Click"));
                ui.When<EditorProveedor>(e => Save(e, "inputRut", rut, "inputGiro", "Repuestos", "inputRz", "Proveedor " + Tag));
                UI.Click(pedido, "BtnSearch_Click");
                // Read as TextBoxBase, which covers both plain and masked boxes.
                Assert.Equal(rut, UI.Get<TextBoxBase>(pedido, "inputRUT").Text);
                Assert.Equal("Proveedor " + Tag, UI.Get<TextBox>(pedido, "inputName").Text);
                // The code box is enabled once a supplier has been chosen.
                Assert.True(UI.Get<TextBoxBase>(pedido, "inputCode").Enabled);
                Assert.Equal("Repuestos", (string)JObject.Parse(api.consultarProveedor(rut))["activity"]);
            }
        }

        [Fact]
        public void ANewRecordWithACodeThatExistsIsRefusedAndTheOldOneKept()
        {
            using (var ui = new UI())
            {
                ui.Start("admin", "admin");
                var api = new Api();
                // The helper shows the editor, clears earlier messages and saves; a refused record
                // leaves the editor open and shows exactly one message, which it returns.
                Func<Form, string[], string> refused = (e, fields) =>
                {
                    e.Show();
                    ui.Messages.Clear();
                    Save(e, fields);
                    Assert.True(e.Visible);
                    return Assert.Single(ui.Messages);
                };
                // An empty code opens the editor for a new user.
                var usuario = new EditorUsuario("");
                usuario.Show();
                UI.Get<ComboBox>(usuario, "comboPerfil").SelectedItem = "Vendedor";
                // The first store in the list; only the duplicate code should make the save fail.
                UI.Get<ComboBox>(usuario, "comboSucursal").SelectedIndex = 0;
                Assert.Equal("El usuario caja ya existe", refused(usuario, new[] { "inputCodigo", "caja", "inputNombre", "Otro", "inputPasswd", "otra" }));
                Assert.Equal("El vendedor jperez ya existe", refused(new EditorVendedor(""), new[] { "inputCodigo", "jperez", "inputNombre", "Otro" }));
                Assert.Equal("La bodega B01 ya existe", refused(new EditarBodega(0, ""), new[] { "inputCodigo", "B01", "inputNombre", "Otra" }));
                Assert.Equal("La ubicación A1 ya existe", refused(new EditarBodega(1, "B01"), new[] { "inputCodigo", "A1", "inputNombre", "Otra" }));

                // The existing records keep their names, so a refused save changed nothing on the
                // server.
                Assert.Equal("Juan Pérez", (string)JObject.Parse(api.consultarVendedores("jperez"))["name"]);
                Assert.Equal("Pasillo A estante 1", (string)Get(api.consultarUbicaciones("B01")).First(l => (string)l["code"] == "A1")["name"]);
                Assert.DoesNotContain(Get(api.consultaBodegas()), w => (string)w["name"] == "Otra");
                // The existing user still logs in with its old password.
                Assert.IsType<Cotizador>(ui.Start("caja", "1234"));
            }
        }

        [Fact]
        public void EditorsRefuseAMissingRequiredFieldWithAMessage()
        {
            using (var ui = new UI())
            {
                ui.Start("admin", "admin");
                var api = new Api();
                // Save is clicked with only the fields set before the call; a refusal keeps the
                // editor open without an OK result and shows one message.
                Func<Form, string> refused = e =>
                {
                    e.Show();
                    ui.Messages.Clear();
                    UI.Click(e, "BtnGuardar_Click");
                    Assert.True(e.Visible);
                    Assert.NotEqual(DialogResult.OK, e.DialogResult);
                    return Assert.Single(ui.Messages);
                };
                string code = "x" + Tag;

                // A new category with no name at all.
                Assert.Equal("Debe indicar el nombre", refused(new EditorCategoria(1)));
                var usuario = new EditorUsuario("");
                UI.Get<TextBox>(usuario, "inputCodigo").Text = code;
                UI.Get<TextBox>(usuario, "inputNombre").Text = "Sin clave";
                Assert.Equal("Debe indicar usuario, nombre y contraseña", refused(usuario));
                var vendedor = new EditorVendedor("");
                UI.Get<TextBox>(vendedor, "inputCodigo").Text = code;
                Assert.Equal("Debe indicar código y nombre", refused(vendedor));
                var bodega = new EditarBodega(1, "B01");
                UI.Get<TextBox>(bodega, "inputNombre").Text = "Sin código";
                Assert.Equal("Debe indicar código y nombre", refused(bodega));
                var proveedor = new EditorProveedor();
                // A valid RUT with no business name fails on the missing field before any RUT
                // check.
                UI.Get<TextBox>(proveedor, "inputRut").Text = NewRut(api);
                Assert.Equal("Debe indicar RUT y razón social", refused(proveedor));
                // With both fields filled, this RUT fails the check-digit test instead.
                UI.Get<TextBox>(proveedor, "inputRut").Text = "76.543.210-0";
                UI.Get<TextBox>(proveedor, "inputRz").Text = "Mal RUT";
                Assert.Equal("RUT inválido", refused(proveedor));

                // None of the refused records reached the server.
                Assert.True(JObject.Parse(api.consultarUsuarios(code)).ContainsKey("error"));
                Assert.True(JObject.Parse(api.consultarVendedores(code)).ContainsKey("error"));
                Assert.DoesNotContain(Get(api.consultarUbicaciones("B01")), l => (string)l["name"] == "Sin código");
            }
        }
    }
}
