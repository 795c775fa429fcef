/*
 * Exercises Documento in memory, without server or forms, feeding it product JSON shaped like the
 * REST replies. Each test adds, edits or removes lines and then calls calcular, which recomputes
 * tier prices, discounts, tax and the ten-peso rounding. Every assertion reads the values only
 * after that call.
 */
using Newtonsoft.Json.Linq;
using POS;
using Xunit;

namespace POS.Tests
{
    public class DocumentoTests
    {
        /// <summary>
        /// Builds a minimal product with stock 20, packageQuantity 1 and a list of price tiers;
        /// JObject.Parse accepts the unquoted keys and single quotes.
        /// </summary>
        static JObject Product(string code, int price, string prices = "[]") =>
            JObject.Parse("{code:'" + code + "',description:'Cadena',price:" + price + ",stock:20,parent_code:'',packageQuantity:1,prices:" + prices + "}");

        [Fact]
        public void ASaleLineTakesTheTierItsQuantityReachesAndAForcedPriceWins()
        {
            var doc = new Documento();
            doc.reset(1);
            // Five units are below the first tier of 10, so the line keeps the base price of 1000.
            doc.addProductFromRest(Product("C1", 1000, "[{qty:10,price:900},{qty:50,price:800}]"), 5);
            doc.calcular(false);
            Assert.Equal(1000, doc.Lineas[0].Price);

            // The same code again merges into the one line, 5 + 5 = 10 units, which reaches the
            // 900 tier: 10 × 900 = 9000.
            doc.addProductFromRest(Product("C1", 1000, "[{qty:10,price:900},{qty:50,price:800}]"), 5);
            doc.calcular(false);
            // A second calcular must leave the same price and total as the first.
            doc.calcular(false);
            Assert.Single(doc.Lineas);
            Assert.Equal(10, doc.Lineas[0].Qty);
            Assert.Equal(900, doc.Lineas[0].Price);
            Assert.Equal(9000, doc.Subtotal);

            // Dropping to 4 units falls below every tier, so the price returns to 1000.
            doc.EditaCantidadLinea(0, 4);
            doc.calcular(false);
            Assert.Equal(1000, doc.Lineas[0].Price);

            // bestprice takes the lowest tier, 800, even at 4 units.
            doc.bestprice = true;
            doc.calcular(false);
            Assert.Equal(800, doc.Lineas[0].Price);

            // A forced price overrides the tiers and bestprice: 4 × 750 = 3000.
            doc.ForzarPrecioLinea(0, 750);
            doc.calcular(false);
            Assert.Equal(750, doc.Lineas[0].Price);
            Assert.Equal(3000, doc.Lineas[0].Total);
        }

        [Fact]
        public void AReturnVoucherKeepsItsNegativePriceAndDelLineaSaysWhetherTheCodeWasThere()
        {
            var doc = new Documento();
            doc.addProductFromRest(Product("C1", 5000), 1);
            // A voucher line added directly keeps its negative price through calcular: 5000 − 2000
            // = 3000.
            doc.addLinea(new Linea { Code = "DV", Description = "DV000001", Price = -2000, Qty = 1 });
            doc.calcular(false);
            Assert.Equal(-2000, doc.Lineas[1].Price);
            Assert.Equal(3000, doc.Total);
            // delLinea returns true when it removed the code and false when the code was no longer
            // there.
            Assert.True(doc.delLinea("DV"));
            Assert.False(doc.delLinea("DV"));
        }

        [Fact]
        public void DocumentAndLineDiscountsAndTheIvaSplitOfASale()
        {
            var doc = new Documento();
            doc.addProductFromRest(Product("A", 10000), 1);
            doc.addProductFromRest(Product("B", 1900), 1);
            // A 10% document discount on 11900 is 1190, leaving a Total of 10710. The tax is split
            // out of it: 10710 / 1.19 = 9000 net and 1710 tax.
            doc.changePorcentage(10);
            doc.calcular(false);
            Assert.Equal(11900, doc.Subtotal);
            Assert.Equal(1190, doc.Descuento);
            Assert.Equal(9000, doc.Neto);
            Assert.Equal(1710, doc.Impuestos);
            Assert.Equal(10710, doc.Total);

            // A line discount, per unit, as Cotizador writes it from DescuentoEditar.
            doc.limpiarTodoDescuento();
            // Line discount mode: descuentoValor is per unit, so 2 × 500 = 1000 off. The line
            // becomes 20000 − 1000 = 19000, the Subtotal 20000 + 1900 = 21900, and the Total
            // 20900.
            doc.tipoDescuento = 2;
            doc.Lineas[0].Qty = 2;
            doc.Lineas[0].descuentoValor = 500;
            doc.calcular(false);
            Assert.Equal(21900, doc.Subtotal);
            Assert.Equal(1000, doc.Descuento);
            Assert.Equal(19000, doc.Lineas[0].Total);
            Assert.Equal(20900, doc.Total);

            // Clears the document discount and every line's descuentoValor, so the next calcular
            // gives zero discount.
            doc.limpiarTodoDescuento();
            doc.calcular(false);
            Assert.Equal(0, doc.Descuento);
            Assert.Equal(0, doc.Lineas[0].descuentoValor);
        }

        [Fact]
        public void TheTotalIsRoundedToTenPesosOneToFiveDownSixToNineUp()
        {
            var doc = new Documento();
            // 1235 ends in 5 and rounds down to 1230 (ajustes −5). 2470 needs no adjustment. 2476
            // ends in 6 and rounds up to 2480 (ajustes +4).
            doc.addProductFromRest(Product("A", 1235), 1);
            doc.calcular(false);
            Assert.Equal(-5, doc.ajustes);
            Assert.Equal(1230, doc.Total);

            doc.EditaCantidadLinea(0, 2);
            doc.calcular(false);
            Assert.Equal(0, doc.ajustes);
            Assert.Equal(2470, doc.Total);

            doc.addProductFromRest(Product("B", 6), 1);
            doc.calcular(false);
            Assert.Equal(4, doc.ajustes);
            Assert.Equal(2480, doc.Total);
        }

        [Fact]
        public void APurchaseOrderIsNetWithIvaOnTopOfTheGlobalDiscount()
        {
            var doc = new Documento();
            doc.tipoDescuento = 3;
            // The unit net of 850 is Price minus descuentoValor, and two units give a Subtotal of
            // 1700.
            doc.addProductFromRestBuy(Product("A", 0), 2, 1000, 15, 850, 1500);
            doc.calcular(false);
            Assert.Equal(850, doc.Lineas[0].Price - doc.Lineas[0].descuentoValor);
            Assert.Equal(1700, doc.Subtotal);

            // In purchase mode the global discount comes off first and tax is added on top. 1700 −
            // 170 = 1530, 19% of 1530 = 290.7, stored as 291, and 1530 + 291 = 1821.
            doc.auxGlobalPorcentaje = 10;
            doc.auxGlobalMonto = 170;
            doc.calcular(false);
            Assert.Equal(170, doc.Descuento);
            Assert.Equal(1530, doc.Neto);
            Assert.Equal(291, doc.Impuestos);
            Assert.Equal(1821, doc.Total);

            doc.editProductFromRestBuy(0, Product("A", 0), 1, 2000, 0, 2000, 3000);
            doc.calcular(false);
            Assert.Equal(2000, doc.Subtotal);
            doc.removeline(0);
            doc.calcular(false);
            Assert.Equal(0, doc.Subtotal);
        }
    }
}
