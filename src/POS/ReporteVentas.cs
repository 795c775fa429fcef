/*
 * Shows a sales report for a date range, one seller or all sellers, and optional grouping flags,
 * and can also export it to Excel. On load the form fills the seller list from the service and
 * binds the grid to a shared DataTable. buscar sends the filters to the service and then takes one
 * of two paths. For display, armar rebuilds the table's columns to match the grouping flags and
 * the JSON rows are added in that same column order. For export, the service returns a relative
 * file URL, and the file is downloaded to a path the user picks.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace POS
{
    public class ReporteVentas : Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker hasta;
        private System.Windows.Forms.DateTimePicker desde;
        private System.Windows.Forms.DataGridView resultados;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.TextBox inputTotal;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox vendedor;
        /// <summary>
        /// This checkbox and agrupa_vendedor are hidden in the designer, so they stay unchecked
        /// unless code elsewhere sets them.
        /// </summary>
        private System.Windows.Forms.CheckBox agrupa_dias;
        private System.Windows.Forms.CheckBox agrupa_vendedor;
        /// <summary>
        /// Only sent to the server; unlike the other two flags it changes no columns in armar or
        /// buscar.
        /// </summary>
        private System.Windows.Forms.CheckBox agrupa_documento;
        /// <summary>
        /// The grid's data source, set in ReporteVentas_Load. armar rebuilds it on every displayed
        /// query, and BtnExcel_Click checks its row count.
        /// </summary>
        private System.Data.DataTable dt = new System.Data.DataTable();
        private Api service = new Api();
        private System.ComponentModel.IContainer components = null;

        public ReporteVentas()
        {
            InitializeComponent();
        }


        private void ReporteVentas_Load(object sender, EventArgs e)
        {
            
            // Lets the form's KeyUp handler see F2 and Escape even while a child control has
            // focus.
            KeyPreview = true;
            desde.Value = DateTime.Today.AddDays(-1);
            hasta.Value = DateTime.Today;
            desde.Refresh();
            hasta.Refresh();

            // vendedores
            Dictionary<string, string> vendedores = new Dictionary<string, string>();
            // The explicit cast throws if the service returns anything but a JSON array.
            JArray _items = (JArray)JsonConvert.DeserializeObject(service.consultarVendedores());
            // The two fixed keys come first. A service username equal to "" or "-1", or a repeated
            // username, makes Dictionary.Add throw.
            vendedores.Add("", "Todos");
            vendedores.Add("-1", "Sin vendedor");

            foreach (var item in _items)
            {
                vendedores.Add(item["username"].ToString(), item["name"].ToString());
            }
            // The combo items are KeyValuePair<string,string>, which is why buscar casts
            // SelectedItem to that type and sends its Key.
            vendedor.DataSource = new BindingSource(vendedores, null);
            vendedor.DisplayMember = "Value";
            vendedor.ValueMember = "Key";
            vendedor.DropDownStyle = ComboBoxStyle.DropDownList;

            GridBinding.Follow(resultados, dt);

            resultados.DataSource = dt;
            resultados.ReadOnly = true;
            resultados.RowHeadersVisible = false;
            resultados.AllowUserToOrderColumns = true;
            resultados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            resultados.AllowUserToResizeRows = false;
            resultados.AllowUserToResizeColumns = true;
            resultados.AllowUserToAddRows = false;
            resultados.AllowUserToDeleteRows = false;
            resultados.MultiSelect = false;
            inputTotal.Enabled = false;
        }

        /// <summary>
        /// Rebuilds the table's columns for the current grouping flags. Each width is set right
        /// after the matching column is added, because the bound grid creates a grid column as soon
        /// as a DataColumn is added to dt.
        /// </summary>
        public void armar(){
            dt.Columns.Clear();
            dt.Rows.Clear();
            int c = 0;
            if (!agrupa_dias.Checked){
                dt.Columns.Add("Fecha", typeof(System.String));
                resultados.Columns[c].Width = 90;
                ++c;
                dt.Columns.Add("Hora", typeof(System.String));
                resultados.Columns[c].Width = 60;
                ++c;
            }
            dt.Columns.Add("Documento", typeof(System.String));
            resultados.Columns[c].Width = 90;
            ++c;
            dt.Columns.Add("Folio", typeof(System.String));
            resultados.Columns[c].Width = 70;
            ++c;
            dt.Columns.Add("Código", typeof(System.String));
            resultados.Columns[c].Width = 70;
            ++c;
            dt.Columns.Add("Descripcion", typeof(System.String));
            resultados.Columns[c].Width = 180;
            ++c;
            dt.Columns.Add("Proveedor", typeof(System.String));
            resultados.Columns[c].Width = 90;
            ++c;
            if (!agrupa_vendedor.Checked)
            {
                dt.Columns.Add("Vendedor", typeof(System.String));
                resultados.Columns[c].Width = 110;
                ++c;
            }
            // c is not advanced past Cajero, so the columns after it use offsets instead. With no
            // groupings c is 8 here, so Total is at 9 and Comentario at 15.
            dt.Columns.Add("Cajero", typeof(System.String));
            resultados.Columns[c].Width = 110;
            dt.Columns.Add("Total", typeof(System.String));
            resultados.Columns[c + 1].Width = 70;
            dt.Columns.Add("Efect.", typeof(System.String));
            resultados.Columns[c + 2].Width = 70;
            dt.Columns.Add("Tbk", typeof(System.String));
            resultados.Columns[c + 3].Width = 70;
            dt.Columns.Add("Transf", typeof(System.String));
            resultados.Columns[c + 4].Width = 70;
            dt.Columns.Add("Credito", typeof(System.String));
            resultados.Columns[c + 5].Width = 70;
            dt.Columns.Add("Cheque", typeof(System.String));
            resultados.Columns[c + 6].Width = 70;
            dt.Columns.Add("Comentario", typeof(System.String));
            resultados.Columns[c + 7].Width = 75;
        }

        /// <summary>
        /// excel is passed through to the service. 1 selects the download path; any other value
        /// fills the grid.
        /// </summary>
        public void buscar(int excel)
        {
            // Only the date part is sent, so the time on either picker has no effect.
            string _from = desde.Value.ToString("yyyy-MM-dd");
            string _to = hasta.Value.ToString("yyyy-MM-dd");
            string _vendedor = ((KeyValuePair<string, string>)vendedor.SelectedItem).Key;
            String agrupaVendedor = agrupa_vendedor.Checked ? "1" : "0";
            String agrupaDias = agrupa_dias.Checked ? "1" : "0";
            String agrupaDocumento = agrupa_documento.Checked ? "1" : "0";

            string result = service.consultarVentas(_from, _to, _vendedor, agrupaDias, agrupaVendedor, agrupaDocumento, excel);

            if (excel == 1)
            {
                // The export reply is a JSON object whose "url" is appended to the service base
                // address. If the user cancels the dialog, the query has still run but nothing is
                // downloaded.
                JObject _json = (JObject)JsonConvert.DeserializeObject(result);
                var _save = new SaveFileDialog();
                _save.Filter = "Excel (*.xlsx)|*.xlsx";
                if (_save.ShowDialog() == DialogResult.OK)
                {
                    using (var client = new System.Net.WebClient())
                    {
                        client.DownloadFile(service.getService()+_json["url"].ToString(), _save.FileName);
                    }
                }
                _save.Dispose();
            }
            else
            {
                armar();
                JArray _json = (JArray)JsonConvert.DeserializeObject(result);
                // The total is summed from the raw doubles, not from the N0 strings. For example,
                // 1234.4 and 1000.4 show as 1,234 and 1,000, but the total is 2234.8, shown as
                // 2,235 (separators follow the current culture).
                double _total = 0;
                foreach (var item in _json)
                {
                    // These 16 values follow armar's column order with no groupings, so a change
                    // to either list must be made in both places.
                    var fila = new List<String> {
                        item["fecha"].ToString(),
                        item["hora"].ToString(),
                        item["tipo"].ToString(),
                        item["folio"].ToString().Trim(),
                        item["code"].ToString().Trim(),
                        item["description"].ToString().Trim(),
                        item["proveedor"].ToString().Trim(),
                        item["vendedor"].ToString().Trim(),
                        item["username"].ToString().Trim(),
                        item["total"].Value<double>().ToString("N0"),
                        item["cash_amount"].Value<double>().ToString("N0"),
                        item["card_amount"].Value<double>().ToString("N0"),
                        item["transfer_amount"].Value<double>().ToString("N0"),
                        item["credit_amount"].Value<double>().ToString("N0"),
                        item["check_amount"].Value<double>().ToString("N0"),
                        item["close_comment"].ToString().Trim()
                    };
                    // A grouping leaves out the columns that armar does not add.
                    if (agrupa_vendedor.Checked) fila.RemoveAt(7);
                    // The seller at index 7 is removed before the first two values. Removing the
                    // first two values first would shift Vendedor to index 5, and RemoveAt(7)
                    // would then drop the wrong value. With both flags on, 16 values become 13.
                    if (agrupa_dias.Checked) fila.RemoveRange(0, 2);
                    dt.Rows.Add(fila.ToArray());
                    _total += item["total"].Value<double>();
                }
                inputTotal.Text = "$ " + _total.ToString("N0");
            }
        }
  

        private void InputCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buscar(0);
            }
        }

        private void BtnQuery_Click(object sender, EventArgs e)
        {
            buscar(0);
        }

        private void ReporteVentas_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                buscar(0);
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
                return;
            }
        }

        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.Label exportando;

        /// <summary>
        /// Export needs rows from an earlier displayed query, but buscar(1) queries again with the
        /// filters as they are now. The label is shown only for the duration of that synchronous
        /// call.
        /// </summary>
        private void BtnExcel_Click(object sender, EventArgs e)
        {
            if (dt.Rows.Count == 0){
                service.err("No hay registros para exportar");
            }else{
                exportando.Visible = true;
                this.buscar(1);
                exportando.Visible = false;
            }
        }

        private void BtnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.agrupa_dias = new System.Windows.Forms.CheckBox();
            this.agrupa_vendedor = new System.Windows.Forms.CheckBox();
            this.agrupa_documento = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.vendedor = new System.Windows.Forms.ComboBox();
            this.btnQuery = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.hasta = new System.Windows.Forms.DateTimePicker();
            this.desde = new System.Windows.Forms.DateTimePicker();
            this.resultados = new System.Windows.Forms.DataGridView();
            this.btnSalir = new System.Windows.Forms.Button();
            this.inputTotal = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnExcel = new System.Windows.Forms.Button();
            this.exportando = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultados)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.agrupa_dias);
            this.groupBox1.Controls.Add(this.agrupa_vendedor);
            this.groupBox1.Controls.Add(this.agrupa_documento);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.vendedor);
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.hasta);
            this.groupBox1.Controls.Add(this.desde);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1202, 74);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtros";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // agrupa_dias
            // 
            this.agrupa_dias.AutoSize = true;
            this.agrupa_dias.Location = new System.Drawing.Point(16, 50);
            this.agrupa_dias.Name = "agrupa_dias";
            this.agrupa_dias.Size = new System.Drawing.Size(85, 17);
            this.agrupa_dias.TabIndex = 13;
            this.agrupa_dias.Text = "Agrupar dias";
            this.agrupa_dias.UseVisualStyleBackColor = true;
            this.agrupa_dias.Visible = false;
            // 
            // agrupa_vendedor
            // 
            this.agrupa_vendedor.AutoSize = true;
            this.agrupa_vendedor.Location = new System.Drawing.Point(16, 18);
            this.agrupa_vendedor.Name = "agrupa_vendedor";
            this.agrupa_vendedor.Size = new System.Drawing.Size(122, 17);
            this.agrupa_vendedor.TabIndex = 12;
            this.agrupa_vendedor.Text = "Agrupar vendedores";
            this.agrupa_vendedor.UseVisualStyleBackColor = true;
            this.agrupa_vendedor.Visible = false;
            // 
            // agrupa_documento
            // 
            this.agrupa_documento.AutoSize = true;
            this.agrupa_documento.Location = new System.Drawing.Point(16, 34);
            this.agrupa_documento.Name = "agrupa_documento";
            this.agrupa_documento.Size = new System.Drawing.Size(124, 17);
            this.agrupa_documento.TabIndex = 11;
            this.agrupa_documento.Text = "Agrupar documentos";
            this.agrupa_documento.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(430, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Vendedor";
            // 
            // vendedor
            // 
            this.vendedor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vendedor.FormattingEnabled = true;
            this.vendedor.Location = new System.Drawing.Point(433, 35);
            this.vendedor.Name = "vendedor";
            this.vendedor.Size = new System.Drawing.Size(181, 21);
            this.vendedor.TabIndex = 9;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(1106, 27);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(89, 34);
            this.btnQuery.TabIndex = 8;
            this.btnQuery.Text = "Consultar (F2)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.BtnQuery_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(850, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Hasta";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(629, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Desde";
            // 
            // hasta
            // 
            this.hasta.Location = new System.Drawing.Point(853, 37);
            this.hasta.Name = "hasta";
            this.hasta.Size = new System.Drawing.Size(223, 20);
            this.hasta.TabIndex = 3;
            // 
            // desde
            // 
            this.desde.Location = new System.Drawing.Point(632, 37);
            this.desde.Name = "desde";
            this.desde.Size = new System.Drawing.Size(200, 20);
            this.desde.TabIndex = 2;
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
            // btnSalir
            // 
            this.btnSalir.Location = new System.Drawing.Point(1125, 527);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(89, 34);
            this.btnSalir.TabIndex = 7;
            this.btnSalir.Text = "Salir (ESC)";
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.BtnSalir_Click);
            // 
            // inputTotal
            // 
            this.inputTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputTotal.Location = new System.Drawing.Point(1060, 460);
            this.inputTotal.Name = "inputTotal";
            this.inputTotal.Size = new System.Drawing.Size(154, 29);
            this.inputTotal.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(985, 466);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 20);
            this.label4.TabIndex = 9;
            this.label4.Text = "Total";
            // 
            // btnExcel
            // 
            this.btnExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.Location = new System.Drawing.Point(12, 459);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(193, 34);
            this.btnExcel.TabIndex = 34;
            this.btnExcel.Text = "Exportar (Excel)";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.BtnExcel_Click);
            // 
            // exportando
            // 
            this.exportando.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.exportando.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exportando.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportando.Location = new System.Drawing.Point(335, 241);
            this.exportando.Name = "exportando";
            this.exportando.Size = new System.Drawing.Size(468, 91);
            this.exportando.TabIndex = 36;
            this.exportando.Text = "Exportando... espere por favor";
            this.exportando.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.exportando.Visible = false;
            // 
            // ReporteVentas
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
            this.Name = "ReporteVentas";
            this.Text = "Reporte de ventas";
            this.Load += new System.EventHandler(this.ReporteVentas_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ReporteVentas_KeyUp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultados)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Wired to groupBox1.Enter in InitializeComponent; its body is empty, so entering the
        /// filter group does nothing.
        /// </summary>
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
    }
}
