namespace POS
{
    partial class Devoluciones
    {
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox inputVenta;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox inputVale;
        private System.Windows.Forms.Label labelCliente;
        private System.Windows.Forms.DataGridView detdevolucion;
        private System.Windows.Forms.Label labelCode;
        private System.Windows.Forms.TextBox inputCode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox inputQty;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelTotal;
        private System.Windows.Forms.TextBox inputMensaje;
        private System.Windows.Forms.Button btnProcesar;
        private System.Windows.Forms.Button btnAnular;
        private System.Windows.Forms.Button btnEsc;
        /// <summary>
        /// Required designer variable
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
            this.label2 = new System.Windows.Forms.Label();
            this.inputVenta = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.inputVale = new System.Windows.Forms.TextBox();
            this.labelCliente = new System.Windows.Forms.Label();
            this.detdevolucion = new System.Windows.Forms.DataGridView();
            this.labelCode = new System.Windows.Forms.Label();
            this.inputCode = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.inputQty = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelTotal = new System.Windows.Forms.Label();
            this.inputMensaje = new System.Windows.Forms.TextBox();
            this.btnProcesar = new System.Windows.Forms.Button();
            this.btnAnular = new System.Windows.Forms.Button();
            this.btnEsc = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.detdevolucion)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "Venta N°";
            // 
            // inputVenta
            // 
            this.inputVenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputVenta.Location = new System.Drawing.Point(11, 25);
            this.inputVenta.Name = "inputVenta";
            this.inputVenta.Size = new System.Drawing.Size(150, 26);
            this.inputVenta.TabIndex = 1;
            this.inputVenta.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputVenta_KeyUp);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(247, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 18);
            this.label4.TabIndex = 2;
            this.label4.Text = "Vale a anular";
            // 
            // inputVale
            // 
            this.inputVale.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputVale.Location = new System.Drawing.Point(250, 25);
            this.inputVale.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.inputVale.Name = "inputVale";
            this.inputVale.Size = new System.Drawing.Size(182, 26);
            this.inputVale.TabIndex = 3;
            // 
            // labelCliente
            // 
            this.labelCliente.AutoSize = true;
            this.labelCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCliente.Location = new System.Drawing.Point(8, 58);
            this.labelCliente.Name = "labelCliente";
            this.labelCliente.Size = new System.Drawing.Size(140, 18);
            this.labelCliente.TabIndex = 4;
            this.labelCliente.Text = "Cliente: 66666666-6";
            // 
            // detdevolucion
            // 
            this.detdevolucion.BackgroundColor = System.Drawing.Color.White;
            this.detdevolucion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.detdevolucion.Location = new System.Drawing.Point(10, 80);
            this.detdevolucion.Name = "detdevolucion";
            this.detdevolucion.Size = new System.Drawing.Size(422, 248);
            this.detdevolucion.TabIndex = 5;
            // 
            // labelCode
            // 
            this.labelCode.AutoSize = true;
            this.labelCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCode.Location = new System.Drawing.Point(8, 337);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(128, 18);
            this.labelCode.TabIndex = 6;
            this.labelCode.Text = "Código a devolver";
            // 
            // inputCode
            // 
            this.inputCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputCode.Location = new System.Drawing.Point(11, 358);
            this.inputCode.Name = "inputCode";
            this.inputCode.Size = new System.Drawing.Size(201, 26);
            this.inputCode.TabIndex = 7;
            this.inputCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputCode_KeyUp);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(230, 337);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 18);
            this.label5.TabIndex = 8;
            this.label5.Text = "Cantidad";
            // 
            // inputQty
            // 
            this.inputQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputQty.Location = new System.Drawing.Point(233, 358);
            this.inputQty.Name = "inputQty";
            this.inputQty.Size = new System.Drawing.Size(78, 26);
            this.inputQty.TabIndex = 9;
            this.inputQty.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputQty_KeyUp);
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Location = new System.Drawing.Point(325, 358);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(48, 26);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = ">>";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 386);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 18);
            this.label1.TabIndex = 11;
            this.label1.Text = "Motivo";
            // 
            // labelTotal
            // 
            this.labelTotal.AutoSize = true;
            this.labelTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotal.Location = new System.Drawing.Point(300, 386);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(68, 18);
            this.labelTotal.TabIndex = 12;
            this.labelTotal.Text = "Total: $0";
            // 
            // inputMensaje
            // 
            this.inputMensaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputMensaje.Location = new System.Drawing.Point(12, 407);
            this.inputMensaje.Multiline = true;
            this.inputMensaje.Name = "inputMensaje";
            this.inputMensaje.Size = new System.Drawing.Size(420, 47);
            this.inputMensaje.TabIndex = 13;
            // 
            // btnProcesar
            // 
            this.btnProcesar.Location = new System.Drawing.Point(9, 460);
            this.btnProcesar.Name = "btnProcesar";
            this.btnProcesar.Size = new System.Drawing.Size(111, 50);
            this.btnProcesar.TabIndex = 14;
            this.btnProcesar.Text = "Crear vale (F2)";
            this.btnProcesar.UseVisualStyleBackColor = true;
            this.btnProcesar.Click += new System.EventHandler(this.BtnProcesar_Click);
            // 
            // btnAnular
            // 
            this.btnAnular.Location = new System.Drawing.Point(165, 460);
            this.btnAnular.Name = "btnAnular";
            this.btnAnular.Size = new System.Drawing.Size(111, 50);
            this.btnAnular.TabIndex = 15;
            this.btnAnular.Text = "Anular vale";
            this.btnAnular.UseVisualStyleBackColor = true;
            this.btnAnular.Click += new System.EventHandler(this.BtnAnular_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(321, 460);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(111, 50);
            this.btnEsc.TabIndex = 16;
            this.btnEsc.Text = "Cancelar (ESC)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.BtnEsc_Click);
            // 
            // Devoluciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(444, 524);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.btnAnular);
            this.Controls.Add(this.btnProcesar);
            this.Controls.Add(this.inputMensaje);
            this.Controls.Add(this.labelTotal);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.inputQty);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.inputCode);
            this.Controls.Add(this.labelCode);
            this.Controls.Add(this.detdevolucion);
            this.Controls.Add(this.labelCliente);
            this.Controls.Add(this.inputVale);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.inputVenta);
            this.Controls.Add(this.label2);
            this.Name = "Devoluciones";
            this.Text = "Devolución de mercancia";
            this.Load += new System.EventHandler(this.Devoluciones_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Devoluciones_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.detdevolucion)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
