/*
 * Holds one product line: code, description, price, quantity, discount, stock and delivery values,
 * plus JSON lists of quantity price tiers, per-location inventory, barcodes and aliases. The add
 * methods append entries to those lists, and the get methods return the same list instances, so
 * callers that change them change the line. Clone makes a shallow copy, so a clone shares every
 * list with its original.
 */
using Newtonsoft.Json.Linq;
using RestSharp;
using System;

namespace POS
{
    class Linea : ICloneable
    {
        public int LineNo { get; set; }
        public string Code { get; set; }

        public int Embalaje { get; set; }

        public string parentCode { get; set; }
        public string Description { get; set; }

        public double Price { get; set; }
        public double Total { get; set; }

        public double Qty { get; set; }

        public double forcedQty { get; set; }

        public bool lockQtyEdit { get; set; }

        public string priceRule { get; set; }

        public double salePrice { get; set; }
        public double descuentoValor { get; set; }

        public int docref { get; set; }
        public double descuentoPorcentaje { get; set; }

        public double forcePrice { get; set; }

        public double currentStock { get; set; }

        public double delivery { get; set; }

        public bool automatic { get; set; }

        public JArray alt { get; set; }


        public JsonArray prices { get; set; }

        public JsonArray inventory { get; set; }

        public JsonArray barcodes { get; set; }
        public JsonArray alias { get; set; }


        /// <summary>
        /// Sets numbers to zero and every list to empty, except that forcedQty starts at 1,
        /// lockQtyEdit at false and priceRule at "from".
        /// </summary>
        public Linea()
        {
            LineNo = 0;
            parentCode = "";
            Code = "";
            Description = "";
            descuentoValor = 0;
            descuentoPorcentaje = 0;
            Total = 0;
            Qty = 0;
            Price = 0;
            salePrice = 0;
            currentStock = 0;
            delivery = 0;
            docref = 0;
            Embalaje = 0;

            alt = new JArray();
            prices = new JsonArray();
            inventory = new JsonArray();
            barcodes = new JsonArray();
            alias = new JsonArray();
            forcedQty = 1;
            lockQtyEdit = false;
            priceRule = "from";
        }

        /// <summary>
        /// Appends a tier as an object with price and qty keys; entries keep insertion order and
        /// duplicates are not checked.
        /// </summary>
        public void addPrice(double qty, double price)
        {

            var json = new JsonObject();
            json.Add("price", price);
            json.Add("qty", qty);
            prices.Add(json);
        }
        
        /// <summary>
        /// Appends one inventory entry as an object with code, name and qty keys.
        /// </summary>
        public void addInventory(String code, String name, double qty)
        {

            var json = new JsonObject();
            json.Add("code", code);
            json.Add("name", name);
            json.Add("qty", qty);
            inventory.Add(json);
        }


        public void addBarcode(String code)
        {
            
            barcodes.Add(code);
        }

        public void addAlias(String alias)
        {

            this.alias.Add(alias);
        }

        public JsonArray getPrices()
        {
            return prices;
        }

        public JsonArray getInventory()
        {
            return inventory;
        }
        public JsonArray getBarcodes()
        {
            return barcodes;
        }

        public JsonArray getAlias()
        {
            return alias;
        }

        /// <summary>
        /// MemberwiseClone copies the value fields but not the lists: alt, prices, inventory,
        /// barcodes and alias are shared, so adding a price to a clone also adds it to the
        /// original.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
