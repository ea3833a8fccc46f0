namespace Solmeren.OfficeMailbox.Forms.Properties {
    using System;

    /// <summary>
    /// Strongly typed access to the wizard's resources: the XSL stylesheets that turn a request
    /// XML into the HTML preview, one per request type.
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Solmeren.OfficeMailbox.Forms.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string LapxRequest {
            get { return ResourceManager.GetString("LapxRequest", resourceCulture); }
        }

        internal static string NonLapxRequest {
            get { return ResourceManager.GetString("NonLapxRequest", resourceCulture); }
        }

        internal static string WithdrawRequest {
            get { return ResourceManager.GetString("WithdrawRequest", resourceCulture); }
        }
    }
}
