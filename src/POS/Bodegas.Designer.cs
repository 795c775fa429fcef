namespace POS
{
    partial class Bodegas
    {
        private System.ComponentModel.IContainer components = null;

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
            this.detvendedores = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.btnNuevo = new System.Windows.Forms.Button();
            this.btnEditar = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnEscape = new System.Windows.Forms.Button();
            this.locationBtn = new System.Windows.Forms.Button();
            this.impBtn = new System.Windows.Forms.Button();
            this.impresoraLabel = new System.Windows.Forms.Label();
            this.printbox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.detvendedores)).BeginInit();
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
            this.btnEliminar.Location = new System.Drawing.Point(525, 478);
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
            // locationBtn
            // 
            this.locationBtn.Location = new System.Drawing.Point(523, 146);
            this.locationBtn.Name = "locationBtn";
            this.locationBtn.Size = new System.Drawing.Size(111, 34);
            this.locationBtn.TabIndex = 17;
            this.locationBtn.Text = "UBICACIONES";
            this.locationBtn.UseVisualStyleBackColor = true;
            this.locationBtn.Click += new System.EventHandler(this.locationBtn_Click);
            // 
            // impBtn
            // 
            this.impBtn.Location = new System.Drawing.Point(526, 327);
            this.impBtn.Name = "impBtn";
            this.impBtn.Size = new System.Drawing.Size(111, 34);
            this.impBtn.TabIndex = 18;
            this.impBtn.Text = "IMPR. ETIQUETA";
            this.impBtn.UseVisualStyleBackColor = true;
            this.impBtn.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // impresoraLabel
            // 
            this.impresoraLabel.AutoSize = true;
            this.impresoraLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.impresoraLabel.Location = new System.Drawing.Point(523, 272);
            this.impresoraLabel.Name = "impresoraLabel";
            this.impresoraLabel.Size = new System.Drawing.Size(69, 16);
            this.impresoraLabel.TabIndex = 20;
            this.impresoraLabel.Text = "Impresora";
            // 
            // printbox
            // 
            this.printbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.printbox.FormattingEnabled = true;
            this.printbox.Location = new System.Drawing.Point(527, 295);
            this.printbox.Name = "printbox";
            this.printbox.Size = new System.Drawing.Size(109, 26);
            this.printbox.TabIndex = 19;
            this.printbox.SelectedIndexChanged += new System.EventHandler(this.printbox_SelectedIndexChanged);
            // 
            // Bodegas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(646, 524);
            this.Controls.Add(this.impresoraLabel);
            this.Controls.Add(this.printbox);
            this.Controls.Add(this.impBtn);
            this.Controls.Add(this.locationBtn);
            this.Controls.Add(this.btnEscape);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnEditar);
            this.Controls.Add(this.btnNuevo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.detvendedores);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Bodegas";
            this.Text = "X";
            this.Load += new System.EventHandler(this.Bodegas_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Bodegas_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.detvendedores)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView detvendedores;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnNuevo;
        private System.Windows.Forms.Button btnEditar;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnEscape;
        private System.Windows.Forms.Button locationBtn;
        private System.Windows.Forms.Button impBtn;
        private System.Windows.Forms.Label impresoraLabel;
        private System.Windows.Forms.ComboBox printbox;
    }
}
