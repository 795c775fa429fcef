/*
 * Provides a Windows Forms editor that loads one product from the Api service, shows it in text
 * boxes, combos and grids, and sends it back. Load fills the combos and the bound DataTables
 * before it fills the fields, because SelectedValue and FindStringExact can only match items that
 * are already bound. Barcodes and child products are changed on the server as soon as you click
 * their buttons. Locations, prices and the scalar fields are only kept on the form until save()
 * sends them all together. The stock dialogs call actualizarInventario afterwards to rebuild the
 * inventory grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Mime;
using System.IO;
using System.Drawing.Printing;

namespace POS
{
    public class MantenedorProducto : Form
    {
        /// <summary>
        /// Each DataTable backs one grid. The handlers edit the tables and not the grid rows, so
        /// save() reads ubicaciones, precios and relacionados straight from them.
        /// </summary>
        DataTable barcodes = new DataTable();
        DataTable compras = new DataTable();
        DataTable ubicaciones = new DataTable();
        DataTable inventario = new DataTable();
        DataTable precios = new DataTable();
        DataTable relacionados = new DataTable();
        /// <summary>
        /// Product code used by every service call. For a new product, Load replaces the empty
        /// value with the code from the next-article reply, so later handlers see a real code.
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// Every call on service returns a JSON string. The handlers treat a reply object that has
        /// an "error" key as a failure and pass that message to service.err.
        /// </summary>
        Api service = new Api();
        private System.ComponentModel.IContainer components = null;
        private Button btnGuardar;
        private Button button1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private TextBox inputCode;
        private Label label1;
        private DataGridView dtcompras;
        private Label label9;
        private TextBox inputCosto;
        private GroupBox groupBox4;
        private TextBox inputDescription;
        private Label label2;
        private Label label3;
        private TextBox inputPrecio;
        private Label label4;
        private TextBox inputPrecioInternet;
        private Label label5;
        private ComboBox comboLinea;
        private ComboBox comboGrupo;
        private Label label6;
        private ComboBox comboSubgrupo;
        private Label label7;
        private Label label8;
        private TextBox inputDescriptionInternet;
        private DataGridView dtinventario;
        private DataGridView dtubicaciones;
        private Button ubicadel;
        private Button ubicaplus;
        private ComboBox ubicas;
        private Label label10;
        private TextBox inputUltimaCompra;
        private Button btnKardex;
        private Button botonEgreso;
        private Button ingresoProducto;
        private Button inputImprimirCodBarra;
        private GroupBox groupBox5;
        private TextBox inputCodBarra;
        private Button inputCodBarraMinus;
        private Button inputCodBarraPlus;
        private DataGridView dtBarcode;
        private ComboBox providers;
        private Label label11;
        private PictureBox sProvider;
        private PictureBox image;
        private Button findPhoto;
        private Button changePhoto;
        private CheckBox enableWeb;
        private Label label12;
        private ComboBox comboNuevoGrupo;
        private Label waitLoading;
        private OpenFileDialog openFileDialog1;
        private TextBox photoPath;
        private GroupBox groupBox3;
        private TextBox inputAlias;
        private Button inputAliasMinus;
        private Button inputAliasPlus;
        private DataGridView dtAlias;
        private GroupBox groupBox6;
        private TextBox precio_precio;
        private Label label14;
        private Label label13;
        private TextBox precio_qty;
        private Button precio_borra;
        private Button precio_save;
        private DataGridView dtPrecios;
        private TextBox packageQuantity;
        private Label label15;
        private CheckBox enableSales;

        /// <summary>
        /// An empty code opens the form for a new product. The value must not be null, because Load
        /// reads code.Length.
        /// </summary>
        public MantenedorProducto(string code)
        {
            InitializeComponent();
            this.code = code;
        }

        /// <summary>
        /// Scales the file into a newWidth x newHeight bitmap, keeps the aspect ratio and centres
        /// the picture on black bars. For example, 1000x500 into 400x300 gives nPercentW 0.4 and
        /// nPercentH 0.6, so 0.4 is used: the picture is drawn 400x200 with destY (300-200)/2 = 50.
        /// The caller owns the returned bitmap.
        /// </summary>
        public Image resizeImage(int newWidth, int newHeight, string stPhotoPath)
        {
            Image imgPhoto = Image.FromFile(stPhotoPath);

            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;

            //Consider vertical pics
            if (sourceWidth < sourceHeight)
            {
                // Taller-than-wide sources swap the target box. A 600x800 photo aimed at 400x300
                // is drawn into 300x400, so portrait images are not shrunk to fit a landscape
                // frame.
                int buff = newWidth;

                newWidth = newHeight;
                newHeight = buff;
            }

            int sourceX = 0, sourceY = 0, destX = 0, destY = 0;
            float nPercent = 0, nPercentW = 0, nPercentH = 0;

            nPercentW = ((float)newWidth / (float)sourceWidth);
            nPercentH = ((float)newHeight / (float)sourceHeight);
            // The smaller ratio is taken so that both dimensions fit. Only the axis with spare
            // room gets an offset, half the gap on each side.
            if (nPercentH < nPercentW)
            {
                nPercent = nPercentH;
                destX = System.Convert.ToInt16((newWidth -
                          (sourceWidth * nPercent)) / 2);
            }
            else
            {
                nPercent = nPercentW;
                destY = System.Convert.ToInt16((newHeight -
                          (sourceHeight * nPercent)) / 2);
            }

            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            // The new 24bpp bitmap keeps the source DPI. Clearing it to black fills whatever the
            // scaled picture does not cover.
            Bitmap bmPhoto = new Bitmap(newWidth, newHeight,
                              System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution,
                            imgPhoto.VerticalResolution);

            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.Clear(Color.Black);
            grPhoto.InterpolationMode =
                    System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            grPhoto.DrawImage(imgPhoto,
                new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);

            // Both Graphics and the source Image are released here. Image.FromFile keeps the file
            // locked until the image is disposed.
            grPhoto.Dispose();
            imgPhoto.Dispose();
            return bmPhoto;
        }

        /// <summary>
        /// Builds the grid schemas, fills the combos from the service, then either asks for a new
        /// code or loads the existing product. Any error reply shows the message and closes the
        /// form before the rest runs.
        /// </summary>
        private void MantenedorProducto_Load(object sender, EventArgs e)
        {
            // KeyPreview lets MantenedorProducto_KeyUp see F2 whichever child control has focus.
            this.KeyPreview = true;
            this.ubicadel.Enabled = false;
            this.ubicaplus.Enabled = true;
            GridBinding.Follow(dtBarcode, barcodes);
            dtBarcode.DataSource = barcodes;
            // Each Columns[n] is indexed only after the matching table column exists. The grid
            // builds its columns from the bound table's schema.
            barcodes.Columns.Add("Codigo barras", typeof(string));
            dtBarcode.Columns[0].Width = 200;
            dtBarcode.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;

            GridBinding.Follow(dtcompras, compras);

            dtcompras.DataSource = compras;
            compras.Columns.Add("Fecha", typeof(string));
            compras.Columns.Add("Proveedor", typeof(string));
            compras.Columns.Add("Factura", typeof(string));
            compras.Columns.Add("Cantidad", typeof(string));
            compras.Columns.Add("P.Compra", typeof(string));

            dtcompras.Columns[0].Width = 70;  dtcompras.Columns[1].Width = 212;
            dtcompras.Columns[2].Width = 70;
            dtcompras.Columns[3].Width = 80;
            dtcompras.Columns[4].Width = 80;

            // The purchase grid cannot be sorted, so its rows stay in the order the service
            // returned them.
            dtcompras.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dtcompras.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            dtcompras.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            dtcompras.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            dtcompras.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;

            GridBinding.Follow(dtubicaciones, ubicaciones);

            dtubicaciones.DataSource = ubicaciones;
            ubicaciones.Columns.Add("Ubicacion", typeof(string));
            dtubicaciones.Columns[0].Width = 250;
            dtubicaciones.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

            GridBinding.Follow(dtinventario, inventario);

            dtinventario.DataSource = inventario;
            inventario.Columns.Add("BOD.", typeof(string));
            inventario.Columns.Add("CANT.", typeof(string));
            dtinventario.Columns[0].Width = 60;
            dtinventario.Columns[1].Width = 60;
            dtinventario.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dtinventario.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

            precios.Columns.Add("Tipo", typeof(string));
            precios.Columns.Add("Cant.", typeof(string));
            precios.Columns.Add("Valor", typeof(string));
            dtPrecios.DataSource = precios;
            dtPrecios.Columns[0].Width = 60;
            dtPrecios.Columns[1].Width = 60;
            dtPrecios.Columns[2].Width = 75;
            // dtPrecios must stay unsortable. dtPrecios_CellClick and precio_borra_Click use the
            // grid row index directly as an index into precios.
            dtPrecios.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dtPrecios.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            dtPrecios.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;

            relacionados.Columns.Add("Codigo", typeof(string));
            dtAlias.DataSource = relacionados;
            dtAlias.Columns[0].Width = 140;
            dtAlias.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;


            precios.Rows.Clear();
            relacionados.Rows.Clear();

            // Prices and child codes are read only for an existing product, so a new product
            // starts with both lists empty.
            if (code.Length > 0)
            {
                JArray ProductoPrecio = JArray.Parse(service.consultarProductoPrecios(code));
                foreach (JToken i in ProductoPrecio)
                {
                    precios.Rows.Add(new string[] { i["type"].ToString(), i["qty"].ToString(), i["price"].ToString() });
                }
                dtPrecios.ClearSelection();

                JArray ProductoRel = JArray.Parse(service.consultarProductoRelacionados(code));
                foreach (JToken i in ProductoRel)
                {
                    relacionados.Rows.Add(new string[] { i["alias"].ToString() });
                }
                dtAlias.ClearSelection();

            }
            // Dictionary.Add throws on a repeated id, and that includes an id equal to the empty
            // key that the "Ninguno" entry already uses.
            JArray familyJson = JArray.Parse(service.consultaFamilias());
            Dictionary<string, string> keyValue = new Dictionary<string, string>();
            keyValue.Add("", "Ninguno");

            foreach (JToken i in familyJson)
            {
                keyValue.Add(i["id"].ToString(), i["name"].ToString());
            }

            // The combo shows each pair's Value (the name), and its SelectedValue is the Key (the
            // id). save() sends that key.
            comboLinea.DataSource = new BindingSource(keyValue, null);
            comboLinea.DisplayMember = "Value";
            comboLinea.ValueMember = "Key";
            comboLinea.DropDownStyle = ComboBoxStyle.DropDownList;


            JArray grupoJson = JArray.Parse(service.consultaCategorias());
            Dictionary<string, string> keyValueG = new Dictionary<string, string>();
            keyValueG.Add("", "Ninguno");

            foreach (JToken i in grupoJson)
                keyValueG.Add(i["id"].ToString(), i["name"].ToString());

            comboGrupo.DataSource = new BindingSource(keyValueG, null);
            comboGrupo.DisplayMember = "Value";
            comboGrupo.ValueMember = "Key";
            comboGrupo.DropDownStyle = ComboBoxStyle.DropDownList;
            // Subgrupo uses the same dictionary through its own BindingSource. This gives it a
            // position independent of comboGrupo, so picking one does not move the other.
            comboSubgrupo.DataSource = new BindingSource(keyValueG, null);
            comboSubgrupo.DisplayMember = "Value";
            comboSubgrupo.ValueMember = "Key";
            comboSubgrupo.DropDownStyle = ComboBoxStyle.DropDownList;
            // These defaults apply to new products. The edit branch below overwrites them from the
            // stored flags.
            enableSales.Checked = true;
            enableWeb.Checked = true;

            // Proveedores
            JArray pJson = JArray.Parse(service.consultarProveedor("", ""));
            Dictionary<string, string> lProveedores = new Dictionary<string, string>();
            lProveedores.Add("", "Ninguno");
            foreach (JToken i in pJson)
                lProveedores.Add(i["code"].ToString(), i["name"].ToString());
            providers.DataSource = new BindingSource(lProveedores, null);
            providers.DisplayMember = "Value";
            providers.ValueMember = "Key";
            providers.DropDownStyle = ComboBoxStyle.DropDownList;

            // An empty code means a new product, which takes the code of the next-article reply.
            if (code.Equals(""))
            {
                // The next-article reply must be a JSON object. The cast to JObject fails on an
                // array reply.
                JObject json = (JObject)JsonConvert.DeserializeObject(service.consultarProximoArticulo());
                if (json.ContainsKey("error"))
                {
                    service.err(json["error"].ToString());
                    // return is needed after Close because Close does not stop this handler. The
                    // remaining lines would otherwise keep calling the service for a form that is
                    // closing.
                    Close();
                    return;
                }

                inputCode.Text = json["code"].ToString();
                code = inputCode.Text;
                // Cost is shown only, never typed in. save() does not send it.
                inputCosto.Enabled = false;

            } else
            {
                string resultado = service.consultarProducto(code, "1");
                // The code of an existing product is locked so that save() updates that same
                // product.
                this.inputCode.ReadOnly = true;
                this.inputCosto.Enabled = false;
                JObject json = (JObject)JsonConvert.DeserializeObject(resultado);
                if (json.ContainsKey("error"))
                {
                    service.err(json["error"].ToString());
                    Close();
                    return;
                }

                this.inputCode.Text            = json["code"].ToString();
                this.inputDescription.Text     = json["description"].ToString();
                this.inputDescriptionInternet.Text = json["description_web"].ToString();
                this.inputPrecio.Text          = json["price"].ToString();
                this.inputPrecioInternet.Text  = json["priceweb"].ToString();
                // These SelectedValue assignments work only because the combos were bound above.
                // An id that is not in a combo's dictionary finds no matching item.
                this.comboLinea.SelectedValue  = json["family"].ToString();
                this.comboGrupo.SelectedValue  = json["family2"].ToString();
                // Grupo Web matches by display text against the three fixed items set in
                // InitializeComponent. A value not among them gives index -1, and save() then
                // sends that combo's Text.
                this.comboNuevoGrupo.SelectedIndex = this.comboNuevoGrupo.FindStringExact(json["grupo"].ToString());
                this.comboSubgrupo.SelectedValue = json["family3"].ToString();

                this.enableSales.Checked = json["enableSales"].ToString().Equals("1");
                this.enableWeb.Checked = json["enableWeb"].ToString().Equals("1");
                this.packageQuantity.Text = json["packageQuantity"].ToString();
                // When imageurl is empty, the picture box and photoPath stay empty and the next
                // save() sends an empty photo name.
                if (!json["imageurl"].ToString().Equals(""))
                {
                    image.LoadAsync(json["imageurl"].ToString());
                    photoPath.Text = json["image"].ToString();
                }
                this.providers.SelectedValue = json["provider"].ToString();

                // The double is rounded to an int and then grouped by the current culture. For
                // example, 1234.6 becomes 1235, which shows as "$ 1,235" under an en-US culture.
                this.inputUltimaCompra.Text = "$ " + Convert.ToInt32(json["lastPurchased"].Value<Double>()).ToString("N0");
                this.inputCosto.Text = "$ " + Convert.ToInt32(json["pondCost"].Value<Double>()).ToString("N0");

                // The inventory is loaded through the same method the stock dialogs use
                // afterwards.
                this.actualizarInventario();

                JArray codigosA = JArray.Parse(service.ConsultarCodigosGenericos(code));
                foreach (JToken i in codigosA)
                {
                    barcodes.Rows.Add(new string[] { i["barcode"].ToString() });
                }
                dtBarcode.ClearSelection();
                this.inputCodBarraMinus.Enabled = false;


                dtBarcode.ClearSelection();

                // The purchase history is requested with the code from the reply, not the
                // constructor argument.
                JArray coCompras = JArray.Parse(service.ConsultarCodigosCompras(json["code"].ToString()));
                foreach (JToken i in coCompras)
                {
                    // Fecha, Proveedor, Factura, Cantidad y P.Compra
                    compras.Rows.Add(new string[] { i["date_es"].ToString(), i["customerName"].ToString(), i["invoice"].ToString(), i["qty"].ToString(), Convert.ToInt32(i["finalprice"].ToString()).ToString("N0") });
                }
                dtcompras.ClearSelection();

                // Each location is shown as warehouse-location-name. ubicas items use the same
                // pattern, so Dtubicaciones_CellClick can match a row to a combo item by exact
                // text.
                JArray productoUbicaciones = JArray.Parse(service.consultarProductoUbicaciones(code));
                if (ubicaciones.Rows.Count > 0) { ubicaciones.Rows.Clear(); }
                foreach (JToken i in productoUbicaciones)
                {
                    ubicaciones.Rows.Add(new string[] { i["warehouse_code"].ToString() + "-" + i["location_code"].ToString() + "-" + i["name"].ToString() });
                }
                dtubicaciones.ClearSelection();
                // The ubicas list is filled only in this branch, so a new product has no locations
                // to choose from.
                JArray UbicacionesJson = JArray.Parse(service.consultarTodasUbicaciones());
                foreach (JToken i in UbicacionesJson)
                {
                    this.ubicas.Items.Add(i["warehouse_code"].ToString() + "-" + i["code"].ToString() + "-" + i["name"].ToString());
                }
                dtubicaciones.ClearSelection();
            }
            // Focus plus Select put the caret in the description box once loading ends.
            inputDescription.Focus();
            inputDescription.Select();

        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            this.save();
        }

        /// <summary>
        /// Rebuilds the inventory grid from the server with one row per warehouse. The local JArray
        /// has the same name as the field, so the field is reached through this.inventario.
        /// </summary>
        public void actualizarInventario()
        {
            JArray inventario = JArray.Parse(service.consultarProductoInventario(code));
            if (this.inventario.Rows.Count > 0) this.inventario.Rows.Clear();
            foreach (JToken i in inventario)
            {
                this.inventario.Rows.Add(new string[] { i["warehouse_code"].ToString(), i["quantity"].ToString() });
            }
            dtinventario.ClearSelection();
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Gathers every field and sends it in one guardarProducto call. On success the form
        /// closes; on an error it stays open with its data, so you can correct and retry.
        /// </summary>
        public void save()
        {
            // Location rows are joined with commas and the trailing comma is cut off. For example,
            // rows "B1-A3-X" and "B2-C1-Y" become "B1-A3-X,B2-C1-Y", and no rows give "".
            string locaciones = "";
            foreach (DataRow i in ubicaciones.Rows)
            {
                locaciones = locaciones + i[0].ToString() + ",";
            }
            if (!locaciones.Equals("")) { locaciones = locaciones.Substring(0, locaciones.Length - 1); }
            // Arguments are positional. Hidden combos such as comboGrupo and comboSubgrupo still
            // send their selected keys, and a null selection becomes "".
            string resultado = service.guardarProducto(
                inputCode.Text.Trim(),
                inputDescription.Text.Trim(),
                inputPrecio.Text.Trim(),
                inputDescriptionInternet.Text.Trim(),
                inputPrecioInternet.Text.Trim(),
                comboLinea.SelectedValue != null ? comboLinea.SelectedValue.ToString() : "",
                comboGrupo.SelectedValue != null ? comboGrupo.SelectedValue.ToString() : "",
                comboSubgrupo.SelectedValue != null ? comboSubgrupo.SelectedValue.ToString() : "",
                locaciones,
                providers.SelectedValue != null ? providers.SelectedValue.ToString() : "",
                enableSales.Checked ? "1" : "0",
                enableWeb.Checked ? "1" : "0",
                comboNuevoGrupo.Text,
                photoPath.Text,
                precios,
                relacionados,
                packageQuantity.Text.Trim()
            );
            // The raw server reply is written to the console before it is parsed.
            Console.WriteLine("postserver: " + resultado);
            JObject json = (JObject)JsonConvert.DeserializeObject(resultado);
            if (json.ContainsKey("error"))
            {
                service.err(json["error"].ToString());

            } else
            {
                Close();
            }

        }

        /// <summary>
        /// F2 saves from anywhere on the form, because Load turned on KeyPreview.
        /// </summary>
        private void MantenedorProducto_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.save();
            } else if (e.KeyCode == Keys.Escape)
            {

            }
        }

        private void InputPrecio_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control characters reach the list price box. Decimal separators and
            // signs are swallowed, so this price is typed as a whole number.
            if (Char.IsControl(e.KeyChar) || Char.IsDigit(e.KeyChar)) { return; } else { e.Handled = true; }
        }

        private void Dtubicaciones_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column header. Clicking it must not index Rows.
            if (e.RowIndex < 0) return;
            this.ubicadel.Enabled = true;
            // Setting SelectedIndex can raise Ubicas_SelectedIndexChanged, which enables both
            // buttons. That is why ubicaplus is disabled after this line, so the selected existing
            // row can only be removed.
            ubicas.SelectedIndex = ubicas.FindStringExact(dtubicaciones.Rows[e.RowIndex].Cells[0].Value.ToString());
            this.ubicaplus.Enabled = false;

        }

        private void Ubicaplus_Click(object sender, EventArgs e)
        {
            // Whatever ubicas shows is appended without checking the table, so a location already
            // listed is added a second time.
            ubicaciones.Rows.Add(new string[] { ubicas.Text });
            this.ubicaplus.Enabled = false;
            this.ubicadel.Enabled = true;
        }

        private void Ubicadel_Click(object sender, EventArgs e)
        {
            // i tracks the row position next to the foreach. The loop breaks right after RemoveAt,
            // because enumerating a modified collection throws.
            int i = 0;
            foreach (DataRow m in ubicaciones.Rows)
            {
                if (m[0].ToString() == ubicas.Text.Trim())
                {
                    ubicaciones.Rows.RemoveAt(i);
                    this.ubicadel.Enabled = false;
                    this.ubicaplus.Enabled = true;
                    break;
                }
                i++;
            }
        }

        private void Ubicas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking any combo entry enables both add and remove. Ubicadel_Click decides by exact
            // text whether a row matches.
            this.ubicaplus.Enabled = true;
            this.ubicadel.Enabled = true;
        }

        private void InputImprimirCodBarra_Click(object sender, EventArgs e)
        {
            new BuscarCodigoParaBarra(code).ShowDialog();
        }

        private void SProvider_Click(object sender, EventArgs e)
        {
            // The search dialog is disposed when the block ends. The provider combo changes only
            // on OK with a non-blank value, which must be one of its keys to select an item.
            using (BuscarProveedor bp = new BuscarProveedor())
            {
                if (bp.ShowDialog() != DialogResult.OK || bp.returnVal.Trim().Equals(""))
                { return; }

                this.providers.SelectedValue = bp.returnVal;

            }
        }

        private void GroupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void Dtcompras_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void DtBarcode_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void DtBarcode_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Copies the clicked barcode into the input box, where InputCodBarraMinus_Click reads
            // it for removal.
            if (e.RowIndex < 0) return;
            this.inputCodBarra.Text = this.dtBarcode.Rows[e.RowIndex].Cells[0].Value.ToString();
            this.inputCodBarraMinus.Enabled = true;
        }

        private void InputCodBarra_TextChanged(object sender, EventArgs e)
        {

        }

        private void InputCodBarraMinus_Click(object sender, EventArgs e)
        {

            if (this.inputCodBarra.Text.Trim().Equals(""))
            {
                service.err("Indique codigo a borrar");
                return;
            }

            // The server is asked to unlink the barcode first. The grid row is removed only after
            // a reply without "error", so the list does not drop a code the server still has.
            JObject json = (JObject)JsonConvert.DeserializeObject(service.deasociarCodigo(inputCodBarra.Text.Trim(), code, "@"));

            if (json.ContainsKey("error"))
            {
                service.err(json["error"].ToString());
                return;
            }
            // Only the first matching row is removed. Rows after it keep their positions because
            // the loop breaks.
            for (int i = 0; i < barcodes.Rows.Count; i++)
            {
                if (barcodes.Rows[i][0].ToString().Equals(inputCodBarra.Text.Trim()))
                {
                    this.barcodes.Rows.RemoveAt(i);
                    break;
                }
            }
            this.inputCodBarra.Text = "";
            this.inputCodBarraMinus.Enabled = false;
            this.inputCodBarraPlus.Enabled = true;
            this.dtBarcode.ClearSelection();
            this.inputCodBarra.Focus();
            this.inputCodBarra.Select();
        }
        private void InputCodBarraPlus_Click(object sender, EventArgs e)
        {
            if (inputCodBarra.Text.Trim().Equals(""))
            {
                service.err("Indique codigo a agregar");
                return;
            }
            // The barcode is linked on the server before it is added to the grid. A refused code
            // never shows locally.
            JObject json = (JObject)JsonConvert.DeserializeObject(service.asociarCodigo(inputCodBarra.Text.Trim(), code, "@"));

            if (json.ContainsKey("error"))
            {
                service.err(json["error"].ToString());
                return;
            }
            this.barcodes.Rows.Add(new string[] { inputCodBarra.Text.Trim() });
            this.dtBarcode.ClearSelection();
            this.inputCodBarra.Text = "";
            this.inputCodBarraPlus.Enabled = true;
            this.inputCodBarraMinus.Enabled = false;
        }
        private void InputCodBarra_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            e.SuppressKeyPress = e.Handled = true;

            // Enter in the barcode box behaves like the + button. Passing null is enough because
            // that handler never reads its EventArgs.
            this.InputCodBarraPlus_Click(this.inputCodBarraPlus, null);
        }

        private void BtnKardex_Click(object sender, EventArgs e)
        {
            // The Kardex window opens without a modal block, so this form stays usable behind it.
            new Kardex(code).Show();
        }

        private void IngresoProducto_Click(object sender, EventArgs e)
        {
            using (IngresoMercancias ingreso = new IngresoMercancias(code))
            {
                // The inventory is reloaded only when the dialog closes with OK and reports "OK".
                // A cancelled entry leaves the grid as it was.
                if (ingreso.ShowDialog() != DialogResult.OK || !ingreso.returnVal.Trim().Equals("OK"))
                    return;

                this.actualizarInventario();
            }
        }

        private void BotonEgreso_Click(object sender, EventArgs e)
        {
            using (SalidaMercancias salida = new SalidaMercancias(code))
            {
                // Same rule as the entry dialog: the grid is refreshed only for an "OK" result.
                if (salida.ShowDialog() != DialogResult.OK || !salida.returnVal.Trim().Equals("OK"))
                    return;

                this.actualizarInventario();
            }
        }

        private void Image_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Frees the designer components container, then lets Form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires the event handlers. comboGrupo,
        /// comboSubgrupo and the barcode-print and photo-search buttons are created hidden, and
        /// comboNuevoGrupo gets its three fixed items here.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnGuardar = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnKardex = new System.Windows.Forms.Button();
            this.botonEgreso = new System.Windows.Forms.Button();
            this.ingresoProducto = new System.Windows.Forms.Button();
            this.dtinventario = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.sProvider = new System.Windows.Forms.PictureBox();
            this.providers = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.inputUltimaCompra = new System.Windows.Forms.TextBox();
            this.dtcompras = new System.Windows.Forms.DataGridView();
            this.label9 = new System.Windows.Forms.Label();
            this.inputCosto = new System.Windows.Forms.TextBox();
            this.waitLoading = new System.Windows.Forms.Label();
            this.inputCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ubicadel = new System.Windows.Forms.Button();
            this.ubicaplus = new System.Windows.Forms.Button();
            this.ubicas = new System.Windows.Forms.ComboBox();
            this.dtubicaciones = new System.Windows.Forms.DataGridView();
            this.inputDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.inputPrecio = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.inputPrecioInternet = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboLinea = new System.Windows.Forms.ComboBox();
            this.comboGrupo = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboSubgrupo = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.inputDescriptionInternet = new System.Windows.Forms.TextBox();
            this.inputImprimirCodBarra = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.inputCodBarra = new System.Windows.Forms.TextBox();
            this.inputCodBarraMinus = new System.Windows.Forms.Button();
            this.inputCodBarraPlus = new System.Windows.Forms.Button();
            this.dtBarcode = new System.Windows.Forms.DataGridView();
            this.image = new System.Windows.Forms.PictureBox();
            this.findPhoto = new System.Windows.Forms.Button();
            this.changePhoto = new System.Windows.Forms.Button();
            this.enableWeb = new System.Windows.Forms.CheckBox();
            this.enableSales = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.comboNuevoGrupo = new System.Windows.Forms.ComboBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.photoPath = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.inputAlias = new System.Windows.Forms.TextBox();
            this.inputAliasMinus = new System.Windows.Forms.Button();
            this.inputAliasPlus = new System.Windows.Forms.Button();
            this.dtAlias = new System.Windows.Forms.DataGridView();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.precio_precio = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.precio_qty = new System.Windows.Forms.TextBox();
            this.precio_borra = new System.Windows.Forms.Button();
            this.precio_save = new System.Windows.Forms.Button();
            this.dtPrecios = new System.Windows.Forms.DataGridView();
            this.packageQuantity = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtinventario)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtcompras)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtubicaciones)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtBarcode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.image)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtAlias)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtPrecios)).BeginInit();
            this.SuspendLayout();
            // btnGuardar
            this.btnGuardar.Location = new System.Drawing.Point(1246, 12);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(106, 39);
            this.btnGuardar.TabIndex = 0;
            this.btnGuardar.Text = "Guardar (F2)";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.BtnGuardar_Click);
            // button1
            this.button1.Location = new System.Drawing.Point(1246, 57);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(106, 39);
            this.button1.TabIndex = 1;
            this.button1.Text = "Cancelar";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1_Click);
            // groupBox1
            this.groupBox1.Controls.Add(this.packageQuantity);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.btnKardex);
            this.groupBox1.Controls.Add(this.botonEgreso);
            this.groupBox1.Controls.Add(this.ingresoProducto);
            this.groupBox1.Controls.Add(this.dtinventario);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(998, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(241, 247);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Inventario";
            // btnKardex
            this.btnKardex.Location = new System.Drawing.Point(159, 24);
            this.btnKardex.Name = "btnKardex";
            this.btnKardex.Size = new System.Drawing.Size(74, 37);
            this.btnKardex.TabIndex = 26;
            this.btnKardex.Text = "Kardex";
            this.btnKardex.UseVisualStyleBackColor = true;
            this.btnKardex.Click += new System.EventHandler(this.BtnKardex_Click);
            // botonEgreso
            this.botonEgreso.Location = new System.Drawing.Point(159, 188);
            this.botonEgreso.Name = "botonEgreso";
            this.botonEgreso.Size = new System.Drawing.Size(74, 37);
            this.botonEgreso.TabIndex = 25;
            this.botonEgreso.Text = "Egreso";
            this.botonEgreso.UseVisualStyleBackColor = true;
            this.botonEgreso.Click += new System.EventHandler(this.BotonEgreso_Click);
            // ingresoProducto
            this.ingresoProducto.Location = new System.Drawing.Point(159, 145);
            this.ingresoProducto.Name = "ingresoProducto";
            this.ingresoProducto.Size = new System.Drawing.Size(74, 37);
            this.ingresoProducto.TabIndex = 22;
            this.ingresoProducto.Text = "Ingreso";
            this.ingresoProducto.UseVisualStyleBackColor = true;
            this.ingresoProducto.Click += new System.EventHandler(this.IngresoProducto_Click);
            // dtinventario
            this.dtinventario.AllowDrop = true;
            this.dtinventario.AllowUserToAddRows = false;
            this.dtinventario.AllowUserToDeleteRows = false;
            this.dtinventario.AllowUserToResizeColumns = false;
            this.dtinventario.AllowUserToResizeRows = false;
            this.dtinventario.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dtinventario.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtinventario.Location = new System.Drawing.Point(9, 23);
            this.dtinventario.MultiSelect = false;
            this.dtinventario.Name = "dtinventario";
            this.dtinventario.ReadOnly = true;
            this.dtinventario.RowHeadersVisible = false;
            this.dtinventario.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtinventario.Size = new System.Drawing.Size(138, 162);
            this.dtinventario.TabIndex = 24;
            // groupBox2
            this.groupBox2.Controls.Add(this.waitLoading);
            this.groupBox2.Controls.Add(this.sProvider);
            this.groupBox2.Controls.Add(this.providers);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.inputUltimaCompra);
            this.groupBox2.Controls.Add(this.dtcompras);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.inputCosto);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(343, 278);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(539, 370);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Compras";
            this.groupBox2.Enter += new System.EventHandler(this.GroupBox2_Enter);
            // sProvider
            this.sProvider.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sProvider.Image = global::POS.Properties.Resources.search;
            this.sProvider.Location = new System.Drawing.Point(505, 19);
            this.sProvider.Name = "sProvider";
            this.sProvider.Size = new System.Drawing.Size(24, 26);
            this.sProvider.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.sProvider.TabIndex = 30;
            this.sProvider.TabStop = false;
            this.sProvider.Click += new System.EventHandler(this.SProvider_Click);
            // providers
            this.providers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.providers.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.providers.FormattingEnabled = true;
            this.providers.Location = new System.Drawing.Point(261, 47);
            this.providers.Name = "providers";
            this.providers.Size = new System.Drawing.Size(267, 26);
            this.providers.TabIndex = 29;
            // label11
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(258, 24);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 16);
            this.label11.TabIndex = 26;
            this.label11.Text = "Proveedor";
            // label10
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(11, 54);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(117, 16);
            this.label10.TabIndex = 25;
            this.label10.Text = "Ult. precio compra";
            // inputUltimaCompra
            this.inputUltimaCompra.Enabled = false;
            this.inputUltimaCompra.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputUltimaCompra.Location = new System.Drawing.Point(136, 49);
            this.inputUltimaCompra.Name = "inputUltimaCompra";
            this.inputUltimaCompra.Size = new System.Drawing.Size(119, 24);
            this.inputUltimaCompra.TabIndex = 24;
            // dtcompras
            this.dtcompras.AllowDrop = true;
            this.dtcompras.AllowUserToAddRows = false;
            this.dtcompras.AllowUserToDeleteRows = false;
            this.dtcompras.AllowUserToResizeColumns = false;
            this.dtcompras.AllowUserToResizeRows = false;
            this.dtcompras.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dtcompras.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtcompras.Location = new System.Drawing.Point(14, 79);
            this.dtcompras.MultiSelect = false;
            this.dtcompras.Name = "dtcompras";
            this.dtcompras.ReadOnly = true;
            this.dtcompras.RowHeadersVisible = false;
            this.dtcompras.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtcompras.Size = new System.Drawing.Size(515, 244);
            this.dtcompras.TabIndex = 23;
            this.dtcompras.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Dtcompras_CellContentClick);
            // label9
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(11, 29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(85, 16);
            this.label9.TabIndex = 22;
            this.label9.Text = "Precio Costo";
            // inputCosto
            this.inputCosto.Enabled = false;
            this.inputCosto.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputCosto.Location = new System.Drawing.Point(136, 23);
            this.inputCosto.Name = "inputCosto";
            this.inputCosto.Size = new System.Drawing.Size(119, 24);
            this.inputCosto.TabIndex = 22;
            // waitLoading
            this.waitLoading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.waitLoading.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.waitLoading.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.waitLoading.Location = new System.Drawing.Point(-80, -11);
            this.waitLoading.Name = "waitLoading";
            this.waitLoading.Size = new System.Drawing.Size(762, 79);
            this.waitLoading.TabIndex = 38;
            this.waitLoading.Text = "Espere por favor";
            this.waitLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.waitLoading.Visible = false;
            // inputCode
            this.inputCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputCode.Location = new System.Drawing.Point(261, 36);
            this.inputCode.Name = "inputCode";
            this.inputCode.Size = new System.Drawing.Size(194, 38);
            this.inputCode.TabIndex = 5;
            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(257, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "Código";
            // groupBox4
            this.groupBox4.Controls.Add(this.ubicadel);
            this.groupBox4.Controls.Add(this.ubicaplus);
            this.groupBox4.Controls.Add(this.ubicas);
            this.groupBox4.Controls.Add(this.dtubicaciones);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(12, 278);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(325, 369);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Ubicaciones";
            // ubicadel
            this.ubicadel.Location = new System.Drawing.Point(268, 337);
            this.ubicadel.Name = "ubicadel";
            this.ubicadel.Size = new System.Drawing.Size(36, 26);
            this.ubicadel.TabIndex = 28;
            this.ubicadel.Text = "-";
            this.ubicadel.UseVisualStyleBackColor = true;
            this.ubicadel.Click += new System.EventHandler(this.Ubicadel_Click);
            // ubicaplus
            this.ubicaplus.Location = new System.Drawing.Point(226, 337);
            this.ubicaplus.Name = "ubicaplus";
            this.ubicaplus.Size = new System.Drawing.Size(36, 26);
            this.ubicaplus.TabIndex = 27;
            this.ubicaplus.Text = "+";
            this.ubicaplus.UseVisualStyleBackColor = true;
            this.ubicaplus.Click += new System.EventHandler(this.Ubicaplus_Click);
            // ubicas
            this.ubicas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ubicas.FormattingEnabled = true;
            this.ubicas.Location = new System.Drawing.Point(12, 337);
            this.ubicas.Name = "ubicas";
            this.ubicas.Size = new System.Drawing.Size(208, 26);
            this.ubicas.TabIndex = 26;
            this.ubicas.SelectedIndexChanged += new System.EventHandler(this.Ubicas_SelectedIndexChanged);
            // dtubicaciones
            this.dtubicaciones.AllowDrop = true;
            this.dtubicaciones.AllowUserToAddRows = false;
            this.dtubicaciones.AllowUserToDeleteRows = false;
            this.dtubicaciones.AllowUserToResizeColumns = false;
            this.dtubicaciones.AllowUserToResizeRows = false;
            this.dtubicaciones.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dtubicaciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtubicaciones.Location = new System.Drawing.Point(12, 23);
            this.dtubicaciones.MultiSelect = false;
            this.dtubicaciones.Name = "dtubicaciones";
            this.dtubicaciones.ReadOnly = true;
            this.dtubicaciones.RowHeadersVisible = false;
            this.dtubicaciones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtubicaciones.Size = new System.Drawing.Size(292, 308);
            this.dtubicaciones.TabIndex = 25;
            this.dtubicaciones.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Dtubicaciones_CellClick);
            // inputDescription
            this.inputDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputDescription.Location = new System.Drawing.Point(261, 111);
            this.inputDescription.Name = "inputDescription";
            this.inputDescription.Size = new System.Drawing.Size(254, 24);
            this.inputDescription.TabIndex = 7;
            // label2
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(257, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 20);
            this.label2.TabIndex = 8;
            this.label2.Text = "Descripción";
            // label3
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(532, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 20);
            this.label3.TabIndex = 10;
            this.label3.Text = "Precio Lista";
            // inputPrecio
            this.inputPrecio.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputPrecio.Location = new System.Drawing.Point(536, 111);
            this.inputPrecio.Name = "inputPrecio";
            this.inputPrecio.Size = new System.Drawing.Size(109, 24);
            this.inputPrecio.TabIndex = 9;
            this.inputPrecio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputPrecio_KeyPress);
            // label4
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(532, 151);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 20);
            this.label4.TabIndex = 12;
            this.label4.Text = "Precio Internet";
            // inputPrecioInternet
            this.inputPrecioInternet.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputPrecioInternet.Location = new System.Drawing.Point(536, 174);
            this.inputPrecioInternet.Name = "inputPrecioInternet";
            this.inputPrecioInternet.Size = new System.Drawing.Size(109, 24);
            this.inputPrecioInternet.TabIndex = 11;
            // label5
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(613, 213);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 20);
            this.label5.TabIndex = 14;
            this.label5.Text = "Subcategoria";
            this.label5.Visible = false;
            // comboLinea
            this.comboLinea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLinea.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboLinea.FormattingEnabled = true;
            this.comboLinea.Location = new System.Drawing.Point(441, 232);
            this.comboLinea.Name = "comboLinea";
            this.comboLinea.Size = new System.Drawing.Size(162, 24);
            this.comboLinea.TabIndex = 15;
            // comboGrupo
            this.comboGrupo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboGrupo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboGrupo.FormattingEnabled = true;
            this.comboGrupo.Location = new System.Drawing.Point(617, 232);
            this.comboGrupo.Name = "comboGrupo";
            this.comboGrupo.Size = new System.Drawing.Size(123, 24);
            this.comboGrupo.TabIndex = 17;
            this.comboGrupo.Visible = false;
            // label6
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(1264, 115);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 20);
            this.label6.TabIndex = 16;
            this.label6.Text = "Subgrupo";
            this.label6.Visible = false;
            // comboSubgrupo
            this.comboSubgrupo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSubgrupo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSubgrupo.FormattingEnabled = true;
            this.comboSubgrupo.Location = new System.Drawing.Point(1268, 138);
            this.comboSubgrupo.Name = "comboSubgrupo";
            this.comboSubgrupo.Size = new System.Drawing.Size(58, 26);
            this.comboSubgrupo.TabIndex = 19;
            this.comboSubgrupo.Visible = false;
            // label7
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(437, 212);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 20);
            this.label7.TabIndex = 18;
            this.label7.Text = "Categoria";
            // label8
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(257, 151);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(152, 20);
            this.label8.TabIndex = 21;
            this.label8.Text = "Descripción Internet";
            // inputDescriptionInternet
            this.inputDescriptionInternet.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputDescriptionInternet.Location = new System.Drawing.Point(261, 174);
            this.inputDescriptionInternet.Name = "inputDescriptionInternet";
            this.inputDescriptionInternet.Size = new System.Drawing.Size(254, 24);
            this.inputDescriptionInternet.TabIndex = 20;
            // inputImprimirCodBarra
            this.inputImprimirCodBarra.BackgroundImage = global::POS.Properties.Resources.barcode;
            this.inputImprimirCodBarra.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.inputImprimirCodBarra.Location = new System.Drawing.Point(1296, 209);
            this.inputImprimirCodBarra.Name = "inputImprimirCodBarra";
            this.inputImprimirCodBarra.Size = new System.Drawing.Size(50, 50);
            this.inputImprimirCodBarra.TabIndex = 26;
            this.inputImprimirCodBarra.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.inputImprimirCodBarra.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.inputImprimirCodBarra.UseVisualStyleBackColor = true;
            this.inputImprimirCodBarra.Visible = false;
            this.inputImprimirCodBarra.Click += new System.EventHandler(this.InputImprimirCodBarra_Click);
            // groupBox5
            this.groupBox5.Controls.Add(this.inputCodBarra);
            this.groupBox5.Controls.Add(this.inputCodBarraMinus);
            this.groupBox5.Controls.Add(this.inputCodBarraPlus);
            this.groupBox5.Controls.Add(this.dtBarcode);
            this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(891, 278);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(236, 369);
            this.groupBox5.TabIndex = 28;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Codigos de barra";
            // inputCodBarra
            this.inputCodBarra.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputCodBarra.Location = new System.Drawing.Point(6, 330);
            this.inputCodBarra.Name = "inputCodBarra";
            this.inputCodBarra.Size = new System.Drawing.Size(128, 24);
            this.inputCodBarra.TabIndex = 29;
            this.inputCodBarra.TextChanged += new System.EventHandler(this.InputCodBarra_TextChanged);
            this.inputCodBarra.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputCodBarra_KeyUp);
            // inputCodBarraMinus
            this.inputCodBarraMinus.Location = new System.Drawing.Point(193, 329);
            this.inputCodBarraMinus.Name = "inputCodBarraMinus";
            this.inputCodBarraMinus.Size = new System.Drawing.Size(25, 26);
            this.inputCodBarraMinus.TabIndex = 30;
            this.inputCodBarraMinus.Text = "-";
            this.inputCodBarraMinus.UseVisualStyleBackColor = true;
            this.inputCodBarraMinus.Click += new System.EventHandler(this.InputCodBarraMinus_Click);
            // inputCodBarraPlus
            this.inputCodBarraPlus.Location = new System.Drawing.Point(151, 329);
            this.inputCodBarraPlus.Name = "inputCodBarraPlus";
            this.inputCodBarraPlus.Size = new System.Drawing.Size(25, 26);
            this.inputCodBarraPlus.TabIndex = 29;
            this.inputCodBarraPlus.Text = "+";
            this.inputCodBarraPlus.UseVisualStyleBackColor = true;
            this.inputCodBarraPlus.Click += new System.EventHandler(this.InputCodBarraPlus_Click);
            // dtBarcode
            this.dtBarcode.AllowDrop = true;
            this.dtBarcode.AllowUserToAddRows = false;
            this.dtBarcode.AllowUserToDeleteRows = false;
            this.dtBarcode.AllowUserToResizeColumns = false;
            this.dtBarcode.AllowUserToResizeRows = false;
            this.dtBarcode.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dtBarcode.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtBarcode.Location = new System.Drawing.Point(6, 29);
            this.dtBarcode.MultiSelect = false;
            this.dtBarcode.Name = "dtBarcode";
            this.dtBarcode.ReadOnly = true;
            this.dtBarcode.RowHeadersVisible = false;
            this.dtBarcode.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtBarcode.Size = new System.Drawing.Size(212, 294);
            this.dtBarcode.TabIndex = 29;
            this.dtBarcode.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DtBarcode_CellClick);
            this.dtBarcode.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DtBarcode_CellContentClick);
            // image
            this.image.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.image.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.image.Location = new System.Drawing.Point(12, 13);
            this.image.Name = "image";
            this.image.Size = new System.Drawing.Size(224, 185);
            this.image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.image.TabIndex = 29;
            this.image.TabStop = false;
            this.image.Click += new System.EventHandler(this.Image_Click);
            // findPhoto
            this.findPhoto.Location = new System.Drawing.Point(129, 206);
            this.findPhoto.Name = "findPhoto";
            this.findPhoto.Size = new System.Drawing.Size(107, 26);
            this.findPhoto.TabIndex = 31;
            this.findPhoto.Text = "Robot Foto";
            this.findPhoto.UseVisualStyleBackColor = true;
            this.findPhoto.Visible = false;
            this.findPhoto.Click += new System.EventHandler(this.findPhoto_Click);
            // changePhoto
            this.changePhoto.Location = new System.Drawing.Point(12, 207);
            this.changePhoto.Name = "changePhoto";
            this.changePhoto.Size = new System.Drawing.Size(99, 26);
            this.changePhoto.TabIndex = 32;
            this.changePhoto.Text = "Cambiar foto";
            this.changePhoto.UseVisualStyleBackColor = true;
            this.changePhoto.Click += new System.EventHandler(this.changePhoto_Click);
            // enableWeb
            this.enableWeb.AutoSize = true;
            this.enableWeb.Location = new System.Drawing.Point(645, 24);
            this.enableWeb.Name = "enableWeb";
            this.enableWeb.Size = new System.Drawing.Size(94, 17);
            this.enableWeb.TabIndex = 33;
            this.enableWeb.Text = "Activado Web";
            this.enableWeb.UseVisualStyleBackColor = true;
            // enableSales
            this.enableSales.AutoSize = true;
            this.enableSales.Location = new System.Drawing.Point(645, 51);
            this.enableSales.Name = "enableSales";
            this.enableSales.Size = new System.Drawing.Size(104, 17);
            this.enableSales.TabIndex = 34;
            this.enableSales.Text = "Activado Ventas";
            this.enableSales.UseVisualStyleBackColor = true;
            // label12
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(257, 212);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(91, 20);
            this.label12.TabIndex = 37;
            this.label12.Text = "Grupo Web";
            // comboNuevoGrupo
            this.comboNuevoGrupo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNuevoGrupo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboNuevoGrupo.FormattingEnabled = true;
            this.comboNuevoGrupo.Items.AddRange(new object[] {
            "ACCESORIOS",
            "REPUESTOS",
            "BICICLETAS"});
            this.comboNuevoGrupo.Location = new System.Drawing.Point(261, 232);
            this.comboNuevoGrupo.Name = "comboNuevoGrupo";
            this.comboNuevoGrupo.Size = new System.Drawing.Size(158, 24);
            this.comboNuevoGrupo.TabIndex = 36;
            this.comboNuevoGrupo.SelectedIndexChanged += new System.EventHandler(this.comboNuevoGrupo_SelectedIndexChanged);
            // openFileDialog1
            this.openFileDialog1.FileName = "openFileDialog1";
            // photoPath
            this.photoPath.Location = new System.Drawing.Point(12, 246);
            this.photoPath.Name = "photoPath";
            this.photoPath.Size = new System.Drawing.Size(224, 20);
            this.photoPath.TabIndex = 39;
            this.photoPath.Visible = false;
            // groupBox3
            this.groupBox3.Controls.Add(this.inputAlias);
            this.groupBox3.Controls.Add(this.inputAliasMinus);
            this.groupBox3.Controls.Add(this.inputAliasPlus);
            this.groupBox3.Controls.Add(this.dtAlias);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(1133, 278);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(236, 369);
            this.groupBox3.TabIndex = 31;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Productos Hijo";
            // inputAlias
            this.inputAlias.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputAlias.Location = new System.Drawing.Point(6, 330);
            this.inputAlias.Name = "inputAlias";
            this.inputAlias.Size = new System.Drawing.Size(128, 24);
            this.inputAlias.TabIndex = 29;
            // inputAliasMinus
            this.inputAliasMinus.Enabled = false;
            this.inputAliasMinus.Location = new System.Drawing.Point(193, 329);
            this.inputAliasMinus.Name = "inputAliasMinus";
            this.inputAliasMinus.Size = new System.Drawing.Size(25, 26);
            this.inputAliasMinus.TabIndex = 30;
            this.inputAliasMinus.Text = "-";
            this.inputAliasMinus.UseVisualStyleBackColor = true;
            this.inputAliasMinus.Click += new System.EventHandler(this.inputAliasMinus_Click);
            // inputAliasPlus
            this.inputAliasPlus.Location = new System.Drawing.Point(151, 329);
            this.inputAliasPlus.Name = "inputAliasPlus";
            this.inputAliasPlus.Size = new System.Drawing.Size(25, 26);
            this.inputAliasPlus.TabIndex = 29;
            this.inputAliasPlus.Text = "+";
            this.inputAliasPlus.UseVisualStyleBackColor = true;
            this.inputAliasPlus.Click += new System.EventHandler(this.inputAliasPlus_Click);
            // dtAlias
            this.dtAlias.AllowDrop = true;
            this.dtAlias.AllowUserToAddRows = false;
            this.dtAlias.AllowUserToDeleteRows = false;
            this.dtAlias.AllowUserToResizeColumns = false;
            this.dtAlias.AllowUserToResizeRows = false;
            this.dtAlias.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dtAlias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtAlias.Location = new System.Drawing.Point(6, 29);
            this.dtAlias.MultiSelect = false;
            this.dtAlias.Name = "dtAlias";
            this.dtAlias.ReadOnly = true;
            this.dtAlias.RowHeadersVisible = false;
            this.dtAlias.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtAlias.Size = new System.Drawing.Size(212, 294);
            this.dtAlias.TabIndex = 29;
            this.dtAlias.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtAlias_CellClick);
            // groupBox6
            this.groupBox6.Controls.Add(this.precio_precio);
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Controls.Add(this.precio_qty);
            this.groupBox6.Controls.Add(this.precio_borra);
            this.groupBox6.Controls.Add(this.precio_save);
            this.groupBox6.Controls.Add(this.dtPrecios);
            this.groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(772, 12);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(213, 248);
            this.groupBox6.TabIndex = 32;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Bultos y oferta por articulo";
            this.groupBox6.Enter += new System.EventHandler(this.groupBox6_Enter);
            // precio_precio
            this.precio_precio.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.precio_precio.Location = new System.Drawing.Point(9, 218);
            this.precio_precio.Name = "precio_precio";
            this.precio_precio.Size = new System.Drawing.Size(84, 24);
            this.precio_precio.TabIndex = 29;
            // label14
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(6, 200);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(47, 16);
            this.label14.TabIndex = 41;
            this.label14.Text = "Precio";
            // label13
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(6, 155);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(84, 16);
            this.label13.TabIndex = 40;
            this.label13.Text = "Unidad bulto";
            // precio_qty
            this.precio_qty.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.precio_qty.Location = new System.Drawing.Point(9, 174);
            this.precio_qty.Name = "precio_qty";
            this.precio_qty.Size = new System.Drawing.Size(84, 24);
            this.precio_qty.TabIndex = 31;
            // precio_borra
            this.precio_borra.Enabled = false;
            this.precio_borra.Location = new System.Drawing.Point(182, 162);
            this.precio_borra.Name = "precio_borra";
            this.precio_borra.Size = new System.Drawing.Size(25, 26);
            this.precio_borra.TabIndex = 30;
            this.precio_borra.Text = "-";
            this.precio_borra.UseVisualStyleBackColor = true;
            this.precio_borra.Click += new System.EventHandler(this.precio_borra_Click);
            // precio_save
            this.precio_save.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.precio_save.Location = new System.Drawing.Point(109, 216);
            this.precio_save.Name = "precio_save";
            this.precio_save.Size = new System.Drawing.Size(61, 26);
            this.precio_save.TabIndex = 29;
            this.precio_save.Text = "Guardar";
            this.precio_save.UseVisualStyleBackColor = true;
            this.precio_save.Click += new System.EventHandler(this.precio_save_Click);
            // dtPrecios
            this.dtPrecios.AllowDrop = true;
            this.dtPrecios.AllowUserToAddRows = false;
            this.dtPrecios.AllowUserToDeleteRows = false;
            this.dtPrecios.AllowUserToResizeColumns = false;
            this.dtPrecios.AllowUserToResizeRows = false;
            this.dtPrecios.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dtPrecios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtPrecios.Location = new System.Drawing.Point(6, 25);
            this.dtPrecios.MultiSelect = false;
            this.dtPrecios.Name = "dtPrecios";
            this.dtPrecios.ReadOnly = true;
            this.dtPrecios.RowHeadersVisible = false;
            this.dtPrecios.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtPrecios.Size = new System.Drawing.Size(201, 127);
            this.dtPrecios.TabIndex = 29;
            this.dtPrecios.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtPrecios_CellClick);
            // packageQuantity
            this.packageQuantity.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.packageQuantity.Location = new System.Drawing.Point(9, 208);
            this.packageQuantity.Name = "packageQuantity";
            this.packageQuantity.Size = new System.Drawing.Size(120, 24);
            this.packageQuantity.TabIndex = 42;
            // label15
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(6, 190);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(123, 16);
            this.label15.TabIndex = 43;
            this.label15.Text = "Cantidad Embalaje";
            // MantenedorProducto
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1363, 659);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.photoPath);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.comboNuevoGrupo);
            this.Controls.Add(this.enableSales);
            this.Controls.Add(this.enableWeb);
            this.Controls.Add(this.findPhoto);
            this.Controls.Add(this.changePhoto);
            this.Controls.Add(this.image);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.inputImprimirCodBarra);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.inputDescriptionInternet);
            this.Controls.Add(this.comboSubgrupo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboGrupo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboLinea);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.inputPrecioInternet);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.inputPrecio);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.inputDescription);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.inputCode);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnGuardar);
            this.Name = "MantenedorProducto";
            this.Text = "Mantenedor de Producto";
            this.Load += new System.EventHandler(this.MantenedorProducto_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MantenedorProducto_KeyUp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtinventario)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtcompras)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtubicaciones)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtBarcode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.image)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtAlias)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtPrecios)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void comboNuevoGrupo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void uploadWebData_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Asks the service for a product image based on code and the chosen provider. On success
        /// it stores the returned name for save() and shows the image from the URL.
        /// </summary>
        private void findPhoto_Click(object sender, EventArgs e)
        {
            WaitAll();
            // The new-product path in Load already assigned code from the next-article reply. So
            // this check fails only when that reply carried an empty code.
            if (code != "")
            {
                JObject json = (JObject)JsonConvert.DeserializeObject(service.scrapImage(code, providers.SelectedValue.ToString()));
                if (json.ContainsKey("error"))
                {
                    service.err(json["error"].ToString());
                }
                else
                {
                    photoPath.Text = json["bname"].ToString();
                    image.LoadAsync(json["url"].ToString());
                }
            }
            else service.err("Primero debes crear el producto");
            // The waiting state is lifted after either branch, so the form is usable again once
            // the message is shown.
            WaitAllOff();
        }
        /// <summary>
        /// Disables only top-level controls. Controls inside a group box follow their parent's
        /// Enabled state. The call that follows blocks the UI thread, so the banner and cursor show
        /// the state already set.
        /// </summary>
        private void WaitAll()
        {
            this.waitLoading.Visible = true;
            this.UseWaitCursor = true;
            foreach (Control o in this.Controls) o.Enabled = false;
        }
        /// <summary>
        /// Sets Enabled to true on every top-level control whatever its earlier state. Nested
        /// flags, such as inputCosto being disabled, are untouched.
        /// </summary>
        private void WaitAllOff()
        {
            this.waitLoading.Visible = false;
            this.UseWaitCursor = false;
            foreach (Control o in this.Controls) o.Enabled = true;
        }

        private void changePhoto_Click(object sender, EventArgs e)
        {
            openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            openFileDialog1.Title = "Seleccione una imagen";
            openFileDialog1.Filter = "Imagen (*.jpg; *.jpeg; *.gif; *.bmp; *.png)|*.jpg; *.jpeg; *.gif; *.bmp; *.png";
            openFileDialog1.FilterIndex = 1;
            try
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // CheckFileExists is the dialog option (true by default) that makes the dialog
                    // itself reject missing files. It is not a check made here, so this return
                    // runs only if the option was turned off.
                    if (!openFileDialog1.CheckFileExists)
                        return;
                    string path = Path.GetFullPath(openFileDialog1.FileName);
                    WaitAll();
                    // The chosen file is uploaded. Its returned name goes to photoPath, which
                    // save() sends, and its URL is used only for the preview.
                    JObject json = (JObject)JsonConvert.DeserializeObject(service.uploadPhoto(path));
                    if (json.ContainsKey("error"))
                    {
                        service.err(json["error"].ToString());
                    }
                    else
                    {
                        Console.WriteLine(json["bname"].ToString());
                        Console.WriteLine(json["url"].ToString());
                        photoPath.Text = json["bname"].ToString();
                        image.LoadAsync(json["url"].ToString());
                    }
                    
                    WaitAllOff();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog, the upload or the parse clears the waiting state
                // first, so the form is not left disabled behind the message box.
                WaitAllOff();
                MessageBox.Show(ex.Message);
            }
        }

        private void groupBox6_Enter(object sender, EventArgs e)
        {

        }

        private void dtPrecios_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dtPrecios.SelectedRows.Count > 0)
            {
                precio_borra.Enabled = true;
                // The grid cannot be sorted, so the selected grid index is also the row index in
                // precios. Column 2 is Valor and column 1 is Cant.
                var x = dtPrecios.SelectedRows[0].Index;
                precio_precio.Text = precios.Rows[x][2].ToString();
                precio_qty.Text = precios.Rows[x][1].ToString();
            }
            else
            {
                precio_borra.Enabled = false;
            }
        }

        private void precio_borra_Click(object sender, EventArgs e)
        {
            if (dtPrecios.SelectedRows.Count > 0)
            {
                // Same index mapping as dtPrecios_CellClick, so the removed table row is the one
                // that was highlighted.
                var x = dtPrecios.SelectedRows[0].Index;
                // Removing the DataRow from precios, the table the grid is bound to, so the next
                // save() no longer sends it.
                precios.Rows.RemoveAt(x);
                // Clearing the selection and disabling the button stops a second click from
                // deleting the row that moved into this index.
                dtPrecios.ClearSelection();
                precio_borra.Enabled = false;
            }
        }

        private void precio_save_Click(object sender, EventArgs e)
        {
            // A quantity that does not parse stays 0 and is still saved as a row. Double.Parse
            // follows the current culture's decimal separator.
            Double qty = 0;
            try
            {
                qty = Double.Parse(precio_qty.Text);
            }
            catch (Exception)
            {

                
            }
            Double precio = 0;
            try
            {
                precio = Double.Parse(precio_precio.Text);
            }
            catch (Exception)
            {

                
            }
            // Rows match on the formatted quantity text. Typing "12" updates an existing "12"
            // row's Valor. A stored "12.0" does not equal "12", so a new "Desde" row is added
            // instead.
            int encontrado = 0;
            foreach (DataRow row in precios.Rows)
            {
                if(row[1].ToString().Equals(qty.ToString()))
                {
                    row[2] = precio.ToString();
                    encontrado = 1;
                    break;
                }
            }
            if(encontrado == 0)
            {
                // New rows always get type "Desde". Like the other price edits, they reach the
                // server only on the next save().
                precios.Rows.Add(new string[] { "Desde", qty.ToString(), precio.ToString() });
            }
            precio_precio.Text = "";
            precio_qty.Text = "";
        }

        private void inputAliasPlus_Click(object sender, EventArgs e)
        {
            if (inputAlias.Text.Trim().Equals(""))
            {
                service.err("Indique codigo a agregar");
                return;
            }

            // The child code is linked on the server first. The local list changes only after a
            // reply without "error".
            JObject json = (JObject)JsonConvert.DeserializeObject(service.agregarHijo(code, inputAlias.Text.Trim()));
            if (json.ContainsKey("error"))
            {
                service.err(json["error"].ToString());
                return;
            }

            this.relacionados.Rows.Add(new string[] { inputAlias.Text.Trim() });
            this.dtAlias.ClearSelection();
            this.inputAlias.Text = "";
            this.inputAliasPlus.Enabled = true;
            this.inputAliasMinus.Enabled = false;
        }

        private void inputAliasMinus_Click(object sender, EventArgs e)
        {
            if (this.inputAlias.Text.Trim().Equals(""))
            {
                service.err("Indique codigo a borrar");
                return;
            }


            // The child is unlinked on the server before the first matching row is removed from
            // relacionados.
            JObject json = (JObject)JsonConvert.DeserializeObject(service.quitarHijo(code, inputAlias.Text.Trim()));

            if (json.ContainsKey("error"))
            {
                service.err(json["error"].ToString());
                return;
            }
            for (int i = 0; i < relacionados.Rows.Count; i++)
            {
                if (relacionados.Rows[i][0].ToString().Equals(inputAlias.Text.Trim()))
                {
                    this.relacionados.Rows.RemoveAt(i);
                    break;
                }
            }
            this.inputAlias.Text = "";
            this.inputAliasMinus.Enabled = false;
            this.inputAliasPlus.Enabled = true;
            this.dtAlias.ClearSelection();
            this.inputAlias.Focus();
            this.inputAlias.Select();
        }

        private void dtAlias_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            // The grid cannot be sorted, so RowIndex and ColumnIndex address relacionados
            // directly. The value fills inputAlias, which inputAliasMinus_Click reads for removal.
            this.inputAlias.Text = this.relacionados.Rows[e.RowIndex][e.ColumnIndex].ToString();
            this.inputAliasMinus.Enabled = true;
        }
    }
}
