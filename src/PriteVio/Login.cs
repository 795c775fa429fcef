/*
 * Defines the Cliente record and the application entry point. Program's static fields hold session
 * values shared across the whole process, with defaults of 0, empty text and permission flags of
 * "0". Main opens the Login form and runs the message loop until that form closes.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace PriteVio
{
    public class Cliente
    {
        public string Comuna { get; set; }
        public string Contacto { get; set; }
        public string Direccion { get; set; }
        public string Email { get; set; }
        public string Giro { get; set; }
        public int ID { get; set; }
        public string RazonSocial { get; set; }
        public string Rut { get; set; }
        public string Telefono { get; set; }
        /// <summary>
        /// A new Cliente always starts with ID 0; other fields stay null until set.
        /// </summary>
        public Cliente()
        {
            this.ID = 0;
        }
    }
    static class Program
    {

        /// <summary>
        /// Static, so every form reads and writes the same values for as long as the process runs.
        /// </summary>
        public static int userid = 0;
        public static int store = 0;
        public static String rut = "";
        public static String comercio = "";
        public static String nombre = "";
        public static String direccion = "";
        public static String fono = "";
        public static String comuna = "";
        public static String region = "";
        public static String username = "";
        public static String giro = "";
        public static String password = "";
        public static String permiso_precios = "0";
        public static String permiso_zeta = "0";
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread. The two Application
        /// settings must be applied before the first window is created.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Login());
        }
    }
}
