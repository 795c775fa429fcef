namespace POS
{
    partial class NuevoMovimientoCaja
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
            this.commentBox = new System.Windows.Forms.GroupBox();
            this.amountBox = new System.Windows.Forms.GroupBox();
            this.ingresar = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.retiroMonto = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comentario = new System.Windows.Forms.TextBox();
            this.commentBox.SuspendLayout();
            this.amountBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // commentBox
            // 
            this.commentBox.Controls.Add(this.comentario);
            this.commentBox.Location = new System.Drawing.Point(9, 117);
            this.commentBox.Name = "commentBox";
            this.commentBox.Size = new System.Drawing.Size(417, 98);
            this.commentBox.TabIndex = 1;
            this.commentBox.TabStop = false;
            this.commentBox.Text = "Comentario";
            // 
            // amountBox
            // 
            this.amountBox.Controls.Add(this.label1);
            this.amountBox.Controls.Add(this.retiroMonto);
            this.amountBox.Location = new System.Drawing.Point(9, 13);
            this.amountBox.Name = "amountBox";
            this.amountBox.Size = new System.Drawing.Size(417, 98);
            this.amountBox.TabIndex = 0;
            this.amountBox.TabStop = false;
            this.amountBox.Text = "Monto en efectivo a retirar";
            // 
            // ingresar
            // 
            this.ingresar.Location = new System.Drawing.Point(318, 221);
            this.ingresar.Name = "ingresar";
            this.ingresar.Size = new System.Drawing.Size(106, 35);
            this.ingresar.TabIndex = 2;
            this.ingresar.Text = "Ingresar (F2)";
            this.ingresar.UseVisualStyleBackColor = true;
            this.ingresar.Click += new System.EventHandler(this.ingresar_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(8, 221);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(106, 35);
            this.button2.TabIndex = 3;
            this.button2.Text = "Cancelar (ESC)";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // retiroMonto
            // 
            this.retiroMonto.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.retiroMonto.Location = new System.Drawing.Point(51, 31);
            this.retiroMonto.Name = "retiroMonto";
            this.retiroMonto.Size = new System.Drawing.Size(259, 38);
            this.retiroMonto.TabIndex = 0;
            this.retiroMonto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.retiroMonto_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 39);
            this.label1.TabIndex = 1;
            this.label1.Text = "$";
            // 
            // comentario
            // 
            this.comentario.Multiline = true;
            this.comentario.Location = new System.Drawing.Point(15, 25);
            this.comentario.Name = "comentario";
            this.comentario.Size = new System.Drawing.Size(387, 60);
            this.comentario.TabIndex = 0;
            // 
            // NuevoMovimientoCaja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 265);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.ingresar);
            this.Controls.Add(this.amountBox);
            this.Controls.Add(this.commentBox);
            this.Name = "NuevoMovimientoCaja";
            this.Text = "NUEVO RETIRO";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NuevoMovimientoCaja_KeyUp);
            this.commentBox.ResumeLayout(false);
            this.commentBox.PerformLayout();
            this.amountBox.ResumeLayout(false);
            this.amountBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox commentBox;
        private System.Windows.Forms.GroupBox amountBox;
        private System.Windows.Forms.Button ingresar;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox comentario;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox retiroMonto;
    }
}
