namespace POS
{
    partial class BuscarProveedor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuscarProveedor));
            this.resultados = new System.Windows.Forms.DataGridView();
            this.btnLimpiar = new System.Windows.Forms.Button();
            this.btnCrear = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelrz = new System.Windows.Forms.Label();
            this.inputRz = new System.Windows.Forms.TextBox();
            this.inputRut = new System.Windows.Forms.MaskedTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.resultados)).BeginInit();
            this.SuspendLayout();
            // 
            // resultados
            // 
            this.resultados.BackgroundColor = System.Drawing.Color.White;
            this.resultados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.resultados.Location = new System.Drawing.Point(16, 93);
            this.resultados.Name = "resultados";
            this.resultados.Size = new System.Drawing.Size(497, 236);
            this.resultados.TabIndex = 0;
            this.resultados.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Resultados_KeyDown);
            this.resultados.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Resultados_KeyUp);
            // 
            // btnLimpiar
            // 
            this.btnLimpiar.Location = new System.Drawing.Point(16, 345);
            this.btnLimpiar.Name = "btnLimpiar";
            this.btnLimpiar.Size = new System.Drawing.Size(124, 40);
            this.btnLimpiar.TabIndex = 2;
            this.btnLimpiar.Text = "Limpiar Búsqueda (F5)";
            this.btnLimpiar.UseVisualStyleBackColor = true;
            this.btnLimpiar.Click += new System.EventHandler(this.Button1_Click);
            // 
            // btnCrear
            // 
            this.btnCrear.Location = new System.Drawing.Point(364, 345);
            this.btnCrear.Name = "btnCrear";
            this.btnCrear.Size = new System.Drawing.Size(149, 40);
            this.btnCrear.TabIndex = 3;
            this.btnCrear.Text = "Crear proveedor (F9)";
            this.btnCrear.UseVisualStyleBackColor = true;
            this.btnCrear.Click += new System.EventHandler(this.BtnCrear_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "RUT";
            // 
            // labelrz
            // 
            this.labelrz.AutoSize = true;
            this.labelrz.Location = new System.Drawing.Point(13, 62);
            this.labelrz.Name = "labelrz";
            this.labelrz.Size = new System.Drawing.Size(70, 13);
            this.labelrz.TabIndex = 5;
            this.labelrz.Text = "Razón Social";
            // 
            // inputRz
            // 
            this.inputRz.Location = new System.Drawing.Point(96, 59);
            this.inputRz.Name = "inputRz";
            this.inputRz.Size = new System.Drawing.Size(417, 20);
            this.inputRz.TabIndex = 6;
            this.inputRz.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputRz_KeyUp);
            // 
            // inputRut
            // 
            this.inputRut.Location = new System.Drawing.Point(96, 25);
            this.inputRut.Mask = "99.999.999-A";
            this.inputRut.Name = "inputRut";
            this.inputRut.Size = new System.Drawing.Size(117, 20);
            this.inputRut.TabIndex = 7;
            this.inputRut.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePrompt;
            this.inputRut.Click += new System.EventHandler(this.InputRut_Click);
            this.inputRut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputRut_KeyPress);
            this.inputRut.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputRut_KeyUp);
            // 
            // BuscarProveedor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(530, 406);
            this.Controls.Add(this.inputRut);
            this.Controls.Add(this.inputRz);
            this.Controls.Add(this.labelrz);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCrear);
            this.Controls.Add(this.btnLimpiar);
            this.Controls.Add(this.resultados);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BuscarProveedor";
            this.Text = "Buscar Proveedor";
            this.Load += new System.EventHandler(this.BuscarProveedor_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BuscarProveedor_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.resultados)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView resultados;
        private System.Windows.Forms.Button btnLimpiar;
        private System.Windows.Forms.Button btnCrear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelrz;
        private System.Windows.Forms.TextBox inputRz;
        private System.Windows.Forms.MaskedTextBox inputRut;
    }
}
