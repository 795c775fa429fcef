namespace POS
{
    partial class BuscarProducto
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
            this.resultados = new System.Windows.Forms.DataGridView();
            this.btnLimpiar = new System.Windows.Forms.Button();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.labelCodigo = new System.Windows.Forms.Label();
            this.labelDescripcion = new System.Windows.Forms.Label();
            this.labelLinea = new System.Windows.Forms.Label();
            this.labelGrupo = new System.Windows.Forms.Label();
            this.labelSubgrupo = new System.Windows.Forms.Label();
            this.labelProveedor = new System.Windows.Forms.Label();
            this.inputCodigo = new System.Windows.Forms.TextBox();
            this.inputDescripcion = new System.Windows.Forms.TextBox();
            this.comboLinea = new System.Windows.Forms.ComboBox();
            this.comboGrupo = new System.Windows.Forms.ComboBox();
            this.comboSubgrupo = new System.Windows.Forms.ComboBox();
            this.comboProveedor = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.resultados)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCodigo
            // 
            this.labelCodigo.AutoSize = true;
            this.labelCodigo.Location = new System.Drawing.Point(13, 18);
            this.labelCodigo.Name = "labelCodigo";
            this.labelCodigo.Text = "Código";
            // 
            // inputCodigo
            // 
            this.inputCodigo.Location = new System.Drawing.Point(96, 15);
            this.inputCodigo.Name = "inputCodigo";
            this.inputCodigo.Size = new System.Drawing.Size(150, 20);
            this.inputCodigo.TabIndex = 1;
            this.inputCodigo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Input_KeyUp);
            // 
            // labelDescripcion
            // 
            this.labelDescripcion.AutoSize = true;
            this.labelDescripcion.Location = new System.Drawing.Point(260, 18);
            this.labelDescripcion.Name = "labelDescripcion";
            this.labelDescripcion.Text = "Descripción";
            // 
            // inputDescripcion
            // 
            this.inputDescripcion.Location = new System.Drawing.Point(340, 15);
            this.inputDescripcion.Name = "inputDescripcion";
            this.inputDescripcion.Size = new System.Drawing.Size(303, 20);
            this.inputDescripcion.TabIndex = 0;
            this.inputDescripcion.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Input_KeyUp);
            // 
            // labelLinea
            // 
            this.labelLinea.AutoSize = true;
            this.labelLinea.Location = new System.Drawing.Point(13, 48);
            this.labelLinea.Name = "labelLinea";
            this.labelLinea.Text = "Línea";
            // 
            // comboLinea
            // 
            this.comboLinea.Location = new System.Drawing.Point(96, 45);
            this.comboLinea.Name = "comboLinea";
            this.comboLinea.Size = new System.Drawing.Size(150, 21);
            this.comboLinea.TabIndex = 2;
            // 
            // labelGrupo
            // 
            this.labelGrupo.AutoSize = true;
            this.labelGrupo.Location = new System.Drawing.Point(260, 48);
            this.labelGrupo.Name = "labelGrupo";
            this.labelGrupo.Text = "Grupo";
            // 
            // comboGrupo
            // 
            this.comboGrupo.Location = new System.Drawing.Point(340, 45);
            this.comboGrupo.Name = "comboGrupo";
            this.comboGrupo.Size = new System.Drawing.Size(303, 21);
            this.comboGrupo.TabIndex = 3;
            // 
            // labelSubgrupo
            // 
            this.labelSubgrupo.AutoSize = true;
            this.labelSubgrupo.Location = new System.Drawing.Point(13, 78);
            this.labelSubgrupo.Name = "labelSubgrupo";
            this.labelSubgrupo.Text = "Subgrupo";
            // 
            // comboSubgrupo
            // 
            this.comboSubgrupo.Location = new System.Drawing.Point(96, 75);
            this.comboSubgrupo.Name = "comboSubgrupo";
            this.comboSubgrupo.Size = new System.Drawing.Size(150, 21);
            this.comboSubgrupo.TabIndex = 4;
            // 
            // labelProveedor
            // 
            this.labelProveedor.AutoSize = true;
            this.labelProveedor.Location = new System.Drawing.Point(260, 78);
            this.labelProveedor.Name = "labelProveedor";
            this.labelProveedor.Text = "Proveedor";
            // 
            // comboProveedor
            // 
            this.comboProveedor.Location = new System.Drawing.Point(340, 75);
            this.comboProveedor.Name = "comboProveedor";
            this.comboProveedor.Size = new System.Drawing.Size(303, 21);
            this.comboProveedor.TabIndex = 5;
            // 
            // resultados
            // 
            this.resultados.BackgroundColor = System.Drawing.Color.White;
            this.resultados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.resultados.Location = new System.Drawing.Point(13, 110);
            this.resultados.Name = "resultados";
            this.resultados.Size = new System.Drawing.Size(630, 300);
            this.resultados.TabIndex = 6;
            this.resultados.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Resultados_CellDoubleClick);
            this.resultados.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Resultados_KeyDown);
            this.resultados.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Resultados_KeyUp);
            // 
            // btnLimpiar
            // 
            this.btnLimpiar.Location = new System.Drawing.Point(13, 425);
            this.btnLimpiar.Name = "btnLimpiar";
            this.btnLimpiar.Size = new System.Drawing.Size(124, 40);
            this.btnLimpiar.TabIndex = 7;
            this.btnLimpiar.Text = "Limpiar Búsqueda (F5)";
            this.btnLimpiar.UseVisualStyleBackColor = true;
            this.btnLimpiar.Click += new System.EventHandler(this.BtnLimpiar_Click);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Location = new System.Drawing.Point(519, 425);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(124, 40);
            this.btnBuscar.TabIndex = 8;
            this.btnBuscar.Text = "Buscar (F2)";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new System.EventHandler(this.BtnBuscar_Click);
            // 
            // BuscarProducto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(656, 480);
            this.Controls.Add(this.labelCodigo);
            this.Controls.Add(this.inputCodigo);
            this.Controls.Add(this.labelDescripcion);
            this.Controls.Add(this.inputDescripcion);
            this.Controls.Add(this.labelLinea);
            this.Controls.Add(this.comboLinea);
            this.Controls.Add(this.labelGrupo);
            this.Controls.Add(this.comboGrupo);
            this.Controls.Add(this.labelSubgrupo);
            this.Controls.Add(this.comboSubgrupo);
            this.Controls.Add(this.labelProveedor);
            this.Controls.Add(this.comboProveedor);
            this.Controls.Add(this.resultados);
            this.Controls.Add(this.btnLimpiar);
            this.Controls.Add(this.btnBuscar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BuscarProducto";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Buscar Producto";
            this.Load += new System.EventHandler(this.BuscarProducto_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BuscarProducto_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.resultados)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView resultados;
        private System.Windows.Forms.Button btnLimpiar;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.Label labelCodigo;
        private System.Windows.Forms.Label labelDescripcion;
        private System.Windows.Forms.Label labelLinea;
        private System.Windows.Forms.Label labelGrupo;
        private System.Windows.Forms.Label labelSubgrupo;
        private System.Windows.Forms.Label labelProveedor;
        private System.Windows.Forms.TextBox inputCodigo;
        private System.Windows.Forms.TextBox inputDescripcion;
        private System.Windows.Forms.ComboBox comboLinea;
        private System.Windows.Forms.ComboBox comboGrupo;
        private System.Windows.Forms.ComboBox comboSubgrupo;
        private System.Windows.Forms.ComboBox comboProveedor;
    }
}
