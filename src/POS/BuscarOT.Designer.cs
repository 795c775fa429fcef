namespace POS
{
    partial class BuscarOT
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuscarOT));
            this.resultados = new System.Windows.Forms.DataGridView();
            this.btnLimpiar = new System.Windows.Forms.Button();
            this.btnCrear = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelrz = new System.Windows.Forms.Label();
            this.inputRz = new System.Windows.Forms.TextBox();
            this.inputRut = new System.Windows.Forms.MaskedTextBox();
            this.inputItem = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnTerminar = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.inputOT = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.resultados)).BeginInit();
            this.SuspendLayout();
            // 
            // resultados
            // 
            this.resultados.BackgroundColor = System.Drawing.Color.White;
            this.resultados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.resultados.Location = new System.Drawing.Point(16, 93);
            this.resultados.Name = "resultados";
            this.resultados.Size = new System.Drawing.Size(967, 324);
            this.resultados.TabIndex = 0;
            this.resultados.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Resultados_KeyDown);
            this.resultados.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Resultados_KeyUp);
            // 
            // btnLimpiar
            // 
            this.btnLimpiar.Location = new System.Drawing.Point(461, 423);
            this.btnLimpiar.Name = "btnLimpiar";
            this.btnLimpiar.Size = new System.Drawing.Size(124, 40);
            this.btnLimpiar.TabIndex = 2;
            this.btnLimpiar.Text = "Limpiar Búsqueda (F5)";
            this.btnLimpiar.UseVisualStyleBackColor = true;
            this.btnLimpiar.Click += new System.EventHandler(this.Button1_Click);
            // 
            // btnCrear
            // 
            this.btnCrear.Location = new System.Drawing.Point(678, 423);
            this.btnCrear.Name = "btnCrear";
            this.btnCrear.Size = new System.Drawing.Size(106, 40);
            this.btnCrear.TabIndex = 3;
            this.btnCrear.Text = "Nueva OT (F9)";
            this.btnCrear.UseVisualStyleBackColor = true;
            this.btnCrear.Click += new System.EventHandler(this.BtnCrear_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "RUT Cliente";
            // 
            // labelrz
            // 
            this.labelrz.AutoSize = true;
            this.labelrz.Location = new System.Drawing.Point(483, 58);
            this.labelrz.Name = "labelrz";
            this.labelrz.Size = new System.Drawing.Size(112, 13);
            this.labelrz.TabIndex = 5;
            this.labelrz.Text = "Nombre/Razon Social";
            // 
            // inputRz
            // 
            this.inputRz.Location = new System.Drawing.Point(601, 55);
            this.inputRz.Name = "inputRz";
            this.inputRz.Size = new System.Drawing.Size(275, 20);
            this.inputRz.TabIndex = 6;
            this.inputRz.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputRz_KeyUp);
            // 
            // inputRut
            // 
            this.inputRut.Location = new System.Drawing.Point(112, 54);
            this.inputRut.Mask = "99.999.999-A";
            this.inputRut.Name = "inputRut";
            this.inputRut.Size = new System.Drawing.Size(161, 20);
            this.inputRut.TabIndex = 7;
            this.inputRut.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePrompt;
            this.inputRut.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.InputRut_MaskInputRejected);
            this.inputRut.Click += new System.EventHandler(this.InputRut_Click);
            this.inputRut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputRut_KeyPress);
            this.inputRut.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputRut_KeyUp);
            // 
            // inputItem
            // 
            this.inputItem.Location = new System.Drawing.Point(601, 25);
            this.inputItem.Name = "inputItem";
            this.inputItem.Size = new System.Drawing.Size(275, 20);
            this.inputItem.TabIndex = 8;
            this.inputItem.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputItem_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(548, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Bicicleta:";
            // 
            // btnTerminar
            // 
            this.btnTerminar.Enabled = false;
            this.btnTerminar.Location = new System.Drawing.Point(231, 423);
            this.btnTerminar.Name = "btnTerminar";
            this.btnTerminar.Size = new System.Drawing.Size(124, 40);
            this.btnTerminar.TabIndex = 10;
            this.btnTerminar.Text = "Modificar OT (F1)";
            this.btnTerminar.UseVisualStyleBackColor = true;
            this.btnTerminar.Click += new System.EventHandler(this.BtnTerminar_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(877, 423);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(106, 40);
            this.button1.TabIndex = 11;
            this.button1.Text = "Cerrar (ESC)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1_Click_1);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Enabled = false;
            this.btnImprimir.Location = new System.Drawing.Point(16, 423);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(126, 40);
            this.btnImprimir.TabIndex = 12;
            this.btnImprimir.Text = "Reimprimir (Espacio)";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.BtnImprimir_Click);
            // 
            // inputOT
            // 
            this.inputOT.Location = new System.Drawing.Point(112, 28);
            this.inputOT.Name = "inputOT";
            this.inputOT.Size = new System.Drawing.Size(161, 20);
            this.inputOT.TabIndex = 13;
            this.inputOT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputOT_KeyUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Num. OT";
            // 
            // BuscarOT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(995, 477);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.inputOT);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnTerminar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.inputItem);
            this.Controls.Add(this.inputRut);
            this.Controls.Add(this.inputRz);
            this.Controls.Add(this.labelrz);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCrear);
            this.Controls.Add(this.btnLimpiar);
            this.Controls.Add(this.resultados);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BuscarOT";
            this.Text = "Ordenes de Trabajo";
            this.Load += new System.EventHandler(this.BuscarOT_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BuscarOT_KeyUp);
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
        private System.Windows.Forms.TextBox inputItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnTerminar;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.TextBox inputOT;
        private System.Windows.Forms.Label label3;
    }
}
