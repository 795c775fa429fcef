namespace POS
{
    partial class Usuarios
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
            this.detusuarios = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.btnNuevo = new System.Windows.Forms.Button();
            this.btnEditar = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnEscape = new System.Windows.Forms.Button();
            this.btnImprimeCodigo = new System.Windows.Forms.Button();
            this.printbox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.detusuarios)).BeginInit();
            this.SuspendLayout();
            // 
            // detusuarios
            // 
            this.detusuarios.BackgroundColor = System.Drawing.Color.White;
            this.detusuarios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.detusuarios.Location = new System.Drawing.Point(15, 32);
            this.detusuarios.Name = "detusuarios";
            this.detusuarios.Size = new System.Drawing.Size(957, 480);
            this.detusuarios.TabIndex = 2;
            this.detusuarios.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Detvendedores_CellClick);
            this.detusuarios.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Detvendedores_CellContentDoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(147, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "Usuarios del sistema";
            // 
            // btnNuevo
            // 
            this.btnNuevo.Location = new System.Drawing.Point(1057, 32);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(111, 37);
            this.btnNuevo.TabIndex = 13;
            this.btnNuevo.Text = "NUEVO (F2)";
            this.btnNuevo.UseVisualStyleBackColor = true;
            this.btnNuevo.Click += new System.EventHandler(this.BtnNuevo_Click);
            // 
            // btnEditar
            // 
            this.btnEditar.Location = new System.Drawing.Point(1057, 88);
            this.btnEditar.Name = "btnEditar";
            this.btnEditar.Size = new System.Drawing.Size(111, 34);
            this.btnEditar.TabIndex = 14;
            this.btnEditar.Text = "EDITAR";
            this.btnEditar.UseVisualStyleBackColor = true;
            this.btnEditar.Click += new System.EventHandler(this.BtnEditar_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Location = new System.Drawing.Point(1057, 140);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(111, 34);
            this.btnEliminar.TabIndex = 15;
            this.btnEliminar.Text = "ELIMINAR";
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Visible = false;
            this.btnEliminar.Click += new System.EventHandler(this.BtnEliminar_Click);
            // 
            // btnEscape
            // 
            this.btnEscape.Location = new System.Drawing.Point(1057, 478);
            this.btnEscape.Name = "btnEscape";
            this.btnEscape.Size = new System.Drawing.Size(111, 34);
            this.btnEscape.TabIndex = 16;
            this.btnEscape.Text = "CERRAR (ESC)";
            this.btnEscape.UseVisualStyleBackColor = true;
            this.btnEscape.Click += new System.EventHandler(this.BtnEscape_Click);
            // 
            // btnImprimeCodigo
            // 
            this.btnImprimeCodigo.Enabled = false;
            this.btnImprimeCodigo.Location = new System.Drawing.Point(1057, 302);
            this.btnImprimeCodigo.Name = "btnImprimeCodigo";
            this.btnImprimeCodigo.Size = new System.Drawing.Size(111, 34);
            this.btnImprimeCodigo.TabIndex = 17;
            this.btnImprimeCodigo.Text = "IMPRIME CODIGO";
            this.btnImprimeCodigo.UseVisualStyleBackColor = true;
            this.btnImprimeCodigo.Visible = false;
            this.btnImprimeCodigo.Click += new System.EventHandler(this.BtnImprimeCodigo_Click);
            // 
            // printbox
            // 
            this.printbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.printbox.FormattingEnabled = true;
            this.printbox.Location = new System.Drawing.Point(982, 270);
            this.printbox.Name = "printbox";
            this.printbox.Size = new System.Drawing.Size(186, 26);
            this.printbox.TabIndex = 18;
            this.printbox.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(979, 251);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Impresora:";
            this.label1.Visible = false;
            // 
            // Usuarios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1180, 524);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.printbox);
            this.Controls.Add(this.btnImprimeCodigo);
            this.Controls.Add(this.btnEscape);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnEditar);
            this.Controls.Add(this.btnNuevo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.detusuarios);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Usuarios";
            this.Text = "Usuarios del sistema";
            this.Load += new System.EventHandler(this.Usuarios_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Usuarios_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.detusuarios)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView detusuarios;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnNuevo;
        private System.Windows.Forms.Button btnEditar;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnEscape;
        private System.Windows.Forms.Button btnImprimeCodigo;
        private System.Windows.Forms.ComboBox printbox;
        private System.Windows.Forms.Label label1;
    }
}
