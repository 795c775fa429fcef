/*
 * Lets the user merge several products into one final code. Each code typed in is looked up with
 * the service, and its code and description are added to the grid-bound table mix. One grid row is
 * then picked as the final code, and after confirmation procesar sends every listed code plus the
 * final code to the service in a single call. The table mix is the shared state: the grid shows
 * it, queryCodigo appends to it, and procesar reads it. On success the form closes; on a returned
 * error it stays open and usable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace POS
{
    public class Mix : Form
    {
        /// <summary>
        /// Shows the mix table; its columns exist only after Mix_Load binds the table, so the width
        /// and sort settings must come after that binding.
        /// </summary>
        private DataGridView detmix;
        private Label label2;
        private Label label3;
        private TextBox inputCode;
        private Label label4;
        private Button btnOk;
        private Button btnProcesar;
        private Button btnEsc;
        private Button btnUnselect;
        private Button btnSelect;
        private TextBox endCode;
        private Label endDescription;
        private Label label5;
        private Label procesando;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Column 0 is the code and column 1 the description; the grid settings, the duplicate
        /// check, the select handlers and procesar all index by these positions.
        /// </summary>
        DataTable mix = new DataTable();
        Api service = new Api();

        public Mix()
        {
            InitializeComponent();
        }

        private void Mix_Load(object sender, EventArgs e)
        {
            // KeyPreview lets Mix_KeyUp see Escape and F2 even while the code box or the grid has
            // focus.
            KeyPreview = true;
            mix.Columns.Add("Código", typeof(string));
            mix.Columns.Add("Descripción", typeof(string));

            detmix.DataSource = mix;
            detmix.Columns[0].Width = 100;
            detmix.Columns[1].Width = 280;
            detmix.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            detmix.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            detmix.ReadOnly = true;
            detmix.RowHeadersVisible = false;
            detmix.AllowUserToOrderColumns = false;
            detmix.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            detmix.AllowUserToResizeRows = false;
            detmix.AllowUserToResizeColumns = false;
            detmix.AllowUserToAddRows = false;
            // Deleting a row removes it from the merge list but does not clear the chosen final
            // code: procesar asks for a final code again when it is not in the list.
            detmix.AllowUserToDeleteRows = true;
            detmix.MultiSelect = false;

            inputCode.Select();
        }

        private void Mix_KeyUp(object sender, KeyEventArgs e)
        {
            // F2 goes through PerformClick, so it asks for the same confirmation as the button.
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.F2) btnProcesar.PerformClick();
        }

        private void procesar()
        {
            // A merge needs at least two products; with zero or one row only the error message is
            // shown.
            if (mix.Rows.Count > 1)
            {
                // The final code is only set from a grid row, so an empty box means nothing was
                // picked yet, and one that is not in the list was deleted from it.
                if (endCode.Text.Trim() == "" || !mix.Rows.Cast<DataRow>().Any(r => r[0].ToString() == endCode.Text.Trim())) service.err("Seleccione un código como final");
                else
                {
                    // The busy label and disabled buttons stay until the service call returns;
                    // only the error path restores them, since success closes the form.
                    procesando.Visible = true;
                    btnProcesar.Enabled = false;
                    btnEsc.Enabled = false;

                    // Every listed code is sent, including the final one, which the check above
                    // requires to be in the list; e.g. rows A, B, C with final B send [A, B, C]
                    // and B.
                    List<string> cods = new List<string>();
                    for (int i = 0; i < mix.Rows.Count; i++)
                    {
                        cods.Add(mix.Rows[i][0].ToString());
                    }

                    string rsp = service.mixProductos(cods, endCode.Text.Trim());

                    Console.WriteLine("postserver return: " + rsp);

                    // A reply with an error key means failure; any other object reply counts as
                    // success.
                    JObject root = (JObject)JsonConvert.DeserializeObject(rsp);

                    if (root.ContainsKey("error"))
                    {
                        service.err(root["error"].ToString());
                        procesando.Visible = false;
                        btnEsc.Enabled = true;
                        btnProcesar.Enabled = true;
                    }
                    else
                    {
                        MessageBox.Show("Fusion de productos realizada con exito", "Listo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Close();
                    }
                }
            }
            else service.err("No se estan fusionando productos");
        }

        private void BtnProcesar_Click(object sender, EventArgs e)
        {
            // Any answer but Yes cancels, so nothing is sent without confirmation.
            if (MessageBox.Show("Seguro?", "Procesar fusión?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            procesar();
        }

        private void InputCode_KeyUp(object sender, KeyEventArgs e)
        {
            // Blank or whitespace-only input is ignored for every key.
            if (inputCode.Text.Trim().Length <= 0) return;
            if (e.KeyCode == Keys.Return) queryCodigo(inputCode.Text.Trim());
        }

        /// <summary>
        /// The reply's code field, not the typed text, is what gets stored and checked for
        /// duplicates, so two inputs that resolve to the same product add only one row.
        /// </summary>
        private void queryCodigo(string cod)
        {
            string rsp = service.consultarProducto(cod);
            JObject root = (JObject)JsonConvert.DeserializeObject(rsp);
            if (root.ContainsKey("error"))
            {
                service.err(root["error"].ToString());
                inputCode.Text = "";
                inputCode.Select();
                inputCode.Focus();
            }
            else
            {
                Int32 exists = 0;
                for (int i = 0; i < mix.Rows.Count; i++)
                {
                    if (mix.Rows[i][0].ToString().Equals(root["code"].ToString())) exists = 1;
                }
                if (exists == 0) mix.Rows.Add(new object[] { root["code"].ToString(), root["description"].ToString() });
                else service.err("Producto ya ingresado a la fusión");
                // The box is cleared after both an added row and a duplicate, so the next code can
                // be typed at once.
                inputCode.Text = "";
                inputCode.Focus();
            }
        }

        private void BtnEsc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (inputCode.Text.Trim().Length <= 0) return;
            queryCodigo(inputCode.Text.Trim());
        }

        /// <summary>
        /// Clears only the chosen final code and its description; the merge list is untouched.
        /// </summary>
        private void Button4_Click(object sender, EventArgs e)
        {
            endCode.Text = "";
            endDescription.Text = "";
        }

        /// <summary>
        /// With MultiSelect off, at most one row is selected, so the first selected row is the
        /// chosen product.
        /// </summary>
        private void BtnSelect_Click(object sender, EventArgs e)
        {
            if (detmix.SelectedRows.Count > 0)
            {
                endCode.Text = detmix.SelectedRows[0].Cells[0].Value.ToString();
                endDescription.Text = detmix.SelectedRows[0].Cells[1].Value.ToString();
            }
            else service.err("Seleccione 1 producto");
        }

        /// <summary>
        /// Same effect as the select button, but with nothing selected it does nothing instead of
        /// showing an error.
        /// </summary>
        private void Detmix_DoubleClick(object sender, EventArgs e)
        {
            if (detmix.SelectedRows.Count > 0)
            {
                endCode.Text = detmix.SelectedRows[0].Cells[0].Value.ToString();
                endDescription.Text = detmix.SelectedRows[0].Cells[1].Value.ToString();
            }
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
        /// Besides layout and text, this wires the event handlers; btnUnselect's Click goes to
        /// Button4_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mix));
            this.detmix = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.inputCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnProcesar = new System.Windows.Forms.Button();
            this.btnEsc = new System.Windows.Forms.Button();
            this.btnUnselect = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.endCode = new System.Windows.Forms.TextBox();
            this.endDescription = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.procesando = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.detmix)).BeginInit();
            this.SuspendLayout();
            // 
            // detmix
            // 
            this.detmix.BackgroundColor = System.Drawing.Color.White;
            this.detmix.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.detmix.Location = new System.Drawing.Point(15, 116);
            this.detmix.Name = "detmix";
            this.detmix.Size = new System.Drawing.Size(427, 393);
            this.detmix.TabIndex = 2;
            this.detmix.DoubleClick += new System.EventHandler(this.Detmix_DoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "Articulos de la fusion";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(681, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 18);
            this.label3.TabIndex = 4;
            this.label3.Text = "CÓDIGO FINAL";
            // 
            // inputCode
            // 
            this.inputCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputCode.Location = new System.Drawing.Point(16, 53);
            this.inputCode.Name = "inputCode";
            this.inputCode.Size = new System.Drawing.Size(268, 26);
            this.inputCode.TabIndex = 6;
            this.inputCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputCode_KeyUp);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(13, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(125, 18);
            this.label4.TabIndex = 7;
            this.label4.Text = "Código a ingresar";
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Location = new System.Drawing.Point(290, 53);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(48, 26);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = ">>";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // btnProcesar
            // 
            this.btnProcesar.Location = new System.Drawing.Point(840, 459);
            this.btnProcesar.Name = "btnProcesar";
            this.btnProcesar.Size = new System.Drawing.Size(111, 50);
            this.btnProcesar.TabIndex = 13;
            this.btnProcesar.Text = "Unir ahora (F2)";
            this.btnProcesar.UseVisualStyleBackColor = true;
            this.btnProcesar.Click += new System.EventHandler(this.BtnProcesar_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(529, 459);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(111, 50);
            this.btnEsc.TabIndex = 14;
            this.btnEsc.Text = "Cancelar (ESC)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.BtnEsc_Click);
            // 
            // btnUnselect
            // 
            this.btnUnselect.Location = new System.Drawing.Point(461, 233);
            this.btnUnselect.Name = "btnUnselect";
            this.btnUnselect.Size = new System.Drawing.Size(48, 34);
            this.btnUnselect.TabIndex = 21;
            this.btnUnselect.Text = "<<";
            this.btnUnselect.UseVisualStyleBackColor = true;
            this.btnUnselect.Click += new System.EventHandler(this.Button4_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(461, 166);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(48, 34);
            this.btnSelect.TabIndex = 22;
            this.btnSelect.Text = ">>";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.BtnSelect_Click);
            // 
            // endCode
            // 
            this.endCode.Enabled = false;
            this.endCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.endCode.Location = new System.Drawing.Point(622, 116);
            this.endCode.Name = "endCode";
            this.endCode.Size = new System.Drawing.Size(223, 31);
            this.endCode.TabIndex = 23;
            this.endCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // endDescription
            // 
            this.endDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.endDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.endDescription.Location = new System.Drawing.Point(529, 163);
            this.endDescription.Name = "endDescription";
            this.endDescription.Size = new System.Drawing.Size(422, 108);
            this.endDescription.TabIndex = 24;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.PaleTurquoise;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(564, 296);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(350, 118);
            this.label5.TabIndex = 25;
            this.label5.Text = "Se eliminaran todos los codigos anteriores, y sus movimientos de venta, compra, d" +
    "evoluciones e inventario se unificaran en este código final";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // procesando
            // 
            this.procesando.BackColor = System.Drawing.Color.LightGreen;
            this.procesando.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.procesando.Location = new System.Drawing.Point(248, 221);
            this.procesando.Name = "procesando";
            this.procesando.Size = new System.Drawing.Size(421, 97);
            this.procesando.TabIndex = 26;
            this.procesando.Text = "Procesando";
            this.procesando.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.procesando.Visible = false;
            // 
            // Mix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(967, 528);
            this.Controls.Add(this.procesando);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.endDescription);
            this.Controls.Add(this.endCode);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnUnselect);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.btnProcesar);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.inputCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.detmix);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Mix";
            this.Text = "Fusión de productos";
            this.Load += new System.EventHandler(this.Mix_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Mix_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.detmix)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
