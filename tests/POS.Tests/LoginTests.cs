using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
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
                Assert.Null(ui.Start("admin", "mala"));
                Assert.Contains("Usuario o contraseña incorrectos", ui.Messages);

                var menu = ui.Start("admin", "admin");
                Assert.IsType<Modulos>(menu);
                Assert.Equal("Bicicletas del Sur SpA", Program.razonsocial);

                ui.When<FormVendedor>(f => UI.Click(f, "BtnAceptar_Click"));
                Assert.IsType<Cotizador>(ui.Start("vendedor", "1234"));
                Assert.IsType<Cotizador>(ui.Start("caja", "1234"));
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
                foreach (Button b in menu.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.OfType<Button>()).Where(b => b.Name != "btn_0").ToList())
                {
                    opened.Clear();
                    ui.When<Form>(f => { opened.Add(f.GetType().Name); f.Close(); });
                    UI.Call(menu, "MenuItemClickHandler", b, EventArgs.Empty);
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
    }
}
