/*
 * Dialog that lists the installed printers from WMI, preselects the saved one, and loads the seven
 * per-document copy counts from application settings into the number boxes. Guardar refuses to
 * save until a printer is chosen. It then writes the printer name and the counts back as strings,
 * saves the settings, and closes with DialogResult OK.
 */
using System;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// Picks the receipt printer and the copies printed of each document, and saves them in the
    /// settings that Cotizador reads.
    /// </summary>
    public partial class Config : Form
    {
        /// <summary>
        /// Used here only to report the missing-printer message.
        /// </summary>
        private Api service = new Api();

        public Config()
        {
            InitializeComponent();
            this.KeyPreview = true;
        }

        private void Config_Load(object sender, EventArgs e)
        {
            // Printers whose status contains "Degraded" are left out, as in the other printer lists.
            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("SELECT * from Win32_Printer");
            foreach (System.Management.ManagementObject mo in searcher.Get())
            {
                if (!mo.GetPropertyValue("Status").ToString().Contains("Degraded"))
                {
                    printbox.Items.Add(mo.GetPropertyValue("Name").ToString());
                    // The saved name is matched ignoring case. If it is not in the list, nothing
                    // is selected and Guardar asks for a printer.
                    if (Properties.Settings.Default.printer.Equals(mo.GetPropertyValue("Name").ToString(), StringComparison.InvariantCultureIgnoreCase))
                        printbox.SelectedIndex = printbox.Items.Count - 1;
                }
            }
            // Settings hold counts as strings, so each one is parsed back to a number for its
            // control.
            c01.Value = copia(Properties.Settings.Default._01_cot);
            c02.Value = copia(Properties.Settings.Default._02_bol);
            c03.Value = copia(Properties.Settings.Default._03_fac);
            c04.Value = copia(Properties.Settings.Default._04_nc);
            c05.Value = copia(Properties.Settings.Default._05_nd);
            c06.Value = copia(Properties.Settings.Default._06_gd);
            c07.Value = copia(Properties.Settings.Default._07_ot);
        }

        // A count that is not a whole number shows as 1, as Cotizador reads it.
        private int copia(string value)
        {
            int n;
            // For example, "3" gives 3, while "" or "dos" gives 1.
            return int.TryParse(value, out n) ? n : 1;
        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            if (printbox.SelectedIndex < 0)
            {
                service.err("Seleccione impresora");
                return;
            }
            // With DropDownList style, Text is the selected printer name exactly as WMI reported
            // it.
            Properties.Settings.Default.printer = printbox.Text;
            // The whole-number control value is stored as text, so 2 is saved as "2".
            Properties.Settings.Default._01_cot = c01.Value.ToString();
            Properties.Settings.Default._02_bol = c02.Value.ToString();
            Properties.Settings.Default._03_fac = c03.Value.ToString();
            Properties.Settings.Default._04_nc = c04.Value.ToString();
            Properties.Settings.Default._05_nd = c05.Value.ToString();
            Properties.Settings.Default._06_gd = c06.Value.ToString();
            Properties.Settings.Default._07_ot = c07.Value.ToString();
            Properties.Settings.Default.Save();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BtnCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Config_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) this.Close();
            // Both keys are checked independently. F2 calls the save handler directly, including
            // its printer check.
            if (e.KeyCode == Keys.F2) BtnGuardar_Click(sender, e);
        }
    }
}
