/*
 * Shows a product's stock movement history between two dates in a grid, and can export the same
 * query to an Excel file. A search first asks the Api service for the product, then for its
 * movements. It then fills the DataTable dt that the grid is bound to and appends a total row. The
 * export path instead gets a server-relative file path and downloads it. Searches run from Enter
 * in the code box, the button, F2, or on load when a code was passed in, and Escape closes the
 * form.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace POS
{
    public class Kardex : Form
    {
        private GroupBox groupBox1;
        private Label label3;
        private Label label2;
        private DateTimePicker hasta;
        private DateTimePicker desde;
        private TextBox inputCode;
        private Label label1;
        private Label label4;
        private DataGridView resultados;
        private Button btnSalir;
        private Button btnQuery;
        private Button btnExcel;
        private Label exportando;

        /// <summary>
        /// Backing table for the grid; buscar refills it and BtnExcel_Click reads its row count to
        /// decide whether there is anything to export.
        /// </summary>
        DataTable dt = new DataTable();

        /// <summary>
        /// Product code passed by the caller; Kardex_Load copies it into the input box and searches
        /// right away if it is not empty.
        /// </summary>
        string code = "";

        Api service = new Api();

        private IContainer components = null;

        /// <summary>
        /// Opens the form for a given product code so that it loads with that product's movements
        /// already shown.
        /// </summary>
        public Kardex(string code)
        {
            InitializeComponent();
            this.code = code;
        }

        public Kardex()
        {
            InitializeComponent();
            this.code = "";
        }

        //carga inicial 
        private void Kardex_Load(object sender, EventArgs e)
        {
            // Lets the form see keys before the focused control, so Kardex_KeyUp can handle Escape
            // and F2 while the code box has focus.
            this.KeyPreview = true;
            // The default range covers the last 180 days up to today.
            this.desde.Value = DateTime.Today.AddDays(-180);
            this.hasta.Value = DateTime.Today;

            this.desde.Refresh();
            this.hasta.Refresh();


            GridBinding.Follow(resultados, dt);
            resultados.DataSource = dt;

            // The grid is already bound to dt, so each column added here also appears in the grid;
            // the width and sort settings below index those grid columns 0 to 7 and so must run
            // after these adds.
            dt.Columns.Add("Fecha", typeof(string));
            dt.Columns.Add("Hora", typeof(string));
            dt.Columns.Add("Código", typeof(string));
            dt.Columns.Add("Tipo Movimiento", typeof(string));
            dt.Columns.Add("Descripción", typeof(string));
            dt.Columns.Add("Producto", typeof(string));
            dt.Columns.Add("Adicional", typeof(string));
            dt.Columns.Add("Tienda", typeof(string));


            this.resultados.Columns[0].Width = 120;
            this.resultados.Columns[1].Width = 60;
            this.resultados.Columns[2].Width = 60;
            this.resultados.Columns[3].Width = 130;
            this.resultados.Columns[4].Width = 200;
            this.resultados.Columns[5].Width = 240;
            this.resultados.Columns[6].Width = 210;
            this.resultados.Columns[7].Width = 50;

            // Sorting is turned off, so the separator and TOTAL rows that buscar appends stay
            // below the movements.
            this.resultados.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.resultados.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.resultados.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.resultados.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.resultados.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.resultados.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.resultados.Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.resultados.Columns[7].SortMode = DataGridViewColumnSortMode.NotSortable;

            foreach (DataGridViewColumn column in resultados.Columns)
            {
                column.DefaultCellStyle.Font = new Font("Arial", 16, GraphicsUnit.Pixel);
                // The last column receives each movement's quantity and the total, so it is
                // right-aligned like a number.
                if (column.Index == 7) column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            resultados.ReadOnly = true;
            resultados.RowHeadersVisible = false;
            resultados.AllowUserToOrderColumns = true;
            resultados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            resultados.AllowUserToResizeRows = false;
            resultados.AllowUserToResizeColumns = true;
            resultados.AllowUserToAddRows = false;
            resultados.AllowUserToDeleteRows = false;
            resultados.MultiSelect = false;

            inputCode.Text = this.code;
            // Searches on load only when a code was supplied; an empty box waits for the user.
            if (!inputCode.Text.Equals("")) buscar(0);
            inputCode.Focus();
        }

        //funcion para buscar
        public void buscar(int excel)
        {
            if (inputCode.Text.Trim().Length > 0)
            {
                var jsonp = JsonConvert.DeserializeObject(service.consultarProducto(inputCode.Text)) as JObject;
                if (jsonp.ContainsKey("error")) service.err(jsonp["error"].ToString());
                else if (excel==1)
                {
                    // The trailing 1 asks the service for the export; its reply carries a url path
                    // relative to service.getService(), which is joined below to form the download
                    // address.
                    var jsonr = JsonConvert.DeserializeObject(service.consultarKardex(inputCode.Text.Trim(),desde.Value.ToString("yyyy-MM-dd"),hasta.Value.ToString("yyyy-MM-dd"),1)) as JObject;

                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Filter = "Excel (*.xlsx)|*.xlsx";
                    // Cancelling the save dialog ends here, after the export was already requested
                    // but before anything is downloaded.
                    if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;

                    using (var client = new WebClient())
                    {
                        var url = service.getService() + jsonr["url"].ToString();
                        client.DownloadFile(url, saveFileDialog1.FileName);
                    }

                } else
                {
                    dt.Clear();

                    // The product description from the first lookup is shown in the header label.
                    this.label4.Text = jsonp["description"].ToString();

                    var json = JsonConvert.DeserializeObject(service.consultarKardex(inputCode.Text.Trim(), desde.Value.ToString("yyyy-MM-dd"), hasta.Value.ToString("yyyy-MM-dd"),0)) as JArray;

                    dt.Rows.Clear();
                    var items = 0;
                    var total = 0;
                    // Each movement becomes one row; quantity is shown with group separators but
                    // summed as a raw int, e.g. quantities 1200 and -200 display as 1,200 and -200
                    // and give a total of 1000.
                    foreach (var movimiento in json)
                    {
                        dt.Rows.Add(new object[] {
                                movimiento["fecha1"].ToString(),
                                movimiento["hora1"].ToString(),
                                movimiento["product_code"].ToString(),
                                movimiento["type_name"].ToString(),
                                movimiento["description"].ToString(),
                                movimiento["pname"].ToString(),
                                movimiento["additional"].ToString(),
                                movimiento["quantity"].Value<int>().ToString("N0")});
                        total += movimiento["quantity"].Value<int>();
                        items++;
                    }

                    // With no movements, a single placeholder row names the product instead of a
                    // total.
                    if (items == 0)
                    {

                        dt.Rows.Add(new object[]
                        {
                                    "-----",
                                    "-----",
                                    "-----",
                                    "-----",
                                    "-----",
                                    "PRODUCTO " + inputCode.Text,
                                    " - SIN MOVIMIENTOS",
                                    "-----"

                        });
                    }
                    else
                    {
                        // Otherwise a separator row and a TOTAL row follow the movements, so any
                        // result with movements has at least three rows.
                        dt.Rows.Add(new object[]
                        {
                                    "",
                                    "",
                                    "",
                                    "",
                                    "",
                                    "",
                                    "",
                                    "----------------"

                        });
                        dt.Rows.Add(new object[]
                        {
                                    "TOTAL",
                                    "",
                                    "",
                                    "",
                                    "",
                                    "",
                                    "",
                                    total.ToString()

                        });

                    } 
                }

            }
        }

        private void InputCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the code box searches.
            if (e.KeyCode == Keys.Return) buscar(0);
        }

        private void BtnQuery_Click(object sender, EventArgs e)
        {
            buscar(0);
        }

        private void BtnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Kardex_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();

            } else if (e.KeyCode == Keys.F2)
            {
                buscar(0);

            }
        }

        private void BtnExcel_Click(object sender, EventArgs e)
        {
            // Fewer than three rows means either no search yet or a product with only the
            // placeholder row, since a result with movements adds at least one movement row plus
            // the separator and TOTAL rows.
            if (dt.Rows.Count < 3)
            {
                service.err("No hay resultados para exportar");
                return;
            }

            // The notice is shown for the duration of the export call and hidden once it returns,
            // including after a cancelled save dialog.
            this.exportando.Visible = true;
            buscar(1);
            this.exportando.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout of the controls; it also wires the button, key and Load handlers,
        /// so Kardex_Load runs only after this has built the grid.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Kardex));
            this.groupBox1 = new GroupBox();
            this.btnQuery = new Button();
            this.label3 = new Label();
            this.label2 = new Label();
            this.hasta = new DateTimePicker();
            this.desde = new DateTimePicker();
            this.inputCode = new TextBox();
            this.label1 = new Label();
            this.label4 = new Label();
            this.resultados = new DataGridView();
            this.btnSalir = new Button();
            this.btnExcel = new Button();
            this.exportando = new Label();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.resultados)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.hasta);
            this.groupBox1.Controls.Add(this.desde);
            this.groupBox1.Location = new Point(444, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(683, 74);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtros";
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new Point(489, 31);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(89, 34);
            this.btnQuery.TabIndex = 8;
            this.btnQuery.Text = "Consultar (F2)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.BtnQuery_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(233, 24);
            this.label3.Name = "label3";
            this.label3.Size = new Size(35, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Hasta";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 24);
            this.label2.Name = "label2";
            this.label2.Size = new Size(38, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Desde";
            // 
            // hasta
            // 
            this.hasta.Location = new Point(236, 41);
            this.hasta.Name = "hasta";
            this.hasta.Size = new Size(223, 20);
            this.hasta.TabIndex = 3;
            // 
            // desde
            // 
            this.desde.Location = new Point(15, 41);
            this.desde.Name = "desde";
            this.desde.Size = new Size(200, 20);
            this.desde.TabIndex = 2;
            // 
            // inputCode
            // 
            this.inputCode.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.inputCode.Location = new Point(310, 46);
            this.inputCode.Name = "inputCode";
            this.inputCode.Size = new Size(100, 29);
            this.inputCode.TabIndex = 0;
            this.inputCode.KeyDown += new KeyEventHandler(this.InputCode_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(326, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(59, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "Código";
            // 
            // label4
            // 
            this.label4.BackColor = Color.AntiqueWhite;
            this.label4.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(12, 23);
            this.label4.Name = "label4";
            this.label4.Size = new Size(270, 63);
            this.label4.TabIndex = 5;
            // 
            // resultados
            // 
            this.resultados.BackgroundColor = Color.White;
            this.resultados.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.resultados.Location = new Point(12, 96);
            this.resultados.Name = "resultados";
            this.resultados.Size = new Size(1115, 422);
            this.resultados.TabIndex = 6;
            // 
            // btnSalir
            // 
            this.btnSalir.Location = new Point(1038, 526);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new Size(89, 34);
            this.btnSalir.TabIndex = 7;
            this.btnSalir.Text = "Salir (ESC)";
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new EventHandler(this.BtnSalir_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.Location = new Point(12, 526);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new Size(193, 34);
            this.btnExcel.TabIndex = 33;
            this.btnExcel.Text = "Exportar (Excel)";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new EventHandler(this.BtnExcel_Click);
            // 
            // exportando
            // 
            this.exportando.BackColor = Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.exportando.FlatStyle = FlatStyle.Flat;
            this.exportando.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.exportando.Location = new Point(290, 255);
            this.exportando.Name = "exportando";
            this.exportando.Size = new Size(468, 91);
            this.exportando.TabIndex = 34;
            this.exportando.Text = "Exportando... espere por favor";
            this.exportando.TextAlign = ContentAlignment.MiddleCenter;
            this.exportando.Visible = false;
            // 
            // Kardex
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1139, 572);
            this.Controls.Add(this.exportando);
            this.Controls.Add(this.btnExcel);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.resultados);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.inputCode);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Kardex";
            this.Text = "Kardex de producto";
            this.Load += new EventHandler(this.Kardex_Load);
            this.KeyUp += new KeyEventHandler(this.Kardex_KeyUp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.resultados)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
