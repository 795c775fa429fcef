/*
 * Builds a window of tool launchers from a permission list. For each module in permisos, the
 * constructor creates a group box of buttons and a top-menu drop-down. For the allowed main items
 * it also adds entries to the hidden side strip menuStrip2. Every launcher carries its tool id in
 * its control name after an underscore; MenuItemClickHandler takes that id and passes it to
 * openTool, which opens the matching form. Function keys reach openTool through KeyEvent, hooked
 * in Modulos_Load, which first checks menuStrip2 for the matching entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace POS
{
    public class Modulos : Form
    {
        private MenuStrip menuStrip1;
        private PictureBox logo;
        Api service = new Api();
        JArray rowsVendedores = new JArray();
        int RolID = 0;
        /// <summary>
        /// Hidden by the designer; its items still serve as the list of allowed main tools that
        /// KeyEvent checks.
        /// </summary>
        private MenuStrip menuStrip2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// permisos holds one object per module with id, name and items; each item row has id,
        /// name, icon and the flags can and isMain, compared as the strings "1" and "0". per counts
        /// the grid slots used so far.
        /// </summary>
        public Modulos(JArray vendedores, int RolID, JArray permisos)
        {
            InitializeComponent();
            rowsVendedores = vendedores;
            this.RolID = RolID;
            Int32 per = 0;
            // Xpos is the x offset and Ypos the y offset of the next group box; groups are 340 px
            // apart across and 305 px down.
            Int32 Xpos = 23, Ypos = 30;
            foreach (JToken item in permisos)
            {
                // items is turned back into text and parsed again, which yields the array whether
                // it arrives as a JSON string or as an array; anything else fails the cast.
                JArray rows = (JArray)JsonConvert.DeserializeObject(item["items"].ToString());

                foreach (JToken fila in rows)
                {
                    if (fila["can"].ToString() == "1" && fila["isMain"].ToString() == "1") addElement(fila["id"].ToString(), fila["name"].ToString(), fila["icon"].ToString());
                }

                GroupBox grupo = new GroupBox();
                grupo.Name = "group_" + item["id"].ToString();
                grupo.Text = item["name"].ToString();

                // A group with more than five items takes double width and counts as two slots,
                // which is why per is bumped here and again below. It does not fit in the last slot
                // of a row, so there it starts the next row.
                if (rows.Count > 5)
                {
                    if (per % 3 == 2)
                    {
                        per++;
                        Ypos = Ypos + 305;
                        Xpos = 23;
                    }
                    // 660 px is two 320 px boxes plus the 20 px gap between them. The width
                    // follows the count of all rows, main or not, while only main rows become
                    // buttons.
                    grupo.Size = new Size(660, 290);
                    grupo.Location = new Point(Xpos, Ypos);
                    per++;
                }
                else
                {
                    grupo.Size = new Size(320, 290);
                    grupo.Location = new Point(Xpos, Ypos);
                }

                // posIn is the button x, posBot its y, and posLeft counts buttons in the current
                // column. Buttons step 50 px down from y 25, and once posLeft exceeds 3 the next
                // one starts a column 250 px right. The first column gets five buttons (y 25 to
                // 225); since posLeft is bumped right after the reset, later columns get four.
                Int32 posBot = 25;
                Int32 posIn = 10;
                Int32 posLeft = 0;

                foreach (JToken fila in rows)
                {
                    if (fila["isMain"].ToString() == "1")
                    {
                        Button btn = new Button();
                        btn.AutoSize = true;
                        btn.Name = "btn_" + fila["id"].ToString();
                        // The leading spaces keep the text clear of the left-aligned icon.
                        btn.Text = "              " + fila["name"].ToString();
                        btn.TextAlign = ContentAlignment.MiddleLeft;
                        btn.Location = new Point(posIn, posBot);
                        btn.Size = new Size(240, 30);
                        btn.FlatStyle = FlatStyle.Flat;
                        // Icons are looked up by name in the project resources; a missing name or
                        // a non-bitmap resource leaves the button without an image.
                        btn.Image = Properties.Resources.ResourceManager.GetObject(fila["icon"].ToString()) as Bitmap;
                        btn.ImageAlign = ContentAlignment.MiddleLeft;
                        btn.Click += new EventHandler(this.MenuItemClickHandler);

                        if (posLeft > 3)
                        {
                            posIn = posIn + 250;
                            posBot = 25;
                            posLeft = 0;
                        }
                        else
                        {
                            posBot = posBot + 50;
                        }

                        // Items the user may not use are shown disabled here and in the top menu,
                        // while the side menu leaves them out.
                        if (fila["can"].ToString() == "0") btn.Enabled = false;

                        posLeft++;

                        grupo.Controls.Add(btn);
                    }
                }

                // A module with no rows gets no group box and uses no slot, though it still gets a
                // top-menu entry below.
                if (rows.Count > 0)
                {
                    per++;
                    this.Controls.Add(grupo);
                    // Three slots per row: a full row moves down 305 px and back to the left
                    // margin, e.g. per going 1 to 3 wraps after one narrow and one wide group. A
                    // wide group moves the next one two slots right.
                    if (per % 3 == 0)
                    {
                        Ypos = Ypos + 305;
                        Xpos = 23;
                    }
                    else Xpos = Xpos + (rows.Count > 5 ? 680 : 340);
                }

                ToolStripMenuItem padre = new ToolStripMenuItem();
                padre.Text = item["name"].ToString();
                // The nothing prefix makes MenuItemClickHandler ignore clicks on the module
                // heading itself.
                padre.Name = "nothing_" + item["id"].ToString();
                padre.TextAlign = ContentAlignment.MiddleLeft;
                padre.AutoSize = true;

                foreach (JToken fila in rows)
                {
                    if (fila["isMain"].ToString() == "1")
                    {
                        ToolStripMenuItem hijo = new ToolStripMenuItem();
                        hijo.AutoSize = true;
                        hijo.Name = "top_" + fila["id"].ToString();
                        hijo.Text = fila["name"].ToString();
                        hijo.TextAlign = ContentAlignment.MiddleLeft;
                        hijo.Click += new EventHandler(this.MenuItemClickHandler);
                        if (fila["can"].ToString() == "0") hijo.Enabled = false;
                        padre.DropDownItems.Add(hijo);
                    }
                }

                menuStrip1.Items.Add(padre);
            }

            ToolStripMenuItem close = new ToolStripMenuItem();
            close.AutoSize = true;
            close.Name = "top_0";
            close.Text = "Salir";
            close.TextAlign = ContentAlignment.MiddleLeft;

            // KeyPreview lets KeyEvent see function keys whatever control has focus;
            // calcularTamano places the logo for the starting size before any resize.
            KeyPreview = true;
            calcularTamano();
        }

        /// <summary>
        /// Adds one side-strip entry named menu_ plus the id; KeyEvent looks for that name and
        /// MenuItemClickHandler splits it.
        /// </summary>
        private void addElement(string id, string name, string icon)
        {
            ToolStripMenuItem btn = new ToolStripMenuItem();
            btn.AutoSize = false;
            btn.Image = Properties.Resources.ResourceManager.GetObject(icon) as Bitmap;
            btn.ImageScaling = ToolStripItemImageScaling.None;
            btn.Name = "menu_" + id;
            btn.Size = new Size(214, 40);
            btn.Text = name;
            btn.TextAlign = ContentAlignment.MiddleLeft;
            btn.ImageAlign = ContentAlignment.MiddleLeft;
            btn.Click += new EventHandler(this.MenuItemClickHandler);
            menuStrip2.Items.Add(btn);
        }

        private void MenuItemClickHandler(object sender, EventArgs e)
        {
            // Senders that are neither menu items nor buttons fall through and do nothing.
            switch (sender)
            {
                case ToolStripMenuItem _:
                    {
                        // The tool id is the text between the first and second underscore, e.g.
                        // top_23 gives 23, which opens the merge form.
                        string[] split = ((ToolStripMenuItem)sender).Name.Split('_');
                        string s = split[1];
                        if (split[0] == "nothing" || split[0] == "group") return;
                        openTool(s);
                        break;
                    }
                case Button _:
                    {
                        string[] split = ((Button)sender).Name.Split('_');
                        string s = split[1];
                        if (split[0] != "nothing" && split[0] != "group") openTool(s);
                        break;
                    }
            }


        }

        private void openTool(string id)
        {
            // The wait cursor is reset at the end; for modal tools that reset waits until the
            // dialog closes.
            Cursor.Current = Cursors.WaitCursor;

            // Ids without a case open nothing, and 5 and 7 only show a message.
            switch (id)
            {
                case "0":
                    Application.Exit();
                    break;
                case "1":
                    // Modal tools block here until closed, and are disposed then; tools opened
                    // with Show return at once and can be opened more than once.
                    using (var form = new MantenedorProducto("")) form.ShowDialog();
                    break;
                case "10":
                    using (var form = new BuscarCodigoParaBarra()) form.ShowDialog();
                    break;
                case "11":
                    new Usuarios().Show();
                    break;
                case "12":
                    new Vendedores().Show();
                    break;
                case "13":
                    // The client editor opens only when the search ends with OK and returns a
                    // non-blank value.
                    using (var buscar = new BuscarCliente())
                    {
                        DialogResult result = buscar.ShowDialog();

                        if (result == DialogResult.OK && !buscar.returnVal.Trim().Equals(""))
                        {
                            using (var editor = new EditorCliente(buscar.returnVal)) editor.ShowDialog();
                        }
                    }
                    break;
                case "14":
                    using (var form = new Devoluciones()) form.ShowDialog();
                    break;
                case "16":
                    using (var form = new BuscarProveedor()) form.ShowDialog();
                    break;
                case "17":
                    new BuscarPedido().Show();
                    break;
                case "19":
                    using (var form = new DevolucionesProveedor()) form.ShowDialog();
                    break;
                case "2":
                    // As with clients, the product search must end with OK and a non-blank code
                    // before the editor opens on it.
                    using (var buscar = new BuscarProducto(1))
                    {
                        DialogResult result = buscar.ShowDialog();

                        if (result == DialogResult.OK && !buscar.returnVal.Trim().Equals(""))
                        {
                            using (var editor = new MantenedorProducto(buscar.returnVal)) editor.ShowDialog();
                        }
                    }
                    break;
                case "20":
                    new ReporteVentas().Show();
                    break;
                case "21":
                    new ReporteCompras().Show();
                    break;
                case "23":
                    new Mix().Show();
                    break;
                case "24":
                    new Categorias().Show();
                    break;
                case "25":
                    new Categorias(1).Show();
                    break;
                case "26":
                    new ReporteVentasSemanal().Show();
                    break;
                case "3":
                    using (var form = new Bodegas()) form.ShowDialog();
                    break;
                case "4":
                    new Kardex().Show();
                    break;
                case "5":
                    service.err("No disponible 5");
                    break;
                case "6":
                    using (var form = new Bodegas()) form.ShowDialog();
                    break;
                case "7":
                    service.err("No disponible 7");
                    break;
                case "8":
                    using (var form = new IngresoMercancias()) form.ShowDialog();
                    break;
                case "9":
                    using (var form = new SalidaMercancias()) form.ShowDialog();
                    break;
                case "27":
                    new Sucursales().Show();
                    break;
            }

            Cursor.Current = Cursors.Default;
        }

        private void Modulos_Load(object sender, EventArgs e)
        {
            // Function keys work only once the form has loaded, since the handler is hooked here.
            KeyUp += new KeyEventHandler(this.KeyEvent);
        }

        private void KeyEvent(object sender, KeyEventArgs e)
        {
            // Function keys open tools directly, when the user may use them: side-menu entries
            // (items of menuStrip2) exist only for the allowed main items.
            if (e.KeyCode == Keys.F7 && menuStrip2.Items.ContainsKey("menu_2")) openTool("2");
            if (e.KeyCode == Keys.F1 && menuStrip2.Items.ContainsKey("menu_1")) openTool("1");
            if (e.KeyCode == Keys.F10 && menuStrip2.Items.ContainsKey("menu_10")) openTool("10");
        }

        private void Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Side-strip items are handled by their own Click handlers from addElement; this
        /// strip-level handler does nothing.
        /// </summary>
        private void MenuStrip2_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Keeps the logo at the bottom right, measured from the outer form size: a form 1217 px
        /// wide puts the 85 px logo at x = 1217 - 85 - 30 = 1102.
        /// </summary>
        private void calcularTamano()
        {
            logo.Location = new Point(this.Width - logo.Width - 30, this.Height - logo.Height - 50);
        }

        /// <summary>
        /// Re-run on every size change so the logo follows the corner.
        /// </summary>
        private void Modulos_SizeChanged(object sender, EventArgs e)
        {
            calcularTamano();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// menuStrip1 is the top menu, and menuStrip2 docks left and starts hidden; Load and
        /// SizeChanged are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuStrip2 = new System.Windows.Forms.MenuStrip();
            this.logo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1201, 24);
            this.menuStrip1.TabIndex = 30;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuStrip2
            // 
            this.menuStrip2.AutoSize = false;
            this.menuStrip2.Dock = System.Windows.Forms.DockStyle.Left;
            this.menuStrip2.Location = new System.Drawing.Point(0, 24);
            this.menuStrip2.Name = "menuStrip2";
            this.menuStrip2.Size = new System.Drawing.Size(221, 610);
            this.menuStrip2.TabIndex = 31;
            this.menuStrip2.Text = "menuStrip2";
            this.menuStrip2.Visible = false;
            this.menuStrip2.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuStrip2_ItemClicked);
            // 
            // logo
            // 
            this.logo.Image = global::POS.Properties.Resources.pritevio;
            this.logo.Location = new System.Drawing.Point(1104, 546);
            this.logo.Name = "logo";
            this.logo.Size = new System.Drawing.Size(85, 76);
            this.logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logo.TabIndex = 33;
            this.logo.TabStop = false;
            // 
            // Modulos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1201, 634);
            this.Controls.Add(this.logo);
            this.Controls.Add(this.menuStrip2);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Modulos";
            this.Text = "Pritevio";
            this.Load += new System.EventHandler(this.Modulos_Load);
            this.SizeChanged += new System.EventHandler(this.Modulos_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
