namespace POS
{
    partial class ReporteCompras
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.proveedor = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.compraDesde = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.compraHasta = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.ventaDesde = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.ventaHasta = new System.Windows.Forms.DateTimePicker();
            this.btnQuery = new System.Windows.Forms.Button();
            this.resultados = new System.Windows.Forms.DataGridView();
            this.btnExcel = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.inputTotal = new System.Windows.Forms.TextBox();
            this.btnSalir = new System.Windows.Forms.Button();
            this.exportando = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultados)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.proveedor);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.compraDesde);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.compraHasta);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.ventaDesde);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.ventaHasta);
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1202, 74);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtros";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.Text = "Proveedor";
            // 
            // proveedor
            // 
            this.proveedor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.proveedor.FormattingEnabled = true;
            this.proveedor.Location = new System.Drawing.Point(16, 35);
            this.proveedor.Name = "proveedor";
            this.proveedor.Size = new System.Drawing.Size(250, 21);
            this.proveedor.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(287, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.Text = "Compra desde";
            // 
            // compraDesde
            // 
            this.compraDesde.Location = new System.Drawing.Point(290, 36);
            this.compraDesde.Name = "compraDesde";
            this.compraDesde.Size = new System.Drawing.Size(180, 20);
            this.compraDesde.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(487, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.Text = "Compra hasta";
            // 
            // compraHasta
            // 
            this.compraHasta.Location = new System.Drawing.Point(490, 36);
            this.compraHasta.Name = "compraHasta";
            this.compraHasta.Size = new System.Drawing.Size(180, 20);
            this.compraHasta.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(687, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 13);
            this.label5.Text = "Venta desde";
            // 
            // ventaDesde
            // 
            this.ventaDesde.Location = new System.Drawing.Point(690, 36);
            this.ventaDesde.Name = "ventaDesde";
            this.ventaDesde.Size = new System.Drawing.Size(180, 20);
            this.ventaDesde.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(887, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 13);
            this.label6.Text = "Venta hasta";
            // 
            // ventaHasta
            // 
            this.ventaHasta.Location = new System.Drawing.Point(890, 36);
            this.ventaHasta.Name = "ventaHasta";
            this.ventaHasta.Size = new System.Drawing.Size(180, 20);
            this.ventaHasta.TabIndex = 5;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(1106, 27);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(89, 34);
            this.btnQuery.TabIndex = 6;
            this.btnQuery.Text = "Consultar (F2)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.BtnQuery_Click);
            // 
            // resultados
            // 
            this.resultados.BackgroundColor = System.Drawing.Color.White;
            this.resultados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.resultados.Location = new System.Drawing.Point(12, 96);
            this.resultados.Name = "resultados";
            this.resultados.Size = new System.Drawing.Size(1202, 357);
            this.resultados.TabIndex = 6;
            // 
            // btnExcel
            // 
            this.btnExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.Location = new System.Drawing.Point(12, 459);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(193, 34);
            this.btnExcel.TabIndex = 7;
            this.btnExcel.Text = "Exportar (Excel)";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.BtnExcel_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(985, 466);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 20);
            this.label4.Text = "Total";
            // 
            // inputTotal
            // 
            this.inputTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputTotal.Location = new System.Drawing.Point(1060, 460);
            this.inputTotal.Name = "inputTotal";
            this.inputTotal.Size = new System.Drawing.Size(154, 29);
            this.inputTotal.TabIndex = 8;
            // 
            // btnSalir
            // 
            this.btnSalir.Location = new System.Drawing.Point(1125, 527);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(89, 34);
            this.btnSalir.TabIndex = 9;
            this.btnSalir.Text = "Salir (ESC)";
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.BtnSalir_Click);
            // 
            // exportando
            // 
            this.exportando.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.exportando.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exportando.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportando.Location = new System.Drawing.Point(335, 241);
            this.exportando.Name = "exportando";
            this.exportando.Size = new System.Drawing.Size(468, 91);
            this.exportando.Text = "Exportando... espere por favor";
            this.exportando.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.exportando.Visible = false;
            // 
            // ReporteCompras
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1226, 572);
            this.Controls.Add(this.exportando);
            this.Controls.Add(this.btnExcel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.inputTotal);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.resultados);
            this.Controls.Add(this.groupBox1);
            this.Name = "ReporteCompras";
            this.Text = "Reporte de compras";
            this.Load += new System.EventHandler(this.ReporteCompras_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ReporteCompras_KeyUp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultados)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox proveedor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker compraDesde;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker compraHasta;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker ventaDesde;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker ventaHasta;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.DataGridView resultados;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox inputTotal;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Label exportando;
    }
}
