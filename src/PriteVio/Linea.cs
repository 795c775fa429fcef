/*
 * Represents one product line: quantity, current price, retail and wholesale prices, the wholesale
 * threshold CantidadMayor and a group key Configurable. It also keeps a list of Inventario
 * entries. Documento reads and rewrites Cantidad, Precio and Total while pricing and cloning
 * lines.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace PriteVio
{
    public class Linea
    {
        public double Cantidad { get; set; }
        public int CantidadMayor { get; set; }

        public string Codigo { get; set; }

        public int Configurable { get; set; }

        public string Descripcion { get; set; }

        public int IDProducto { get; set; }
        public int NumeroLinea { get; set; }
        public int Omore { get; set; }
        public double Precio { get; set; }
        public int PrecioFijo { get; set; }
        public double PrecioVentaMayor { get; set; }
        public double PrecioVentaMenor { get; set; }
        public int ReadOnly { get; set; }
        public double Total { get; set; }
        public string UnidadMedida { get; set; }
        /// <summary>
        /// Public field; addInventario, clearInventario and getInventario all share this one list.
        /// </summary>
        public List<Inventario> Inventario = new List<Inventario>();
        public void addInventario(Inventario inv)
        {
            this.Inventario.Add(inv);
        }
        public void clearInventario()
        {
            this.Inventario.Clear();
        }
        /// <summary>
        /// Copies every scalar property but not Inventario, so a clone starts with its own empty
        /// inventory list. Documento uses clones to split off retail remainders.
        /// </summary>
        public Linea Clone()
        {
            Linea nueva = new Linea
            {
                NumeroLinea = NumeroLinea,
                IDProducto = IDProducto,
                Codigo = Codigo,
                Precio = Precio,
                PrecioFijo = PrecioFijo,
                Cantidad = Cantidad,
                Total = Total,
                Descripcion = Descripcion,
                PrecioVentaMenor = PrecioVentaMenor,
                PrecioVentaMayor = PrecioVentaMayor,
                CantidadMayor = CantidadMayor,
                Omore = Omore,
                Configurable = Configurable,
                ReadOnly = ReadOnly,
                UnidadMedida = UnidadMedida
            };
            return nueva;

        }
        /// <summary>
        /// Obtiene los metadatos del inventario del producto.
        /// </summary>
        /// <returns></returns>
        public List<Inventario> getInventario()
        {
            return this.Inventario;
        }
    }

}
