/*
 * Runs a point-of-sale screen that builds a quote or sale document, sends it to a remote service
 * after every change, takes payment and prints ESC/POS receipts as raw bytes. A typed code goes
 * through productAdd, which loads a quotation, attaches a work order or a return, or looks up a
 * product. rebuild then recalculates the shared Documento, refills the grid and calls save.
 * Closing a sale runs saveAndPrint, then closeDocument, which shows the payment dialog, stores the
 * fiscal reply and payments in public fields, and prints copies built by ImprimirVista. Grid rows
 * must stay in document line order, because several handlers pass a row index to the document as a
 * line index.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections;
using Microsoft.Win32;
using System.Globalization;

namespace POS
{
    /// <summary>
    /// Form built around the single Documento held in documento. Every editing path ends in
    /// rebuild, which saves the document again, and a successful close ends in reset, which starts
    /// an empty document with the default customer.
    /// </summary>
    public class Cotizador : Form
    {
        /// <summary>
        /// Backing table of the cart grid. rebuild clears it and refills it from documento's lines
        /// in order, so after each rebuild row n of the grid is line n of the document.
        /// </summary>
        private DataTable dt = new DataTable();

        /// <summary>
        /// Gateway for every remote call. Each call returns JSON text, and a reply that carries an
        /// "error" key is treated as a failure whose message is shown through err.
        /// </summary>
        private Api service = new Api();
        /// <summary>
        /// The document on screen. renderDocument replaces it with a new object, reset clears it in
        /// place, and save, ImprimirVista and the grid handlers all read it.
        /// </summary>
        private Documento documento = new Documento();
        /// <summary>
        /// Nonzero while save or saveAndPrint is running. While it is set, KeyEvent and
        /// Cotizador_KeyDown return at once, so a key cannot start a second action during a service
        /// call.
        /// </summary>
        private int lockKeys = 0;


        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox btnLogo;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox product_code;
        private System.Windows.Forms.DataGridView cart;
        private System.Windows.Forms.TextBox product_qty;
        private System.Windows.Forms.Label totalPagar;
        private Label label5;
        private Label label4;
        private Label label3;
        /// <summary>
        /// Backing tables of the inventory and price side grids. infoLinea clears them and refills
        /// them for the cart line that is selected.
        /// </summary>
        private DataTable dtInventario = new DataTable();
        private DataTable dtPrecios = new DataTable();
        /// <summary>
        /// Seller list passed to the constructor. Each entry needs "username" and "name", and
        /// Cotizador_Load makes the first entry the default seller.
        /// </summary>
        private JArray vendedores = new JArray();
        /// <summary>
        /// Seller of the document on screen. renderDocument overwrites this pair with the loaded
        /// document's seller.
        /// </summary>
        private string sellercode = "";
        private string sellername = "";
        /// <summary>
        /// Seller chosen at this terminal. This pair is not changed by renderDocument. reset shows
        /// it again, and save writes it onto the document when RolID is 1.
        /// </summary>
        private string auxsellercode = "";
        private string auxsellername = "";
        private PictureBox btnOT;
        private PictureBox btnBack;
        private Label labelFolio;
        /// <summary>
        /// Fiscal reply of the last successful close, set by closeDocument before any printing.
        /// ImprimirVista prints fiscal_num under the title, and RenderTimbre decodes fiscal_base64
        /// into the stamp image and names the saved file after fiscal_num.
        /// </summary>
        public string fiscal_num = "";
        public string fiscal_base64 = "";
        public int fiscal_code = 0;
        /// <summary>
        /// Payment split entered in the Pagar dialog at the last close. ImprimirVista lists each
        /// amount above zero under MEDIOS DE PAGO, and prints the card and check number fields next
        /// to those amounts.
        /// </summary>
        public double pagar_efectivo = 0;
        public double pagar_cheque = 0;
        public double pagar_tarjeta = 0;
        public double pagar_credito = 0;
        public double pagar_transferencia = 0;
        public string pagar_cheque_num = "";
        public string pagar_tarjeta_num = "";
        private PictureBox btnNext;
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Role of the user. Role 1 picks sellers and prints quotations; role 5 applies discounts,
        /// needs supervisor approval for large ones and takes payment; any other role only saves
        /// when closing.
        /// </summary>
        private int RolID = 0;
        private Label labelVendedor;
        private PictureBox btnUser;
        private PictureBox btnNew;
        private Label label1;
        private PictureBox btnSearch;
        private PictureBox btnCliente;
        private Label label2;
        private PictureBox btnProductos;
        private Label label6;
        private Label labelSubtype;
        private Label labelCustomerName;
        private Label labelCustomerCode;
        private Label labelDelete;
        /// <summary>
        /// Permission ids read as strings. Cotizador_Load unlocks the price column only when "28"
        /// is among them.
        /// </summary>
        private JArray permisos = new JArray();
        private PictureBox btnDescuento;
        private Label labelPorcentaje;
        private Label labelDescuento;
        private Label label10;
        private Label totalLineas;
        private Label totalPagarEfectivo;
        private Label label12;
        private Label niputEmbalaje;
        private Label label8;
        private Label label7;
        private Label labelEmitida;
        private Label labelOT;
        private PictureBox btnPrinter;
        private PictureBox btnPagarManual;
        private DataGridView boxPrecios;
        private DataGridView boxInventario;
        private Label textoInfoCodigo;
        private Label label9;
        private TextBox folio_manual;
        private GroupBox boxMovimientos;
        private Button btnNuevoRetiro;
        private Button btnNuevoIngreso;
        private GroupBox supervisorBox;
        private Button supervisorSalir;
        private Button supervisorBtn;
        private TextBox supervisorCode;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stores the seller list, the role and the permissions after the controls are built.
        /// Cotizador_Load reads all three, and it only runs once the form is shown, after this
        /// constructor has finished.
        /// </summary>
        public Cotizador(JArray vendedores, int RolID, JArray permisos)
        {
            InitializeComponent();
            this.vendedores = vendedores;
            this.permisos = permisos;
            this.RolID = RolID;

        }

        #region UI
        /// <summary>
        /// Sets a document-wide percentage through Documento, then rebuilds, which recalculates,
        /// refreshes the grid and saves.
        /// </summary>
        public void changeDescuento(double porcentage)
        {
            documento.changePorcentage(porcentage);
            rebuild();
        }

        /// <summary>
        /// Binds the three grids to their tables and turns sorting off so grid rows keep document
        /// order. It then applies the price permission, picks the default seller, adjusts the
        /// screen for the role, and ends with reset so the screen opens on an empty document.
        /// </summary>
        private void Cotizador_Load(object sender, EventArgs e)
        {
            // KeyPreview lets the form see each key before the focused control does. The shortcuts
            // in KeyEvent therefore work while the cursor is in the code box, and that includes
            // Space.
            this.KeyPreview = true;
            this.KeyUp += new KeyEventHandler(KeyEvent);

            this.dtInventario.Columns.Add("Bodega", System.Type.GetType("System.String"));
            this.dtInventario.Columns.Add("Cant.", System.Type.GetType("System.Double"));
            

            this.boxInventario.DataSource = dtInventario;

            this.boxInventario.Columns[0].Width = 75;
            this.boxInventario.Columns[1].Width = 50;

            this.boxInventario.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.boxInventario.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;


            this.boxInventario.ReadOnly = true;
            this.boxInventario.RowHeadersVisible = false;
            this.boxInventario.AllowUserToOrderColumns = false;
            this.boxInventario.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.boxInventario.AllowUserToResizeRows = false;
            this.boxInventario.AllowUserToResizeColumns = false;
            this.boxInventario.AllowUserToAddRows = false;
            this.boxInventario.AllowUserToDeleteRows = false;
            this.boxInventario.MultiSelect = false;



            this.dtPrecios.Columns.Add("Tipo", System.Type.GetType("System.String"));
            this.dtPrecios.Columns.Add("Cant.", System.Type.GetType("System.String"));
            this.dtPrecios.Columns.Add("Precio", System.Type.GetType("System.Double"));

            this.boxPrecios.DataSource = dtPrecios;

            this.boxPrecios.Columns[0].Width = 80;
            this.boxPrecios.Columns[1].Width = 50;
            this.boxPrecios.Columns[2].Width = 50;

            this.boxPrecios.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.boxPrecios.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.boxPrecios.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;


            this.boxPrecios.ReadOnly = true;
            this.boxPrecios.RowHeadersVisible = false;
            this.boxPrecios.AllowUserToOrderColumns = false;
            this.boxPrecios.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.boxPrecios.AllowUserToResizeRows = false;
            this.boxPrecios.AllowUserToResizeColumns = false;
            this.boxPrecios.AllowUserToAddRows = false;
            this.boxPrecios.AllowUserToDeleteRows = false;
            this.boxPrecios.MultiSelect = false;


            // Cart columns in the order that later code indexes them: 0 code, 1 quantity, 2
            // description, 3 unit price, 4 discount percent, 5 discount amount, 6 line total.
            dt.Columns.Add("Código", System.Type.GetType("System.String"));
            dt.Columns.Add("Cant.", System.Type.GetType("System.Double"));
            dt.Columns.Add("Descripción", System.Type.GetType("System.String"));
            dt.Columns.Add("Precio Venta", System.Type.GetType("System.Double"));
            dt.Columns.Add("% Desc", System.Type.GetType("System.Double"));
            dt.Columns.Add("Desc", System.Type.GetType("System.Int32"));
            dt.Columns.Add("Precio Total", System.Type.GetType("System.Double"));
            cart.DataSource = dt;

            

            cart.Columns[0].Width = 75;
            cart.Columns[1].Width = 50;
            cart.Columns[2].Width = 220;
            cart.Columns[3].Width = 80;
            cart.Columns[4].Width = 60;
            cart.Columns[5].Width = 70;
            cart.Columns[6].Width = 80;

            // Sorting stays off on every cart column. cart_CellEndEdit, getMarkRow and infoLinea
            // pass a grid row index straight to the document as a line index, which only holds
            // while rows keep document order.
            cart.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            cart.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            cart.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            cart.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            cart.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            cart.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
            cart.Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;

            // The grid is editable, but only the quantity column stays open, plus the price column
            // when permission 28 is present; the other columns are set read-only below.
            cart.ReadOnly = false;
            cart.Columns[0].ReadOnly = true;
            cart.Columns[1].ReadOnly = false;
            cart.Columns[2].ReadOnly = true;

            int dtEDITOR = 0;
            foreach (JToken j in this.permisos)
            {
                string permiso = (string)j;

                Console.WriteLine("permiso: "+ permiso);
                // Permission ids are compared as text, so the id has to convert to exactly "28" to
                // unlock price editing.
                if (permiso.Equals("28"))
                {
                    dtEDITOR = 1;
                }

            }

            // bloquear la columna de precio en caso de no tener permisos de "DT EDITOR"

            if (dtEDITOR == 1)
            {
                cart.Columns[3].ReadOnly = false;
            }
            else
            {
                cart.Columns[3].ReadOnly = true;
            }
              
            

            



            cart.Columns[4].ReadOnly = true;
            cart.Columns[5].ReadOnly = true;
            cart.Columns[6].ReadOnly = true;



            cart.RowHeadersVisible = false;
            cart.AllowUserToOrderColumns = false;
            cart.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            cart.AllowUserToResizeRows = false;
            cart.AllowUserToResizeColumns = false;
            cart.AllowUserToAddRows = false;
            cart.AllowUserToDeleteRows = false;
            cart.MultiSelect = false;

            product_code.Select();

            // Only the first seller in the list is used: it becomes both the document seller and
            // the terminal seller. If the list is empty, all four fields stay empty strings.
            foreach (JToken v in this.vendedores)
            {
                this.sellercode = v["username"].ToString();
                this.sellername = v["name"].ToString();
                this.auxsellercode = v["username"].ToString();
                this.auxsellername = v["name"].ToString();
                labelVendedor.Text = this.sellername;
                break;
            }

            // A role 1 user is asked to pick a seller at once, and role 5 gets the cash movement
            // buttons.
            if (this.RolID == 1)
            {
                BtnUser_Click(btnUser, null);
            }

            if (this.RolID == 5)
            {
                this.boxMovimientos.Visible = true;
            }

            // reset runs last because it needs auxsellername and the grid columns that were set up
            // above.
            reset();
         
        }


        /// <summary>
        /// Application.Exit asks each open form to close, so Cotizador_FormClosing still gets to
        /// ask for confirmation.
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            // Quit the application.
            Application.Exit();
        } // End BtnClose_Click.



        /// <summary>
        /// Asks the service for the document that follows the current folio. A label that does not
        /// parse, such as the "-----" shown after reset, starts from 0; for example folio "120"
        /// asks for 121 with "NEXT". The last flag is true only for role 5. Any error reply is
        /// shown as "Ultimo folio" instead of the service's text.
        /// </summary>
        private void buscarAdelante()
        {
            int actual;

            try
            {
                actual = int.Parse(labelFolio.Text) + 1;
            }
            catch
            {
                actual = 0;
            }

            JObject data = (JObject)JsonConvert.DeserializeObject(this.service.consultarCotizacion(actual, "NEXT", (this.RolID == 5)));

            if (data.ContainsKey("error"))
            {
                this.service.err("Ultimo folio");
                return;
            }

            renderDocument(data);

        }

        /// <summary>
        /// Works like buscarAdelante but uses "BACK" and the folio minus one, so "120" asks for
        /// 119. Here the service's own error text is shown.
        /// </summary>
        private void buscarAtras()
        {
            int actual;

            try
            {
                actual = int.Parse(labelFolio.Text) - 1;
            }
            catch
            {
                actual = 0;
            }

            JObject data = (JObject)JsonConvert.DeserializeObject(this.service.consultarCotizacion(actual, "BACK", (this.RolID == 5)));

            if (data.ContainsKey("error"))
            {
                this.service.err(data["error"].ToString());
                return;
            }

            renderDocument(data);

        }

        /// <summary>
        /// Rebuilds documento from a service reply: the header numbers, the customer data, and one
        /// Linea per entry in "lines". The screen then follows the closed flag, the work order and
        /// the subtype, and rebuild recalculates the loaded document at the end.
        /// </summary>
        private void renderDocument(JObject data)
        {

            this.documento = new Documento();

            // Each key read with ToString or Value must exist in the reply. A missing key makes
            // the indexer return null, and the call made on that null throws.
            this.documento.folio = data["folio"].ToString();
            this.documento.sellercode = data["sellercode"].ToString();
            this.documento.sellername = data["sellername"].ToString();
            this.documento.type = data["type"].Value<int>();
            this.documento.subtype = data["subtype"].Value<int>();
            this.documento.print1 = data["print1"].Value<int>();
            // Money amounts are read as whole numbers; only the two percentages are read as
            // doubles.
            this.documento.Subtotal = data["subtotal"].Value<int>();
            this.documento.Descuento = data["discounts"].Value<int>();
            this.documento.Porcentaje = data["porc"].Value<double>();
            this.documento.tipoDescuento = data["discountType"].Value<int>();

            this.documento.Total = data["total"].Value<int>();
            this.documento.Impuestos = data["tax"].Value<int>();
            this.documento.Neto = data["neto"].Value<int>();
            this.documento.id = data["id"].ToString();

            this.documento.Lineas.Clear();

            labelFolio.Text = this.documento.folio;
            labelVendedor.Text = data["sellername"].ToString();
            sellername = data["sellername"].ToString();
            sellercode = data["sellercode"].ToString();
            this.documento.customerCode = data["customerCode"].ToString();
            this.documento.customerName = data["customerName"].ToString();
            this.documento.customerAddress = data["customerAddress"].ToString();
            this.documento.customerCounty = data["customerCounty"].ToString();
            this.documento.customerCity = data["customerCity"].ToString();
            this.documento.customerEmail = data["customerEmail"].ToString();
            this.documento.customerPhone = data["customerPhone"].ToString();
            this.documento.customerCellphone = data["customerCellphone"].ToString();
            this.documento.customerActivity = data["customerActivity"].ToString();
            this.documento.customerContact = data["customerContact"].ToString();
            this.documento.closed = data["closed"].Value<int>();
            this.documento.ot = data["ot"].Value<int>();
            // bestprice becomes true only when the reply's value reads exactly "1".
            this.documento.bestprice = data["bestprice"].ToString().Equals("1");

            labelCustomerCode.Text = this.documento.customerCode;
            labelCustomerName.Text = this.documento.customerName;

            // lines is parsed from its text form, so the reply may carry either an array or a JSON
            // string that holds one. The nested lists below are read the same way.
            JArray lines = JArray.Parse(data["lines"].ToString());
            int lineaNo = 0;
            foreach (JToken t in lines)
            {

                JObject r = (JObject)t;

                Linea linea = new Linea();
                linea.Qty = r["quantity"].Value<int>();
                linea.Code = r["code"].ToString();
                linea.Description = r["description"].ToString();
                linea.Total = r["total"].Value<int>();
                linea.Price = r["price"].Value<int>();
                linea.descuentoValor = r["discount"].Value<int>();
                linea.descuentoPorcentaje = r["porc"].Value<double>();
                // LineNo counts up from 0 in reply order, which matches the row each line gets in
                // the grid.
                linea.LineNo = lineaNo;
                linea.currentStock = r["stock"].Value<int>();
                linea.parentCode = r["parent_code"].ToString();
                linea.Embalaje = r["packageQuantity"].Value<int>();
                linea.forcedQty = 1;

                // All four nested lists are optional. The numbers in prices and inventory go
                // through double.Parse with the current culture.
                if (r["prices"] != null)
                {
                    JArray prices = (JArray)JsonConvert.DeserializeObject(r["prices"].ToString());
                    foreach (JToken t2 in prices)
                    {
                        linea.addPrice(double.Parse(t2["qty"].ToString()), double.Parse(t2["price"].ToString()));
                    }
                }

                if (r["inventory"] != null)
                {

                    JArray inventory = (JArray)JsonConvert.DeserializeObject(r["inventory"].ToString());
                    



                    foreach (JToken t2 in inventory)
                    {
                        linea.addInventory(t2["code"].ToString(), t2["name"].ToString(), double.Parse(t2["qty"].ToString()));
                    }
                }

                if (r["barcodes"] != null)
                {
                    JArray barcodes = (JArray)JsonConvert.DeserializeObject(r["barcodes"].ToString());
                    foreach (JToken t2 in barcodes)
                    {
                        linea.addBarcode(t2["barcode"].ToString());
                    }
                }

                if (r["alias"] != null)
                {
                    JArray alias = (JArray)JsonConvert.DeserializeObject(r["alias"].ToString());
                    foreach (JToken t2 in alias)
                    {
                        linea.addAlias(t2["alias"].ToString());
                    }
                }

                this.documento.addLinea(linea);
                lineaNo++;
            }

            product_code.Text = "";
            product_qty.Text = "";

            // A closed document keeps its lines, but its quantity column becomes read-only and the
            // manual folio box is disabled. productAdd and KeyEvent also check documento.closed
            // before allowing changes.
            if (this.documento.closed == 1)
            {
                labelEmitida.Visible = true;
                cart.Columns[1].ReadOnly = true;
                folio_manual.Enabled = false;
                product_code.Select();

            }
            else
            {
                labelEmitida.Visible = false;
                cart.Columns[1].ReadOnly = false;
                folio_manual.Enabled = true;
                product_code.Select();
            }

            Console.WriteLine("Console Log OT: " + this.documento.ot);


            // The manual folio box is hidden and emptied first. Only the manual receipt subtype
            // below shows it again, filled with the stored fiscal_num.
            folio_manual.Visible = false;
            folio_manual.Text = "";

            // For example, ot 42 shows as OT000042. When ot is 0 the label is left as it is here,
            // and rebuild hides it.
            if (this.documento.ot > 0)
            {
                labelOT.Visible = true;
                labelOT.Text = "OT" + this.documento.ot.ToString().PadLeft(6, '0');
            }

            

            // Subtypes 4, 3 and 5 get their own labels. Any other value keeps whatever label text
            // was already on screen.
            if (this.documento.subtype == 4)
            {
                this.documento.subtype = 4;
                labelSubtype.Text = "FACTURA";
            }
            if (this.documento.subtype == 3)
            {
                this.documento.subtype = 3;
                labelSubtype.Text = "BOLETA ELECT";
            }
            if (this.documento.subtype == 5)
            {
                this.documento.subtype = 5;
                labelSubtype.Text = "BOLETA MANUAL";
                folio_manual.Visible = true;
                folio_manual.Text = data["fiscal_num"].ToString();
            }

            // rebuild ends in save, so a loaded document is sent back to the service at once. For
            // role 1 that save also puts the terminal's seller on the document.
            rebuild();

        }

        /// <summary>
        /// Shortcut keys for the whole form, handled when the key is released. Space closes the
        /// sale through saveAndPrint unless the document is closed. F3, F4, F5, F7, F9, F10 and F12
        /// run the same handlers as their buttons. Delete turns on delete mode, and Escape turns it
        /// off and hides the supervisor panel.
        /// </summary>
        private void KeyEvent(object sender, KeyEventArgs e)
        {

            if (lockKeys != 0)
            {
                return;
            }

            if (e.KeyCode == Keys.Space)
            {
                if (documento.closed != 0)
                {
                    return;
                }
                saveAndPrint();
            }
            else if (e.KeyCode == Keys.F3)
            {
                BtnSearch_Click(btnSearch, null);
            }
            else if (e.KeyCode == Keys.F5)
            {
                PictureBox2_Click(btnNew, null);
            }
            else if (e.KeyCode == Keys.F7)
            {
                BtnProductos_Click(btnProductos, null);
            }
            else if (e.KeyCode == Keys.F9)
            {
                PictureBox1_Click_1(btnCliente, null);
            }
            else if (e.KeyCode == Keys.F10)
            {
                BtnConfig_Click(btnOT, null);
            }
            else if (e.KeyCode == Keys.F12)
            {
                BtnUser_Click(btnUser, null);
            }
            else if (e.KeyCode == Keys.F4)
            {
                PictureBox1_Click_2(btnDescuento, null);
            }

            else if (e.KeyCode == Keys.Delete)
            {
                // Delete mode is only a visible label. While it shows, the next Enter in the code
                // or quantity box removes the line with that code instead of adding one.
                if (this.documento.closed == 0)
                {
                    labelDelete.Visible = true;
                    product_code.Select();
                    product_code.Focus();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                labelDelete.Visible = false;
                this.supervisorBox.Visible = false;
            }

        }

        #endregion UI




        /// <summary>
        /// Sends documento to the service as type 1 and takes the folio and id from the reply. With
        /// no lines it only updates the line count and returns false without calling the service.
        /// An error reply is shown, the folio and id stay as they were, and the method still
        /// returns true.
        /// </summary>
        public bool save()
        {



            totalLineas.Text = "Total Lineas: " + this.documento.getLineas().Count;

            if (this.documento.getLineas().Count == 0)
            {
                return false;
            }

            // lockKeys is set only after the empty check, so the early return leaves it unchanged.
            lockKeys = 1;

            // For role 1, the document always carries the terminal seller when saved, whatever
            // seller a loaded document had.
            if (RolID == 1)
            {
                this.documento.sellercode = this.auxsellercode;
                this.documento.sellername = this.auxsellername;
            }

            JObject header;

            try
            {
                // Every save marks the document as type 1, whatever type a loaded document had.
                this.documento.type = 1;

                header = (JObject)JsonConvert.DeserializeObject(this.service.guardarDocumento(this.documento));


                if (header.ContainsKey("error"))
                {
                    service.err(header["error"].ToString());
                }
                else
                {
                    this.documento.folio = header["folio"].ToString();
                    this.documento.id = header["id"].ToString();
                    labelFolio.Text = header["folio"].ToString();
                }
            }
            // A failed call unlocks the keys; a document with a folio shows why and is not saved.
            catch (Exception e) { lockKeys = 0; if (documento.folio.Length == 0) { throw new Exception(e.Message); } service.err(e.Message); return false; }

            lockKeys = 0;



            return true;
        }

        private void Product_code_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only digits and control keys such as Backspace can be typed into the quantity box, so it
        /// never gets a sign or a decimal point from the keyboard. With MaxLength 5, the largest
        /// typed quantity is 99999.
        /// </summary>
        private void Product_qty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enter in the quantity box acts on the code box's text exactly as Product_code_KeyUp
        /// does. The user can therefore type the quantity last and confirm from that box.
        /// </summary>
        private void Product_qty_KeyUp(object sender, KeyEventArgs e)
        {
            if ((product_code.Text.Trim().Length > 0) && e.KeyCode == Keys.Return)
            {
                if (this.labelDelete.Visible)
                {
                    productDelete(product_code.Text);
                    

                }
                else {
                    productAdd(product_code.Text);
                }
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Removes the line with a matching code through Documento.delLinea. On success it empties
        /// the code box, clears the side grids, turns off delete mode and rebuilds, which also
        /// saves. If no line matches, delete mode stays on.
        /// </summary>
        public void productDelete(string code)
        {

            if (!documento.delLinea(code))
            {
                service.err("Producto no encontrado");
            }
            else
            {
                product_code.Text = "";
                infoLinea(-1);

                this.labelDelete.Visible = false;
                rebuild();
            }


        }
        /// <summary>
        /// Handles one entry from the code box. An 8-character code may be a work order (OT plus
        /// digits), a return (DV plus six characters) or a numeric quotation folio to load. Any
        /// other code, and a numeric folio the service does not find, is looked up as a product and
        /// added with the quantity from the quantity box.
        /// </summary>
        public void productAdd(string code)
        {

           
            
            // Codes are trimmed and upper-cased first, so "ot000123" also matches the work order
            // form.
            code = code.Trim().ToUpper();

         

            if (documento.closed != 0)
            {
                return;
            }

            // OT and six digits name a work order; any other code goes on to the product lookup.
            if (code.Length == 8 && code.Substring(0, 2).Equals("OT") && int.TryParse(code.Substring(2), out _))
            {
                // For example, OT000123 becomes 123 and is shown as OT000123 again. save is called
                // directly because no line changes.
                code = code.Replace("OT", "");
                this.documento.ot = Convert.ToInt32(code);
                this.labelOT.Visible = true;
                this.labelOT.Text = "OT" + this.documento.ot.ToString().PadLeft(6, '0');
                save();
                product_code.Text = "";
                product_code.Focus();

                return;
            }
            else if (code.Length == 8 && code.Substring(0, 2).Equals("DV"))
            {

                // The return code is checked with the service. If no DV line with this exact code
                // is on the document yet, one is added whose price is minus the return's total; a
                // total of 5000 gives a line of -5000 with quantity 1. A code already on the
                // document is not added twice.
                JObject devolucion = (JObject)JsonConvert.DeserializeObject(service.consultarDevolucion(code));
                if (devolucion.ContainsKey("error"))
                {
                    service.err(devolucion["error"].ToString());
                }
                else
                {
                    int encontrado = 0;
                    int linearow = 0;
                    foreach (Linea l in documento.getLineas())
                    {
                        if (l.Code.Equals("DV") && l.Description.Equals(code))
                        {
                            encontrado = 1;
                        }
                        // After the loop, linearow equals the number of lines, and that number
                        // becomes the new line's LineNo.
                        linearow++;
                    }

                    if (encontrado == 0)
                    {
                        // currentStock 1 with Qty 1 meets rebuild's currentStock <= Qty test, so a
                        // return row is always shaded.
                        documento.addLinea(new Linea { Code = "DV", Description = code, Price = -1 * Convert.ToInt32(devolucion["total"].ToString()), Qty = 1, LineNo = linearow, currentStock = 1 });
                        rebuild();
                    }
                }

                save();
                product_code.Text = "";

                // The last row is selected and its details are shown. When a return line was just
                // added, that row is the new line.
                if (cart.Rows.Count > 0)
                {
                    cart.Rows[cart.Rows.Count - 1].Selected = true;
                    this.infoLinea((cart.Rows.Count - 1));
                }

                product_code.Focus();
                return;



            }
            else if (code.Length == 8)
            {
                // Any other 8-character code that parses as an int is sent to the service as a
                // quotation number with "NEXT"; for example 00001234 asks for 1234. If the reply
                // has an error, the code falls through to the product lookup.
                int numeroRec = 0;
                bool parsed;


                try
                {
                    numeroRec = Int32.Parse(code);
                    parsed = true;
                }
                catch (Exception e)
                {
                    parsed = false;
                }

                if (parsed)
                {
                    JObject cotizacion = (JObject)JsonConvert.DeserializeObject(this.service.consultarCotizacion(Int32.Parse(code), "NEXT", false));
                    if (!cotizacion.ContainsKey("error"))
                    {

                        renderDocument(cotizacion);
                        return;
                    }

                }


            }




            // Product lookup. The second argument is passed as one text made of three settings
            // joined by &.
            string dataProduct = this.service.consultarProducto2(
                code,
                "1&" +
                "addStock=1&" +
                "moduloventas=1"

                );

            // The code box stays read-only until the reply has been applied, and is opened again
            // at the end on both the error path and the success path.
            product_code.ReadOnly = true;
            JObject product = (JObject)JsonConvert.DeserializeObject(dataProduct);

            if (product.ContainsKey("error"))
            {
                service.err(product["error"].ToString());
                product_code.Text = "";
                product_qty.Text = "";
                product_code.Select();
            }
            else
            {
                // The quantity defaults to 1. An empty box, text that fails int.Parse, or 0 all
                // give 1; for example "12" gives 12 and "0" gives 1.
                int qty = 1;

                if (product_qty.Text.Trim().Length > 0)
                {
                    try
                    {
                        qty = int.Parse(product_qty.Text, CultureInfo.InvariantCulture);
                    }
                    catch
                    {

                    }

                    if (qty == 0)
                    {
                        qty = 1;
                    }

                }

                // Hands the product reply and the quantity to Documento; rebuild then shows and
                // saves the result.
                documento.addProductFromRest(product, qty);
                rebuild();
                product_code.Text = "";
                product_qty.Text = "";
                product_code.Select();

            }


            product_code.ReadOnly = false;

        }

        /// <summary>
        /// Recalculates documento and refills the grid row by row in line order, shading and
        /// locking rows as needed. It then refreshes the discount, work order and total labels and
        /// selects and scrolls to the last row. It ends with save, so every caller of rebuild also
        /// stores the document.
        /// </summary>
        public void rebuild()
        {
            documento.calcular(false);
            dt.Rows.Clear();
            int lineaNo = 1;
            if (documento.getLineas().Count > 0)
            {
                foreach (Linea l in documento.getLineas())
                {
                    // Values are added in the column order set up in Cotizador_Load.
                    dt.Rows.Add(new Object[] { l.Code, l.Qty, l.Description, l.Price, l.descuentoPorcentaje, l.descuentoValor, l.Total });

                    // Row lineaNo-1 is the row just added, because dt was cleared and rows are
                    // appended in line order.
                    if (l.lockQtyEdit)
                    {
                        cart.Rows[(lineaNo - 1)].Cells[1].ReadOnly = true;
                    }

                    // Rows whose stock is at or below the quantity are shaded. Stock 3 with
                    // quantity 3 or 5 is shaded; stock 4 with quantity 3 is not.
                    if (l.currentStock <= l.Qty)
                    {
                        cart.Rows[(lineaNo - 1)].DefaultCellStyle.BackColor = Color.FromArgb(251, 187, 197);
                    }

                    lineaNo++;
                }
            }


            // With no lines, documento.limpiarTodoDescuento runs. This happens after calcular, so
            // the labels below read the values it leaves.
            if (documento.getLineas().Count == 0)
            {
                documento.limpiarTodoDescuento();
            }


            // Discount type 1 shows the percentage and the amount, type 2 shows only the amount,
            // and any other type hides the amount. For example, type 1 at 10 with 1500 off shows
            // "(10 % dscto)" and "- $ " followed by 1,500 padded to ten characters, using the
            // current culture's group separator.
            if (documento.Descuento > 0)
            {
                labelDescuento.Text = "- $ " + this.documento.Descuento.ToString("N0").PadLeft(10);
                if (documento.tipoDescuento == 1)
                {
                    labelPorcentaje.Text = "(" + documento.Porcentaje + " % dscto)";
                    labelDescuento.Visible = true;
                }
                else if (documento.tipoDescuento == 2)
                {
                    labelPorcentaje.Text = "";
                    labelDescuento.Visible = true;
                }
                else
                {
                    labelPorcentaje.Text = "";
                    labelDescuento.Visible = false;
                }
                labelPorcentaje.Visible = true;
            }
            else
            {
                labelDescuento.Text = "- $ " + "0".PadLeft(10);
                labelPorcentaje.Text = "";
                labelDescuento.Visible = false;
                labelPorcentaje.Visible = false;
            }

            if (this.documento.ot > 0)
            {
                Console.WriteLine("documento.ot > " + this.documento.ot);
                labelOT.Visible = true;
                labelOT.Text = "OT" + this.documento.ot.ToString().PadLeft(6, '0');
            }
            else
            {
                Console.WriteLine("documento.ot else " + this.documento.ot);
                labelOT.Visible = false;
                labelOT.Text = "";
            }

            // N0 rounds to whole units and adds the culture's group separator; PadLeft(10) pads
            // the figure to ten characters.
            totalPagar.Text = "$ " + this.documento.Total.ToString("N0").PadLeft(10);

            cart.ClearSelection();
            if (cart.Rows.Count > 0)
            {
                cart.Rows[(cart.Rows.Count - 1)].Selected = true;
            }

            // Scrolls so the last row, which was just selected, is visible.
            if (cart.RowCount > 0) cart.FirstDisplayedScrollingRowIndex = cart.RowCount - 1;

            // Saving here is what makes every edit persist. With no lines, save returns before
            // contacting the service.
            save();
        }

        /// <summary>
        /// Accessors that return documento's current values for other forms.
        /// </summary>
        public double getPorcentaje()
        {
            return documento.Porcentaje;
        }

        public double getSubtotal()
        {
            return documento.Subtotal;
        }

        public double getDescuento()
        {
            return documento.Descuento;
        }

        public int getTipoDescuento()
        {
            return documento.tipoDescuento;
        }

        public int getTotalItems()
        {
            return documento.getLineas().Count;
        }

        /// <summary>
        /// Returns one field of the line under the selected grid row, which relies on rows matching
        /// line order. "total" returns the unit Price, and an unknown field name returns an empty
        /// string. With no selected row, SelectedRows[0] throws.
        /// </summary>
        public string getMarkRow(string field)
        {
            int crow = cart.SelectedRows[0].Index;
            string retorno = "";

            int i = 0;
            foreach (Linea l in documento.getLineas())
            {
                if (i == crow)
                {
                    if (field.Equals("code"))
                    {
                        retorno = l.Code;
                    }

                    if (field.Equals("description"))
                    {
                        retorno = l.Description;
                    }

                    if (field.Equals("total"))
                    {
                        retorno = l.Price.ToString();
                    }

                    if (field.Equals("descuentoValor"))
                    {
                        retorno = l.descuentoValor.ToString();
                    }

                    if (field.Equals("descuentoPorc"))
                    {
                        retorno = l.descuentoPorcentaje.ToString();
                    }
                    break;
                }

                i++;
            }



            return retorno;

        }

        #region rx

        /// <summary>
        /// Enter in the code box removes that code when delete mode is on and adds it otherwise.
        /// Enter with an empty box does nothing.
        /// </summary>
        private void Product_code_KeyUp(object sender, KeyEventArgs e)
        {
            if ((product_code.Text.Trim().Length > 0) && e.KeyCode == Keys.Return)
            {
                if (this.labelDelete.Visible)
                {
                    productDelete(product_code.Text);
                }
                else 
                {
                    productAdd(product_code.Text);
                }
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        #endregion

        #region form
        /// <summary>
        /// Starts a new empty document. It clears the grid and labels, resets documento, shows the
        /// terminal seller, loads the default customer and sets subtype 3. Both setCliente and the
        /// final rebuild call save, which returns early on an empty document, so nothing is stored
        /// until a line is added.
        /// </summary>
        public void reset()
        {

            this.dt.Rows.Clear();
            this.documento.reset(1);
            this.folio_manual.Text = "";
            this.folio_manual.Enabled = true;
            this.folio_manual.Visible = false;
           
            this.labelDelete.Visible = false;
            this.labelFolio.Text = "-----";
            this.labelOT.Visible = false;
            this.labelOT.Text = "";
            this.labelVendedor.Text = auxsellername;
            this.labelEmitida.Visible = false;
            this.product_code.Enabled = true;
            this.product_qty.Enabled = true;
            // The default customer code is looked up like any other code. An error reply leaves
            // the customer labels unchanged.
            setCliente("66666666-6");
            this.documento.subtype = 3;
            this.labelSubtype.Text = "BOLETA ELECT";
            this.rebuild();
            this.product_code.Text = "";
            this.product_code.Select();


        }

        /// <summary>
        /// Finishes a sale. It checks the folio with the service, takes payment in the Pagar
        /// dialog, closes the document with that payment, records the fiscal reply and payments,
        /// prints the copies and starts a new document. It returns true on every path, including
        /// errors and a cancelled dialog, where the document stays open.
        /// </summary>
        public bool closeDocument()
        {

            JObject val = (JObject)JsonConvert.DeserializeObject(this.service.validateCotizacion(this.documento.folio));
            if (val.ContainsKey("error"))
            {
                service.err(val["error"].ToString());
                return true;
            }


            // The dialog gets the document total. Only OK together with returnVal goes on to
            // close; any other result leaves the document as it is.
            using (Pagar dialog = new Pagar(documento.Total))
            {
                DialogResult result = dialog.ShowDialog();
                if ((result == DialogResult.OK) && dialog.returnVal)
                {
                    // The manual folio text is sent along with the payment split. It is empty
                    // unless subtype 5 showed the box, and saveAndPrint will not close subtype 5
                    // while the box is empty.
                    JObject header = (JObject)JsonConvert.DeserializeObject(this.service.cerrarConPagoV2(this.documento.folio, dialog.efectivo, dialog.tarjeta, dialog.cheque, dialog.tarjeta_num, dialog.cheque_numero, dialog.transferencia, dialog.credito, this.folio_manual.Text));
                    if (header.ContainsKey("error"))
                    {
                        service.err(header["error"].ToString());
                        return true;
                    }



                    // closed and the fiscal fields must be set before anything prints.
                    // ImprimirVista adds the logo and company header only for closed documents,
                    // and RenderTimbre reads fiscal_base64 and fiscal_num.
                    this.documento.closed = 1;

                    fiscal_base64 = header["fiscal_base64"].ToString();
                    // fiscal_code must be an integer string; otherwise int.Parse throws out of
                    // this method.
                    fiscal_code = int.Parse(header["fiscal_code"].ToString());
                    fiscal_num = header["fiscal_num"].ToString();
                    pagar_efectivo = dialog.efectivo;
                    pagar_cheque = dialog.cheque;
                    pagar_tarjeta = dialog.tarjeta;
                    pagar_tarjeta_num = dialog.tarjeta_num;
                    pagar_cheque_num = dialog.cheque_numero;
                    pagar_transferencia = dialog.transferencia;
                    pagar_credito = dialog.credito;

                    // Copy counts come from the settings as text, and each one that fails to parse
                    // counts as 1. For example "2" prints two copies, an empty value prints one,
                    // and "0" prints none.
                    string crec_1 = POS.Properties.Settings.Default._01_cot.ToString();
                    string crec_2 = POS.Properties.Settings.Default._02_bol.ToString();
                    string crec_3 = POS.Properties.Settings.Default._03_fac.ToString();
                    string crec_4 = POS.Properties.Settings.Default._04_nc.ToString();
                    string crec_5 = POS.Properties.Settings.Default._05_nd.ToString();
                    string crec_6 = POS.Properties.Settings.Default._06_gd.ToString();
                    string crec_7 = POS.Properties.Settings.Default._07_ot.ToString();

                    int rec_1 = 1;
                    int rec_2 = 1;
                    int rec_3 = 1;
                    int rec_4 = 1;
                    int rec_5 = 1;
                    int rec_6 = 1;
                    int rec_7 = 1;

                    try
                    {
                        rec_1 = int.Parse(crec_1);
                    }
                    catch (Exception e)
                    {
                        rec_1 = 1;
                    }
                    try
                    {
                        rec_2 = int.Parse(crec_2);
                    }
                    catch (Exception e)
                    {
                        rec_2 = 1;
                    }
                    try
                    {
                        rec_3 = int.Parse(crec_3);
                    }
                    catch (Exception e)
                    {
                        rec_3 = 1;
                    }
                    try
                    {
                        rec_4 = int.Parse(crec_4);
                    }
                    catch (Exception e)
                    {
                        rec_4 = 1;
                    }
                    try
                    {
                        rec_5 = int.Parse(crec_5);
                    }
                    catch (Exception e)
                    {
                        rec_5 = 1;
                    }
                    try
                    {
                        rec_6 = int.Parse(crec_6);
                    }
                    catch (Exception e)
                    {
                        rec_6 = 1;
                    }
                    try
                    {
                        rec_7 = int.Parse(crec_7);
                    }
                    catch (Exception e)
                    {
                        rec_7 = 1;
                    }

                    // A document with a work order first prints _07_ot copies of the doctype 0
                    // view, which is titled COMPROBANTE COMPRA.
                    if (this.documento.ot > 0)
                    {
                        for (int i = 0; i < rec_7; i++)
                        {
                            this.Print(POS.Properties.Settings.Default.printer.ToString(), ImprimirVista(0, this.documento.folio));
                        }
                    }


                    // The fiscal view prints _03_fac times for code 33, _02_bol for 39, _04_nc for
                    // 61, _05_nd for 56 and _06_gd for 52. Any other code prints once.
                    int num_recibos = 1;

                    if (fiscal_code == 33)
                    {
                        num_recibos = rec_3;
                    }
                    if (fiscal_code == 39)
                    {
                        num_recibos = rec_2;
                    }
                    if (fiscal_code == 61)
                    {
                        num_recibos = rec_4;
                    }
                    if (fiscal_code == 56)
                    {
                        num_recibos = rec_5;
                    }
                    if (fiscal_code == 52)
                    {
                        num_recibos = rec_6;
                    }


                    for (int i = 0; i < num_recibos; i++)
                    {
                        this.Print(POS.Properties.Settings.Default.printer.ToString(), ImprimirVista(fiscal_code, this.documento.folio));
                    }



                    // labelEmitida is shown, and reset then hides it again while it prepares the
                    // next sale.
                    this.labelEmitida.Visible = true;
                    reset();
                    product_code.Select();
                }
            }

            return true;



        }



        /// <summary>
        /// Entry point for Space and the payment button. It needs a printer name in the settings
        /// and a document with lines. Role 1 then prints the quotation copies, marks the document
        /// printed through print1 and starts a new one. Role 5 either asks for a supervisor or
        /// closes the sale, and other roles only save. It returns false only when no printer is
        /// set.
        /// </summary>
        public bool saveAndPrint()
        {
            lockKeys = 1;

            if (POS.Properties.Settings.Default.printer.ToString().Trim().Length == 0)
            {
                service.err("Seleccione impresora en menu de herramientas");
                lockKeys = 0;
                return false;
            }

            // save clears lockKeys when it returns, so the printing and closing below run with the
            // key handlers active again.
            if (save())
            {

                // The quotation is printed with ImprimirVista(1) while the document is still open,
                // so it carries no logo and no company header.
                if (this.RolID == 1)
                {
                    string crec_1 = POS.Properties.Settings.Default._01_cot.ToString();

                    int rec_1 = 1;


                    try
                    {
                        rec_1 = int.Parse(crec_1);
                    }
                    catch (Exception e)
                    {
                        rec_1 = 1;
                    }


                    for (int i = 0; i < rec_1; i++)
                    {
                        this.Print(POS.Properties.Settings.Default.printer.ToString(), ImprimirVista(1, this.documento.folio));
                    }

                    this.service.print1(this.documento.id);
                    this.reset();

                }
                else if (this.RolID == 5)
                {


                    // A document discount above 10 needs a supervisor code first. For example, 10
                    // goes straight to payment and 11 opens the panel; validarSupervisor then
                    // calls closeDocument.
                    if (documento.Descuento > 10)
                    {

                        this.supervisorBox.Visible = true;
                        this.supervisorCode.SelectAll();
                        this.supervisorCode.Focus();
                    }
                    else
                    {


                        // A manual receipt (subtype 5) needs a folio in the box before it can be
                        // closed.
                        if ((this.documento.subtype == 5) && this.folio_manual.Text.Trim().Equals(""))
                        {
                            this.service.err("Debe indicar folio para boleta manual");
                        }
                        else
                        {
                            closeDocument();
                        }


                    }


                }
            }

            lockKeys = 0;

            return true;
        }
        /// <summary>
        /// Builds one printer job in memory as ESC/POS bytes for the given doctype: 1 quotation, 0
        /// purchase voucher, -1 product withdrawal, 39 electronic receipt, 33 invoice, 61 credit
        /// note, 35 manual receipt. Which parts print depends on doctype and documento.closed. The
        /// fiscal parts also read fiscal_num, fiscal_base64 and the pagar fields set by
        /// closeDocument.
        /// </summary>
        public byte[] ImprimirVista(int doctype, string folio)
        {


            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    int add_lines = 0;
                    // ESC @ resets the printer to its defaults. It is sent again after
                    // PosExt.AbrirCaja and after the logo, so each part starts from a known state.
                    bw.Write((char)0x1B);
                    bw.Write((char)0x40);

                    PosExt.AbrirCaja(bw);

                    bw.Write((char)0x1B);
                    bw.Write((char)0x40);

                    // The logo prints only for closed documents of doctype 1, 39, 33 or 61. Any
                    // failure while reading or sending it is ignored, so the receipt still prints.
                    if ((doctype == 1 || doctype == 39 || doctype == 33 || doctype == 61) && (this.documento.closed == 1))
                    {
                        try
                        {
                            RenderLogo(bw);

                        }
                        catch (Exception e) { }
                    }

                    bw.Write((char)0x1B);
                    bw.Write((char)0x40);

                    // Company data from Program prints for closed documents of every doctype
                    // except withdrawals (-1).
                    if (this.documento.closed == 1 && doctype != -1)
                    {
                        PosExt.SendText(bw, Program.rut.Trim().ToUpper());
                        PosExt.SendText(bw, Program.razonsocial.ToUpper());
                        PosExt.SendText(bw, "DIRECCION: " + Program.direccion.Trim().ToUpper());
                        PosExt.SendText(bw, "COMUNA: " + Program.comuna.ToUpper());
                        PosExt.SendText(bw, Program.region);
                        PosExt.SendText(bw, "FONO: " + Program.fono.Trim());
                        PosExt.SendText(bw, "GIRO: " + Program.giro.Trim());

                        PosExt.FeedLines(bw, 1);
                    }


                    // The slashes are quoted in the format, so they print as slashes whatever date
                    // separator the culture uses.
                    PosExt.SendText(bw, "FECHA: " + DateTime.Now.ToString("dd'/'MM'/'yyyy HH:mm"));
                    PosExt.SendText(bw, "VENDEDOR: " + this.documento.sellername);

                    // A quotation's validity line shows today's date.
                    if (doctype == 1)
                    {
                        PosExt.SendText(bw, "VALIDO HASTA: " + DateTime.Now.ToString("dd'/'MM'/'yyyy"));
                    }




                    PosExt.FeedLines(bw, 1);
                    PosExt.SendText(bw, "=============================================");

                    if (doctype == -1)
                    {
                        PosExt.Centrar(bw);
                        PosExt.SendText(bw, "RETIRO DE PRODUCTOS " + this.documento.folio.Trim());
                        add_lines = 1;
                    }

                    if (doctype == 1)
                    {
                        PosExt.Centrar(bw);
                        PosExt.SendText(bw, "COTIZACION " + this.documento.folio.Trim());
                        add_lines = 1;
                    }
                    if (doctype == 0)
                    {
                        PosExt.Centrar(bw);
                        PosExt.SendText(bw, "COMPROBANTE COMPRA " + this.documento.folio.Trim());
                        add_lines = 1;
                    }
                    if (doctype == 35)
                    {
                        PosExt.Centrar(bw);
                        PosExt.SendText(bw, "RUT: " + Program.rut.Trim());
                        PosExt.SendText(bw, "BOLETA MANUAL");
                        PosExt.SendText(bw, fiscal_num);

                    }

                    if (doctype == 39)
                    {
                        PosExt.Centrar(bw);
                        PosExt.SendText(bw, "RUT: " + Program.rut.Trim());
                        PosExt.SendText(bw, "BOLETA ELECTRONICA");
                        PosExt.SendText(bw, fiscal_num);
                    }

                    if (doctype == 33)
                    {
                        PosExt.Centrar(bw);
                        PosExt.SendText(bw, "RUT: " + Program.rut.Trim());
                        PosExt.SendText(bw, "FACTURA ELECTRONICA");
                        PosExt.SendText(bw, fiscal_num);
                    }

                    if (doctype == 61)
                    {
                        PosExt.Centrar(bw);
                        PosExt.SendText(bw, "RUT: " + Program.rut.Trim());
                        PosExt.SendText(bw, "NOTA DE CREDITO ELECTRONICA");
                        PosExt.SendText(bw, fiscal_num);
                    }

                    PosExt.Izquierda(bw);
                    PosExt.SendText(bw, "=============================================");
                    PosExt.FeedLines(bw, 1);

                    // Customer details print only on invoices, credit notes and manual receipts.
                    if (doctype == 33 || doctype == 61 || doctype == 35)
                    {
                        PosExt.SendText(bw, "RUT: " + this.documento.customerCode);
                        PosExt.SendText(bw, "RAZON SOCIAL: " + this.documento.customerName);
                        PosExt.SendText(bw, "DIRECCION: " + this.documento.customerAddress);
                        PosExt.SendText(bw, "COMUNA: " + this.documento.customerCounty);
                        PosExt.SendText(bw, "FONO: " + this.documento.customerPhone);
                        PosExt.SendText(bw, "GIRO: " + this.documento.customerActivity);
                        PosExt.SendText(bw, "EMAIL: " + this.documento.customerEmail);
                        PosExt.FeedLines(bw, 1);
                    }


                    foreach (Linea l in this.documento.getLineas())
                    {
                        string code = l.Code;
                        string description = l.Description;
                        // Descriptions are cut to their first 30 characters.
                        if (description.Length > 30)
                        {
                            description = description.Substring(0, 30);
                        }



                        double bruto = l.Price;
                        double cant = l.Qty;
                        double totalLinea = (l.Qty * l.Price);
                        PosExt.SendText(bw, "" + description, 1);
                        // Withdrawals list only code, quantity and price. Other documents add the
                        // line total, Qty times Price, padded to ten characters; for example 2 x
                        // 1500 prints $ followed by 3,000 right-aligned.
                        if (doctype == -1)
                        {
                            // PadRight applies to "]" alone, so the code is followed by "]" and
                            // eight spaces. Code A1 with quantity 2 and price 1500 prints "[A1]",
                            // eight spaces, then " 2 x 1,500" with the culture's separator.
                            PosExt.SendText(bw, ("[" + l.Code + "]".PadRight(9) + " " + cant.ToString() + " x " + bruto.ToString("N0")).PadRight(19, ' '));
                        }
                        else
                        {
                            PosExt.SendText(bw, ("[" + l.Code + "]".PadRight(9) + " " + cant.ToString() + " x " + bruto.ToString("N0")).PadRight(9, ' ') + " $ " + totalLinea.ToString("N0").PadLeft(10, ' '));

                            // The discount line prints the percent rounded to one decimal and
                            // descuentoValor times the quantity, so descuentoValor is per unit;
                            // 200 off each of 3 units prints 600.
                            if (l.descuentoValor > 0)
                            {
                                PosExt.SendText(bw, "-" + Math.Round(l.descuentoPorcentaje, 1).ToString() + " %".PadRight(14) + "$ " + ((l.descuentoValor * l.Qty).ToString("N0").PadLeft(9, ' ')) + "-");
                            }
                        }
                    }

                    // Withdrawals print no totals. The rounding adjustment line appears only when
                    // Program.leyredondeo is "1" and ajustes is not 0.
                    if (doctype != -1)
                    {
                        PosExt.FeedLines(bw, 2);

                        PosExt.SendText(bw, "= Subtotal:".PadRight(33, ' ') + "$ " + this.documento.Subtotal.ToString("N0").PadLeft(10, ' '));

                        PosExt.SendText(bw, "- Descuentos:".PadRight(33, ' ') + "$ " + this.documento.Descuento.ToString("N0").PadLeft(10, ' '));

                        PosExt.SendText(bw, "= Neto:".PadRight(33, ' ') + "$ " + this.documento.Neto.ToString("N0").PadLeft(10, ' '));

                        PosExt.SendText(bw, "+ IVA:".PadRight(33, ' ') + "$ " + this.documento.Impuestos.ToString("N0").PadLeft(10, ' '));



                        if (Program.leyredondeo.Equals("1") && this.documento.ajustes != 0)
                        {
                            PosExt.SendText(bw, "+ Ley Rd:".PadRight(33, ' ') + "$ " + this.documento.ajustes.ToString("N0").PadLeft(10, ' '));
                        }

                        PosExt.SendText(bw, "-------------------------------------------");

                        PosExt.MiddleText(bw, "Total a pagar: ".PadRight(32, ' ') + "$ " + this.documento.Total.ToString("N0").PadLeft(10, ' '));

                        PosExt.NormalFont(bw, "", true);
                    }

                    // add_lines is 1 for doctypes -1, 1 and 0, so every doctype titled above gets
                    // the folio barcode and number. Codes with no title here, such as 56 or 52,
                    // get neither.
                    if ((add_lines == 1) || doctype == 39 || doctype == 33 || doctype == 61 || doctype == -1 || doctype == 35)
                    {

                        PosExt.FeedLines(bw, 1);

                        PosExt.Centrar(bw);
                        PosExt.CodigoBarra(bw, "{B" + this.documento.folio.Trim());
                        PosExt.SendText(bw, this.documento.folio.Trim());
                        PosExt.FeedLines(bw, 1);

                        PosExt.Izquierda(bw);

                    }

                    // Withdrawals end with a signature line for the person receiving the goods.
                    if (doctype == -1)
                    {

                        PosExt.Centrar(bw);
                        PosExt.FeedLines(bw, 4);
                        PosExt.SendText(bw, "______________________");

                        PosExt.FeedLines(bw, 1);
                        PosExt.SendText(bw, "RECIBIDO CONFORME");

                        PosExt.Izquierda(bw);
                    }



                    // Fiscal documents list the payment split from the pagar fields, showing only
                    // amounts above zero, and invoices add the payment form and a receipt block.
                    // Any exception in this part is swallowed, so Finish and Cortar still run.
                    if (doctype == 39 || doctype == 33 || doctype == 61 || doctype == 35)
                    {
                        try
                        {

                            if (doctype == 33)
                            {
                                PosExt.FeedLines(bw, 1);
                                PosExt.SendText(bw, "FORMA DE PAGO: CONTADO");
                            }


                            PosExt.FeedLines(bw, 1);

                            PosExt.SendText(bw, "MEDIOS DE PAGO:");
                            if (this.pagar_efectivo > 0)
                            {
                                PosExt.SendText(bw, "EFECTIVO:".PadRight(23, ' ') + "$ " + pagar_efectivo.ToString("N0").PadLeft(10, ' '));
                            }
                            if (this.pagar_tarjeta > 0)
                            {
                                PosExt.SendText(bw, "TRANSBANK:".PadRight(23, ' ') + "$ " + pagar_tarjeta.ToString("N0").PadLeft(10, ' '));
                                PosExt.SendText(bw, "NUM. COMPROBANTE:".PadRight(23, ' ') + pagar_tarjeta_num);
                            }
                            if (this.pagar_cheque > 0)
                            {
                                PosExt.SendText(bw, "CHEQUE:".PadRight(23, ' ') + "$ " + pagar_cheque.ToString("N0").PadLeft(10, ' '));
                                PosExt.SendText(bw, "NUM. CHEQUE:".PadRight(23, ' ') + pagar_cheque_num);
                            }

                            if (this.pagar_transferencia > 0)
                            {
                                PosExt.SendText(bw, "TRANSFERENCIA:".PadRight(23, ' ') + "$ " + pagar_transferencia.ToString("N0").PadLeft(10, ' '));
                            }
                            if (this.pagar_credito > 0)
                            {
                                PosExt.SendText(bw, "CREDITO DIRECTO:".PadRight(23, ' ') + "$ " + pagar_credito.ToString("N0").PadLeft(10, ' '));
                            }





                            if (doctype == 33)
                            {
                                PosExt.FeedLines(bw, 2);
                                PosExt.Izquierda(bw);
                                PosExt.SendText(bw, "RECIBIDO POR: ___________________");
                                PosExt.FeedLines(bw, 1);
                                PosExt.SendText(bw, "RUT:          __________________");
                                PosExt.FeedLines(bw, 1);
                                PosExt.SendText(bw, "LUGAR:        __________________");
                                PosExt.FeedLines(bw, 1);
                                PosExt.SendText(bw, "FECHA:        __________________");
                                PosExt.FeedLines(bw, 2);
                                PosExt.SendText(bw, "FIRMA:        __________________");
                            }



                            PosExt.FeedLines(bw, 2);

                            PosExt.Centrar(bw);

                            Console.WriteLine("RenderTimbre");



                            // The stamp image prints for every fiscal type except the manual
                            // receipt.
                            if (doctype != 35)
                            {
                                RenderTimbre(bw);
                            }

                            if (doctype == 39)
                            {
                                PosExt.SendText(bw, "BOLETA ELECTRONICA S.I.I - SANTIAGO");
                            }
                            else if (doctype == 33)
                            {
                                PosExt.SendText(bw, "FACTURA ELECTRONICA S.I.I - SANTIAGO");
                            }
                            else if (doctype == 61)
                            {
                                PosExt.SendText(bw, "NOTA DE CREDITO ELECTRONICA S.I.I - SANTIAGO");
                            }

                            if (doctype != 35)
                            {
                                PosExt.SendText(bw, "Resolucion Ex. SII N°80, del 22/08/2014");

                            }

                            PosExt.FeedLines(bw, 2);
                        }
                        catch (Exception e3) { }

                    }
                    // Finish and Cortar end every job, whatever doctype was printed.
                    PosExt.Finish(bw);
                    PosExt.Cortar(bw);
                    bw.Flush();
                    return ms.ToArray();
                }

            }



        }



        /// <summary>
        /// Sends the bytes unchanged to a Windows printer through the spooler, as one document with
        /// one page. If opening the printer, starting the document or starting the page fails, it
        /// releases what was already opened and throws a Win32Exception.
        /// </summary>
        public void Print(string printerName, byte[] document)
        {
            NativeMethods.DOC_INFO_1 DocInfo1 = new NativeMethods.DOC_INFO_1();
            // RAW makes the spooler pass the ESC/POS bytes to the printer without rendering them.
            DocInfo1.pDataType = "RAW";
            DocInfo1.pDocName = "POS";

            IntPtr hPrinter = IntPtr.Zero;

            if (!NativeMethods.OpenPrinter(printerName.Normalize(), out hPrinter, IntPtr.Zero))
                throw new Win32Exception();

            if (!NativeMethods.StartDocPrinter(hPrinter, 1, DocInfo1))
            {
                // The printer is closed before the error, read first, goes up.
                var error = new Win32Exception();
                NativeMethods.ClosePrinter(hPrinter);
                throw error;
            }



            // The bytes are copied to unmanaged memory for WritePrinter. This block is freed both
            // on the start-page failure path and on the normal path.
            IntPtr unmanagedBytes = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(document.Length);
            System.Runtime.InteropServices.Marshal.Copy(document, 0, unmanagedBytes, document.Length);


            if (!NativeMethods.StartPagePrinter(hPrinter))
            {
                var error = new Win32Exception();
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(unmanagedBytes);
                NativeMethods.EndDocPrinter(hPrinter);
                NativeMethods.ClosePrinter(hPrinter);
                throw error;
            }

            int bytesWritten;
            NativeMethods.WritePrinter(hPrinter, unmanagedBytes, document.Length, out bytesWritten);

            NativeMethods.EndPagePrinter(hPrinter);


            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(unmanagedBytes);
            NativeMethods.EndDocPrinter(hPrinter);
            NativeMethods.ClosePrinter(hPrinter);

        }

        /// <summary>
        /// Loads an image file and fits it, keeping its aspect ratio, centred in a white newWidth x
        /// newHeight bitmap. A portrait source swaps the two target sizes first. For example, a
        /// 400x200 source into 460x204 scales by 1.02 to 408x204 and is shifted 26 pixels right; a
        /// 200x400 source targets 204x460 and ends up 204x408, shifted 26 down.
        /// </summary>
        public Image resizeImage(int newWidth, int newHeight, string stPhotoPath)
        {

            Image image = Image.FromFile(stPhotoPath);


            int sourceWidth = image.Width;
            int sourceHeight = image.Height;

            if (sourceWidth < sourceHeight)
            {
                int buff = newWidth;

                newWidth = newHeight;
                newHeight = buff;
            }

            int sourceX = 0, sourceY = 0, destX = 0, destY = 0;
            float nPercent = 0, nPercentW = 0, nPercentH = 0;

            nPercentW = ((float)newWidth / (float)sourceWidth);
            nPercentH = ((float)newHeight / (float)sourceHeight);
            // The smaller ratio is used so the whole image fits. The spare space on the other axis
            // is split evenly, and half of it becomes the offset.
            if (nPercentH < nPercentW)
            {
                nPercent = nPercentH;
                destX = System.Convert.ToInt16((newWidth - (sourceWidth * nPercent)) / 2);
            }
            else
            {
                nPercent = nPercentW;
                destY = System.Convert.ToInt16((newHeight - (sourceHeight * nPercent)) / 2
 );
            }


            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);


            Bitmap bmPhoto = new Bitmap(newWidth, newHeight, PixelFormat.Format24bppRgb);
            bmPhoto.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            // Unused margins around the fitted image are filled white, so they print nothing.
            grPhoto.Clear(System.Drawing.Color.White);

            grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;
            grPhoto.DrawImage(image,
                new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);

            grPhoto.Dispose();
            image.Dispose();

            return bmPhoto;


        }


        /// <summary>
        /// Prints the fiscal stamp carried in fiscal_base64. It decodes the image, flattens it onto
        /// white, and saves it in a Timbre folder beside the executable under the name fiscal_num.
        /// It then reloads the file resized to 460x204, turns it into dots and sends it as 24-dot
        /// bands. Any error shows a message box, and the rest of the receipt still prints.
        /// </summary>
        private void RenderTimbre(BinaryWriter bw)
        {

            try
            {


                byte[] bytes = Convert.FromBase64String(this.fiscal_base64);

                using (MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length))
                {
                    // Convert byte[] to Image
                    Image image = Image.FromStream(ms);
                    string p = Path.GetDirectoryName(Application.ExecutablePath) + "\\Timbre\\";

                    if (!Directory.Exists(p))
                        Directory.CreateDirectory(p);

                    using (Bitmap b = new Bitmap(image.Width, image.Height))
                    {
                        b.SetResolution(image.HorizontalResolution, image.VerticalResolution);

                        using (Graphics g = Graphics.FromImage(b))
                        {
                            // Clearing to white before drawing makes transparent areas of the
                            // stamp come out white instead of being read as dark by the luminance
                            // test.
                            g.Clear(System.Drawing.Color.White);
                            g.DrawImageUnscaled(image, 0, 0);
                        }

                        // There is one file per fiscal_num, so printing the same document again
                        // overwrites it.
                        b.Save(p + this.fiscal_num + ".jpg");
                    }

                    image.Dispose();
                    BitmapData data;
                    // The resized image is read back from the saved file, so the Timbre folder
                    // must be writable for the stamp to print.
                    using (var resized = (Bitmap)this.resizeImage(460, 204, p + this.fiscal_num + ".jpg"))
                        data = GetBitmapDataTimbre(resized);
                    BitArray dots = data.Dots;
                    byte[] width = BitConverter.GetBytes(data.Width);



                    // LF, then ESC 3 24, sets the line feed to 24 dots, the height of one band, so
                    // the bands print without gaps between them.
                    bw.Write((char)0x0A);
                    bw.Write((char)0x1B);
                    bw.Write('3');
                    bw.Write((byte)24);

                    // Each pass prints one band of 24 rows: ESC * with mode 33, then the width as
                    // low byte and high byte, then 3 bytes per column. On a little-endian machine
                    // a width of 460 goes out as 204 and 1.
                    for (int y = 0; y < data.Height; y += 24)
                    {
                        bw.Write((char)0x1B);
                        bw.Write('*');
                        bw.Write((byte)33);
                        bw.Write(width[0]);
                        bw.Write(width[1]);

                        for (int x = 0; x < data.Width; x++)
                        {
                            for (int k = 0; k < 3; k++)
                            {
                                byte slice = 0;
                                for (int b = 0; b < 8; b++)
                                {
                                    // y is a multiple of 24, so this index is row y + 8k + b of
                                    // column x in the row-major dot array; y 24, k 1, b 3 is row
                                    // 35. Rows past the bottom of the image print blank, and the
                                    // topmost of each 8 rows goes in the high bit.
                                    int i = (((y / 8) + k) * 8 + b) * data.Width + x;
                                    bool v = false;
                                    if (i < dots.Length)
                                        v = dots[i];
                                    slice |= (byte)((v ? 1 : 0) << (7 - b));
                                }

                                bw.Write(slice);
                            }
                        }
                        bw.Write((char)0x0A);
                    }


                }
            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message);
            }


        }

        /// <summary>
        /// Uses the same band encoding as RenderTimbre on images\logo.jpg at its stored size.
        /// Exceptions go to the caller, which ignores them.
        /// </summary>
        private static void RenderLogo(BinaryWriter bw)
        {
            var data = GetBitmapData();
            BitArray dots = data.Dots;
            byte[] width = BitConverter.GetBytes(data.Width);



            bw.Write((char)0x0A);
            bw.Write((char)0x1B);
            bw.Write('3');
            bw.Write((byte)24);

            for (int y = 0; y < data.Height; y += 24)
            {
                bw.Write((char)0x1B);
                bw.Write('*');
                bw.Write((byte)33);
                bw.Write(width[0]);
                bw.Write(width[1]);

                for (int x = 0; x < data.Width; x++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        byte slice = 0;
                        for (int b = 0; b < 8; b++)
                        {
                            int i = (((y / 8) + k) * 8 + b) * data.Width + x;
                            bool v = false;
                            if (i < dots.Length)
                                v = dots[i];
                            slice |= (byte)((v ? 1 : 0) << (7 - b));
                        }

                        bw.Write(slice);
                    }
                }
                bw.Write((char)0x0A);
            }
        }

        /// <summary>
        /// Copies the image into a new Bitmap so the result no longer depends on the file stream,
        /// which closes when the using block ends.
        /// </summary>
        public static Bitmap ConvertToBitmap(string fileName)
        {
            Console.WriteLine("abriendo: " + fileName);
            using (Stream bmpStream = System.IO.File.Open(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                Image image = Image.FromStream(bmpStream);

                return new Bitmap(image);
            }
        }


        /// <summary>
        /// Turns each pixel into one dot, row by row, when its weighted luminance 0.3 R + 0.59 G +
        /// 0.11 B is below 127. Grey 100,100,100 prints and grey 130,130,130 does not. This
        /// row-major order is what the index formula in RenderTimbre and RenderLogo expects.
        /// </summary>
        private static BitmapData GetBitmapDataTimbre(Bitmap bitmap)
        {


            const int threshold = 127;
            int index = 0;
            BitArray dots = new BitArray(bitmap.Width * bitmap.Height);

            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    Color color = bitmap.GetPixel(x, y);
                    int luminance = (int)(color.R * 0.3 + color.G * 0.59 + color.B * 0.11);
                    dots[index] = (luminance < threshold);
                    index++;
                }
            }

            return new BitmapData()
            {
                Dots = dots,
                Height = bitmap.Height,
                Width = bitmap.Width
            };
        }

        /// <summary>
        /// Same dot conversion as GetBitmapDataTimbre, applied to the logo file in the images
        /// folder beside the executable. A missing file throws from File.Open.
        /// </summary>
        private static BitmapData GetBitmapData()
        {

            Console.WriteLine("GetBitmapData: " + Path.GetDirectoryName(Application.ExecutablePath));
            string p = Path.GetDirectoryName(Application.ExecutablePath) + "\\images\\logo.jpg";

            using (var bitmap = ConvertToBitmap(p))
            {
                const int threshold = 127;
                int index = 0;
                BitArray dots = new BitArray(bitmap.Width * bitmap.Height);

                for (int y = 0; y < bitmap.Height; y++)
                {
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        Color color = bitmap.GetPixel(x, y);
                        int luminance = (int)(color.R * 0.3 + color.G * 0.59 + color.B * 0.11);
                        dots[index] = (luminance < threshold);
                        index++;
                    }
                }

                return new BitmapData()
                {
                    Dots = dots,
                    Height = bitmap.Height,
                    Width = bitmap.Width
                };
            }
        }
        #endregion form



        /// <summary>
        /// Any answer other than Yes to the confirmation cancels the close.
        /// </summary>
        private void Cotizador_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult dialog = MessageBox.Show("Vas a cerrar el sistema, recuerda realizar cierre de caja en caso de ser necesario.", "Cerrar", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialog != DialogResult.Yes)
            {
                e.Cancel = true;
            }

        }

        
        /// <summary>
        /// F10 and the work order button. A closed document is first replaced by a new one.
        /// BuscarOT is then opened with the terminal seller's code, and the code it returns is
        /// passed to productAdd.
        /// </summary>
        private void BtnConfig_Click(object sender, EventArgs e)
        {

            labelDelete.Visible = false;

            if (documento.closed == 1)
            {
                reset();
            }


            using (BuscarOT dialog = new BuscarOT(this.auxsellercode))
            {
                DialogResult result = dialog.ShowDialog();
                if ((result == DialogResult.OK) && !(dialog.returnVal.Equals("")))
                {
                    // The chosen "OT" + 6 digits attaches the work order as if typed in the code box.
                    productAdd(dialog.returnVal);

                    product_code.Text = "";
                    product_code.Focus();

                }

            }
        }

        private void NroLabel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changes the seller, which is allowed only for role 1 on an open document that has not
        /// been printed. The chosen username must be in vendedores. Both the document seller and
        /// the terminal seller change, and rebuild and save then store the change.
        /// </summary>
        private void BtnUser_Click(object sender, EventArgs e)
        {
            if ((documento.closed == 0) && (this.RolID == 1) && documento.print1 == 0)
            {
                labelDelete.Visible = false;
                using (FormVendedor dialog = new FormVendedor(auxsellercode))
                {
                    DialogResult result = dialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {

                        int encontrado = 0;




                        foreach (JToken v in vendedores)
                        {
                            if (v["username"].ToString().Equals(dialog.returnVal))
                            {
                                this.sellercode = v["username"].ToString();
                                this.sellername = v["name"].ToString();
                                this.auxsellercode = v["username"].ToString();
                                this.auxsellername = v["name"].ToString();
                                this.labelVendedor.Text = this.auxsellername;
                                encontrado = 1;

                                product_qty.Text = "";
                                product_code.Text = "";
                                rebuild();
                                save();
                                product_code.Select();
                                break;


                            }
                        }

                        if (encontrado == 0)
                        {
                            service.err("Código de vendedor no existe");
                        }


                    }

                }
            }
            else if (documento.print1 == 1)
            {
                service.err("La cotización ya impresa no se puede cambiar el vendedor");
            }
            else
            {
                // This message covers every remaining case, including roles other than 1 on an
                // open, unprinted document.
                service.err("La cotización ya fue pagada no se puede cambiar el vendedor");
            }

        }

        private void PictureBox2_Click(object sender, EventArgs e)
        {
            reset();
        }

        private void Cotizador_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Ctrl shortcuts on key press. Left and Right browse folios. B, M and F switch the subtype
        /// to 3, 5 and 4 and save; they do not check documento.closed, and save does not store a
        /// document with no lines.
        /// </summary>
        private void Cotizador_KeyDown(object sender, KeyEventArgs e)
        {
            if (lockKeys != 0)
            {
                return;
            }

            if (e.Control && e.KeyCode == Keys.Left)
            {
                BtnBack_Click(btnBack, null);
            }
            else if (e.Control && e.KeyCode == Keys.Right)
            {
                PictureBox1_Click(btnNext, null);
            }

            if (e.KeyCode == Keys.B && e.Control)
            {
                this.documento.subtype = 3;
                this.labelSubtype.Text = "BOLETA ELECT";
                this.folio_manual.Visible = false;
                this.folio_manual.Enabled = false;
                save();
            }

            if (e.KeyCode == Keys.M && e.Control)
            {
                // The manual receipt needs a folio, so the box is shown and enabled here.
                // saveAndPrint will not close the sale while it is empty.
                this.documento.subtype = 5;
                this.labelSubtype.Text = "BOLETA MANUAL";
                this.folio_manual.Visible = true;
                this.folio_manual.Enabled = true;
                save();
            }

            if (e.KeyCode == Keys.F && e.Control)
            {
                this.documento.subtype = 4;
                this.labelSubtype.Text = "FACTURA";
                this.folio_manual.Visible = false;
                this.folio_manual.Enabled = false;
                save();
            }

        }

        private void BtnBack_Click(object sender, EventArgs e)
        {

            buscarAtras();
        }

        private void PictureBox1_Click(object sender, EventArgs e)
        {



            buscarAdelante();
        }

        /// <summary>
        /// F3 asks for a folio in ConsultarCotizacion and loads it the same way productAdd does.
        /// returnVal must be an integer string, or Int32.Parse throws.
        /// </summary>
        private void BtnSearch_Click(object sender, EventArgs e)
        {

            labelDelete.Visible = false;
            using (ConsultarCotizacion dialog = new ConsultarCotizacion(this.labelFolio.Text))
            {
                DialogResult result = dialog.ShowDialog();
                if ((result != DialogResult.OK) || dialog.returnVal.Equals(""))
                {
                    return;
                }

                JObject data = (JObject)JsonConvert.DeserializeObject(this.service.consultarCotizacion(Int32.Parse(dialog.returnVal), "NEXT", false));

                if (data.ContainsKey("error"))
                {
                    this.service.err(data["error"].ToString());
                    return;
                }

                renderDocument(data);
            }
        }

        #region botones

        private void PictureBox1_Click_1(object sender, EventArgs e)
        {
            labelDelete.Visible = false;
            using (BuscarCliente dialog = new BuscarCliente())
            {
                DialogResult result = dialog.ShowDialog();
                if ((result != DialogResult.OK) || dialog.returnVal.Trim().Equals(""))
                {
                    return;
                }

                setCliente(dialog.returnVal);
            }
        }

        /// <summary>
        /// Fetches a customer by code and copies the reply onto documento and the two labels; an
        /// error reply changes nothing. rebuild then recalculates and saves with the new customer.
        /// The bestprice flag is true only when the reply's value is "1".
        /// </summary>
        public void setCliente(string code)
        {
            JObject data = (JObject)JsonConvert.DeserializeObject(this.service.consultarCliente(code));

            if (data.ContainsKey("error"))
            {
                this.service.err(data["error"].ToString());
                return;
            }

            labelCustomerCode.Text = data["code"].ToString();
            labelCustomerName.Text = data["name"].ToString();
            documento.customerActivity = data["activity"].ToString();
            documento.customerAddress = data["address"].ToString();
            documento.customerCellphone = data["cellphone"].ToString();
            documento.customerCity = data["city"].ToString();
            documento.customerCode = data["code"].ToString();
            documento.customerName = data["name"].ToString();
            documento.customerCounty = data["county"].ToString();
            documento.customerContact = data["contact"].ToString();
            documento.customerPhone = data["phone"].ToString();
            documento.customerEmail = data["email"].ToString();
            documento.bestprice = data["bestprice"].ToString().Equals("1");
            rebuild();

        }

        private void BtnProductos_Click(object sender, EventArgs e)
        {
            labelDelete.Visible = false;
            using (BuscarProducto dialog = new BuscarProducto())
            {
                DialogResult result = dialog.ShowDialog();
                if ((result != DialogResult.OK) || dialog.returnVal.Trim().Equals(""))
                {
                    return;
                }

                productAdd(dialog.returnVal);
            }
        }

        private void Label2_Click(object sender, EventArgs e)
        {

        }

        private void GroupBox1_Enter(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// F4, for role 5 only. Type 1 clears every discount and sets a document percentage if it
        /// is above 0, so 0 just removes discounts. Type 2 sets the percentage and amount on the
        /// first line whose code matches and zeroes the document discount. If no line matches,
        /// nothing changes but the rebuild still runs.
        /// </summary>
        private void PictureBox1_Click_2(object sender, EventArgs e)
        {

            labelDelete.Visible = false;

            if (this.RolID != 5)
            {
                return;
            }

            using (Descuentos dialog = new Descuentos())
            {
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {

                    if (dialog.tipo == 1)
                    {
                        documento.limpiarTodoDescuento();

                        if (dialog.porcentage > 0)
                        {
                            documento.tipoDescuento = 1;
                            documento.Porcentaje = dialog.porcentage;
                        }

                        documento.calcular(false);
                        rebuild();
                    }
                    else if (dialog.tipo == 2)
                    {
                        foreach (Linea l in documento.Lineas)
                        {
                            if (l.Code.Equals(dialog.code))
                            {
                                documento.Descuento = 0;
                                documento.tipoDescuento = 2;
                                l.descuentoPorcentaje = dialog.porcentage;
                                l.descuentoValor = dialog.amount;
                                break;
                            }
                        }
                        rebuild();
                    }


                }

            }
        }
        #endregion command action

        private void Product_qty_TextChanged(object sender, EventArgs e)
        {

        }

        private void PictureBox1_Click_3(object sender, EventArgs e)
        {

        }

        private void BtnPrinter_Click(object sender, EventArgs e)
        {

            
            using (Config dialog = new Config())
            {
                dialog.ShowDialog();



            }

        }

        private void LabelOT_Click(object sender, EventArgs ea)
        {

        }

        private void GroupBox2_Enter(object sender, EventArgs ea)
        {

        }

        private void SupervisorCode_TextChanged(object sender, EventArgs ea)
        {

        }

        private void SupervisorCode_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                validarSupervisor();
            }
        }

        private void SupervisorBtn_Click(object sender, EventArgs ea)
        {
            this.validarSupervisor();
        }

        /// <summary>
        /// Checks the typed code with the service. A rejection keeps the panel up for another try;
        /// an accepted code hides the panel and goes on to closeDocument. The code text is kept,
        /// and saveAndPrint selects all of it the next time the panel opens.
        /// </summary>
        private void validarSupervisor()
        {

            JObject val = (JObject)JsonConvert.DeserializeObject(this.service.consultarSupervisor(this.supervisorCode.Text.Trim()));
            if (val.ContainsKey("error"))
            {
                service.err(val["error"].ToString());
                return;
            }
            else
            {
                this.supervisorBox.Visible = false;

                closeDocument();
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        #region Designer code

        /// <summary>
        /// Designer layout. The event wiring here maps buttons to the generically named handlers:
        /// btnNext to PictureBox1_Click, btnNew to PictureBox2_Click, btnCliente to
        /// PictureBox1_Click_1, btnDescuento to PictureBox1_Click_2 and btnOT to BtnConfig_Click.
        /// The supervisor code box masks what is typed into it.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cotizador));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.totalPagarEfectivo = new System.Windows.Forms.Label();
            this.totalLineas = new System.Windows.Forms.Label();
            this.folio_manual = new TextBox();
            this.labelOT = new System.Windows.Forms.Label();
            this.labelEmitida = new System.Windows.Forms.Label();
            this.labelPorcentaje = new System.Windows.Forms.Label();
            this.labelDescuento = new System.Windows.Forms.Label();
            this.labelCustomerName = new System.Windows.Forms.Label();
            this.labelCustomerCode = new System.Windows.Forms.Label();
            this.labelSubtype = new System.Windows.Forms.Label();
            this.totalPagar = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.PictureBox();
            this.labelVendedor = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.PictureBox();
            this.labelFolio = new System.Windows.Forms.Label();
            this.btnLogo = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.niputEmbalaje = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.supervisorBox = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.supervisorSalir = new System.Windows.Forms.Button();
            this.supervisorBtn = new System.Windows.Forms.Button();
            this.supervisorCode = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textoInfoCodigo = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.boxInventario = new System.Windows.Forms.DataGridView();
            this.label7 = new System.Windows.Forms.Label();
            this.boxPrecios = new System.Windows.Forms.DataGridView();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.product_qty = new System.Windows.Forms.TextBox();
            this.product_code = new System.Windows.Forms.TextBox();
            this.cart = new System.Windows.Forms.DataGridView();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.labelDelete = new System.Windows.Forms.Label();
            this.boxMovimientos = new GroupBox();
            this.btnNuevoRetiro = new Button();
            this.btnNuevoIngreso = new Button();
            this.btnPagarManual = new System.Windows.Forms.PictureBox();
            this.btnPrinter = new System.Windows.Forms.PictureBox();
            this.btnDescuento = new System.Windows.Forms.PictureBox();
            this.btnProductos = new System.Windows.Forms.PictureBox();
            this.btnCliente = new System.Windows.Forms.PictureBox();
            this.btnSearch = new System.Windows.Forms.PictureBox();
            this.btnNew = new System.Windows.Forms.PictureBox();
            this.btnUser = new System.Windows.Forms.PictureBox();
            this.btnOT = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogo)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.supervisorBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.boxInventario)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxPrecios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cart)).BeginInit();
            this.boxMovimientos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPagarManual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrinter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDescuento)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProductos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCliente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOT)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Black;
            this.groupBox1.Controls.Add(this.totalPagarEfectivo);
            this.groupBox1.Controls.Add(this.totalLineas);
            this.groupBox1.Controls.Add(this.folio_manual);
            this.groupBox1.Controls.Add(this.labelOT);
            this.groupBox1.Controls.Add(this.labelEmitida);
            this.groupBox1.Controls.Add(this.labelPorcentaje);
            this.groupBox1.Controls.Add(this.labelDescuento);
            this.groupBox1.Controls.Add(this.labelCustomerName);
            this.groupBox1.Controls.Add(this.labelCustomerCode);
            this.groupBox1.Controls.Add(this.labelSubtype);
            this.groupBox1.Controls.Add(this.totalPagar);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnNext);
            this.groupBox1.Controls.Add(this.labelVendedor);
            this.groupBox1.Controls.Add(this.btnBack);
            this.groupBox1.Controls.Add(this.labelFolio);
            this.groupBox1.Controls.Add(this.btnLogo);
            this.groupBox1.Location = new System.Drawing.Point(796, -9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(308, 615);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            this.groupBox1.Enter += new System.EventHandler(this.GroupBox1_Enter);
            // 
            // totalPagarEfectivo
            // 
            this.totalPagarEfectivo.AutoSize = true;
            this.totalPagarEfectivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.totalPagarEfectivo.ForeColor = System.Drawing.Color.White;
            this.totalPagarEfectivo.Location = new System.Drawing.Point(90, 539);
            this.totalPagarEfectivo.Name = "totalPagarEfectivo";
            this.totalPagarEfectivo.Size = new System.Drawing.Size(192, 20);
            this.totalPagarEfectivo.TabIndex = 21;
            this.totalPagarEfectivo.Text = "$                      0   (efectivo)";
            this.totalPagarEfectivo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.totalPagarEfectivo.Visible = false;
            // 
            // totalLineas
            // 
            this.totalLineas.AutoSize = true;
            this.totalLineas.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.totalLineas.ForeColor = System.Drawing.Color.White;
            this.totalLineas.Location = new System.Drawing.Point(141, 571);
            this.totalLineas.Name = "totalLineas";
            this.totalLineas.Size = new System.Drawing.Size(122, 24);
            this.totalLineas.TabIndex = 20;
            this.totalLineas.Text = "_total_lineas_";
            this.totalLineas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // folio_manual
            // 
            this.folio_manual.BackColor = System.Drawing.SystemColors.WindowText;
            this.folio_manual.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folio_manual.ForeColor = System.Drawing.SystemColors.Window;
            this.folio_manual.Location = new System.Drawing.Point(16, 157);
            this.folio_manual.Name = "folio_manual";
            this.folio_manual.Size = new System.Drawing.Size(126, 35);
            this.folio_manual.TabIndex = 19;
            this.folio_manual.Visible = false;
            this.folio_manual.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.folio_manual_KeyPress);
            // 
            // labelOT
            // 
            this.labelOT.BackColor = System.Drawing.Color.PaleTurquoise;
            this.labelOT.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOT.ForeColor = System.Drawing.Color.Black;
            this.labelOT.Location = new System.Drawing.Point(15, 363);
            this.labelOT.Name = "labelOT";
            this.labelOT.Size = new System.Drawing.Size(293, 43);
            this.labelOT.TabIndex = 18;
            this.labelOT.Text = "OT000001";
            this.labelOT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelOT.Visible = false;
            this.labelOT.Click += new System.EventHandler(this.LabelOT_Click);
            // 
            // labelEmitida
            // 
            this.labelEmitida.AutoSize = true;
            this.labelEmitida.BackColor = System.Drawing.Color.Gold;
            this.labelEmitida.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEmitida.ForeColor = System.Drawing.Color.Black;
            this.labelEmitida.Location = new System.Drawing.Point(168, 125);
            this.labelEmitida.Name = "labelEmitida";
            this.labelEmitida.Size = new System.Drawing.Size(132, 31);
            this.labelEmitida.TabIndex = 17;
            this.labelEmitida.Text = "EMITIDA";
            this.labelEmitida.Visible = false;
            // 
            // labelPorcentaje
            // 
            this.labelPorcentaje.AutoSize = true;
            this.labelPorcentaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPorcentaje.ForeColor = System.Drawing.Color.White;
            this.labelPorcentaje.Location = new System.Drawing.Point(96, 453);
            this.labelPorcentaje.Name = "labelPorcentaje";
            this.labelPorcentaje.Size = new System.Drawing.Size(119, 24);
            this.labelPorcentaje.TabIndex = 16;
            this.labelPorcentaje.Text = "_descuento_";
            this.labelPorcentaje.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelPorcentaje.Visible = false;
            // 
            // labelDescuento
            // 
            this.labelDescuento.AutoSize = true;
            this.labelDescuento.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescuento.ForeColor = System.Drawing.Color.White;
            this.labelDescuento.Location = new System.Drawing.Point(22, 414);
            this.labelDescuento.Name = "labelDescuento";
            this.labelDescuento.Size = new System.Drawing.Size(193, 39);
            this.labelDescuento.TabIndex = 15;
            this.labelDescuento.Text = "- $             0";
            this.labelDescuento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelDescuento.Visible = false;
            // 
            // labelCustomerName
            // 
            this.labelCustomerName.AutoSize = true;
            this.labelCustomerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCustomerName.ForeColor = System.Drawing.Color.White;
            this.labelCustomerName.Location = new System.Drawing.Point(12, 324);
            this.labelCustomerName.Name = "labelCustomerName";
            this.labelCustomerName.Size = new System.Drawing.Size(70, 24);
            this.labelCustomerName.TabIndex = 14;
            this.labelCustomerName.Text = "______";
            // 
            // labelCustomerCode
            // 
            this.labelCustomerCode.AutoSize = true;
            this.labelCustomerCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCustomerCode.ForeColor = System.Drawing.Color.White;
            this.labelCustomerCode.Location = new System.Drawing.Point(12, 292);
            this.labelCustomerCode.Name = "labelCustomerCode";
            this.labelCustomerCode.Size = new System.Drawing.Size(70, 24);
            this.labelCustomerCode.TabIndex = 13;
            this.labelCustomerCode.Text = "______";
            // 
            // labelSubtype
            // 
            this.labelSubtype.AutoSize = true;
            this.labelSubtype.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubtype.ForeColor = System.Drawing.Color.White;
            this.labelSubtype.Location = new System.Drawing.Point(12, 129);
            this.labelSubtype.Name = "labelSubtype";
            this.labelSubtype.Size = new System.Drawing.Size(151, 24);
            this.labelSubtype.TabIndex = 12;
            this.labelSubtype.Text = "BOLETA ELECT";
            // 
            // totalPagar
            // 
            this.totalPagar.AutoSize = true;
            this.totalPagar.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.totalPagar.ForeColor = System.Drawing.Color.White;
            this.totalPagar.Location = new System.Drawing.Point(43, 489);
            this.totalPagar.Name = "totalPagar";
            this.totalPagar.Size = new System.Drawing.Size(172, 39);
            this.totalPagar.TabIndex = 6;
            this.totalPagar.Text = "$             0";
            this.totalPagar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(13, 206);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 16);
            this.label3.TabIndex = 11;
            this.label3.Text = "Vendedor";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(13, 275);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 16);
            this.label2.TabIndex = 10;
            this.label2.Text = "Cliente";
            this.label2.Click += new System.EventHandler(this.Label2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(13, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Nro. Cotización";
            // 
            // btnNext
            // 
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.Image = global::POS.Properties.Resources.right_arrow;
            this.btnNext.Location = new System.Drawing.Point(159, 19);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(35, 35);
            this.btnNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnNext.TabIndex = 8;
            this.btnNext.TabStop = false;
            this.btnNext.Click += new System.EventHandler(this.PictureBox1_Click);
            // 
            // labelVendedor
            // 
            this.labelVendedor.AutoSize = true;
            this.labelVendedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVendedor.ForeColor = System.Drawing.Color.White;
            this.labelVendedor.Location = new System.Drawing.Point(12, 229);
            this.labelVendedor.Name = "labelVendedor";
            this.labelVendedor.Size = new System.Drawing.Size(100, 24);
            this.labelVendedor.TabIndex = 7;
            this.labelVendedor.Text = "_________";
            // 
            // btnBack
            // 
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.Image = global::POS.Properties.Resources.left_arrow;
            this.btnBack.Location = new System.Drawing.Point(16, 19);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(35, 35);
            this.btnBack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnBack.TabIndex = 7;
            this.btnBack.TabStop = false;
            this.btnBack.Click += new System.EventHandler(this.BtnBack_Click);
            // 
            // labelFolio
            // 
            this.labelFolio.AutoSize = true;
            this.labelFolio.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFolio.ForeColor = System.Drawing.Color.White;
            this.labelFolio.Location = new System.Drawing.Point(10, 85);
            this.labelFolio.Name = "labelFolio";
            this.labelFolio.Size = new System.Drawing.Size(64, 31);
            this.labelFolio.TabIndex = 2;
            this.labelFolio.Text = "-----";
            this.labelFolio.Click += new System.EventHandler(this.NroLabel_Click);
            // 
            // btnLogo
            // 
            this.btnLogo.Image = global::POS.Properties.Resources.pritevio;
            this.btnLogo.Location = new System.Drawing.Point(215, 19);
            this.btnLogo.Name = "btnLogo";
            this.btnLogo.Size = new System.Drawing.Size(80, 76);
            this.btnLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnLogo.TabIndex = 1;
            this.btnLogo.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.niputEmbalaje);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.supervisorBox);
            this.groupBox2.Controls.Add(this.textoInfoCodigo);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.boxInventario);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.boxPrecios);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.product_qty);
            this.groupBox2.Controls.Add(this.product_code);
            this.groupBox2.Controls.Add(this.cart);
            this.groupBox2.Location = new System.Drawing.Point(62, 56);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(728, 549);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Enter += new System.EventHandler(this.GroupBox2_Enter);
            // 
            // niputEmbalaje
            // 
            this.niputEmbalaje.AutoSize = true;
            this.niputEmbalaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.niputEmbalaje.ForeColor = System.Drawing.Color.Red;
            this.niputEmbalaje.Location = new System.Drawing.Point(438, 510);
            this.niputEmbalaje.Name = "niputEmbalaje";
            this.niputEmbalaje.Size = new System.Drawing.Size(0, 18);
            this.niputEmbalaje.TabIndex = 18;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(435, 493);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(70, 13);
            this.label12.TabIndex = 17;
            this.label12.Text = "EMBALAJE";
            // 
            // supervisorBox
            // 
            this.supervisorBox.BackColor = System.Drawing.Color.Tomato;
            this.supervisorBox.Controls.Add(this.label10);
            this.supervisorBox.Controls.Add(this.supervisorSalir);
            this.supervisorBox.Controls.Add(this.supervisorBtn);
            this.supervisorBox.Controls.Add(this.supervisorCode);
            this.supervisorBox.Controls.Add(this.label6);
            this.supervisorBox.Location = new System.Drawing.Point(24, 39);
            this.supervisorBox.Name = "supervisorBox";
            this.supervisorBox.Size = new System.Drawing.Size(676, 322);
            this.supervisorBox.TabIndex = 8;
            this.supervisorBox.TabStop = false;
            this.supervisorBox.Visible = false;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(70, 81);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(537, 81);
            this.label10.TabIndex = 4;
            this.label10.Text = "Ingrese código supervisor para terminar venta con descuento";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // supervisorSalir
            // 
            this.supervisorSalir.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.supervisorSalir.Location = new System.Drawing.Point(342, 242);
            this.supervisorSalir.Name = "supervisorSalir";
            this.supervisorSalir.Size = new System.Drawing.Size(189, 42);
            this.supervisorSalir.TabIndex = 3;
            this.supervisorSalir.Text = "Cancelar (ESC)";
            this.supervisorSalir.UseVisualStyleBackColor = true;
            this.supervisorSalir.Click += new System.EventHandler(this.supervisorSalir_Click);
            // 
            // supervisorBtn
            // 
            this.supervisorBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.supervisorBtn.Location = new System.Drawing.Point(147, 242);
            this.supervisorBtn.Name = "supervisorBtn";
            this.supervisorBtn.Size = new System.Drawing.Size(180, 42);
            this.supervisorBtn.TabIndex = 2;
            this.supervisorBtn.Text = "Aceptar";
            this.supervisorBtn.UseVisualStyleBackColor = true;
            this.supervisorBtn.Click += new System.EventHandler(this.SupervisorBtn_Click);
            // 
            // supervisorCode
            // 
            this.supervisorCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.supervisorCode.Location = new System.Drawing.Point(147, 169);
            this.supervisorCode.Name = "supervisorCode";
            this.supervisorCode.PasswordChar = '*';
            this.supervisorCode.Size = new System.Drawing.Size(384, 44);
            this.supervisorCode.TabIndex = 1;
            this.supervisorCode.UseSystemPasswordChar = true;
            this.supervisorCode.TextChanged += new System.EventHandler(this.SupervisorCode_TextChanged);
            this.supervisorCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SupervisorCode_KeyUp);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(110, 34);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(469, 37);
            this.label6.TabIndex = 0;
            this.label6.Text = "Descuento detectado";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // textoInfoCodigo
            // 
            this.textoInfoCodigo.AutoSize = true;
            this.textoInfoCodigo.BackColor = System.Drawing.Color.GreenYellow;
            this.textoInfoCodigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textoInfoCodigo.Location = new System.Drawing.Point(7, 450);
            this.textoInfoCodigo.Name = "textoInfoCodigo";
            this.textoInfoCodigo.Size = new System.Drawing.Size(11, 13);
            this.textoInfoCodigo.TabIndex = 15;
            this.textoInfoCodigo.Text = ".";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.NavajoWhite;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(7, 401);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(86, 13);
            this.label9.TabIndex = 14;
            this.label9.Text = "Agregar Linea";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(112, 450);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(83, 13);
            this.label8.TabIndex = 13;
            this.label8.Text = "INVENTARIO";
            // 
            // boxInventario
            // 
            this.boxInventario.BackgroundColor = System.Drawing.Color.White;
            this.boxInventario.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.boxInventario.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.boxInventario.DefaultCellStyle = dataGridViewCellStyle1;
            this.boxInventario.GridColor = System.Drawing.Color.White;
            this.boxInventario.Location = new System.Drawing.Point(207, 446);
            this.boxInventario.Name = "boxInventario";
            this.boxInventario.RowTemplate.Height = 16;
            this.boxInventario.Size = new System.Drawing.Size(207, 93);
            this.boxInventario.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(435, 450);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "PRECIOS";
            // 
            // boxPrecios
            // 
            this.boxPrecios.BackgroundColor = System.Drawing.Color.White;
            this.boxPrecios.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.boxPrecios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.boxPrecios.DefaultCellStyle = dataGridViewCellStyle2;
            this.boxPrecios.GridColor = System.Drawing.Color.White;
            this.boxPrecios.Location = new System.Drawing.Point(511, 446);
            this.boxPrecios.Name = "boxPrecios";
            this.boxPrecios.RowTemplate.Height = 16;
            this.boxPrecios.Size = new System.Drawing.Size(204, 93);
            this.boxPrecios.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(546, 401);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Cantidad";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(112, 401);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Código";
            // 
            // product_qty
            // 
            this.product_qty.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.product_qty.Location = new System.Drawing.Point(617, 394);
            this.product_qty.MaxLength = 5;
            this.product_qty.Name = "product_qty";
            this.product_qty.Size = new System.Drawing.Size(97, 24);
            this.product_qty.TabIndex = 5;
            this.product_qty.TextChanged += new System.EventHandler(this.Product_qty_TextChanged);
            this.product_qty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Product_qty_KeyPress);
            this.product_qty.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Product_qty_KeyUp);
            // 
            // product_code
            // 
            this.product_code.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.product_code.Location = new System.Drawing.Point(164, 394);
            this.product_code.Name = "product_code";
            this.product_code.Size = new System.Drawing.Size(317, 24);
            this.product_code.TabIndex = 4;
            this.product_code.TextChanged += new System.EventHandler(this.Product_code_TextChanged);
            this.product_code.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Product_code_KeyUp);
            // 
            // cart
            // 
            this.cart.BackgroundColor = System.Drawing.Color.White;
            this.cart.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.cart.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cart.GridColor = System.Drawing.Color.White;
            this.cart.Location = new System.Drawing.Point(6, 19);
            this.cart.Name = "cart";
            this.cart.Size = new System.Drawing.Size(709, 369);
            this.cart.TabIndex = 3;
            this.cart.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.cart_CellEndEdit);
            this.cart.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.cart_DataError);
            this.cart.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.cart_EditingControlShowing);
            this.cart.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.cart_RowEnter);
            // 
            // labelDelete
            // 
            this.labelDelete.AutoSize = true;
            this.labelDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDelete.ForeColor = System.Drawing.Color.Red;
            this.labelDelete.Location = new System.Drawing.Point(549, 24);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(174, 29);
            this.labelDelete.TabIndex = 13;
            this.labelDelete.Text = "ANULANDO...";
            this.labelDelete.Visible = false;
            // 
            // boxMovimientos
            // 
            this.boxMovimientos.Controls.Add(this.btnNuevoRetiro);
            this.boxMovimientos.Controls.Add(this.btnNuevoIngreso);
            this.boxMovimientos.Location = new System.Drawing.Point(62, 10);
            this.boxMovimientos.Name = "boxMovimientos";
            this.boxMovimientos.Size = new System.Drawing.Size(267, 46);
            this.boxMovimientos.TabIndex = 17;
            this.boxMovimientos.TabStop = false;
            this.boxMovimientos.Text = "MOVIMIENTOS DINERO";
            this.boxMovimientos.Visible = false;
            // 
            // btnNuevoRetiro
            // 
            this.btnNuevoRetiro.Location = new System.Drawing.Point(136, 17);
            this.btnNuevoRetiro.Name = "btnNuevoRetiro";
            this.btnNuevoRetiro.Size = new System.Drawing.Size(114, 23);
            this.btnNuevoRetiro.TabIndex = 1;
            this.btnNuevoRetiro.Text = "NUEVO RETIRO";
            this.btnNuevoRetiro.UseVisualStyleBackColor = true;
            this.btnNuevoRetiro.Click += new System.EventHandler(this.btnNuevoRetiro_Click);
            // 
            // btnNuevoIngreso
            // 
            this.btnNuevoIngreso.Location = new System.Drawing.Point(10, 17);
            this.btnNuevoIngreso.Name = "btnNuevoIngreso";
            this.btnNuevoIngreso.Size = new System.Drawing.Size(114, 23);
            this.btnNuevoIngreso.TabIndex = 0;
            this.btnNuevoIngreso.Text = "NUEVO INGRESO";
            this.btnNuevoIngreso.UseVisualStyleBackColor = true;
            this.btnNuevoIngreso.Click += new System.EventHandler(this.btnNuevoIngreso_Click);
            // 
            // btnPagarManual
            // 
            this.btnPagarManual.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPagarManual.Image = global::POS.Properties.Resources.payment_method;
            this.btnPagarManual.Location = new System.Drawing.Point(12, 495);
            this.btnPagarManual.Name = "btnPagarManual";
            this.btnPagarManual.Size = new System.Drawing.Size(40, 40);
            this.btnPagarManual.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnPagarManual.TabIndex = 18;
            this.btnPagarManual.TabStop = false;
            this.btnPagarManual.Click += new System.EventHandler(this.btnPagarManual_Click);
            // 
            // btnPrinter
            // 
            this.btnPrinter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrinter.Image = global::POS.Properties.Resources.printer;
            this.btnPrinter.Location = new System.Drawing.Point(12, 437);
            this.btnPrinter.Name = "btnPrinter";
            this.btnPrinter.Size = new System.Drawing.Size(40, 40);
            this.btnPrinter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnPrinter.TabIndex = 16;
            this.btnPrinter.TabStop = false;
            this.btnPrinter.Click += new System.EventHandler(this.BtnPrinter_Click);
            // 
            // btnDescuento
            // 
            this.btnDescuento.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDescuento.Image = global::POS.Properties.Resources.discount;
            this.btnDescuento.Location = new System.Drawing.Point(12, 107);
            this.btnDescuento.Name = "btnDescuento";
            this.btnDescuento.Size = new System.Drawing.Size(40, 40);
            this.btnDescuento.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnDescuento.TabIndex = 14;
            this.btnDescuento.TabStop = false;
            this.btnDescuento.Click += new System.EventHandler(this.PictureBox1_Click_2);
            // 
            // btnProductos
            // 
            this.btnProductos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnProductos.Image = global::POS.Properties.Resources.product;
            this.btnProductos.InitialImage = global::POS.Properties.Resources.product;
            this.btnProductos.Location = new System.Drawing.Point(12, 217);
            this.btnProductos.Name = "btnProductos";
            this.btnProductos.Size = new System.Drawing.Size(40, 40);
            this.btnProductos.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnProductos.TabIndex = 12;
            this.btnProductos.TabStop = false;
            this.btnProductos.Click += new System.EventHandler(this.BtnProductos_Click);
            // 
            // btnCliente
            // 
            this.btnCliente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCliente.ErrorImage = global::POS.Properties.Resources.user;
            this.btnCliente.Image = global::POS.Properties.Resources.user1;
            this.btnCliente.InitialImage = global::POS.Properties.Resources.user1;
            this.btnCliente.Location = new System.Drawing.Point(12, 269);
            this.btnCliente.Name = "btnCliente";
            this.btnCliente.Size = new System.Drawing.Size(40, 40);
            this.btnCliente.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnCliente.TabIndex = 11;
            this.btnCliente.TabStop = false;
            this.btnCliente.Click += new System.EventHandler(this.PictureBox1_Click_1);
            // 
            // btnSearch
            // 
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.Image = global::POS.Properties.Resources.search;
            this.btnSearch.InitialImage = global::POS.Properties.Resources.search;
            this.btnSearch.Location = new System.Drawing.Point(12, 56);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(40, 40);
            this.btnSearch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnSearch.TabIndex = 10;
            this.btnSearch.TabStop = false;
            this.btnSearch.Click += new System.EventHandler(this.BtnSearch_Click);
            // 
            // btnNew
            // 
            this.btnNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNew.Image = global::POS.Properties.Resources.new_file;
            this.btnNew.Location = new System.Drawing.Point(12, 162);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            this.btnNew.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnNew.TabIndex = 9;
            this.btnNew.TabStop = false;
            this.btnNew.Click += new System.EventHandler(this.PictureBox2_Click);
            // 
            // btnUser
            // 
            this.btnUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUser.Image = global::POS.Properties.Resources.agent;
            this.btnUser.Location = new System.Drawing.Point(12, 321);
            this.btnUser.Name = "btnUser";
            this.btnUser.Size = new System.Drawing.Size(40, 40);
            this.btnUser.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnUser.TabIndex = 8;
            this.btnUser.TabStop = false;
            this.btnUser.Click += new System.EventHandler(this.BtnUser_Click);
            // 
            // btnOT
            // 
            this.btnOT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOT.Image = global::POS.Properties.Resources.wrench;
            this.btnOT.Location = new System.Drawing.Point(12, 377);
            this.btnOT.Name = "btnOT";
            this.btnOT.Size = new System.Drawing.Size(40, 40);
            this.btnOT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnOT.TabIndex = 6;
            this.btnOT.TabStop = false;
            this.btnOT.Click += new System.EventHandler(this.BtnConfig_Click);
            // 
            // Cotizador
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1102, 607);
            this.Controls.Add(this.btnPagarManual);
            this.Controls.Add(this.boxMovimientos);
            this.Controls.Add(this.btnPrinter);
            this.Controls.Add(this.btnDescuento);
            this.Controls.Add(this.labelDelete);
            this.Controls.Add(this.btnProductos);
            this.Controls.Add(this.btnCliente);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnUser);
            this.Controls.Add(this.btnOT);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Cotizador";
            this.Text = "POS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Cotizador_FormClosing);
            this.Load += new System.EventHandler(this.Cotizador_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Cotizador_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Cotizador_KeyPress);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogo)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.supervisorBox.ResumeLayout(false);
            this.supervisorBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.boxInventario)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxPrecios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cart)).EndInit();
            this.boxMovimientos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPagarManual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrinter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDescuento)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProductos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCliente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOT)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        /// <summary>
        /// Opens NuevoMovimientoCaja with 1 for this button and 2 for the retiro button. This form
        /// does nothing with the dialog's result.
        /// </summary>
        private void btnNuevoIngreso_Click(object sender, EventArgs e)
        {
            using (NuevoMovimientoCaja dialog = new NuevoMovimientoCaja(1))
            {
                dialog.ShowDialog();



            }
        }

        private void btnNuevoRetiro_Click(object sender, EventArgs e)
        {
            using (NuevoMovimientoCaja dialog = new NuevoMovimientoCaja(2))
            {
                dialog.ShowDialog();



            }
        }

        /// <summary>
        /// Applies a finished edit in the price or quantity column to the document by row index,
        /// which equals the line index because the grid keeps document order. A price that fails to
        /// parse is ignored. A quantity that fails to parse or is below 1 becomes 1, so 0 gives 1.
        /// </summary>
        private void cart_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {



            if (e.ColumnIndex == 3)
            {
                try
                {
                    // Parsing uses the current culture. The digit-only filter from
                    // cart_EditingControlShowing means a typed price is always a whole number.
                    double bruto = double.Parse(cart[e.ColumnIndex, e.RowIndex].Value.ToString());

                    documento.ForzarPrecioLinea(e.RowIndex, bruto);

                    // The grid is still ending the edit: it is refilled once that is done.
                    BeginInvoke((Action)rebuild);
                }
                catch (Exception error1)
                {

                }
            }

            if (e.ColumnIndex == 1)
            {
                double cant = 1;
                try
                {
                    cant = double.Parse(cart[e.ColumnIndex, e.RowIndex].Value.ToString());
                }
                catch (Exception error1)
                {
                    cant = 1;

                }

                if (cant < 1)
                {
                    cant = 1;
                }

                documento.EditaCantidadLinea(e.RowIndex, cant);
                BeginInvoke((Action)rebuild);



            }






        }

        private void cart_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A blank or unparsable price or quantity is not taken: the cell gets its old value back.
            // The grid takes the focus back from the editing box, or the shortcut keys go nowhere.
            cart.CancelEdit();
            cart.Focus();
        }

        /// <summary>
        /// The grid reuses one editing TextBox for every cell, so the digit filter is removed first
        /// and attached again only for the quantity and price columns. Without the removal, each
        /// edit would add another copy of the handler.
        /// </summary>
        private void cart_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            e.Control.KeyPress -= new KeyPressEventHandler(Column1_KeyPress);

            if (cart.CurrentCell.ColumnIndex == 1)
            {
                TextBox tb = e.Control as TextBox;

                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(Column1_KeyPress);
                }
            }

            if (cart.CurrentCell.ColumnIndex == 3)
            {
                TextBox tb = e.Control as TextBox;

                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(Column1_KeyPress);
                }
            }

        }

        /// <summary>
        /// Digit filter shared by the quantity and price editing boxes; Backspace and other control
        /// keys still pass.
        /// </summary>
        private void Column1_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// Shows price tiers and stock for the row the user moves to.
        /// </summary>
        private void cart_RowEnter(object sender, DataGridViewCellEventArgs e)
        {

            this.infoLinea(e.RowIndex);


        }
        /// <summary>
        /// Clears both side grids and the code and packaging labels. For a line index of 0 or more,
        /// it fills them from that line: the packaging quantity, the price tiers as "Desde"
        /// quantity and price, and the stock per warehouse code. An index of -1 leaves everything
        /// empty.
        /// </summary>
        public void infoLinea(int linea)
        {
            this.dtPrecios.Clear();
            this.dtInventario.Clear();
            this.textoInfoCodigo.Text = "";
            this.niputEmbalaje.Text = "";

            if (linea >= 0)
            {
                this.niputEmbalaje.Text = this.documento.getLineas()[linea].Embalaje.ToString();
                this.textoInfoCodigo.Text = this.documento.getLineas()[linea].Code;

                if (this.documento.getLineas()[linea].getPrices().Count > 0)
                {
                    foreach (JsonObject p in this.documento.getLineas()[linea].getPrices())
                    {
                        this.dtPrecios.Rows.Add(new object[] { "Desde", double.Parse(p["qty"].ToString()), double.Parse(p["price"].ToString()) });
                    }

                }

                if (this.documento.getLineas()[linea].getInventory().Count > 0)
                {
                    foreach (JsonObject i in this.documento.getLineas()[linea].getInventory())
                    {
                        this.dtInventario.Rows.Add(new object[] { i["code"].ToString(), double.Parse(i["qty"].ToString()) });
                    }

                }



            }

        }

        /// <summary>
        /// The manual folio accepts only digits and control keys when typed.
        /// </summary>
        private void folio_manual_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Cancel on the supervisor panel. The document stays open and unpaid, and delete mode is
        /// cleared as well.
        /// </summary>
        private void supervisorSalir_Click(object sender, EventArgs ea)
        {

            this.labelDelete.Visible = false;
            this.supervisorBox.Visible = false;
        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same action as Space in KeyEvent, but a click is not held back by lockKeys.
        /// </summary>
        private void btnPagarManual_Click(object sender, EventArgs e)
        {
            if(this.documento.closed != 0)
            {
                return;
            }

            this.saveAndPrint();
        }

    }
}
