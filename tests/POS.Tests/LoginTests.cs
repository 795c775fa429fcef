/*
 * Drives the login screen and the main menu through xUnit tests. Each test logs in with a user
 * name and password, checks which screen comes back, and then presses menu buttons or function
 * keys and records which forms open. Every form that opens is closed again before the next step,
 * so each check sees only what one action opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace POS.Tests
{
    public class LoginTests
    {
        [Fact]
        public void AWrongPasswordIsRefusedAndEachRoleReachesItsScreen()
        {
            using (var ui = new UI())
            {
                // A wrong password returns no screen, and the refusal is matched by its exact
                // text, so rewording that message breaks this test.
                Assert.Null(ui.Start("admin", "mala"));
                Assert.Contains("Usuario o contraseña incorrectos", ui.Messages);

                // The admin login also fills Program.razonsocial, which is checked straight after
                // it.
                var menu = ui.Start("admin", "admin");
                Assert.IsType<Modulos>(menu);
                Assert.Equal("Bicicletas del Sur SpA", Program.razonsocial);

                // The seller login passes through FormVendedor, so its accept button is answered
                // before the seller logs in.
                ui.When<FormVendedor>(f => UI.Click(f, "BtnAceptar_Click"));
                Assert.IsType<Cotizador>(ui.Start("vendedor", "1234"));
                Assert.IsType<Cotizador>(ui.Start("caja", "1234"));
                // Program.rolID keeps the role of the latest login, which here is the cashier's.
                Assert.Equal("5", Program.rolID);
            }
        }
    
        [Fact]
        public void EveryButtonOfTheMainMenuOpensItsScreen()
        {
            using (var ui = new UI())
            {
                var menu = ui.Start("admin", "admin");
                menu.Hide();
                var opened = new List<string>();
                // Every button inside the menu's group boxes is tried except btn_0, and the list
                // is taken with ToList before the loop starts.
                foreach (Button b in menu.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.OfType<Button>()).Where(b => b.Name != "btn_0").ToList())
                {
                    opened.Clear();
                    ui.When<Form>(f => { opened.Add(f.GetType().Name); f.Close(); });
                    UI.Call(menu, "MenuItemClickHandler", b, EventArgs.Empty);
                    // DoEvents lets the click finish showing its form, so the scan below can catch
                    // visible forms that opened without the closing handler.
                    Application.DoEvents();
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != menu).ToList())
                    {
                        opened.Add(f.GetType().Name);
                        f.Close();
                    }
                    // Tools 5 and 7 answer "No disponible".
                    Assert.True(opened.Count > 0 || ui.Messages.Remove("No disponible " + b.Name.Substring(4)), b.Name + " " + b.Text.Trim());
                }
            }
        }

        [Fact]
        public void FunctionKeysOpenOnlyTheToolsTheUserMayUse()
        {
            using (var ui = new UI())
            {
                ui.Start("admin", "admin").Hide();
                // vendedor may search products (F7) but neither make them (F1) nor print barcodes (F10).
                var menu = new Modulos(new JArray(), 1, JArray.Parse(new Api().ConsultarPermisos("vendedor")));
                var opened = new List<string>();
                // One closing handler is queued per key, three in all, though only F7 is expected
                // to open a form.
                for (int i = 0; i < 3; i++) ui.When<Form>(f => { opened.Add(f.GetType().Name); f.Close(); });
                foreach (var key in new[] { Keys.F1, Keys.F10, Keys.F7 })
                    UI.Call(menu, "KeyEvent", menu, new KeyEventArgs(key));
                Assert.Equal(new[] { "BuscarProducto" }, opened);
            }
        }

        [Fact]
        public void TheMainMenuGroupsNeitherOverlapNorLeaveTheirThreeColumns()
        {
            using (var ui = new UI())
            {
                ui.Start("admin", "admin");
                var permisos = JArray.Parse(new Api().ConsultarPermisos("admin"));
                // This is a precondition for the layout check: modules 1 and 2 hold more than five
                // items and module 3 at most five.
                Assert.True(permisos[1]["items"].Count() > 5 && permisos[2]["items"].Count() > 5 && permisos[3]["items"].Count() <= 5);
                // The admin's modules: narrow, wide, wide, narrow, narrow; then a wide one after two narrow ones.
                foreach (var order in new[] { permisos, new JArray(permisos[3], permisos[4], permisos[1]) })
                {
                    var groups = new Modulos(new JArray(), 3, order).Controls.OfType<GroupBox>().Select(g => g.Bounds).ToList();
                    // No group may end to the right of 23 + 2 × 340 + 320 = 1023 pixels, the bound
                    // the test sets for the third column.
                    Assert.All(groups, g => Assert.True(g.Right <= 23 + 2 * 340 + 320, g.ToString()));
                    // No two group rectangles may intersect.
                    Assert.DoesNotContain(groups, a => groups.Any(b => a != b && a.IntersectsWith(b)));
                }
            }
        }
    }
}
