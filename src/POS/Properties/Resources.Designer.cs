namespace POS.Properties {

    /// <summary>
    /// The images of the program, looked up by name.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("POS.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap agent {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("agent", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap barcode {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("barcode", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap discount {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("discount", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap left_arrow {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("left_arrow", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap new_file {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("new_file", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap payment_method {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("payment_method", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap printer {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("printer", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap pritevio {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("pritevio", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap product {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("product", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap right_arrow {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("right_arrow", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap search {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap user {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("user", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap user1 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("user1", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap wrench {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("wrench", resourceCulture))); }
        }
    }
}
