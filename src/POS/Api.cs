/*
 * Wraps the REST back end of a point-of-sale client. Most public methods build one request against
 * the base URL in ServiceUrl, send the session token as the Authorization header, and run it
 * synchronously through the instance's RestClient. They return the response body as an unparsed
 * string for the caller to read. Lookups are GETs with values in the path or query string. Saves,
 * deletes and moves are POSTs with form fields, and nested lists such as document lines, prices or
 * permissions are serialised to JSON text inside one field. The base URL is stored in application
 * settings by one constructor and read back by the other, and the token is copied from
 * Program.token when the instance is built and replaced by a successful Login.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Windows.Forms;

namespace POS {
    /// <summary>
    /// Each instance holds its own RestClient, base URL and token. Two instances built at different
    /// times can therefore carry different tokens, because each copies Program.token only in its
    /// constructor.
    /// </summary>
    class Api {

        /// <summary>
        /// One NLog logger, named after this class and shared by every instance; the methods below
        /// write their traces to the console instead.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Base address for every call. It seeds the RestClient, and uploadPhoto joins it by plain
        /// string concatenation with "/upload-file".
        /// </summary>
        string ServiceUrl = "";
        /// <summary>
        /// Created once in the constructor and reused for every request of this instance;
        /// LogRequest also calls it to rebuild the full request URI.
        /// </summary>
        RestClient client = null;
        /// <summary>
        /// Sent unchanged, with no scheme word before it, as the Authorization header of each
        /// authenticated call. It starts as Program.token and is overwritten by Login when the
        /// server answers with a token.
        /// </summary>
        public string token = "";

        #region Constructor
        /// <summary>
        /// Points the client at an explicit server and remembers it: the URL is written to the user
        /// settings so that a later parameterless construction reaches the same server.
        /// </summary>
        public Api(string url) {
            // These ServicePointManager values are process-wide, so they apply to every connection
            // the application opens this way, not just this instance's. The assignment replaces
            // the whole protocol set with TLS 1.1 and TLS 1.2 only.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            ServiceUrl = url;
            // The setting is assigned before Save, so the persisted value is the one just passed
            // in; without Save it would last only for this run.
            POS.Properties.Settings.Default.Rest = url;
            POS.Properties.Settings.Default.Save();
            // Read once at this point, so a token stored into Program.token after construction is
            // not seen by this instance.
            token = Program.token;
            client = new RestClient(ServiceUrl);
        }

        /// <summary>
        /// Uses whatever URL the settings hold, as written by the other constructor or as the
        /// settings default. The same process-wide protocol setup is repeated here because either
        /// constructor may be the first one to run.
        /// </summary>
        public Api() {
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            // ToString is called on the stored value, so a null setting throws here and no
            // instance is created.
            ServiceUrl = POS.Properties.Settings.Default.Rest.ToString();
            token = Program.token;
            client = new RestClient(ServiceUrl);
        }

        /// <summary>
        /// Returns the configured base URL and also echoes it to the console.
        /// </summary>
        public string getService() {
            Console.WriteLine("ServiceUrl: " + ServiceUrl);
            return ServiceUrl;
        }
        #endregion

        #region Login
        /// <summary>
        /// Posts the credentials and station data as six form fields and returns the raw reply. On
        /// the way it stores the reply's "token" member, if present, in this instance's token field
        /// for the authenticated calls that follow.
        /// </summary>
        public string Login(string user, string pass, string station_name, string database, string lang, string version) {
            // This fallback JSON reaches the caller only when an exception is thrown before the
            // response body is read. Once the body arrives it replaces this value, even if parsing
            // it then fails.
            string result = "{\"error\":\"unknown error\"}";
            try {

                // The wait cursor covers the blocking Execute call below and is switched back
                // right after it.
                Cursor.Current = Cursors.WaitCursor;
                var myRequest = new RestSharp.RestRequest("/login", RestSharp.Method.POST);
                myRequest.AddParameter("username", user);
                myRequest.AddParameter("passwd", pass);
                myRequest.AddParameter("station_name", station_name);
                myRequest.AddParameter("database", database);
                myRequest.AddParameter("lang", lang);
                myRequest.AddParameter("version", version);
                var resp = client.Execute(myRequest);
                Cursor.Current = Cursors.Default;
                // The body is stored before parsing, so when the parse below fails the caller
                // still receives the server's own text rather than the fallback.
                result = resp.Content;
                // An empty body deserialises to null, which makes ContainsKey throw. A JSON array
                // or plain value fails the cast instead. Both end in the catch block and the error
                // dialog.
                var obj = (JObject)JsonConvert.DeserializeObject(result);
                // Without a "token" member the previous token stays in place; JToken.ToString on a
                // string value gives the bare text without quotes.
                if (obj.ContainsKey("token")) {
                    token = obj["token"].ToString();
                }
            }
            catch (Exception) {
                // Any failure in the block shows the same dialog. The method still returns
                // normally, so callers must inspect the returned text themselves.
                MessageBox.Show("Error al conectar a los servicios", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }
        #endregion

        #region getSemanasReporte
        /// <summary>
        /// Shape shared by the simple lookups below: set the wait cursor, build a GET, add the
        /// token header, execute synchronously, restore the cursor, and return the body as it came.
        /// The caller parses it.
        /// </summary>
        public string getSemanasReporte() {
            Console.WriteLine("API::/lastweeks");
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/lastweeks", RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarVentasSemana
        /// <summary>
        /// The week value is pasted into the query string without escaping, so it is sent as the
        /// caller formats it.
        /// </summary>
        public string consultarVentasSemana(string semana) {
            Console.WriteLine("consultarVentas:/reporte-ventas-semana?semana=" + semana);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/reporte-ventas-semana?semana=" + semana, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region informeDiarioCaja
        /// <summary>
        /// The user name comes from Program.vendedorUsuario rather than from a parameter, and the
        /// flag becomes detalle=1 when ConDetalle is true and detalle=0 otherwise. The console line
        /// repeats the same URL text that the request uses.
        /// </summary>
        public string informeDiarioCaja(string desde, string hasta, bool ConDetalle) {
            Console.WriteLine("API::/informe-caja?desde=" + desde + "&hasta=" + hasta + "&username=" + Program.vendedorUsuario + "&detalle=" + (ConDetalle ? "1" : "0"));
            Cursor.Current = Cursors.WaitCursor;
            // For example, desde "01-03" and hasta "07-03" with detail off give
            // "/informe-caja?desde=01-03&hasta=07-03&username=<user>&detalle=0".
            IRestRequest myRequest = new RestRequest("/informe-caja?desde=" + desde + "&hasta=" + hasta + "&username=" + POS.Program.vendedorUsuario + "&detalle=" + (ConDetalle ? "1" : "0"), RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarSupervisor
        /// <summary>
        /// The code becomes the final path segment, so "/supervisor/1234" for code "1234".
        /// </summary>
        public string consultarSupervisor(string code) {
            Console.WriteLine("API::/supervisor/" + code);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/supervisor/" + code, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarProducto
        /// <summary>
        /// Product lookup with a matchall query flag passed through as given. Unlike the plain
        /// overload, it also prints the response body to the console before returning it.
        /// </summary>
        public string consultarProducto(string code, string matchall) {
            Console.WriteLine("API::/product/" + code + "?matchall=" + matchall);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/product/" + code + "?matchall=" + matchall, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            Console.WriteLine(resp.Content);
            return resp.Content;
        }

        /// <summary>
        /// Same resource without any query string. The server receives only the code in the path.
        /// </summary>
        public string consultarProducto(string code) {
            Console.WriteLine("API::/product/" + code);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/product/" + code, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarProducto2
        /// <summary>
        /// Variant of the matchall lookup against the "/product2/" resource; request and return
        /// shape are otherwise the same.
        /// </summary>
        public string consultarProducto2(string code, string matchall) {
            Console.WriteLine("API::/product2/" + code + "?matchall=" + matchall);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/product2/" + code + "?matchall=" + matchall, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            Console.WriteLine(resp.Content);
            return resp.Content;
        }
        #endregion

        #region consultaBodegas
        /// <summary>
        /// Takes no arguments and returns the server's full warehouse list body.
        /// </summary>
        public string consultaBodegas() {
            Console.WriteLine("API::/warehouses");
            Cursor.Current = Cursors.WaitCursor;
            var myRequest = new RestRequest("/warehouses", RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarUbicaciones
        /// <summary>
        /// The code fills the last path segment of the location resource; the no-argument sibling
        /// further down asks for all locations.
        /// </summary>
        public string consultarUbicaciones(string code) {
            Console.WriteLine("API::/warehouses-location/" + code);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/warehouses-location/" + code, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarProductoPedido
        /// <summary>
        /// Hits the same "/product/{code}" resource as consultarProducto, but adds a provider query
        /// value instead of matchall.
        /// </summary>
        public string consultarProductoPedido(string code, string provider) {
            Console.WriteLine("API::/product/" + code + "?provider=" + provider);
            Cursor.Current = Cursors.WaitCursor;
            var myRequest = new RestRequest("/product/" + code + "?provider=" + provider, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultaTodasUbicaciones
        /// <summary>
        /// Parameterless form of the location lookup; the server decides what the full list
        /// contains.
        /// </summary>
        public string consultarTodasUbicaciones() {
            Console.WriteLine("API::/warehouses-location");
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/warehouses-location", RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultaUbicacionesCodigo
        /// <summary>
        /// Locations for one product code, placed as the final path segment.
        /// </summary>
        public string consultarProductoUbicaciones(string code) {
            Console.WriteLine("API::/product-location/" + code);
            Cursor.Current = Cursors.WaitCursor;
            var myRequest = new RestRequest("/product-location/" + code, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarStockCodigo
        /// <summary>
        /// Inventory for one product code, same request pattern as the other product sub-resources.
        /// </summary>
        public string consultarProductoInventario(string code) {
            Console.WriteLine("API::/product-inventory/" + code);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/product-inventory/" + code, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarPreciosCodigo
        /// <summary>
        /// Pricing for one product code; the body is returned untouched for the caller to parse.
        /// </summary>
        public string consultarProductoPrecios(string code) {
            Console.WriteLine("API::/product-pricing/" + code);
            Cursor.Current = Cursors.WaitCursor;
            var myRequest = new RestRequest("/product-pricing/" + code, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarRelacionadosCodigo
        /// <summary>
        /// Related products for one code. agregarHijo and quitarHijo below change the same relation
        /// through POSTs.
        /// </summary>
        public string consultarProductoRelacionados(string code) {
            Console.WriteLine("API::/product-related/" + code);
            Cursor.Current = Cursors.WaitCursor;
            var myRequest = new RestRequest("/product-related/" + code, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarCodigosProveedor
        /// <summary>
        /// Provider codes linked to one product; asociarCodigo and deasociarCodigo add and remove
        /// such links.
        /// </summary>
        public string ConsultarCodigosProveedor(string code) {
            Console.WriteLine("API::/product-providers/" + code);
            Cursor.Current = Cursors.WaitCursor;
            var myRequest = new RestRequest("/product-providers/" + code, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarCodigosGenericos
        /// <summary>
        /// Generic codes for one product, fetched the same way as the sibling sub-resources.
        /// </summary>
        public string ConsultarCodigosGenericos(string code) {
            Console.WriteLine("API::/product-generic/" + code);
            Cursor.Current = Cursors.WaitCursor;
            RestRequest myRequest = new RestRequest("/product-generic/" + code, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarCodigosCompras
        /// <summary>
        /// Purchase records for one product code, returned as raw text.
        /// </summary>
        public string ConsultarCodigosCompras(string code) {
            Console.WriteLine("API::/product-buys/" + code);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/product-buys/" + code, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region ConsultarPermisos
        /// <summary>
        /// Permissions of a user, looked up by user name in the path.
        /// </summary>
        public string ConsultarPermisos(string username) {
            Console.WriteLine("API::/permission/" + username);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/permission/" + username, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarProducto
        /// <summary>
        /// Search over products by several optional filters. Every filter is sent as its own query
        /// parameter, even when empty.
        /// </summary>
        public string consultarProducto(string code, string description, string order, string flow,
            string linea, string grupo, string subgrupo, string proveedor) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/product?code=" + code + "&description=" + description + "&order=" + order +
                             "&flow=" + flow + "&line=" + linea + "&group=" + grupo + "&subgroup=" + subgrupo + "&provider=" + proveedor);
            // Each value passes through Uri.EscapeDataString, so a description such as "caja &
            // tapa" travels as "caja%20%26%20tapa" and stays inside its own parameter. A null
            // argument makes EscapeDataString throw, so callers pass empty strings for unused
            // filters.
            IRestRequest myRequest = new RestRequest("/product?code=" + Uri.EscapeDataString(code) + "&description=" + Uri.EscapeDataString(description) + "&order=" + Uri.EscapeDataString(order) +
                            "&flow=" + Uri.EscapeDataString(flow) + "&line=" + Uri.EscapeDataString(linea) + "&group=" + Uri.EscapeDataString(grupo) + "&subgroup=" + Uri.EscapeDataString(subgrupo) + "&provider=" + Uri.EscapeDataString(proveedor), RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarProveedor
        /// <summary>
        /// No-argument provider list; the overloads further down search by code and name or fetch
        /// one provider.
        /// </summary>
        public string consultarProveedor() {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/providers");
            var myRequest = new RestRequest("/providers", RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultaFamilias
        /// <summary>
        /// Full family list. The overload below asks for a single family by id in the path.
        /// </summary>
        public string consultaFamilias() {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/familys");
            var myRequest = new RestRequest("/familys", RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }

        /// <summary>
        /// A single family, selected by the id appended to the path.
        /// </summary>
        public string consultaFamilias(string id) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/familys/" + id);
            IRestRequest myRequest = new RestRequest("/familys/" + id, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultaCategorias
        /// <summary>
        /// A single category by id; the parameterless overload below returns the whole list.
        /// </summary>
        public string consultaCategorias(string id) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/categorys/" + id);
            IRestRequest myRequest = new RestRequest("/categorys/" + id, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }

        /// <summary>
        /// Whole category list, no parameters.
        /// </summary>
        public string consultaCategorias() {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/categorys");
            IRestRequest myRequest = new RestRequest("/categorys", RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarProveedor
        /// <summary>
        /// Provider search with code and name in the query string, concatenated as given.
        /// </summary>
        public string consultarProveedor(string code, string name) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/providers?code=" + code + "&name=" + name);
            var myRequest = new RestRequest("/providers?code=" + code + "&name=" + name, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }

        /// <summary>
        /// One seller by code in the path; the overload below returns all sellers.
        /// </summary>
        public string consultarVendedores(string code) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/sellers/" + code);
            var myRequest = new RestRequest("/sellers/" + code, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }

        /// <summary>
        /// All sellers, no parameters.
        /// </summary>
        public string consultarVendedores() {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/sellers");
            var myRequest = new RestRequest("/sellers", RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }


        /// <summary>
        /// One user by code in the path; the next overload lists all users.
        /// </summary>
        public string consultarUsuarios(string code) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/users/" + code);
            var myRequest = new RestRequest("/users/" + code, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }

        /// <summary>
        /// All users, no parameters.
        /// </summary>
        public string consultarUsuarios() {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/users");
            var myRequest = new RestRequest("/users", RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }

        /// <summary>
        /// One provider selected by code in the path, unlike the query-based search above.
        /// </summary>
        public string consultarProveedor(string code) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/providers/" + code);
            var myRequest = new RestRequest("/providers/" + code, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultar factura de Compra
        /// <summary>
        /// Purchase invoice lookup keyed by two path segments, provider RUT first and folio second,
        /// e.g. "/invoice-dte/76123456-0/120".
        /// </summary>
        public string consultarFacturaCompra(string rut, string folio) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/invoice-dte/" + rut + "/" + folio);
            var myRequest = new RestRequest("/invoice-dte/" + rut + "/" + folio, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarCliente
        /// <summary>
        /// Customer search with code and name in the query string, values inserted unescaped.
        /// </summary>
        public string consultarCliente(string code, string name) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/customers?code=" + code + "&name=" + name);
            var myRequest = new RestRequest("/customers?code=" + code + "&name=" + name, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }

        /// <summary>
        /// One customer by code in the path.
        /// </summary>
        public string consultarCliente(string code) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/customers/" + code);
            var myRequest = new RestRequest("/customers/" + code, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }

        #endregion

        #region consultarOT
        /// <summary>
        /// Work order search with four query values. Empty arguments still appear as empty
        /// parameters, e.g. "&amp;item=&amp;id=".
        /// </summary>
        public string consultarOT(string code, string name, string item, string id) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/works?code=" + code + "&name=" + name + "&item=" + item + "&id=" + id);
            var myRequest = new RestRequest("/works?code=" + code + "&name=" + name + "&item=" + item + "&id=" + id, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }

        /// <summary>
        /// One work order selected by folio in the path.
        /// </summary>
        public string consultarOT(string folio) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/works/" + folio);
            var myRequest = new RestRequest("/works/" + folio, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }

        #endregion

        #region consultarPedidos
        /// <summary>
        /// Order search with code, name, order and folio as query parameters.
        /// </summary>
        public string consultarPedidos(string code, string name, string order, string folio) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/orders?code=" + code + "&name=" + name + "&order=" + order + "&folio=" + folio);
            var myRequest = new RestRequest("/orders?code=" + code + "&name=" + name + "&order=" + order + "&folio=" + folio, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }

        /// <summary>
        /// The nullify action is requested with a GET on "/orders/nullify/{folio}"; the folio is
        /// the only input.
        /// </summary>
        public string anularPedido(string folio) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/orders/nullify/" + folio);
            var myRequest = new RestRequest("/orders/nullify/" + folio, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }

        /// <summary>
        /// One order by folio, returned as raw JSON text.
        /// </summary>
        public string consultarPedido(string folio) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/orders/" + folio);
            var myRequest = new RestRequest("/orders/" + folio, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarCotizacion
        /// <summary>
        /// One quotation by folio in the path, with no navigation options.
        /// </summary>
        public string consultarCotizacion(string folio) {
            Console.WriteLine("consultarCotizacion::/sales/preorder/" + folio);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/sales/preorder/" + folio, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }

        /// <summary>
        /// Navigates quotations from an integer folio in the given direction. onlyClosed is 1 in
        /// cashier mode and 0 otherwise, e.g. folio 15 with cashier mode gives
        /// "/sales/preorder/15?direction=&lt;d&gt;&amp;onlyClosed=1".
        /// </summary>
        public string consultarCotizacion(int folio, string direccion, bool modoCajero) {
            Console.WriteLine("consultarCotizacion::/sales/preorder/" + folio + "?direction=" + direccion + "&onlyClosed=" + (modoCajero ? 1 : 0));
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/sales/preorder/" + folio + "?direction=" + direccion + "&onlyClosed=" + (modoCajero ? 1 : 0), RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarDevolución
        /// <summary>
        /// One return document by folio in the path.
        /// </summary>
        public string consultarDevolucion(string folio) {
            Console.WriteLine("consultarDevolucion::/sales/returns/" + folio);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/sales/returns/" + folio, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region anularDevolucion
        /// <summary>
        /// Annuls a return through a GET on "/sales/returns-nullify/{folio}".
        /// </summary>
        public string anularDevolucion(string folio) {
            Console.WriteLine("anularDevolucion::/sales/returns-nullify/" + folio);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/sales/returns-nullify/" + folio, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region asocia Código
        /// <summary>
        /// Links a barcode and a product code to a provider through three form fields;
        /// deasociarCodigo sends the same three fields to remove the link.
        /// </summary>
        public string asociarCodigo(string barcode, string code, string provider) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/provider/add-code");
            var myRequest = new RestRequest("/provider/add-code", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("barcode", barcode);
            myRequest.AddParameter("code", code);
            myRequest.AddParameter("provider", provider);

            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region agregaHijo
        /// <summary>
        /// Adds a child code under a parent product. The field names "code" and "child" must match
        /// those that quitarHijo sends.
        /// </summary>
        public string agregarHijo(string code, string child) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/product-related/add-code");
            var myRequest = new RestRequest("/product-related/add-code", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("code", code);
            myRequest.AddParameter("child", child);

            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region quitarHijo
        /// <summary>
        /// Counterpart of agregarHijo: same two fields, sent to the delete resource.
        /// </summary>
        public string quitarHijo(string code, string child) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/product-related/del-code");
            var myRequest = new RestRequest("/product-related/del-code", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("code", code);
            myRequest.AddParameter("child", child);

            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region procesaMovimientoCaja
        /// <summary>
        /// Records a cash movement. The user name comes from Program.vendedorUsuario, and type and
        /// amount are sent as integers formatted by the request builder.
        /// </summary>
        public string procesaMovimientoCaja(int tipo, string comentario, int monto) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/cash-move");
            var myRequest = new RestRequest("/cash-move", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("username", POS.Program.vendedorUsuario);
            myRequest.AddParameter("amount", monto);
            myRequest.AddParameter("type", tipo);
            myRequest.AddParameter("comments", comentario);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region desasocia Código
        /// <summary>
        /// Removes a barcode-to-provider link, mirroring asociarCodigo field for field.
        /// </summary>
        public string deasociarCodigo(string barcode, string code, string provider) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/provider/del-code");
            var myRequest = new RestRequest("/provider/del-code", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("barcode", barcode);
            myRequest.AddParameter("code", code);
            myRequest.AddParameter("provider", provider);

            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region guardarOT
        /// <summary>
        /// Saves a work order. The seller arrives as seller but is sent under the field name
        /// "sellercode", and id is passed through as given, together with the customer and
        /// description fields.
        /// </summary>
        public string guardarOT(string id, string customer_code, string customer_name, string customer_phone,
            string customer_email, string customer_item, string description, string price, string seller, string delivered_at) {

            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/works/save");
            var myRequest = new RestRequest("/works/save", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("customer_code", customer_code);
            myRequest.AddParameter("customer_name", customer_name);
            myRequest.AddParameter("customer_email", customer_email);
            myRequest.AddParameter("customer_phone", customer_phone);
            myRequest.AddParameter("customer_item", customer_item);
            myRequest.AddParameter("description", description);
            myRequest.AddParameter("delivered_at", delivered_at);
            myRequest.AddParameter("price", price);
            myRequest.AddParameter("sellercode", seller);
            myRequest.AddParameter("id", id);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region borrarProducto
        /// <summary>
        /// Deletes one product by code through a form POST. The console lines trace the resource
        /// and the code being removed.
        /// </summary>
        public string borrarProducto(string code) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/product/remove");
            Console.WriteLine("API-code: " + code);

            var myRequest = new RestRequest("/product/remove", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("code", code);

            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region borrarLocacion
        /// <summary>
        /// Deletes a warehouse location. The id goes out under the field name "code" and the
        /// warehouse under "warehouse_code", the same names guardarLocacion uses.
        /// </summary>
        public string borrarLocacion(string id, string warehouse) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/warehouses-location/remove");
            Console.WriteLine("API-warehouse: " + warehouse);
            Console.WriteLine("API-code: " + id);

            var myRequest = new RestRequest("/warehouses-location/remove", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("code", id);
            myRequest.AddParameter("warehouse_code", warehouse);

            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region borrarSucursal
        /// <summary>
        /// Deletes a store. Its id is sent under the field name "code", matching guardarSucursal.
        /// </summary>
        public string borrarSucursal(string id) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/stores/remove");
            Console.WriteLine("API-code: " + id);

            var myRequest = new RestRequest("/stores/remove", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("code", id);

            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region borrarCategoria
        /// <summary>
        /// Deletes a category. Unlike warehouses and stores, the key is sent under the field name
        /// "id".
        /// </summary>
        public string borrarCategoria(string id) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/categorys/remove");

            var myRequest = new RestRequest("/categorys/remove", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("id", id);

            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region borrarFamilia
        /// <summary>
        /// Deletes a family, again keyed by a field named "id".
        /// </summary>
        public string borrarFamilia(string id) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/familys/remove");

            var myRequest = new RestRequest("/familys/remove", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("id", id);

            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region borrarBodega
        /// <summary>
        /// Deletes a warehouse. The id travels under the field name "code", as in guardarBodega.
        /// </summary>
        public string borrarBodega(string id) {
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/warehouses/remove");
            var myRequest = new RestRequest("/warehouses/remove", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("code", id);

            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region guardarCategoria
        /// <summary>
        /// Saves a category. The mode argument is passed through untouched, and the caller and
        /// server agree on its values.
        /// </summary>
        public string guardarCategoria(string id, string name, string mode) {

            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/categorys/save");
            var myRequest = new RestRequest("/categorys/save", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("id", id);
            myRequest.AddParameter("name", name);
            myRequest.AddParameter("mode", mode);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region guardarBodega
        /// <summary>
        /// Saves a warehouse. The id is sent as "code", so borrarBodega and this method address the
        /// same key.
        /// </summary>
        public string guardarBodega(string id, string name, string mode) {

            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/warehouses/save");
            var myRequest = new RestRequest("/warehouses/save", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("code", id);
            myRequest.AddParameter("name", name);
            myRequest.AddParameter("mode", mode);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region guardarSucursal
        /// <summary>
        /// Saves a store with its sales warehouse, address, county, phone and fiscal code, each as
        /// a separate form field.
        /// </summary>
        public string guardarSucursal(string id, string name, string sales_warehouse, string address, string county, string phone, string fiscal_code) {

            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/stores/save");
            var myRequest = new RestRequest("/stores/save", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("code", id);
            myRequest.AddParameter("name", name);
            myRequest.AddParameter("sales_warehouse", sales_warehouse);
            myRequest.AddParameter("address", address);
            myRequest.AddParameter("county", county);
            myRequest.AddParameter("phone", phone);
            myRequest.AddParameter("fiscal_code", fiscal_code);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region guardarLocacion
        /// <summary>
        /// Saves a warehouse location and prints each input to the console first. The field names
        /// match those of borrarLocacion.
        /// </summary>
        public string guardarLocacion(string id, string name, string warehouse, string mode) {

            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("code: " + id);
            Console.WriteLine("warehouse: " + warehouse);
            Console.WriteLine("name: " + name);
            Console.WriteLine("mode: " + mode);
            Console.WriteLine("API::/warehouses-location/save");
            var myRequest = new RestRequest("/warehouses-location/save", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("code", id);
            myRequest.AddParameter("name", name);
            myRequest.AddParameter("mode", mode);
            myRequest.AddParameter("warehouse_code", warehouse);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region guardarFamilia
        /// <summary>
        /// Saves a family with id, name and mode, shaped like guardarCategoria.
        /// </summary>
        public string guardarFamilia(string id, string name, string mode) {

            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/familys/save");
            var myRequest = new RestRequest("/familys/save", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("id", id);
            myRequest.AddParameter("name", name);
            myRequest.AddParameter("mode", mode);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region moverCategoria
        /// <summary>
        /// Moves category content from one id to another, sent as form fields "from" and "to".
        /// </summary>
        public string moverCategoria(string desde, string hasta) {

            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/categorys/move");
            var myRequest = new RestRequest("/categorys/move", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("from", desde);
            myRequest.AddParameter("to", hasta);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region moverFamilia
        /// <summary>
        /// Same move operation for families, with the same "from" and "to" fields.
        /// </summary>
        public string moverFamilia(string desde, string hasta) {

            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/familys/move");
            var myRequest = new RestRequest("/familys/move", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("from", desde);
            myRequest.AddParameter("to", hasta);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region guardarVendedor
        /// <summary>
        /// Saves a seller. The active flag and mode are strings passed through as given.
        /// </summary>
        public string guardarVendedor(string code, string name, string active, string mode) {

            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/sellers/save");
            var myRequest = new RestRequest("/sellers/save", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("code", code);
            myRequest.AddParameter("name", name);
            myRequest.AddParameter("active", active);
            myRequest.AddParameter("mode", mode);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region mixProductos
        /// <summary>
        /// Sends one product code plus its component list; the list travels as a single JSON text
        /// field.
        /// </summary>
        public string mixProductos(List<string> mix, string code) {

            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/product/mix");
            var myRequest = new RestRequest("/product/mix", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("code", code);
            // The JsonArray's text form is what gets posted: codes ["A1","B2"] become the field
            // value ["A1","B2"] as JSON, and an empty list becomes []. A null list throws in the
            // loop before any request is sent.
            var mixArray = new JsonArray();
            foreach (var codigo in mix) {
                mixArray.Add(codigo);
            }
            myRequest.AddParameter("mix", mixArray.ToString());
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region guardarUsuario
        /// <summary>
        /// Saves a user. The profile is sent as "rolename" and the branch as "store", and the
        /// permission names are packed into one JSON array field called "perms". The console lines
        /// echo every field except the password.
        /// </summary>
        public string guardarUsuario(string code, string name, string passwd, string email, string perfil, string active, string mode, List<string> InputPerms, string sucursal) {
            Console.WriteLine("code: " + code);
            Console.WriteLine("name: " + name);
            Console.WriteLine("email: " + email);
            Console.WriteLine("perfil: " + perfil);
            Console.WriteLine("active: " + active);
            Console.WriteLine("mode: " + mode);
            Console.WriteLine("sucursal: " + sucursal);
            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/users/save");
            var myRequest = new RestRequest("/users/save", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("code", code);
            myRequest.AddParameter("name", name);
            myRequest.AddParameter("passwd", passwd);
            myRequest.AddParameter("email", email);
            myRequest.AddParameter("active", active);
            myRequest.AddParameter("rolename", perfil);
            myRequest.AddParameter("mode", mode);
            myRequest.AddParameter("store", sucursal);
            // Same packing as in mixProductos: permission names ["ventas","caja"] become the JSON
            // text ["ventas","caja"] in a single form field.
            var permArray = new JsonArray();
            foreach (var perm in InputPerms) {
                permArray.Add(perm);
            }
            myRequest.AddParameter("perms", permArray.ToString());

            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region borrar
        /// <summary>
        /// Deletes a seller identified by a form field called "username".
        /// </summary>
        public string borrarVendedor(string username) {

            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/sellers/delete");
            var myRequest = new RestRequest("/sellers/delete", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("username", username);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region borrar
        /// <summary>
        /// Deletes a user, also identified by a "username" form field.
        /// </summary>
        public string borrarUsuario(string username) {

            Cursor.Current = Cursors.WaitCursor;
            Console.WriteLine("API::/users/delete");
            var myRequest = new RestRequest("/users/delete", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("username", username);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarComunas
        /// <summary>
        /// Fetches the county list; guardarCliente, guardarProveedor and guardarSucursal take a
        /// county value.
        /// </summary>
        public string consultarComunas() {
            Console.WriteLine("consultarComunas::");
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/countys", RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarVentas
        /// <summary>
        /// Sales report query. The seven values are concatenated into the query string as given,
        /// and excel is written as its integer digits, e.g. "&amp;excel=1".
        /// </summary>
        public string consultarVentas(string desde, string hasta, string vendedor, string agrupa_dias, string agrupa_vendedor, string agrupa_documentos, int excel) {
            Console.WriteLine("consultarVentas:/reporte-ventas?desde=" + desde + "&hasta=" + hasta + "&vendedor=" + vendedor + "&agrupa_dias=" + agrupa_dias + "&agrupa_vendedor=" + agrupa_vendedor + "&agrupa_documentos=" + agrupa_documentos + "&excel=" + excel);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/reporte-ventas?desde=" + desde + "&hasta=" + hasta + "&vendedor=" + vendedor + "&agrupa_dias=" + agrupa_dias + "&agrupa_vendedor=" + agrupa_vendedor + "&agrupa_documentos=" + agrupa_documentos + "&excel=" + excel, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarCompras
        /// <summary>
        /// Purchases report with provider, purchase date range, sale date range and the excel flag,
        /// all as query values.
        /// </summary>
        public string consultarCompras(string proveedor, string compra_desde, string compra_hasta, string venta_desde, string venta_hasta, int excel) {
            Console.WriteLine("consultarCompras:/reporte-compras?proveedor=" + proveedor + "&compra_desde=" + compra_desde + "&compra_hasta=" + compra_hasta + "&venta_desde=" + venta_desde + "&venta_hasta=" + venta_hasta + "&excel=" + excel);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/reporte-compras?proveedor=" + proveedor + "&compra_desde=" + compra_desde + "&compra_hasta=" + compra_hasta + "&venta_desde=" + venta_desde + "&venta_hasta=" + venta_hasta + "&excel=" + excel, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consulta print1
        /// <summary>
        /// Requests the print data of one sale by id.
        /// </summary>
        public string print1(string id) {
            Console.WriteLine("print1::/sales/print1/" + id);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/sales/print1/" + id, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }

        #endregion

        #region validaCotización
        /// <summary>
        /// Asks the server to validate a quotation by id with a GET; the verdict is in the returned
        /// body.
        /// </summary>
        public string validateCotizacion(string cotizacion) {
            Console.WriteLine("validateCotizacion::/sales/validate/" + cotizacion);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/sales/validate/" + cotizacion, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region closeCotizacion
        /// <summary>
        /// Closes a quotation by id through a GET, with no payment data.
        /// </summary>
        public string closeCotizacion(string cotizacion) {
            Console.WriteLine("closeCotizacion::/sales/close/" + cotizacion);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/sales/close/" + cotizacion, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region cerrarConPago
        /// <summary>
        /// Closes a quotation with its payment split. The quotation id appears in the path and also
        /// in the "order" field, and the user comes from Program.vendedorUsuario. Each amount is
        /// its own field, e.g. 5000 cash plus 2500 card is sent as cash=5000 and card=2500, with
        /// the other amounts at 0.
        /// </summary>
        public string cerrarConPago(string cotizacion, double efectivo, double tarjeta, double cheque, string tarjeta_num, string cheque_num, double transferencia, double credito, string folio_manual) {
            Console.WriteLine("cerrarConPago::/sales/closeWithPayment/" + cotizacion);
            Cursor.Current = Cursors.WaitCursor;
            var myRequest = new RestRequest("/sales/closeWithPayment/" + cotizacion, RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("username", POS.Program.vendedorUsuario);
            myRequest.AddParameter("order", cotizacion);
            myRequest.AddParameter("cash", efectivo);
            myRequest.AddParameter("card", tarjeta);
            myRequest.AddParameter("check", cheque);
            myRequest.AddParameter("card_num", tarjeta_num);
            myRequest.AddParameter("check_num", cheque_num);
            myRequest.AddParameter("transfer", transferencia);
            myRequest.AddParameter("credit", credito);
            myRequest.AddParameter("folio_manual", folio_manual);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region cerrarConPago2
        /// <summary>
        /// Identical request to cerrarConPago except for the "/sales/closeWithPaymentV2/" resource;
        /// the field set and order are the same.
        /// </summary>
        public string cerrarConPagoV2(string cotizacion, double efectivo, double tarjeta, double cheque, string tarjeta_num, string cheque_num, double transferencia, double credito, string folio_manual) {
            Console.WriteLine("cerrarConPago::/sales/closeWithPaymentV2/" + cotizacion);
            Cursor.Current = Cursors.WaitCursor;
            var myRequest = new RestRequest("/sales/closeWithPaymentV2/" + cotizacion, RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("username", POS.Program.vendedorUsuario);
            myRequest.AddParameter("order", cotizacion);
            myRequest.AddParameter("cash", efectivo);
            myRequest.AddParameter("card", tarjeta);
            myRequest.AddParameter("check", cheque);
            myRequest.AddParameter("card_num", tarjeta_num);
            myRequest.AddParameter("check_num", cheque_num);
            myRequest.AddParameter("transfer", transferencia);
            myRequest.AddParameter("credit", credito);
            myRequest.AddParameter("folio_manual", folio_manual);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region closePedido
        /// <summary>
        /// Closes an order through a GET on "/orders/close/{id}".
        /// </summary>
        public string closePedido(string cotizacion) {
            Console.WriteLine("closePedido::/orders/close/" + cotizacion);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/orders/close/" + cotizacion, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarSucursales
        /// <summary>
        /// Fetches the store list, whose codes guardarSucursal and borrarSucursal use.
        /// </summary>
        public string consultarSucursales() {
            Console.WriteLine("consultarSucursales::/stores");
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/stores", RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarKardex
        /// <summary>
        /// Stock movement history for one product code, with the date range in "from" and "to" and
        /// the excel flag as an integer.
        /// </summary>
        public string consultarKardex(string codigo, string desde, string hasta, int excel) {
            Console.WriteLine("consultaKardes::/kardex/" + codigo + "?from=" + desde + "&to=" + hasta + "&excel=" + excel);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/kardex/" + codigo + "?from=" + desde + "&to=" + hasta + "&excel=" + excel, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region guardarCliente
        /// <summary>
        /// Saves a customer. Credit is a number and bestprice a string, both passed through, and
        /// the remaining fields are plain text.
        /// </summary>
        public string guardarCliente(string code, string name, string activity, string address, string county, string city, string contact, string phone, string cellphone, string email, string notes, double credit, string bestprice) {
            Cursor.Current = Cursors.WaitCursor;
            var myRequest = new RestRequest("/customers/save", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("code", code);
            myRequest.AddParameter("name", name);
            myRequest.AddParameter("activity", activity);
            myRequest.AddParameter("address", address);
            myRequest.AddParameter("county", county);
            myRequest.AddParameter("city", city);
            myRequest.AddParameter("contact", contact);
            myRequest.AddParameter("phone", phone);
            myRequest.AddParameter("cellphone", cellphone);
            myRequest.AddParameter("email", email);
            myRequest.AddParameter("notes", notes);
            myRequest.AddParameter("credit", credit);
            myRequest.AddParameter("bestprice", bestprice);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region guardarProveedor
        /// <summary>
        /// Saves a provider with the same contact fields as guardarCliente, minus credit and
        /// bestprice.
        /// </summary>
        public string guardarProveedor(string code, string name, string activity, string address, string county, string city, string contact, string phone, string cellphone, string email, string notes) {
            Cursor.Current = Cursors.WaitCursor;
            var myRequest = new RestRequest("/providers/save", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);
            myRequest.AddParameter("code", code);
            myRequest.AddParameter("name", name);
            myRequest.AddParameter("activity", activity);
            myRequest.AddParameter("address", address);
            myRequest.AddParameter("county", county);
            myRequest.AddParameter("city", city);
            myRequest.AddParameter("contact", contact);
            myRequest.AddParameter("phone", phone);
            myRequest.AddParameter("cellphone", cellphone);
            myRequest.AddParameter("email", email);
            myRequest.AddParameter("notes", notes);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region guardar Delivery
        /// <summary>
        /// Sends the delivered quantities of a document. It posts the document id, who delivered
        /// it, and a "lines" field holding one JSON object per line.
        /// </summary>
        public string guardarDocumentoDelivery(Documento doc, string delivery_by) {

            Cursor.Current = Cursors.WaitCursor;

            var myRequest = new RestRequest("/sales/delivery", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);

            myRequest.AddParameter("id", doc.id);
            myRequest.AddParameter("delivery_by", delivery_by);
            // Each line becomes an object with line_pos, code and delivery. A document with no
            // lines sends the text [].
            var lineas = new JsonArray();
            foreach (var lin in doc.Lineas) {
                // The dictionary is copied entry by entry into a JsonObject so that each line
                // serialises as a JSON object inside the array.
                Dictionary<String, Object> dict = new Dictionary<string, object>();
                dict.Add("line_pos", lin.LineNo);
                dict.Add("code", lin.Code);
                dict.Add("delivery", lin.delivery);
                JsonObject jo = new JsonObject();
                foreach (var k in dict) {
                    jo.Add(k);
                }
                lineas.Add(jo);
            }
            myRequest.AddParameter("lines", lineas.ToString());

            var resp = client.Execute(myRequest);

            Cursor.Current = Cursors.Default;

            return resp.Content;
        }
        #endregion

        #region guardarDocumento
        /// <summary>
        /// Saves a full sales document. Header fields, totals, discount data and customer data go
        /// as form fields, the lines go as one JSON array text field, and the user comes from
        /// Program.vendedorUsuario.
        /// </summary>
        public string guardarDocumento(Documento doc) {

            Cursor.Current = Cursors.WaitCursor;
            var myRequest = new RestRequest("/sales/save", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);

            myRequest.AddParameter("username", POS.Program.vendedorUsuario);

            myRequest.AddParameter("folio", doc.folio);
            myRequest.AddParameter("id", doc.id);
            myRequest.AddParameter("type", doc.type);
            myRequest.AddParameter("subtype", doc.subtype);

            myRequest.AddParameter("subtotal", doc.Subtotal);
            myRequest.AddParameter("neto", doc.Neto);
            myRequest.AddParameter("tax", doc.Impuestos);
            myRequest.AddParameter("total", doc.Total);

            myRequest.AddParameter("sellercode", doc.sellercode);
            myRequest.AddParameter("sellername", doc.sellername);
            // The discount type, discount amount and percentage are sent as three separate fields
            // taken straight from the document.
            myRequest.AddParameter("discountType", doc.tipoDescuento);
            myRequest.AddParameter("discounts", doc.Descuento);
            myRequest.AddParameter("porc", doc.Porcentaje);
            myRequest.AddParameter("ot", doc.ot);
            myRequest.AddParameter("idref", doc.idref);


            myRequest.AddParameter("customerCode", doc.customerCode);
            myRequest.AddParameter("customerName", doc.customerName);
            myRequest.AddParameter("customerCity", doc.customerCity);
            myRequest.AddParameter("customerCounty", doc.customerCounty);
            myRequest.AddParameter("customerAddress", doc.customerAddress);
            myRequest.AddParameter("customerActivity", doc.customerActivity);
            myRequest.AddParameter("customerContact", doc.customerContact);
            myRequest.AddParameter("customerEmail", doc.customerEmail);
            myRequest.AddParameter("customerPhone", doc.customerPhone);
            myRequest.AddParameter("customerCellphone", doc.customerCellphone);

            myRequest.AddParameter("comment", doc.comment);

            // Each line object carries its pricing twice: the raw price with its discount, and a
            // derived finalprice.
            var lineas = new JsonArray();
            foreach (var lin in doc.Lineas) {
                Dictionary<String, Object> dict = new Dictionary<string, object>();
                dict.Add("lineNo", lin.LineNo);
                dict.Add("code", lin.Code);
                // The description is passed through fixCadena, so any '&' reaches the server as
                // '-'. A null description throws here and nothing is sent.
                dict.Add("description", fixCadena(lin.Description));
                dict.Add("price", lin.Price);
                dict.Add("total", lin.Total);
                dict.Add("quantity", lin.Qty);
                dict.Add("porc", lin.descuentoPorcentaje);
                dict.Add("discount", lin.descuentoValor);
                // finalprice is the unit price minus the line's discount value: a price of 1000
                // with a discount of 150 gives 850.
                dict.Add("finalprice", (lin.Price - lin.descuentoValor));
                dict.Add("salePrice", lin.salePrice);
                JsonObject jo = new JsonObject();
                foreach (var k in dict) {
                    jo.Add(k);
                }
                lineas.Add(jo);
            }
            Console.WriteLine("porc: " + doc.Descuento);
            myRequest.AddParameter("lines", lineas.ToString());

            // The response is also printed to the console below before it is returned.
            var resp = client.Execute(myRequest);


            Cursor.Current = Cursors.Default;

            Console.WriteLine(resp.Content);
            return resp.Content;
        }
        #endregion

        #region AgregarRetiro
        public string AgregarRetiro(double monto, string caja, string store, string user, string pass) {
            // Unlike the other calls, this resource is a query string on the base URL rather than
            // a path, and the body is built by hand. Each value is URL-encoded, so an '&' or '=' in a
            // password or field cannot split the body. No wait cursor is set here.
            var myRequest = new RestRequest("?action=agregarRetiro", Method.POST);
            myRequest.AddHeader("Authorization", token);
            // RestSharp uses the name of a RequestBody parameter as its content type, which is why
            // the hand-built body below is added under this same form-urlencoded name.
            myRequest.AddHeader("content-type", "application/x-www-form-urlencoded");
            // The number is written with a dot whatever the culture: 1.5 is sent as "1.5".
            myRequest.AddParameter("application/x-www-form-urlencoded", "caja=" + Uri.EscapeDataString(caja) + "&user=" + Uri.EscapeDataString(user) + "&pass=" + Uri.EscapeDataString(pass) + "&store=" + Uri.EscapeDataString(store) + "&monto=" + monto.ToString(System.Globalization.CultureInfo.InvariantCulture), ParameterType.RequestBody);

            // The body is returned as it came, with no cursor change around the call.
            var resp = client.Execute(myRequest);
            return resp.Content;
        }
        #endregion

        #region err
        /// <summary>
        /// Shows a modal error dialog with an OK button and returns whether its result was OK.
        /// </summary>
        public bool err(string msg) {
            return MessageBox.Show(msg, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK;
        }
        #endregion

        #region guardarProducto
        /// <summary>
        /// Saves a product. The scalar fields go as form fields, the price table goes as a "prices"
        /// JSON array, and the related products go as a "relateds" JSON array.
        /// </summary>
        public string guardarProducto(string code, string description, string price, string descriptionweb, string priceweb, string linea, string grupo, string subgrupo, string ubicas, string provider, string enableSales, string enableWeb, string grupoweb, string image, DataTable precios, DataTable relacionados, string packageQuantity) {
            Cursor.Current = Cursors.WaitCursor;
            // The location list is logged to the console and then sent unchanged in the "ubicas"
            // field.
            Console.WriteLine("API::/product/save - ubicas: " + ubicas);
            var myRequest = new RestRequest("/product/save", RestSharp.Method.POST);
            myRequest.AddHeader("Authorization", token);

            myRequest.AddParameter("subgroup", subgrupo);
            myRequest.AddParameter("group", grupo);
            myRequest.AddParameter("line", linea);
            myRequest.AddParameter("price", price);
            myRequest.AddParameter("description", description);
            myRequest.AddParameter("priceweb", priceweb);
            myRequest.AddParameter("descriptionweb", descriptionweb);
            myRequest.AddParameter("code", code);
            myRequest.AddParameter("ubicas", ubicas);
            myRequest.AddParameter("provider", provider);
            myRequest.AddParameter("enableWeb", enableSales);
            myRequest.AddParameter("enableSales", enableWeb);
            myRequest.AddParameter("grupoWeb", grupoweb);
            myRequest.AddParameter("image", image);
            myRequest.AddParameter("packageQuantity", packageQuantity);

            // Price rows are read by position: column 0 is the type, 1 the quantity and 2 the
            // price, each turned into a string. A row of "mayor", 10, 900 becomes
            // {"type":"mayor","qty":"10","price":"900"}, and a DBNull cell becomes an empty
            // string.
            var preciosArray = new JsonArray();
            // An empty table still sends [], since the array is serialised whether or not it was
            // filled. A null table throws on Rows before the request goes out.
            if (precios.Rows.Count > 0) {
                foreach (DataRow r in precios.Rows) {
                    JsonObject jo = new JsonObject();
                    jo.Add("type", r[0].ToString());
                    jo.Add("qty", r[1].ToString());
                    jo.Add("price", r[2].ToString());
                    preciosArray.Add(jo);
                }
            }
            myRequest.AddParameter("prices", preciosArray.ToString());

            // Only column 0 of each related row is read, giving objects such as
            // {"product_code":"A1"}.
            var relacionadosArray = new JsonArray();
            if (relacionados.Rows.Count > 0) {
                foreach (DataRow r in relacionados.Rows) {
                    JsonObject jo = new JsonObject();
                    jo.Add("product_code", r[0].ToString());
                    relacionadosArray.Add(jo);
                }
            }
            myRequest.AddParameter("relateds", relacionadosArray.ToString());

            Console.WriteLine(myRequest.ToString());
            Console.WriteLine("OK");
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region validarRut
        /// <summary>
        /// Checks a RUT-style identifier with a modulo 11 check digit. Dots, dashes and underscores
        /// are ignored, and the last character is the check digit.
        /// </summary>
        public bool validarRut(string rut) {
            bool validacion = false;
            // The length test runs before any separators are removed, so inputs of four characters
            // or fewer, such as "1-9", are rejected. A null argument throws here, outside the try
            // block.
            if (rut.Length < 5)
                return false;
            try {
                // Upper-casing lets a lower-case 'k' check digit match the 'K' computed below.
                rut = rut.ToUpper();
                rut = rut.Replace("_", "");
                rut = rut.Replace(".", "");
                rut = rut.Replace("-", "");
                // Everything before the last character must parse as an int. Letters, or a body
                // above 2147483647, throw, and the catch turns that into false.
                int rutAux = int.Parse(rut.Substring(0, rut.Length - 1));

                char dv = char.Parse(rut.Substring(rut.Length - 1, 1));

                // Digits are taken from right to left with weights 9, 8, 7, 6, 5, 4, then 9 again.
                // s starts at 1 and is reduced modulo 11 at each step.
                int m = 0, s = 1;
                for (; rutAux != 0; rutAux /= 10) {
                    // For "12.345.678-5" the body 12345678 gives s = 7, 8, 6, 3, 1, 2, 9 and
                    // finally 6.
                    s = (s + rutAux % 10 * (9 - m++ % 6)) % 11;
                }
                // A final s of 1 to 10 maps to the characters '0' to '9' (s + 47), and s of 0 maps
                // to 'K' (75). In the example, s = 6 gives '5', which matches, so the RUT is
                // accepted.
                if (dv == (char)(s != 0 ? s + 47 : 75)) {
                    validacion = true;
                }

            }
            catch (Exception) { }
            // False unless the digit matched; any parse failure also lands here as false.
            return validacion;
        }
        #endregion

        #region consultarLineas
        /// <summary>
        /// Product line list for the classification fields of guardarProducto.
        /// </summary>
        public string consultarLineas() {
            Console.WriteLine("consultarLineas::");
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/lines", RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarGrupos
        /// <summary>
        /// Product group list, fetched like the lines.
        /// </summary>
        public string consultarGrupos() {
            Console.WriteLine("consultarGrupos::");
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/groups", RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarSubgrupos
        /// <summary>
        /// Product subgroup list, fetched like the lines and groups.
        /// </summary>
        public string consultarSubgrupos() {
            Console.WriteLine("consultarSubgrupos::");
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/subgroups", RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region scrapImage
        /// <summary>
        /// Asks the server for an image of a product from the selected provider, with both values
        /// placed unescaped in the query string.
        /// </summary>
        public string scrapImage(string code, string provider) {
            Console.WriteLine("scrapImage:: /scrap-image?code=" + code + "&selectedProvider=" + provider);
            Cursor.Current = Cursors.WaitCursor;
            IRestRequest myRequest = new RestRequest("/scrap-image?code=" + code + "&selectedProvider=" + provider, RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region consultarProximoArticulo
        /// <summary>
        /// Asks the server for the next product code to use, with no input.
        /// </summary>
        public string consultarProximoArticulo() {
            Console.WriteLine("consultarProximoArticulo::");
            Cursor.Current = Cursors.WaitCursor;
            var myRequest = new RestRequest("/product-newcode", RestSharp.Method.GET);
            myRequest.AddHeader("Authorization", token);
            var resp = client.Execute(myRequest);
            Cursor.Current = Cursors.Default;
            return resp.Content;
        }
        #endregion

        #region uploadPhote
        /// <summary>
        /// Uploads one image file as multipart form data under the field "upload" with file name
        /// "upload.jpg", whatever the file's real name. The call blocks on .Result until the
        /// response body has been read.
        /// </summary>
        public string uploadPhoto(string path) {
            // The client and the form are released also when the upload fails.
            using (HttpClient httpClient = new HttpClient())
            using (MultipartFormDataContent form = new MultipartFormDataContent())
            {
                byte[] FileByteArray = ImageFileToByteArray(path);

                form.Add(new ByteArrayContent(FileByteArray, 0, FileByteArray.Length), "upload", "upload.jpg");
                // AuthenticationHeaderValue is built with the token as its scheme and no
                // parameter, so the header value is the bare token, the same form the RestSharp
                // calls send.
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(token);
                HttpResponseMessage response = httpClient.PostAsync(ServiceUrl + "/upload-file", form).Result;
                return response.Content.ReadAsStringAsync().Result;
            }
        }

        /// <summary>
        /// Reads a whole file into one array sized to the file length. A missing file throws from
        /// OpenRead before any upload starts.
        /// </summary>
        private byte[] ImageFileToByteArray(string fullFilePath) {
            FileStream fs = File.OpenRead(fullFilePath);
            byte[] bytes = new byte[fs.Length];
            fs.Read(bytes, 0, Convert.ToInt32(fs.Length));
            fs.Close();
            return bytes;
        }
        #endregion

        #region fixCadena
        /// <summary>
        /// Replaces every '&amp;' with '-': "tornillo &amp; tuerca" becomes "tornillo - tuerca".
        /// Throws on null.
        /// </summary>
        public string fixCadena(string cadena) {
            return cadena.Replace("&", "-");
        }

        #endregion

        #region Logging.
        /// <summary>
        /// Writes a request and its response to the console twice. The first pass prints readable
        /// anonymous objects that include the built URI and the error message. The second prints
        /// the parameter values as JSON and the body as a JSON string.
        /// </summary>
        private void LogRequest(IRestRequest request, IRestResponse response) {
            var requestToLog = new {
                resource = request.Resource,
                // Parameters are custom anonymous objects in order to have the parameter type as a nice string
                // otherwise it will just show the enum value
                parameters = request.Parameters.Select(parameter => new {
                    name = parameter.Name,
                    value = parameter.Value,
                    type = parameter.Type.ToString()
                }),
                // ToString() here to have the method as a nice string otherwise it will just show the enum value
                method = request.Method.ToString(),
                // This will generate the actual Uri used in the request
                uri = client.BuildUri(request),
            };

            var responseToLog = new {
                statusCode = response.StatusCode,
                content = response.Content,
                headers = response.Headers,
                // The Uri that actually responded (could be different from the requestUri if a redirection occurred)
                responseUri = response.ResponseUri,
                errorMessage = response.ErrorMessage,
            };

            Console.WriteLine(requestToLog.ToString());
            Console.WriteLine(responseToLog.ToString());

            // Parameters named "Accept" are skipped. Two parameters with the same name would make
            // the second Add throw, since the object is keyed by name.
            JsonObject jo = new JsonObject();
            foreach (var param in request.Parameters) {
                if (!param.Name.Equals("Accept")) {
                    jo.Add(param.Name, param.Value);
                }
            }

            Console.WriteLine(request.Resource);
            Console.WriteLine($"{JsonConvert.SerializeObject(jo)}");
            // Serialising the content string produces a quoted, escaped JSON string rather than
            // the parsed body.
            Console.WriteLine($"{JsonConvert.SerializeObject(response.Content)}");

        }
        #endregion
    }
}
