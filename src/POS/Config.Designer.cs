namespace POS
{
    partial class Config
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.printbox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.c01 = new System.Windows.Forms.NumericUpDown();
            this.lc01 = new System.Windows.Forms.Label();
            this.c02 = new System.Windows.Forms.NumericUpDown();
            this.lc02 = new System.Windows.Forms.Label();
            this.c03 = new System.Windows.Forms.NumericUpDown();
            this.lc03 = new System.Windows.Forms.Label();
            this.c04 = new System.Windows.Forms.NumericUpDown();
            this.lc04 = new System.Windows.Forms.Label();
            this.c05 = new System.Windows.Forms.NumericUpDown();
            this.lc05 = new System.Windows.Forms.Label();
            this.c06 = new System.Windows.Forms.NumericUpDown();
            this.lc06 = new System.Windows.Forms.Label();
            this.c07 = new System.Windows.Forms.NumericUpDown();
            this.lc07 = new System.Windows.Forms.Label();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Impresora";
            // 
            // printbox
            // 
            this.printbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printbox.Location = new System.Drawing.Point(80, 12);
            this.printbox.Name = "printbox";
            this.printbox.Size = new System.Drawing.Size(220, 21);
            this.printbox.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Text = "Copias";
            // 
            // lc01
            // 
            this.lc01.AutoSize = true;
            this.lc01.Location = new System.Drawing.Point(12, 63);
            this.lc01.Name = "lc01";
            this.lc01.Text = "Cotización";
            // 
            // c01
            // 
            this.c01.Location = new System.Drawing.Point(180, 60);
            this.c01.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.c01.Name = "c01";
            this.c01.Size = new System.Drawing.Size(60, 20);
            this.c01.TabIndex = 1;
            this.c01.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lc02
            // 
            this.lc02.AutoSize = true;
            this.lc02.Location = new System.Drawing.Point(12, 91);
            this.lc02.Name = "lc02";
            this.lc02.Text = "Boleta";
            // 
            // c02
            // 
            this.c02.Location = new System.Drawing.Point(180, 88);
            this.c02.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.c02.Name = "c02";
            this.c02.Size = new System.Drawing.Size(60, 20);
            this.c02.TabIndex = 2;
            this.c02.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lc03
            // 
            this.lc03.AutoSize = true;
            this.lc03.Location = new System.Drawing.Point(12, 119);
            this.lc03.Name = "lc03";
            this.lc03.Text = "Factura";
            // 
            // c03
            // 
            this.c03.Location = new System.Drawing.Point(180, 116);
            this.c03.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.c03.Name = "c03";
            this.c03.Size = new System.Drawing.Size(60, 20);
            this.c03.TabIndex = 3;
            this.c03.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lc04
            // 
            this.lc04.AutoSize = true;
            this.lc04.Location = new System.Drawing.Point(12, 147);
            this.lc04.Name = "lc04";
            this.lc04.Text = "Nota de crédito";
            // 
            // c04
            // 
            this.c04.Location = new System.Drawing.Point(180, 144);
            this.c04.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.c04.Name = "c04";
            this.c04.Size = new System.Drawing.Size(60, 20);
            this.c04.TabIndex = 4;
            this.c04.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lc05
            // 
            this.lc05.AutoSize = true;
            this.lc05.Location = new System.Drawing.Point(12, 175);
            this.lc05.Name = "lc05";
            this.lc05.Text = "Nota de débito";
            // 
            // c05
            // 
            this.c05.Location = new System.Drawing.Point(180, 172);
            this.c05.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.c05.Name = "c05";
            this.c05.Size = new System.Drawing.Size(60, 20);
            this.c05.TabIndex = 5;
            this.c05.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lc06
            // 
            this.lc06.AutoSize = true;
            this.lc06.Location = new System.Drawing.Point(12, 203);
            this.lc06.Name = "lc06";
            this.lc06.Text = "Guía de despacho";
            // 
            // c06
            // 
            this.c06.Location = new System.Drawing.Point(180, 200);
            this.c06.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.c06.Name = "c06";
            this.c06.Size = new System.Drawing.Size(60, 20);
            this.c06.TabIndex = 6;
            this.c06.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lc07
            // 
            this.lc07.AutoSize = true;
            this.lc07.Location = new System.Drawing.Point(12, 231);
            this.lc07.Name = "lc07";
            this.lc07.Text = "Orden de trabajo";
            // 
            // c07
            // 
            this.c07.Location = new System.Drawing.Point(180, 228);
            this.c07.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.c07.Name = "c07";
            this.c07.Size = new System.Drawing.Size(60, 20);
            this.c07.TabIndex = 7;
            this.c07.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnGuardar
            // 
            this.btnGuardar.Location = new System.Drawing.Point(64, 266);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(110, 35);
            this.btnGuardar.TabIndex = 8;
            this.btnGuardar.Text = "Guardar (F2)";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.BtnGuardar_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Location = new System.Drawing.Point(190, 266);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(110, 35);
            this.btnCerrar.TabIndex = 9;
            this.btnCerrar.Text = "Cerrar (Esc)";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new System.EventHandler(this.BtnCerrar_Click);
            // 
            // Config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 316);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.printbox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.c01);
            this.Controls.Add(this.lc01);
            this.Controls.Add(this.c02);
            this.Controls.Add(this.lc02);
            this.Controls.Add(this.c03);
            this.Controls.Add(this.lc03);
            this.Controls.Add(this.c04);
            this.Controls.Add(this.lc04);
            this.Controls.Add(this.c05);
            this.Controls.Add(this.lc05);
            this.Controls.Add(this.c06);
            this.Controls.Add(this.lc06);
            this.Controls.Add(this.c07);
            this.Controls.Add(this.lc07);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.btnCerrar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Config";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuración de impresión";
            this.Load += new System.EventHandler(this.Config_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Config_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox printbox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown c01;
        private System.Windows.Forms.Label lc01;
        private System.Windows.Forms.NumericUpDown c02;
        private System.Windows.Forms.Label lc02;
        private System.Windows.Forms.NumericUpDown c03;
        private System.Windows.Forms.Label lc03;
        private System.Windows.Forms.NumericUpDown c04;
        private System.Windows.Forms.Label lc04;
        private System.Windows.Forms.NumericUpDown c05;
        private System.Windows.Forms.Label lc05;
        private System.Windows.Forms.NumericUpDown c06;
        private System.Windows.Forms.Label lc06;
        private System.Windows.Forms.NumericUpDown c07;
        private System.Windows.Forms.Label lc07;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCerrar;
    }
}
