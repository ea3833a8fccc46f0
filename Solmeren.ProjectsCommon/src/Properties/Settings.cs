using System.Configuration;

namespace Solmeren.ProjectsCommon.Properties {

    /// <summary>
    /// Application settings of this library, read from the applicationSettings section
    /// "Solmeren.ProjectsCommon.Properties.Settings" of the running program's config file.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase {

        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default { get { return defaultInstance; } }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        public string Solmeren_ProjectsCommon_SupportServices_SupportService {
            get { return (string)this["Solmeren_ProjectsCommon_SupportServices_SupportService"]; }
        }
    }
}
