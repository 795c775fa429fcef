using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace POS
{
    /// <summary>
    /// A sales document: a quote or sale (Cotizador), a purchase order (Pedido) or a goods-out
    /// document (SalidaMercancias), with its customer, lines, discounts and totals. Amounts are
    /// whole pesos.
    /// </summary>
    class Documento
    {
        public string folio = "", id = "", sellercode = "", sellername = "", comment = "", idref = "";
        public int type, subtype, print1, closed, ot;

        /// <summary>
        /// 1 = a percentage of the subtotal, 2 = per line (Descuento is their sum), 3 = Pedido's
        /// global amount and percentage.
        /// </summary>
        public int tipoDescuento;
        public bool bestprice;
        public double Subtotal, Descuento, Neto, Impuestos, Total, Porcentaje, ajustes, auxGlobalMonto, auxGlobalPorcentaje;

        public string customerCode = "", customerName = "", customerAddress = "", customerCounty = "", customerCity = "",
            customerEmail = "", customerPhone = "", customerCellphone = "", customerActivity = "", customerContact = "";

        /// <summary>
        /// The grid shows one row per line, so a row index is a line index.
        /// </summary>
        public List<Linea> Lineas = new List<Linea>();

        public List<Linea> getLineas()
        {
            return Lineas;
        }

        public void addLinea(Linea linea)
        {
            Lineas.Add(linea);
        }

        /// <summary>
        /// Adds a product from the /product2 answer, or adds the quantity to its line when it is
        /// already in the document.
        /// </summary>
        public void addProductFromRest(JObject product, int qty)
        {
            string code = product["code"].ToString();
            Linea linea = Lineas.FirstOrDefault(l => l.Code.Equals(code));
            if (linea != null)
            {
                linea.Qty += qty;
                return;
            }
            linea = new Linea
            {
                LineNo = Lineas.Count,
                Code = code,
                Description = product["description"].ToString(),
                Price = product["price"].Value<double>(),
                salePrice = product["price"].Value<double>(),
                Qty = qty,
                currentStock = product["stock"].Value<double>(),
                parentCode = product["parent_code"].ToString(),
                Embalaje = product["packageQuantity"].Value<int>()
            };
            foreach (JToken t in product["prices"] ?? new JArray())
                linea.addPrice(t["qty"].Value<double>(), t["price"].Value<double>());
            foreach (JToken t in product["inventory"] ?? new JArray())
                linea.addInventory(t["code"].ToString(), t["name"].ToString(), t["qty"].Value<double>());
            foreach (JToken t in product["barcodes"] ?? new JArray())
                linea.addBarcode(t["barcode"].ToString());
            foreach (JToken t in product["alias"] ?? new JArray())
                linea.addAlias(t["alias"].ToString());
            Lineas.Add(linea);
        }

        /// <summary>
        /// A purchase line: list cost, its discount percentage and the suggested sale price. The
        /// discount is kept per unit, so Price - descuentoValor is the final unit cost.
        /// </summary>
        public void addProductFromRestBuy(JObject product, int qty, int compra, double porcentaje, int unitario, int sugerido)
        {
            Linea linea = new Linea { LineNo = Lineas.Count };
            Lineas.Add(linea);
            editProductFromRestBuy(Lineas.Count - 1, product, qty, compra, porcentaje, unitario, sugerido);
        }

        public void editProductFromRestBuy(int index, JObject product, int qty, int compra, double porcentaje, int unitario, int sugerido)
        {
            Linea linea = Lineas[index];
            linea.Code = product["code"].ToString();
            linea.Description = product["description"].ToString();
            linea.Qty = qty;
            linea.Price = compra;
            linea.descuentoPorcentaje = porcentaje;
            linea.descuentoValor = compra * porcentaje / 100;
            linea.salePrice = sugerido;
        }

        public bool delLinea(string code)
        {
            return Lineas.RemoveAll(l => l.Code.Equals(code)) > 0;
        }

        public void removeline(int index)
        {
            Lineas.RemoveAt(index);
        }

        public void ForzarPrecioLinea(int index, double price)
        {
            Lineas[index].forcePrice = price;
        }

        public void EditaCantidadLinea(int index, double qty)
        {
            Lineas[index].Qty = qty;
        }

        /// <summary>
        /// Starts a new, empty and open document of the given type.
        /// </summary>
        public void reset(int type)
        {
            Lineas.Clear();
            this.type = type;
            folio = id = idref = comment = "";
            closed = ot = print1 = 0;
            bestprice = false;
            limpiarTodoDescuento();
            calcular(false);
        }

        public void limpiarTodoDescuento()
        {
            tipoDescuento = 0;
            Porcentaje = Descuento = auxGlobalMonto = auxGlobalPorcentaje = 0;
            foreach (Linea l in Lineas)
            {
                l.descuentoValor = 0;
                l.descuentoPorcentaje = 0;
            }
        }

        public void changePorcentage(double porcentaje)
        {
            limpiarTodoDescuento();
            tipoDescuento = porcentaje > 0 ? 1 : 0;
            Porcentaje = porcentaje;
        }

        /// <summary>
        /// Prices the lines and works out the totals. Sale prices include IVA; the supplier prices
        /// of a purchase order (discount type 3) are net, and IVA is added on top. A sale's total is
        /// rounded to 10 pesos (1 to 5 down, 6 to 9 up) and the difference kept in ajustes.
        /// </summary>
        public void calcular(bool unused)
        {
            Subtotal = 0;
            double lineDiscounts = 0;
            foreach (Linea l in Lineas)
            {
                l.Price = precioLinea(l);
                l.Total = Math.Round(l.Qty * (l.Price - l.descuentoValor));
                Subtotal += tipoDescuento == 3 ? l.Total : Math.Round(l.Qty * l.Price);
                lineDiscounts += Math.Round(l.Qty * l.descuentoValor);
            }

            if (tipoDescuento == 1)
                Descuento = Math.Round(Subtotal * Porcentaje / 100);
            else if (tipoDescuento == 2)
                Descuento = lineDiscounts;
            else if (tipoDescuento == 3)
            {
                Porcentaje = auxGlobalPorcentaje;
                Descuento = Math.Round(auxGlobalMonto);
            }
            else
                Descuento = 0;

            ajustes = 0;
            if (tipoDescuento == 3)
            {
                Neto = Subtotal - Descuento;
                Impuestos = Math.Round(Neto * 0.19);
                Total = Neto + Impuestos;
                return;
            }
            Neto = Math.Round((Subtotal - Descuento) / 1.19);
            Impuestos = Subtotal - Descuento - Neto;
            double resto = ((Subtotal - Descuento) % 10 + 10) % 10;
            ajustes = resto <= 5 ? -resto : 10 - resto;
            Total = Subtotal - Descuento + ajustes;
        }

        /// <summary>
        /// A forced price wins; else a line with price tiers takes the tier with the largest
        /// quantity not above its own (the lowest tier for a customer with bestprice), or its list
        /// price below the first tier. A line without tiers keeps its price.
        /// </summary>
        private double precioLinea(Linea l)
        {
            if (l.forcePrice > 0)
                return l.forcePrice;
            var tiers = l.getPrices().Cast<JsonObject>().Select(p => new { qty = Convert.ToDouble(p["qty"]), price = Convert.ToDouble(p["price"]) }).ToList();
            if (tiers.Count == 0)
                return l.Price;
            if (bestprice)
                return tiers.Min(p => p.price);
            var tier = tiers.Where(p => p.qty <= l.Qty).OrderBy(p => p.qty).LastOrDefault();
            return tier != null ? tier.price : (l.salePrice > 0 ? l.salePrice : l.Price);
        }
    }
}
