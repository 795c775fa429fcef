namespace POS
{
    partial class EditorProveedor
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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.inputRut = new System.Windows.Forms.TextBox();
            this.inputRz = new System.Windows.Forms.TextBox();
            this.inputGiro = new System.Windows.Forms.TextBox();
            this.inputDireccion = new System.Windows.Forms.TextBox();
            this.comboComuna = new System.Windows.Forms.ComboBox();
            this.inputCiudad = new System.Windows.Forms.TextBox();
            this.inputContacto = new System.Windows.Forms.TextBox();
            this.inputFono = new System.Windows.Forms.TextBox();
            this.inputCelular = new System.Windows.Forms.TextBox();
            this.inputEmail = new System.Windows.Forms.TextBox();
            this.inputNotas = new System.Windows.Forms.TextBox();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.btnEscape = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(123, 18);
            this.label2.TabIndex = 30;
            this.label2.Text = "Nuevo proveedor";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(18, 13);
            this.label3.TabIndex = 31;
            this.label3.Text = "RUT";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 32;
            this.label4.Text = "Razón Social";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 108);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(24, 13);
            this.label5.TabIndex = 33;
            this.label5.Text = "Giro";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 138);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 34;
            this.label6.Text = "Dirección";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 168);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "Comuna";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 198);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 13);
            this.label8.TabIndex = 36;
            this.label8.Text = "Ciudad";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 228);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 13);
            this.label9.TabIndex = 37;
            this.label9.Text = "Contacto";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(13, 258);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 13);
            this.label10.TabIndex = 38;
            this.label10.Text = "Teléfono";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(13, 288);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(42, 13);
            this.label11.TabIndex = 39;
            this.label11.Text = "Celular";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(13, 318);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(30, 13);
            this.label12.TabIndex = 40;
            this.label12.Text = "Email";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(13, 348);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(30, 13);
            this.label13.TabIndex = 41;
            this.label13.Text = "Notas";
            // 
            // inputRut
            // 
            this.inputRut.Location = new System.Drawing.Point(96, 45);
            this.inputRut.Name = "inputRut";
            this.inputRut.Size = new System.Drawing.Size(120, 20);
            this.inputRut.TabIndex = 0;
            // 
            // inputRz
            // 
            this.inputRz.Location = new System.Drawing.Point(96, 75);
            this.inputRz.Name = "inputRz";
            this.inputRz.Size = new System.Drawing.Size(300, 20);
            this.inputRz.TabIndex = 1;
            // 
            // inputGiro
            // 
            this.inputGiro.Location = new System.Drawing.Point(96, 105);
            this.inputGiro.Name = "inputGiro";
            this.inputGiro.Size = new System.Drawing.Size(300, 20);
            this.inputGiro.TabIndex = 2;
            // 
            // inputDireccion
            // 
            this.inputDireccion.Location = new System.Drawing.Point(96, 135);
            this.inputDireccion.Name = "inputDireccion";
            this.inputDireccion.Size = new System.Drawing.Size(300, 20);
            this.inputDireccion.TabIndex = 3;
            // 
            // comboComuna
            // 
            this.comboComuna.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboComuna.FormattingEnabled = true;
            this.comboComuna.Location = new System.Drawing.Point(96, 165);
            this.comboComuna.Name = "comboComuna";
            this.comboComuna.Size = new System.Drawing.Size(200, 21);
            this.comboComuna.TabIndex = 4;
            // 
            // inputCiudad
            // 
            this.inputCiudad.Location = new System.Drawing.Point(96, 195);
            this.inputCiudad.Name = "inputCiudad";
            this.inputCiudad.Size = new System.Drawing.Size(200, 20);
            this.inputCiudad.TabIndex = 5;
            // 
            // inputContacto
            // 
            this.inputContacto.Location = new System.Drawing.Point(96, 225);
            this.inputContacto.Name = "inputContacto";
            this.inputContacto.Size = new System.Drawing.Size(300, 20);
            this.inputContacto.TabIndex = 6;
            // 
            // inputFono
            // 
            this.inputFono.Location = new System.Drawing.Point(96, 255);
            this.inputFono.Name = "inputFono";
            this.inputFono.Size = new System.Drawing.Size(150, 20);
            this.inputFono.TabIndex = 7;
            // 
            // inputCelular
            // 
            this.inputCelular.Location = new System.Drawing.Point(96, 285);
            this.inputCelular.Name = "inputCelular";
            this.inputCelular.Size = new System.Drawing.Size(150, 20);
            this.inputCelular.TabIndex = 8;
            // 
            // inputEmail
            // 
            this.inputEmail.Location = new System.Drawing.Point(96, 315);
            this.inputEmail.Name = "inputEmail";
            this.inputEmail.Size = new System.Drawing.Size(300, 20);
            this.inputEmail.TabIndex = 9;
            // 
            // inputNotas
            // 
            this.inputNotas.Multiline = true;
            this.inputNotas.Location = new System.Drawing.Point(96, 345);
            this.inputNotas.Name = "inputNotas";
            this.inputNotas.Size = new System.Drawing.Size(300, 50);
            this.inputNotas.TabIndex = 10;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Location = new System.Drawing.Point(168, 410);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(111, 34);
            this.btnGuardar.TabIndex = 11;
            this.btnGuardar.Text = "GUARDAR (F2)";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.BtnGuardar_Click);
            // 
            // btnEscape
            // 
            this.btnEscape.Location = new System.Drawing.Point(285, 410);
            this.btnEscape.Name = "btnEscape";
            this.btnEscape.Size = new System.Drawing.Size(111, 34);
            this.btnEscape.TabIndex = 12;
            this.btnEscape.Text = "CERRAR (ESC)";
            this.btnEscape.UseVisualStyleBackColor = true;
            this.btnEscape.Click += new System.EventHandler(this.BtnEscape_Click);
            // 
            // EditorProveedor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(410, 456);
            this.Controls.Add(this.btnEscape);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.inputNotas);
            this.Controls.Add(this.inputEmail);
            this.Controls.Add(this.inputCelular);
            this.Controls.Add(this.inputFono);
            this.Controls.Add(this.inputContacto);
            this.Controls.Add(this.inputCiudad);
            this.Controls.Add(this.comboComuna);
            this.Controls.Add(this.inputDireccion);
            this.Controls.Add(this.inputGiro);
            this.Controls.Add(this.inputRz);
            this.Controls.Add(this.inputRut);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditorProveedor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Proveedor";
            this.Load += new System.EventHandler(this.EditorProveedor_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditorProveedor_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox inputRut;
        private System.Windows.Forms.TextBox inputRz;
        private System.Windows.Forms.TextBox inputGiro;
        private System.Windows.Forms.TextBox inputDireccion;
        private System.Windows.Forms.ComboBox comboComuna;
        private System.Windows.Forms.TextBox inputCiudad;
        private System.Windows.Forms.TextBox inputContacto;
        private System.Windows.Forms.TextBox inputFono;
        private System.Windows.Forms.TextBox inputCelular;
        private System.Windows.Forms.TextBox inputEmail;
        private System.Windows.Forms.TextBox inputNotas;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnEscape;
    }
}
