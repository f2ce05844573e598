namespace GrymPluginsLantania.Properties {
    
    
    /// <summary>
    /// Strongly typed access to Resources.resx (compiled by the MonoResGen target of the project).
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GrymPluginsLantania.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap cargrey {
            get {
                object obj = ResourceManager.GetObject("cargrey", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap configuration {
            get {
                object obj = ResourceManager.GetObject("configuration", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] network {
            get {
                object obj = ResourceManager.GetObject("network", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] network_gray {
            get {
                object obj = ResourceManager.GetObject("network_gray", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
