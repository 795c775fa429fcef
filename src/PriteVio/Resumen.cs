/*
 * Plain container of seven string properties, amounts included, with no behavior; callers must
 * parse any numbers.
 */
using System.Windows.Forms;

namespace PriteVio
{
    public class Resumen
    {
        public string caja { get; set; }
        public string cheques { get; set; }
        public string efectivo { get; set; }
        public string folio { get; set; }
        public string monto { get; set; }
        public string tarjetas { get; set; }
        public string tipo { get; set; }
    }
}
