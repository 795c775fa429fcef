namespace POS
{
    partial class DescuentoEditar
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
            System.Drawing.Font fBoton = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitulo = new System.Windows.Forms.Label();
            this.labelBase = new System.Windows.Forms.Label();
            this.labelMonto = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.inputPorcentaje = new System.Windows.Forms.TextBox();
            this.inputAmount = new System.Windows.Forms.TextBox();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitulo
            // 
            this.labelTitulo.AutoSize = true;
            this.labelTitulo.Font = fNumero;
            this.labelTitulo.Location = new System.Drawing.Point(15, 15);
            this.labelTitulo.Name = "labelTitulo";
            this.labelTitulo.Text = "";
            // 
            // labelBase
            // 
            this.labelBase.AutoSize = true;
            this.labelBase.Font = fTexto;
            this.labelBase.Location = new System.Drawing.Point(15, 60);
            this.labelBase.Name = "labelBase";
            this.labelBase.Text = "Subtotal";
            // 
            // labelMonto
            // 
            this.labelMonto.AutoSize = true;
            this.labelMonto.Font = fNumero;
            this.labelMonto.Location = new System.Drawing.Point(200, 60);
            this.labelMonto.Name = "labelMonto";
            this.labelMonto.Text = "$ 0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = fTexto;
            this.label1.Location = new System.Drawing.Point(15, 103);
            this.label1.Name = "label1";
            this.label1.Text = "Descuento %";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = fTexto;
            this.label2.Location = new System.Drawing.Point(15, 143);
            this.label2.Name = "label2";
            this.label2.Text = "Descuento $";
            // 
            // inputPorcentaje
            // 
            this.inputPorcentaje.Font = fNumero;
            this.inputPorcentaje.Location = new System.Drawing.Point(200, 100);
            this.inputPorcentaje.Name = "inputPorcentaje";
            this.inputPorcentaje.Size = new System.Drawing.Size(160, 29);
            this.inputPorcentaje.TabIndex = 1;
            this.inputPorcentaje.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.inputPorcentaje.TextChanged += new System.EventHandler(this.InputPorcentaje_TextChanged);
            this.inputPorcentaje.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Input_KeyPress);
            // 
            // inputAmount
            // 
            this.inputAmount.Font = fNumero;
            this.inputAmount.Location = new System.Drawing.Point(200, 140);
            this.inputAmount.Name = "inputAmount";
            this.inputAmount.Size = new System.Drawing.Size(160, 29);
            this.inputAmount.TabIndex = 2;
            this.inputAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.inputAmount.TextChanged += new System.EventHandler(this.InputAmount_TextChanged);
            this.inputAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Input_KeyPress);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Font = fBoton;
            this.btnAceptar.Location = new System.Drawing.Point(15, 195);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(115, 42);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "Aceptar (F2)";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.BtnAceptar_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Font = fBoton;
            this.btnCerrar.Location = new System.Drawing.Point(245, 195);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(115, 42);
            this.btnCerrar.TabIndex = 4;
            this.btnCerrar.Text = "Cancelar (ESC)";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new System.EventHandler(this.BtnCerrar_Click);
            // 
            // DescuentoEditar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(375, 255);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.inputPorcentaje);
            this.Controls.Add(this.inputAmount);
            this.Controls.Add(this.labelTitulo);
            this.Controls.Add(this.labelBase);
            this.Controls.Add(this.labelMonto);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DescuentoEditar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Descuento";
            this.Load += new System.EventHandler(this.DescuentoEditar_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DescuentoEditar_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelTitulo;
        private System.Windows.Forms.Label labelBase;
        private System.Windows.Forms.Label labelMonto;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox inputPorcentaje;
        private System.Windows.Forms.TextBox inputAmount;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCerrar;
    }
}
