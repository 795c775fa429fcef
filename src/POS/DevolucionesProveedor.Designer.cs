namespace POS
{
    partial class DevolucionesProveedor
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Adapts the inherited goods-in layout: texts, and the supplier pick that it keeps hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Text = "Articulos a devolver";
            // 
            // labelCode
            // 
            this.labelCode.Text = "Código a devolver";
            // 
            // btnProcesar
            // 
            this.btnProcesar.Enabled = false;
            this.btnProcesar.Text = "Crear devolución (F2)";
            // 
            // btnProveedor
            // 
            this.btnProveedor.Visible = true;
            this.btnProveedor.Click += new System.EventHandler(this.BtnProveedor_Click);
            // 
            // labelProveedor
            // 
            this.labelProveedor.Visible = true;
            // 
            // DevolucionesProveedor
            // 
            this.Name = "DevolucionesProveedor";
            this.Text = "Devolución a proveedor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
