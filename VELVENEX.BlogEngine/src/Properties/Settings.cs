using System.Configuration;

namespace VELVENEX.BlogEngine.Properties {

    /// <summary>
    /// Application settings of this library, read from the applicationSettings section
    /// "VELVENEX.BlogEngine.Properties.Settings" of the running program's config file.
    /// </summary>
    public sealed partial class Settings : ApplicationSettingsBase {

        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default { get { return defaultInstance; } }

        /// <summary>
        /// Address of the blog web service.
        /// </summary>
        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        public string VELVENEX_BlogEngine_VelvenexBlog_BlogImporter {
            get { return (string)this["VELVENEX_BlogEngine_VelvenexBlog_BlogImporter"]; }
        }
    }
}
