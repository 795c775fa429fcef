/*
 * Lists either categories or families fetched as JSON from Api in a grid, and lets the user add,
 * edit, delete or merge the selected one. The constructor's mode picks the set: 0 queries
 * consultaCategorias and titles the form Subcategorias, and any other value queries
 * consultaFamilias. Clicking a row stores its id and name in fields that the edit, delete and move
 * handlers read, and enables those buttons; refrescar reloads the table and disables them again.
 * Moving hides the grid behind a panel whose combo lists the other names; the cancel button or a
 * successful move brings the grid back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace POS
{
    public partial class Categorias : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 0 comes from the parameterless constructor; delete tests this against 0 and move tests
        /// it against 1 when choosing the Api call.
        /// </summary>
        private int mode { get; set; }
        /// <summary>
        /// Id and name of the last clicked row, null until a click sets them; a refresh does not
        /// reset them.
        /// </summary>
        private String id { get; set; }
        private String name { get; set; }

        /// <summary>
        /// Backing table for the grid; its columns are only added in the load handler, so rows can
        /// be added only after Load.
        /// </summary>
        private DataTable familias = new DataTable();
        private Api service = new Api();

        public Categorias()
        {
            this.mode = 0;

            InitializeComponent();
        }

        public Categorias(int supercategory) {

            this.mode = supercategory;

            InitializeComponent();
        }


        private void Categorias_Load(object sender, EventArgs e)
        {
            // Lets the form see keys before the focused control, so Escape pressed in the grid
            // still reaches Categorias_KeyUp.
            KeyPreview = true;

            this.moveAllCategory.Enabled = false;

            familias.Columns.Add("ID", typeof(string));
            familias.Columns.Add("Nombre", typeof(string));
            familias.Columns.Add("Productos", typeof(int));
            // Bound after the columns exist, so the grid builds its three columns from them and
            // the width settings below can index 0 to 2.
            detvendedores.DataSource = familias;

            detvendedores.Columns[0].Width = 65;
            detvendedores.Columns[1].Width = 180;
            detvendedores.Columns[2].Width = 65;

            detvendedores.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
            detvendedores.Columns[1].SortMode = DataGridViewColumnSortMode.Automatic;
            detvendedores.Columns[2].SortMode = DataGridViewColumnSortMode.Automatic;

            detvendedores.ReadOnly = true;
            detvendedores.RowHeadersVisible = false;
            detvendedores.AllowUserToOrderColumns = false;
            detvendedores.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            detvendedores.AllowUserToResizeRows = false;
            detvendedores.AllowUserToResizeColumns = true;
            detvendedores.AllowUserToAddRows = false;
            detvendedores.AllowUserToDeleteRows = false;
            detvendedores.MultiSelect = false;

            btnEditar.Enabled = false;
            btnEliminar.Enabled = false;

            this.Text = "Categorias";
            label2.Text = "Categorias";
            // The title is first set to Categorias and then replaced when mode is 0.
            if (mode == 0)
            {
                this.Text = "Subcategorias";
                label2.Text = "Subcategorias";
            } 

            refrescar();
        }

        private void refrescar()
        {
            // Expects a JSON array whose items carry id, name and total; total must parse as int,
            // so "12" gives 12 while "12.0" makes int.Parse throw.
            JArray jsonResult = (JArray)JsonConvert.DeserializeObject(mode==0?service.consultaCategorias():service.consultaFamilias());


            // Cleared first so each refresh replaces the rows instead of appending a second copy.
            familias.Rows.Clear();
            foreach (JToken row in jsonResult)
            {
                familias.Rows.Add(row["id"].ToString(), row["name"].ToString(), int.Parse(row["total"].ToString()));
            }

            // Nothing is selected after a reload, so the buttons that act on the stored id and
            // name stay disabled until the next row click.
            detvendedores.ClearSelection();
            btnEditar.Enabled = false;
            btnEliminar.Enabled = false;
            this.moveAllCategory.Enabled = false;
        }

        private void Categorias_KeyUp(object sender, KeyEventArgs e)
        {
            //Escape
            if (e.KeyCode == Keys.Escape )
            {
                Close();
            }
        }

        private void BtnNuevo_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog; the list is reloaded only when it returns OK.
            using (EditorCategoria editor = new EditorCategoria(this.mode))
            {
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    refrescar();
                }
            }
        }

        private void BtnEditar_Click(object sender, EventArgs e)
        {
            // Hands over the stored id and name; this button is enabled only after a row click has
            // set them.
            using (EditorCategoria editor = new EditorCategoria(this.mode, this.id, this.name))
            {
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    refrescar();
                }
            }
        }

        private void BtnEliminar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Esta seguro?", "Eliminar? Se perderan las asociaciones", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                string ret = "";
                if (this.mode == 0)
                    ret = service.borrarCategoria(this.id);
                else
                    ret = service.borrarFamilia(this.id);
                
                // An error in the reply is shown; otherwise the list is refreshed.
                JObject jsonResult = (JObject)JsonConvert.DeserializeObject(ret);
                // A null result from deserializing is treated as success and the list is reloaded.
                if (jsonResult != null && jsonResult.ContainsKey("error"))
                {
                    service.err(jsonResult["error"].ToString());
                }
                else
                {
                    refrescar();
                }
            }
        }

        private void moveAllCategory_Click(object sender, EventArgs e)
        {
            // Cleared first so targets from an earlier opening of the panel do not pile up.
            this.bodegaMover.Items.Clear();
            // Hiding the grid removes the only way to change the stored selection while the panel
            // is open.
            this.detvendedores.Visible = false;
            this.btnEliminar.Enabled = false;
            this.btnEditar.Enabled = false;
            this.btnNuevo.Enabled = false;
            
            this.lblMover.Text = "Mover todo desde " + this.name + " hasta:";
            // Rows are matched by name, not id: every row whose name differs from the stored name
            // becomes a target.
            foreach (DataRow r in this.familias.Rows)
            {
                if (!r[1].ToString().Equals(this.name))
                    this.bodegaMover.Items.Add(r[1].ToString());
            }

            this.grupoMover.Visible = true;
        }

        private void BtnEscape_Click(object sender, EventArgs e) => Close();

        private void Detvendedores_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report -1 for the row or column, so clicks on them change nothing.
            if (e.ColumnIndex >=0 && e.RowIndex >=0) {
                
                // This handler is wired to both CellClick and CellDoubleClick, so a single click
                // is enough to select.
                id = detvendedores.Rows[e.RowIndex].Cells[0].Value.ToString();
                name = detvendedores.Rows[e.RowIndex].Cells[1].Value.ToString();

                btnEditar.Enabled = true;
                this.moveAllCategory.Enabled = true;
                btnEliminar.Enabled = true;

            }
        }

        private System.Windows.Forms.DataGridView detvendedores;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnNuevo;
        private System.Windows.Forms.Button btnEditar;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button moveAllCategory;
        private System.Windows.Forms.GroupBox grupoMover;
        private System.Windows.Forms.Button btnMover;
        private System.Windows.Forms.ComboBox bodegaMover;
        private System.Windows.Forms.Label lblMover;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnEscape;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Categorias));
            this.detvendedores = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.btnNuevo = new System.Windows.Forms.Button();
            this.btnEditar = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnEscape = new System.Windows.Forms.Button();
            this.moveAllCategory = new System.Windows.Forms.Button();
            this.grupoMover = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btnMover = new System.Windows.Forms.Button();
            this.bodegaMover = new System.Windows.Forms.ComboBox();
            this.lblMover = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.detvendedores)).BeginInit();
            this.grupoMover.SuspendLayout();
            this.SuspendLayout();
            // 
            // detvendedores
            // 
            this.detvendedores.BackgroundColor = System.Drawing.Color.White;
            this.detvendedores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.detvendedores.Location = new System.Drawing.Point(15, 32);
            this.detvendedores.Name = "detvendedores";
            this.detvendedores.Size = new System.Drawing.Size(504, 480);
            this.detvendedores.TabIndex = 2;
            this.detvendedores.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Detvendedores_CellContentDoubleClick);
            this.detvendedores.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Detvendedores_CellContentDoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "X";
            // 
            // btnNuevo
            // 
            this.btnNuevo.Location = new System.Drawing.Point(525, 32);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(111, 37);
            this.btnNuevo.TabIndex = 13;
            this.btnNuevo.Text = "NUEVO (F2)";
            this.btnNuevo.UseVisualStyleBackColor = true;
            this.btnNuevo.Click += new System.EventHandler(this.BtnNuevo_Click);
            // 
            // btnEditar
            // 
            this.btnEditar.Location = new System.Drawing.Point(525, 88);
            this.btnEditar.Name = "btnEditar";
            this.btnEditar.Size = new System.Drawing.Size(111, 34);
            this.btnEditar.TabIndex = 14;
            this.btnEditar.Text = "EDITAR";
            this.btnEditar.UseVisualStyleBackColor = true;
            this.btnEditar.Click += new System.EventHandler(this.BtnEditar_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Location = new System.Drawing.Point(525, 296);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(111, 34);
            this.btnEliminar.TabIndex = 15;
            this.btnEliminar.Text = "ELIMINAR";
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.BtnEliminar_Click);
            // 
            // btnEscape
            // 
            this.btnEscape.Location = new System.Drawing.Point(769, 478);
            this.btnEscape.Name = "btnEscape";
            this.btnEscape.Size = new System.Drawing.Size(111, 34);
            this.btnEscape.TabIndex = 16;
            this.btnEscape.Text = "CERRAR (ESC)";
            this.btnEscape.UseVisualStyleBackColor = true;
            this.btnEscape.Click += new System.EventHandler(this.BtnEscape_Click);
            // 
            // moveAllCategory
            // 
            this.moveAllCategory.Location = new System.Drawing.Point(525, 144);
            this.moveAllCategory.Name = "moveAllCategory";
            this.moveAllCategory.Size = new System.Drawing.Size(111, 34);
            this.moveAllCategory.TabIndex = 17;
            this.moveAllCategory.Text = "MOVER TODO";
            this.moveAllCategory.UseVisualStyleBackColor = true;
            this.moveAllCategory.Click += new System.EventHandler(this.moveAllCategory_Click);
            // 
            // grupoMover
            // 
            this.grupoMover.BackColor = System.Drawing.Color.Khaki;
            this.grupoMover.Controls.Add(this.button1);
            this.grupoMover.Controls.Add(this.btnMover);
            this.grupoMover.Controls.Add(this.bodegaMover);
            this.grupoMover.Controls.Add(this.lblMover);
            this.grupoMover.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grupoMover.Location = new System.Drawing.Point(111, 144);
            this.grupoMover.Name = "grupoMover";
            this.grupoMover.Size = new System.Drawing.Size(408, 186);
            this.grupoMover.TabIndex = 18;
            this.grupoMover.TabStop = false;
            this.grupoMover.Text = "Mover todo";
            this.grupoMover.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(188, 125);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(150, 34);
            this.button1.TabIndex = 20;
            this.button1.Text = "CANCELAR";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnMover
            // 
            this.btnMover.Location = new System.Drawing.Point(22, 125);
            this.btnMover.Name = "btnMover";
            this.btnMover.Size = new System.Drawing.Size(150, 34);
            this.btnMover.TabIndex = 19;
            this.btnMover.Text = "MOVER AHORA";
            this.btnMover.UseVisualStyleBackColor = true;
            this.btnMover.Click += new System.EventHandler(this.btnMover_Click);
            // 
            // bodegaMover
            // 
            this.bodegaMover.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bodegaMover.FormattingEnabled = true;
            this.bodegaMover.Location = new System.Drawing.Point(22, 80);
            this.bodegaMover.Name = "bodegaMover";
            this.bodegaMover.Size = new System.Drawing.Size(316, 24);
            this.bodegaMover.TabIndex = 1;
            // 
            // lblMover
            // 
            this.lblMover.AutoSize = true;
            this.lblMover.Location = new System.Drawing.Point(19, 40);
            this.lblMover.Name = "lblMover";
            this.lblMover.Size = new System.Drawing.Size(0, 16);
            this.lblMover.TabIndex = 0;
            // 
            // Categorias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(646, 524);
            this.Controls.Add(this.grupoMover);
            this.Controls.Add(this.moveAllCategory);
            this.Controls.Add(this.btnEscape);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnEditar);
            this.Controls.Add(this.btnNuevo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.detvendedores);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Categorias";
            this.Text = "X";
            this.Load += new System.EventHandler(this.Categorias_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Categorias_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.detvendedores)).EndInit();
            this.grupoMover.ResumeLayout(false);
            this.grupoMover.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Cancel of the move panel; also called after a successful move to restore what
        /// moveAllCategory_Click hid and disabled.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.btnEditar.Enabled = true;
            this.btnEliminar.Enabled = true;
            this.btnNuevo.Enabled = true;
            this.grupoMover.Visible = false;
            this.detvendedores.Visible = true;
        }

        private void btnMover_Click(object sender, EventArgs e)
        {
            // The combo is a DropDownList, so its Text is empty only when no target has been
            // picked.
            if (this.bodegaMover.Text.Length == 0)
            {
                service.err("Seleccione destino");
            }
            else { 
                string ret="";

                if (this.mode == 1)
                {
                    // The move is keyed by names: the stored name is the source and the picked
                    // item the target.
                    ret = service.moverFamilia(this.name, this.bodegaMover.Text);
                }
                else
                {
                    ret = service.moverCategoria(this.name, this.bodegaMover.Text);
                }
                System.Console.WriteLine("postserver return: " + ret);
                // Unlike delete, the reply is not checked for null here, so it must be a JSON
                // object.
                JObject jsonResult = (JObject)JsonConvert.DeserializeObject(ret);
                if (jsonResult.ContainsKey("error"))
                {
                    service.err(jsonResult["error"].ToString());
                }
                else
                {
                    // The panel closes first; refrescar then disables edit, delete and move again,
                    // leaving only New enabled.
                    button1_Click(sender, e);
                    refrescar();
                }
            }
        }
    }
}
