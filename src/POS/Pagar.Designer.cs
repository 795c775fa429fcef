namespace POS
{
    partial class Pagar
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
            System.Drawing.Font fTexto = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            System.Drawing.Font fNumero = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            System.Drawing.Font fGrande = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            System.Drawing.Font fBoton = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1 = new System.Windows.Forms.Label();
            this.labelTotal = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelPagado = new System.Windows.Forms.Label();
            this.labelDiferenciaTitulo = new System.Windows.Forms.Label();
            this.labelDiferencia = new System.Windows.Forms.Label();
            this.inputEfectivo = new System.Windows.Forms.TextBox();
            this.inputTarjeta = new System.Windows.Forms.TextBox();
            this.inputTarjetaNum = new System.Windows.Forms.TextBox();
            this.inputCheque = new System.Windows.Forms.TextBox();
            this.inputChequeNum = new System.Windows.Forms.TextBox();
            this.inputTransferencia = new System.Windows.Forms.TextBox();
            this.inputCredito = new System.Windows.Forms.TextBox();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = fTexto;
            this.label1.Location = new System.Drawing.Point(15, 20);
            this.label1.Name = "label1";
            this.label1.Text = "Total a pagar";
            // 
            // labelTotal
            // 
            this.labelTotal.AutoSize = true;
            this.labelTotal.Font = fGrande;
            this.labelTotal.Location = new System.Drawing.Point(170, 15);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Text = "$ 0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = fTexto;
            this.label2.Location = new System.Drawing.Point(15, 68);
            this.label2.Name = "label2";
            this.label2.Text = "Efectivo";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = fTexto;
            this.label3.Location = new System.Drawing.Point(15, 108);
            this.label3.Name = "label3";
            this.label3.Text = "Tarjeta";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = fBoton;
            this.label4.Location = new System.Drawing.Point(345, 110);
            this.label4.Name = "label4";
            this.label4.Text = "N° comprobante";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = fTexto;
            this.label5.Location = new System.Drawing.Point(15, 148);
            this.label5.Name = "label5";
            this.label5.Text = "Cheque";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = fBoton;
            this.label6.Location = new System.Drawing.Point(345, 150);
            this.label6.Name = "label6";
            this.label6.Text = "N° cheque";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = fTexto;
            this.label7.Location = new System.Drawing.Point(15, 188);
            this.label7.Name = "label7";
            this.label7.Text = "Transferencia";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = fTexto;
            this.label8.Location = new System.Drawing.Point(15, 228);
            this.label8.Name = "label8";
            this.label8.Text = "Crédito";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = fTexto;
            this.label9.Location = new System.Drawing.Point(15, 280);
            this.label9.Name = "label9";
            this.label9.Text = "Pagado";
            // 
            // labelPagado
            // 
            this.labelPagado.AutoSize = true;
            this.labelPagado.Font = fNumero;
            this.labelPagado.Location = new System.Drawing.Point(170, 280);
            this.labelPagado.Name = "labelPagado";
            this.labelPagado.Text = "$ 0";
            // 
            // labelDiferenciaTitulo
            // 
            this.labelDiferenciaTitulo.AutoSize = true;
            this.labelDiferenciaTitulo.Font = fTexto;
            this.labelDiferenciaTitulo.Location = new System.Drawing.Point(15, 315);
            this.labelDiferenciaTitulo.Name = "labelDiferenciaTitulo";
            this.labelDiferenciaTitulo.Text = "Falta";
            // 
            // labelDiferencia
            // 
            this.labelDiferencia.AutoSize = true;
            this.labelDiferencia.Font = fGrande;
            this.labelDiferencia.Location = new System.Drawing.Point(170, 310);
            this.labelDiferencia.Name = "labelDiferencia";
            this.labelDiferencia.Text = "$ 0";
            // 
            // inputEfectivo
            // 
            this.inputEfectivo.Font = fNumero;
            this.inputEfectivo.Location = new System.Drawing.Point(170, 65);
            this.inputEfectivo.Name = "inputEfectivo";
            this.inputEfectivo.Size = new System.Drawing.Size(160, 29);
            this.inputEfectivo.TabIndex = 1;
            this.inputEfectivo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.inputEfectivo.TextChanged += new System.EventHandler(this.Montos_TextChanged);
            this.inputEfectivo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Montos_KeyPress);
            // 
            // inputTarjeta
            // 
            this.inputTarjeta.Font = fNumero;
            this.inputTarjeta.Location = new System.Drawing.Point(170, 105);
            this.inputTarjeta.Name = "inputTarjeta";
            this.inputTarjeta.Size = new System.Drawing.Size(160, 29);
            this.inputTarjeta.TabIndex = 2;
            this.inputTarjeta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.inputTarjeta.TextChanged += new System.EventHandler(this.Montos_TextChanged);
            this.inputTarjeta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Montos_KeyPress);
            // 
            // inputTarjetaNum
            // 
            this.inputTarjetaNum.Font = fNumero;
            this.inputTarjetaNum.Location = new System.Drawing.Point(480, 105);
            this.inputTarjetaNum.Name = "inputTarjetaNum";
            this.inputTarjetaNum.Size = new System.Drawing.Size(150, 29);
            this.inputTarjetaNum.TabIndex = 3;
            // 
            // inputCheque
            // 
            this.inputCheque.Font = fNumero;
            this.inputCheque.Location = new System.Drawing.Point(170, 145);
            this.inputCheque.Name = "inputCheque";
            this.inputCheque.Size = new System.Drawing.Size(160, 29);
            this.inputCheque.TabIndex = 4;
            this.inputCheque.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.inputCheque.TextChanged += new System.EventHandler(this.Montos_TextChanged);
            this.inputCheque.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Montos_KeyPress);
            // 
            // inputChequeNum
            // 
            this.inputChequeNum.Font = fNumero;
            this.inputChequeNum.Location = new System.Drawing.Point(480, 145);
            this.inputChequeNum.Name = "inputChequeNum";
            this.inputChequeNum.Size = new System.Drawing.Size(150, 29);
            this.inputChequeNum.TabIndex = 5;
            // 
            // inputTransferencia
            // 
            this.inputTransferencia.Font = fNumero;
            this.inputTransferencia.Location = new System.Drawing.Point(170, 185);
            this.inputTransferencia.Name = "inputTransferencia";
            this.inputTransferencia.Size = new System.Drawing.Size(160, 29);
            this.inputTransferencia.TabIndex = 6;
            this.inputTransferencia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.inputTransferencia.TextChanged += new System.EventHandler(this.Montos_TextChanged);
            this.inputTransferencia.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Montos_KeyPress);
            // 
            // inputCredito
            // 
            this.inputCredito.Font = fNumero;
            this.inputCredito.Location = new System.Drawing.Point(170, 225);
            this.inputCredito.Name = "inputCredito";
            this.inputCredito.Size = new System.Drawing.Size(160, 29);
            this.inputCredito.TabIndex = 7;
            this.inputCredito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.inputCredito.TextChanged += new System.EventHandler(this.Montos_TextChanged);
            this.inputCredito.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Montos_KeyPress);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Font = fBoton;
            this.btnAceptar.Location = new System.Drawing.Point(15, 370);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(115, 42);
            this.btnAceptar.TabIndex = 8;
            this.btnAceptar.Text = "Aceptar (F2)";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.BtnAceptar_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Font = fBoton;
            this.btnCerrar.Location = new System.Drawing.Point(515, 370);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(115, 42);
            this.btnCerrar.TabIndex = 9;
            this.btnCerrar.Text = "Cancelar (ESC)";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new System.EventHandler(this.BtnCerrar_Click);
            // 
            // Pagar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(645, 430);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.inputEfectivo);
            this.Controls.Add(this.inputTarjeta);
            this.Controls.Add(this.inputTarjetaNum);
            this.Controls.Add(this.inputCheque);
            this.Controls.Add(this.inputChequeNum);
            this.Controls.Add(this.inputTransferencia);
            this.Controls.Add(this.inputCredito);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelTotal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.labelPagado);
            this.Controls.Add(this.labelDiferenciaTitulo);
            this.Controls.Add(this.labelDiferencia);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Pagar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pagar";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Pagar_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelTotal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label labelPagado;
        private System.Windows.Forms.Label labelDiferenciaTitulo;
        private System.Windows.Forms.Label labelDiferencia;
        private System.Windows.Forms.TextBox inputEfectivo;
        private System.Windows.Forms.TextBox inputTarjeta;
        private System.Windows.Forms.TextBox inputTarjetaNum;
        private System.Windows.Forms.TextBox inputCheque;
        private System.Windows.Forms.TextBox inputChequeNum;
        private System.Windows.Forms.TextBox inputTransferencia;
        private System.Windows.Forms.TextBox inputCredito;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCerrar;
    }
}
