namespace VELVENEX.Project.Bestia.Properties {
    
    /// <summary>
    ///   Resources of the Besti@ import: the report window icon and the budget classification dictionaries.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("VELVENEX.Project.Bestia.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Dictionaries (Dictionary elements named after DictionaryReplacementType, items with a Symbol attribute).
        /// </summary>
        internal static string SlownikiBestia {
            get {
                return ResourceManager.GetString("SlownikiBestia");
            }
        }
        
        internal static System.Drawing.Icon Bestia {
            get {
                return (System.Drawing.Icon)ResourceManager.GetObject("Bestia");
            }
        }
        
        internal static System.Drawing.Bitmap EksportBestia {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("EksportBestia");
            }
        }
    }
}
