/*
 * Turns the inherited goods-in screen into a return to a supplier. The constructor sets document
 * type 16 and the action text. The supplier button copies the chosen supplier's details into the
 * document's customer fields. The save button starts disabled in the designer and is enabled only
 * after a supplier lookup succeeds, so a return cannot be created without a supplier.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// Goods back to a supplier (document type 16, stock out): the goods-in screen with the supplier
    /// in the document's customer fields, as Pedido keeps it. Saving waits for a supplier.
    /// </summary>
    public partial class DevolucionesProveedor : IngresoMercancias
    {
        public DevolucionesProveedor()
        {
            InitializeComponent();
            tipo = 16;
            accion = "la devolución al proveedor";
        }

        private void BtnProveedor_Click(object sender, EventArgs e)
        {
            using (BuscarProveedor q = new BuscarProveedor())
            {
                // A cancelled dialog or a blank selection returns here, leaving any earlier
                // supplier and the button state as they were.
                if (q.ShowDialog() != DialogResult.OK || q.returnVal.Trim().Equals(""))
                    return;
                JObject result = (JObject)JsonConvert.DeserializeObject(service.consultarProveedor(q.returnVal));
                // When the lookup answer has an "error" key, the message is shown and the document
                // is left unchanged.
                if (result.ContainsKey("error"))
                {
                    service.err(result["error"].ToString());
                    return;
                }
                documento.customerActivity = result["activity"].ToString();
                documento.customerAddress = result["address"].ToString();
                documento.customerCellphone = result["cellphone"].ToString();
                documento.customerCity = result["city"].ToString();
                documento.customerCode = result["code"].ToString();
                documento.customerName = result["name"].ToString();
                documento.customerCounty = result["county"].ToString();
                documento.customerContact = result["contact"].ToString();
                documento.customerPhone = result["phone"].ToString();
                documento.customerEmail = result["email"].ToString();
                labelProveedor.Text = documento.customerCode + " " + documento.customerName;
                // This is the only place that enables saving. A later failed lookup keeps the
                // earlier supplier and leaves the button enabled.
                btnProcesar.Enabled = true;
            }
        }
    }
}
