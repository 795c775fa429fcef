namespace POS
{
    partial class SalidaMercancias
    {
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView detdevolucion;
        private System.Windows.Forms.TextBox inputCode;
        private System.Windows.Forms.Label labelCode;
        private System.Windows.Forms.TextBox inputQty;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnProcesar;
        private System.Windows.Forms.Button btnEsc;
        private System.Windows.Forms.TextBox inputMensaje;
        private System.Windows.Forms.Label label1;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SalidaMercancias));
            this.label3 = new System.Windows.Forms.Label();
            this.detdevolucion = new System.Windows.Forms.DataGridView();
            this.inputCode = new System.Windows.Forms.TextBox();
            this.labelCode = new System.Windows.Forms.Label();
            this.inputQty = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnProcesar = new System.Windows.Forms.Button();
            this.btnEsc = new System.Windows.Forms.Button();
            this.inputMensaje = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.detdevolucion)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(142, 18);
            this.label3.TabIndex = 4;
            this.label3.Text = "Articulos de la salida";
            // 
            // detdevolucion
            // 
            this.detdevolucion.BackgroundColor = System.Drawing.Color.White;
            this.detdevolucion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.detdevolucion.Location = new System.Drawing.Point(10, 27);
            this.detdevolucion.Name = "detdevolucion";
            this.detdevolucion.Size = new System.Drawing.Size(422, 301);
            this.detdevolucion.TabIndex = 5;
            // 
            // inputCode
            // 
            this.inputCode.Enabled = false;
            this.inputCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputCode.Location = new System.Drawing.Point(11, 358);
            this.inputCode.Name = "inputCode";
            this.inputCode.Size = new System.Drawing.Size(201, 26);
            this.inputCode.TabIndex = 6;
            this.inputCode.TextChanged += new System.EventHandler(this.InputCode_TextChanged);
            this.inputCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputCode_KeyUp);
            // 
            // labelCode
            // 
            this.labelCode.AutoSize = true;
            this.labelCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCode.Location = new System.Drawing.Point(8, 337);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(144, 18);
            this.labelCode.TabIndex = 7;
            this.labelCode.Text = "Código a dar de baja";
            // 
            // inputQty
            // 
            this.inputQty.Enabled = false;
            this.inputQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputQty.Location = new System.Drawing.Point(233, 358);
            this.inputQty.Name = "inputQty";
            this.inputQty.Size = new System.Drawing.Size(78, 26);
            this.inputQty.TabIndex = 8;
            this.inputQty.TextChanged += new System.EventHandler(this.InputQty_TextChanged);
            this.inputQty.KeyUp += new System.Windows.Forms.KeyEventHandler(this.InputQty_KeyUp);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(230, 337);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 18);
            this.label5.TabIndex = 9;
            this.label5.Text = "Cantidad";
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Location = new System.Drawing.Point(325, 358);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(48, 26);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = ">>";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // btnProcesar
            // 
            this.btnProcesar.Location = new System.Drawing.Point(9, 460);
            this.btnProcesar.Name = "btnProcesar";
            this.btnProcesar.Size = new System.Drawing.Size(111, 50);
            this.btnProcesar.TabIndex = 13;
            this.btnProcesar.Text = "Crear salida (F2)";
            this.btnProcesar.UseVisualStyleBackColor = true;
            this.btnProcesar.Click += new System.EventHandler(this.BtnProcesar_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(321, 460);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(111, 50);
            this.btnEsc.TabIndex = 14;
            this.btnEsc.Text = "Cancelar (ESC)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.BtnEsc_Click);
            // 
            // inputMensaje
            // 
            this.inputMensaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputMensaje.Location = new System.Drawing.Point(12, 407);
            this.inputMensaje.Multiline = true;
            this.inputMensaje.Name = "inputMensaje";
            this.inputMensaje.Size = new System.Drawing.Size(420, 47);
            this.inputMensaje.TabIndex = 15;
            this.inputMensaje.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputMensaje_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 386);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 18);
            this.label1.TabIndex = 16;
            this.label1.Text = "Motivo";
            // 
            // SalidaMercancias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(444, 524);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.inputMensaje);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.btnProcesar);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.inputQty);
            this.Controls.Add(this.labelCode);
            this.Controls.Add(this.inputCode);
            this.Controls.Add(this.detdevolucion);
            this.Controls.Add(this.label3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SalidaMercancias";
            this.Text = "Salida manual de mercancia";
            this.Load += new System.EventHandler(this.SalidaMercancias_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SalidaMercancias_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.detdevolucion)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
