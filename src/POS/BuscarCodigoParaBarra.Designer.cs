namespace POS
{
    partial class BuscarCodigoParaBarra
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuscarCodigoParaBarra));
            this.label1 = new System.Windows.Forms.Label();
            this.inputNro = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.inputQty = new System.Windows.Forms.TextBox();
            this.printbox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.labelD1 = new System.Windows.Forms.Label();
            this.labelPrecio = new System.Windows.Forms.Label();
            this.labelD2 = new System.Windows.Forms.Label();
            this.withPrice = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(13, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(157, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Cod. de producto";
            // 
            // inputNro
            // 
            this.inputNro.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputNro.Location = new System.Drawing.Point(17, 65);
            this.inputNro.Name = "inputNro";
            this.inputNro.Size = new System.Drawing.Size(267, 29);
            this.inputNro.TabIndex = 1;
            this.inputNro.TextChanged += new System.EventHandler(this.InputNro_TextChanged);
            this.inputNro.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputNro_KeyPress);
            this.inputNro.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputNro_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(13, 113);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 24);
            this.label2.TabIndex = 2;
            this.label2.Text = "Cantidad";
            // 
            // inputQty
            // 
            this.inputQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputQty.Location = new System.Drawing.Point(17, 140);
            this.inputQty.Name = "inputQty";
            this.inputQty.Size = new System.Drawing.Size(267, 29);
            this.inputQty.TabIndex = 3;
            this.inputQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputQty_KeyPress);
            this.inputQty.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputQty_KeyUp);
            // 
            // printbox
            // 
            this.printbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.printbox.FormattingEnabled = true;
            this.printbox.Location = new System.Drawing.Point(17, 466);
            this.printbox.Name = "printbox";
            this.printbox.Size = new System.Drawing.Size(267, 26);
            this.printbox.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(13, 429);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 24);
            this.label3.TabIndex = 5;
            this.label3.Text = "Impresora";
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Location = new System.Drawing.Point(17, 345);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(106, 42);
            this.btnPrint.TabIndex = 6;
            this.btnPrint.Text = "Imprimir";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.BtnPrint_Click);
            this.btnPrint.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BtnPrint_KeyUp);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCerrar.Location = new System.Drawing.Point(169, 345);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(115, 42);
            this.btnCerrar.TabIndex = 7;
            this.btnCerrar.Text = "Cerrar (ESC)";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new System.EventHandler(this.BtnCerrar_Click);
            // 
            // labelD1
            // 
            this.labelD1.AutoSize = true;
            this.labelD1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD1.Location = new System.Drawing.Point(12, 193);
            this.labelD1.Name = "labelD1";
            this.labelD1.Size = new System.Drawing.Size(17, 24);
            this.labelD1.TabIndex = 8;
            this.labelD1.Text = "*";
            // 
            // labelPrecio
            // 
            this.labelPrecio.AutoSize = true;
            this.labelPrecio.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPrecio.Location = new System.Drawing.Point(13, 258);
            this.labelPrecio.Name = "labelPrecio";
            this.labelPrecio.Size = new System.Drawing.Size(17, 24);
            this.labelPrecio.TabIndex = 9;
            this.labelPrecio.Text = "*";
            // 
            // labelD2
            // 
            this.labelD2.AutoSize = true;
            this.labelD2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelD2.Location = new System.Drawing.Point(13, 217);
            this.labelD2.Name = "labelD2";
            this.labelD2.Size = new System.Drawing.Size(17, 24);
            this.labelD2.TabIndex = 10;
            this.labelD2.Text = "*";
            // 
            // withPrice
            // 
            this.withPrice.AutoSize = true;
            this.withPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.withPrice.Location = new System.Drawing.Point(16, 298);
            this.withPrice.Name = "withPrice";
            this.withPrice.Size = new System.Drawing.Size(164, 17);
            this.withPrice.TabIndex = 11;
            this.withPrice.Text = "IMPRIMIR CON PRECIO";
            this.withPrice.UseVisualStyleBackColor = true;
            // 
            // BuscarCodigoParaBarra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(314, 516);
            this.Controls.Add(this.withPrice);
            this.Controls.Add(this.labelD2);
            this.Controls.Add(this.labelPrecio);
            this.Controls.Add(this.labelD1);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.printbox);
            this.Controls.Add(this.inputQty);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.inputNro);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BuscarCodigoParaBarra";
            this.Text = "Codigo de producto";
            this.Load += new System.EventHandler(this.BuscarCodigoParaBarra_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BuscarCodigoParaBarra_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BuscarCodigoParaBarra_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox inputNro;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox inputQty;
        private System.Windows.Forms.ComboBox printbox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnCerrar;
        private System.Windows.Forms.Label labelD1;
        private System.Windows.Forms.Label labelPrecio;
        private System.Windows.Forms.CheckBox withPrice;
        private System.Windows.Forms.Label labelD2;
    }
}
