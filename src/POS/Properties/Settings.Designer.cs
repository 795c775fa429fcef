namespace POS.Properties {

    /// <summary>
    /// The settings saved per user: the server address, the printers and the copies of each document.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:5080")]
        public string Rest {
            get { return ((string)(this["Rest"])); }
            set { this["Rest"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string printer {
            get { return ((string)(this["printer"])); }
            set { this["printer"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string etiqueta {
            get { return ((string)(this["etiqueta"])); }
            set { this["etiqueta"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string withprice {
            get { return ((string)(this["withprice"])); }
            set { this["withprice"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string _01_cot {
            get { return ((string)(this["_01_cot"])); }
            set { this["_01_cot"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string _02_bol {
            get { return ((string)(this["_02_bol"])); }
            set { this["_02_bol"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string _03_fac {
            get { return ((string)(this["_03_fac"])); }
            set { this["_03_fac"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string _04_nc {
            get { return ((string)(this["_04_nc"])); }
            set { this["_04_nc"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string _05_nd {
            get { return ((string)(this["_05_nd"])); }
            set { this["_05_nd"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string _06_gd {
            get { return ((string)(this["_06_gd"])); }
            set { this["_06_gd"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string _07_ot {
            get { return ((string)(this["_07_ot"])); }
            set { this["_07_ot"] = value; }
        }
    }
}
