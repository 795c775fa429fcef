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
    }
}
