/*
 * Pairs an inventory quantity with a name, attached to each Linea.
 */
namespace PriteVio
{
    public class Inventario
    {
        public double cantidad { get; set; }
        public string nombre { get; set; }
    }
}
