/*
 * Each method sends one synchronous POST through a single RestSharp client, naming the server
 * action after '?action=' in the query string. Most methods also add Program.store to the query
 * and send their fields as one hand-built form-urlencoded body whose values pass through Enc. Most
 * return the raw reply text for the caller to parse; cotizar and ingresarVenta parse the JSON
 * themselves and return selected fields. Program.userid, Program.username and the IDCaja and
 * NombreCaja settings are read at call time, while the Rest setting is read only once.
 */
using RestSharp;
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Data.SqlClient;

namespace PriteVio
{
    class Api
    {
        /// <summary>
        /// Read once, on first use of the class, so a Rest setting changed after that reaches
        /// neither this instance nor later ones.
        /// </summary>
        static string ServiceUrl = Properties.Settings.Default.Rest;
        /// <summary>
        /// Each Api instance has its own client on that base URL, and every request below is
        /// resolved against it.
        /// </summary>
        RestClient client = new RestClient(ServiceUrl);

        /// <summary>
        /// Form-encodes one value so a '&amp;', '=' or '+' in user text cannot split or add fields.
        /// Numbers are written in the invariant culture, so 1500.5 goes out as "1500.5" whatever
        /// the machine's decimal separator.
        /// </summary>
        private static string Enc(object value)
        {
            // A null value becomes an empty string through Convert.ToString, so the field is still
            // sent, as 'name=' with nothing after it.
            return Uri.EscapeDataString(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        }

        //agregar retiros
        public string AgregarRetiro(double monto, string caja, string store, string user, string pass)
        {
            // Unlike most actions here, the store is not put in the query; it goes in the body
            // beside the credentials.
            var request = new RestRequest("?action=agregarRetiro", Method.POST);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            // Example: caja C1 and monto 1500.5 give a body starting caja=C1&user= and ending
            // &monto=1500.5.
            request.AddParameter("application/x-www-form-urlencoded", "caja=" + Enc(caja) + "&user=" + Enc(user) + "&pass=" + Enc(pass) + "&store=" + Enc(store) + "&monto=" + Enc(monto), ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            return response.Content;
        }
        //cerrar caja
        public string cerrarCaja(string idcaja, double montoCaja, double efectivo, double tarjeta, double cheque)
        {

            // Program.store is joined into the query as it stands, while the four amounts, the
            // user and the till go in the body.
            var request = new RestRequest("?action=cerrarCaja&store=" + Program.store, Method.POST);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            // The user is Program.userid at call time, so the close is filed under whoever is
            // logged in when this runs.
            request.AddParameter("application/x-www-form-urlencoded", "montocaja=" + Enc(montoCaja) + "&efectivo=" + Enc(efectivo) + "&tarjeta=" + Enc(tarjeta) + "&cheque=" + Enc(cheque) + "&userid=" + Enc(Program.userid) + "&caja=" + Enc(idcaja), ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            return response.Content;
        }
        //consultar comunas
        public string consultarComunas()
        {

            // No body is added; the action and the store in the query are the whole request.
            var request = new RestRequest("?action=consultarComunas&store=" + Program.store, Method.POST);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            IRestResponse response = client.Execute(request);

            return response.Content;
        }

        //consultar cotizacion
        public string consultarCotizacion(string consulta)
        {
            // Writes the request path to the console, not the number being searched.
            Console.WriteLine("?action=consultarCotizacion&store=" + Program.store);
            var request = new RestRequest("?action=consultarCotizacion&store=" + Program.store, Method.POST);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            // The quotation number is sent in the body under 'number'.
            request.AddParameter("application/x-www-form-urlencoded", "number=" + Enc(consulta), ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            return response.Content;
        }
        //consultar cotizaciones
        public string consultarCotizaciones()
        {
            // Like consultarComunas it sends no body; FormCotizaciones reads the 'data' array out
            // of this reply.
            var request = new RestRequest("?action=consultarCotizaciones&store=" + Program.store, Method.POST);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            IRestResponse response = client.Execute(request);

            return response.Content;
        }
        //consultar producto
        public string consultarProducto(string buscar, string sucursal)
        {

            var request = new RestRequest("?action=consultarProducto&store=" + Program.store, Method.POST);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            // 'str' carries the free search text; Enc keeps spaces and '&' inside this one field,
            // so "cable & red" goes out as cable%20%26%20red.
            request.AddParameter("application/x-www-form-urlencoded", "sucursal=" + Enc(sucursal) + "&str=" + Enc(buscar) + "&userid=" + Enc(Program.userid), ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            return response.Content;
        }
        public string consultarProductoPorCodigo(string codigo, string sucursal)
        {

            var request = new RestRequest("?action=consultarProductoPorCodigo&store=" + Program.store, Method.POST);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            // Same body shape as consultarProducto, with the exact code under 'codigo' in place of
            // the search text.
            request.AddParameter("application/x-www-form-urlencoded", "sucursal=" + Enc(sucursal) + "&codigo=" + Enc(codigo) + "&userid=" + Enc(Program.userid), ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            return response.Content;
        }
        public string consultarRut(string Rut)
        {
            // The action is consultarCliente; the customer is looked up by the RUT sent under
            // 'rut'.
            var request = new RestRequest("?action=consultarCliente&store=" + Program.store, Method.POST);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            request.AddParameter("application/x-www-form-urlencoded", "rut=" + Enc(Rut), ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            return response.Content;
        }
        public string consultarSucursal(string sucursal)
        {

            var request = new RestRequest("?action=consultarSucursal&store=" + Program.store, Method.POST);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            request.AddParameter("application/x-www-form-urlencoded", "sucursal=" + Enc(sucursal), ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            return response.Content;
        }
        public string consultarSucursales()
        {

            var request = new RestRequest("?action=consultarSucursales&store=" + Program.store, Method.POST);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            request.AddParameter("application/x-www-form-urlencoded", "userid=" + Program.userid, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            return response.Content;
        }

        public string consultarVendedores()
        {

            var request = new RestRequest("?action=consultarVendedores&store=" + Program.store, Method.POST);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            request.AddParameter("application/x-www-form-urlencoded", "userid=" + Program.userid, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            return response.Content;
        }
        /// <summary>
        /// Saves a quotation and returns the reply's 'msg'. The 'res' field is not read, so a
        /// refusal reported in msg comes back as plain text just like a success. Building the body
        /// runs before the try, so a failure there, such as getCliente() returning null, reaches
        /// the caller instead of becoming 'ERR'.
        /// </summary>
        public string cotizar(Documento doc)
        {
            string ret;

            string param = "";
            param += "doc_total=" + Enc(doc.Total) + "&";
            param += "doc_descuentos=" + Enc(doc.Descuento) + "&";
            param += "doc_neto=" + Enc(doc.Neto) + "&";
            param += "doc_iva=" + Enc(doc.Iva) + "&";
            param += "cliente_id=" + Enc(doc.getCliente().ID) + "&";
            param += "cliente_rut=" + Enc(doc.getCliente().Rut) + "&";
            param += "cliente_razonsocial=" + Enc(doc.getCliente().RazonSocial) + "&";
            param += "cliente_direccion=" + Enc(doc.getCliente().Direccion) + "&";
            param += "cliente_giro=" + Enc(doc.getCliente().Giro) + "&";
            param += "cliente_telefono=" + Enc(doc.getCliente().Telefono) + "&";
            param += "cliente_email=" + Enc(doc.getCliente().Email) + "&";
            param += "cliente_comuna=" + Enc(doc.getCliente().Comuna) + "&";
            param += "cliente_contacto=" + Enc(doc.getCliente().Contacto) + "&";
            // count gives each line its index, so the server gets parallel arrays: for two lines
            // codigo[0], cantidad[0], precio[0], total[0], then the same four keys with [1]. The
            // brackets are part of the key and are not escaped.
            int count = 0;
            foreach (Linea l in doc.getLineas())
            {
                param += "codigo[" + count + "]=" + Enc(l.IDProducto) + "&";
                param += "cantidad[" + count + "]=" + Enc(l.Cantidad) + "&";
                param += "precio[" + count + "]=" + Enc(l.Precio) + "&";
                param += "total[" + count + "]=" + Enc(l.Total) + "&";
                count++;
            }
            // The till comes from this machine's saved settings, not from the document.
            param += "IDCaja=" + Enc(PriteVio.Properties.Settings.Default.IDCaja) + "&NombreCaja=" + Enc(PriteVio.Properties.Settings.Default.NombreCaja) + "&";
            param += "userid=" + Enc(Program.userid) + "&username=" + Enc(Program.username);
            // vendedorID is the last pair; its '&' comes first.
            param += "&vendedorID=" + Enc(doc.Vendedor);

            // The whole body, customer data included, is written to the console.
            Console.WriteLine("Cotizar Post:" + param);

            try
            {

                // The quotation number and branch go in the query string, not the body, joined as
                // they stand.
                var request = new RestRequest("?action=cotizar&cotizacion=" + doc.Cotizacion + "&sucursal=" + doc.Sucursal + "&store=" + Program.store, Method.POST);
                request.AddHeader("content-type", "application/x-www-form-urlencoded");
                request.AddParameter("application/x-www-form-urlencoded", param, ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);
                Console.WriteLine(response.Content);
                // An empty reply deserializes to null and fails on the next line, and a JSON array
                // fails this cast; both end in the catch and give 'ERR'.
                var responseObj = (JObject)JsonConvert.DeserializeObject(response.Content);

                ret = responseObj["msg"].ToString();
            }
            catch (Exception e)
            {
                ret = "ERR";
            }
            return ret;
        }

        public string crearCaja(string monto)
        {

            // monto arrives as text and is sent as typed, escaped only; the till's name comes from
            // the settings, and no till id is sent.
            var request = new RestRequest("?action=crearCaja&store=" + Program.store, Method.POST);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            request.AddParameter("application/x-www-form-urlencoded", "userid=" + Enc(Program.userid) + "&monto=" + Enc(monto) + "&cajanombre=" + Enc(Properties.Settings.Default.NombreCaja), ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            return response.Content;
        }
        /// <summary>
        /// Records a sale with its payments. The body follows cotizar's layout, then adds
        /// per-cheque and per-card rows and the four payment totals, while the document's type, sii
        /// value and folio go in the query. Returns res, msg, base64 and resolucion from the reply,
        /// in that order.
        /// </summary>
        public string[] ingresarVenta(Documento doc, double efectivo, double cheque, double tarjetas, DataTable dttarjetas, DataTable dtcheques, double transferencia)
        {
            // These defaults are replaced one by one below; nothing here catches a failure, so a
            // reply that cannot be parsed, or that lacks any of the four fields, throws to the
            // caller.
            string[] ret = { "ERR", "No procesado", "", "S-R - NO VALIDO" };
            string param = "";
            param += "doc_total=" + Enc(doc.Total) + "&";
            param += "doc_descuentos=" + Enc(doc.Descuento) + "&";
            param += "doc_neto=" + Enc(doc.Neto) + "&";
            param += "doc_iva=" + Enc(doc.Iva) + "&";
            param += "cliente_id=" + Enc(doc.getCliente().ID) + "&";
            param += "cliente_rut=" + Enc(doc.getCliente().Rut) + "&";
            param += "cliente_razonsocial=" + Enc(doc.getCliente().RazonSocial) + "&";
            param += "cliente_direccion=" + Enc(doc.getCliente().Direccion) + "&";
            param += "cliente_giro=" + Enc(doc.getCliente().Giro) + "&";
            param += "cliente_telefono=" + Enc(doc.getCliente().Telefono) + "&";
            param += "cliente_email=" + Enc(doc.getCliente().Email) + "&";
            param += "cliente_comuna=" + Enc(doc.getCliente().Comuna) + "&";
            param += "cliente_contacto=" + Enc(doc.getCliente().Contacto) + "&";
            int count = 0;
            foreach (Linea l in doc.getLineas())
            {
                param += "codigo[" + count + "]=" + Enc(l.IDProducto) + "&";
                param += "cantidad[" + count + "]=" + Enc(l.Cantidad) + "&";
                param += "precio[" + count + "]=" + Enc(l.Precio) + "&";
                param += "total[" + count + "]=" + Enc(l.Total) + "&";
                count++;
            }
            // Cheque rows are read only when the cheque total is above zero, so dtcheques may be
            // null when cheque is 0. Columns are taken by position: 0 number, 1 bank, 2 amount, 3
            // date.
            if (cheque > 0)
            {
                // count restarts at 0, so cheque indices start at 0 whatever the number of product
                // lines.
                count = 0;
                while (count < dtcheques.Rows.Count)
                {
                    param += "cheque_numero[" + count + "]=" + Enc(dtcheques.Rows[count][0]) + "&";
                    param += "cheque_banco[" + count + "]=" + Enc(dtcheques.Rows[count][1]) + "&";
                    param += "cheque_monto[" + count + "]=" + Enc(dtcheques.Rows[count][2]) + "&";
                    param += "cheque_fecha[" + count + "]=" + Enc(dtcheques.Rows[count][3]) + "&";
                    count++;
                }
            }
            // Same rule for cards: dttarjetas is read only when tarjetas is above zero. Example:
            // one card row ('123', 500) adds tarjeta_comprobante[0]=123&tarjeta_monto[0]=500&.
            if (tarjetas > 0)
            {
                count = 0;
                while (count < dttarjetas.Rows.Count)
                {
                    param += "tarjeta_comprobante[" + count + "]=" + Enc(dttarjetas.Rows[count][0]) + "&";
                    param += "tarjeta_monto[" + count + "]=" + Enc(dttarjetas.Rows[count][1]) + "&";
                    count++;
                }
            }
            // Payment totals go as separate fields from the per-row detail above. This code
            // does not check that the rows add up to these totals.
            param += "efectivo=" + Enc(efectivo) + "&tarjetas=" + Enc(tarjetas) + "&cheques=" + Enc(cheque) + "&tef=" + Enc(transferencia) + "&";
            param += "IDCaja=" + Enc(PriteVio.Properties.Settings.Default.IDCaja) + "&NombreCaja=" + Enc(PriteVio.Properties.Settings.Default.NombreCaja) + "&";
            param += "userid=" + Enc(Program.userid) + "&username=" + Enc(Program.username);
            param += "&vendedorID=" + Enc(doc.Vendedor);

            // The full body, card and cheque details included, is written to the console.
            Console.WriteLine(param);

            // Type, sii, folio, quotation and branch are joined into the query as they stand.
            var request = new RestRequest("?action=ingresarOperacion&cotizacion=" + doc.Cotizacion + "&sucursal=" + doc.Sucursal + "&tipo=" + doc.Tipo + "&sii=" + doc.sii + "&folio=" + doc.Folio + "&store=" + Program.store, Method.POST);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            request.AddParameter("application/x-www-form-urlencoded", param, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
            // ingresarOperacion must answer with a JSON object; an empty reply or one that is not
            // an object throws here or on the first field read.
            var responseObj = (JObject)JsonConvert.DeserializeObject(response.Content);
            ret[0] = responseObj["res"].ToString();
            ret[1] = responseObj["msg"].ToString();
            // 'base64' is passed back as text; it is not decoded here.
            ret[2] = responseObj["base64"].ToString();
            ret[3] = responseObj["resolucion"].ToString();

            return ret;
        }
        //validar login
        public string Login(string code, string user, string pass, string IDCaja)
        {
            // Sends no store; the till id comes in as a parameter rather than from the settings,
            // and the password goes in the body.
            var request = new RestRequest("?action=validarLogin", Method.POST);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            request.AddParameter("application/x-www-form-urlencoded", "user=" + Enc(user) + "&pass=" + Enc(pass) + "&code=" + Enc(code) + "&IDCaja=" + Enc(IDCaja), ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            return response.Content;
        }
        public string zeta(string idcaja)
        {
            // Sends only the user and the till id; the reply is returned as received.
            var request = new RestRequest("?action=zeta&store=" + Program.store, Method.POST);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            request.AddParameter("application/x-www-form-urlencoded", "userid="+Enc(Program.userid)+"&caja=" + Enc(idcaja), ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
            return response.Content;
        }
    }
}
