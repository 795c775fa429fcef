/*
 * Lets the user pick a week from a list fetched from Api and download that week's sales report as
 * an Excel file. Load fills the combo with ComboboxItem entries whose Value holds the week id. The
 * save button sends that id to consultarVentasSemana, reads a url from the JSON reply and
 * downloads getService() plus that url to a path the user picks. A label covers the form while the
 * export runs.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Net;
using System.Windows.Forms;

namespace POS
{
    public partial class ReporteVentasSemanal : Form
    {

        private System.ComponentModel.IContainer components = null;

        private Api service = new Api();


        public ReporteVentasSemanal()
        {
            InitializeComponent();
        }


        private void ReporteVentasSemanal_Load(object sender, EventArgs e)
        {

            // The reply must be a JSON array of objects that carry label and id.
            string ret = service.getSemanasReporte();

            JArray ja = JArray.Parse(ret.ToString());

            foreach (var row in ja)
            {
                ComboboxItem item = new ComboboxItem();
                item.Text = row["label"].ToString();
                item.Value = row["id"].ToString();
                this.weekselector.Items.Add(item);
                // Leaves the first week selected; with an empty array the loop never runs and
                // nothing is selected, which the save handler checks.
                this.weekselector.SelectedIndex = 0;
            }

        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Must be hidden again on each normal exit, as the early return below does.
            exportando.Visible = true;

            // The selected item is always a ComboboxItem from the load step; with no weeks loaded
            // nothing is selected, and there is nothing to export.
            if (this.weekselector.SelectedItem == null)
            {
                service.err("Seleccione una semana");
                exportando.Visible = false;
                return;
            }
            String weekid = (this.weekselector.SelectedItem as ComboboxItem).Value.ToString();
            String ret = service.consultarVentasSemana(weekid);

            // The report is requested before the save dialog opens, so the query runs even when
            // the dialog is cancelled.
            JObject jsonResult = (JObject)JsonConvert.DeserializeObject(ret);

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Excel (*.xlsx)|*.xlsx";

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                using (WebClient Client = new WebClient())
                {
                    // The url from the reply is appended to getService() as it stands, with no
                    // separator added between them.
                    Client.DownloadFile(service.getService()+jsonResult["url"].ToString(), sfd.FileName);
                }
            }

            // Hidden whether or not a file was saved.
            exportando.Visible = false;

        }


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
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.exportando = new System.Windows.Forms.Label();
            this.weekselector = new System.Windows.Forms.ComboBox();
            this.cancelar = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(369, 21);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(119, 27);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Descargar Excel";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.weekselector);
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Location = new System.Drawing.Point(20, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(506, 57);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Seleccione semana";
            // 
            // exportando
            // 
            this.exportando.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.exportando.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exportando.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportando.Location = new System.Drawing.Point(34, 17);
            this.exportando.Name = "exportando";
            this.exportando.Size = new System.Drawing.Size(468, 91);
            this.exportando.TabIndex = 37;
            this.exportando.Text = "Exportando... espere por favor";
            this.exportando.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.exportando.Visible = false;
            this.exportando.Click += new System.EventHandler(this.exportando_Click);
            // 
            // weekselector
            // 
            this.weekselector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.weekselector.FormattingEnabled = true;
            this.weekselector.Location = new System.Drawing.Point(11, 25);
            this.weekselector.Name = "weekselector";
            this.weekselector.Size = new System.Drawing.Size(300, 21);
            this.weekselector.TabIndex = 1;
            // 
            // cancelar
            // 
            this.cancelar.Location = new System.Drawing.Point(212, 86);
            this.cancelar.Name = "cancelar";
            this.cancelar.Size = new System.Drawing.Size(119, 27);
            this.cancelar.TabIndex = 3;
            this.cancelar.Text = "Cancelar";
            this.cancelar.UseVisualStyleBackColor = true;
            this.cancelar.Click += new System.EventHandler(this.cancelar_Click);
            // 
            // ReporteVentasSemanal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 125);
            this.Controls.Add(this.exportando);
            this.Controls.Add(this.cancelar);
            this.Controls.Add(this.groupBox1);
            this.Name = "ReporteVentasSemanal";
            this.Text = "Reporte de ventas semanal";
            this.Load += new System.EventHandler(this.ReporteVentasSemanal_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox weekselector;
        private System.Windows.Forms.Button cancelar;
        private Label exportando;

        private void btnInforme_Click(object sender, EventArgs e)
        {
        }

        private void cancelar_Click(object sender, EventArgs e) => Close();

        private void exportando_Click(object sender, EventArgs e)
        {

        }
    }
}
