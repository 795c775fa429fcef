/*
 * Starts the Windows Forms app on the Login form and keeps process-wide static strings that any
 * form can read or overwrite.
 */
using System;
using System.Windows.Forms;

namespace POS
{
    static class Program
    {
        /// <summary>
        /// All these fields start empty and stay empty until other code assigns them.
        /// </summary>
        public static string rut = "";
        public static string razonsocial = "";
        public static string direccion = "";
        public static string fono = "";
        public static string comuna = "";
        public static string ciudad = "";
        public static string region = "";
        public static string giro = "";
        public static string vendedorNombre = "";
        public static string vendedorUsuario = "";
        public static string rolNombre = "";
        public static string rolID = "";
        public static string admin = "";
        public static string token = "";
        public static string footer = "";
        public static string leyredondeo = "";
        public static string howuseprice = "";

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for clipboard, drag-and-drop and common
        /// dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            // This blocks until the Login form closes, and then the process exits.
            Application.Run(new Login());
        }
    }
}
