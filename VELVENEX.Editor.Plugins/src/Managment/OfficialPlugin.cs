/*
 * Models one entry of the downloadable-plugin list read from XML. The element's attributes give
 * the plugin's identity and texts, and each child element becomes an OfficialPluginVersion that
 * gets this plugin as its owner. The plugin counts as installed when a DLL with its name exists in
 * the plugins folder next to the entry assembly. OfficialPluginEx adds a selection flag and a
 * progress value for a download list.
 */
using Solmeren.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace VELVENEX.Editor.Plugins.Managment
{
    public class OfficialPlugin
    {
        public string Id { get; private set; }

        public string Name { get; private set; }

        public string Publisher { get; private set; }

        public string Caption { get; private set; }

        public string Description { get; private set; }

        public IEnumerable<OfficialPluginVersion> Versions { get; private set; }

        public OfficialPluginVersion ActualVersion { get; private set; }

        public bool IsInstalled { get; private set; }

        private OfficialPlugin() { }

        internal OfficialPlugin(XElement element) : this()
        {
            Id = element.Attribute("id").Value();
            Name = element.Attribute("name").Value();
            Publisher = element.Attribute("publisher").Value();
            Caption = element.Attribute("caption").Value();
            Description = element.Attribute("description").Value();

            Versions = new List<OfficialPluginVersion>();
            foreach (XElement version in element.Elements())
            {
                (Versions as List<OfficialPluginVersion>).Add(new OfficialPluginVersion(this, version));
            }

            // The first version that fits the running application and differs from the installed
            // plugin version, or null when no child qualifies; when several match, document order
            // decides.
            ActualVersion = Versions.Where(x => x.IsActual && !x.IsInstalled).FirstOrDefault();
            // Any failure here, such as a missing entry assembly, leaves IsInstalled false.
            try
            {
                string directory = Assembly.GetEntryAssembly().Location.GetDirectory();
                string pluginFile = Path.Combine(directory, $"plugins\\{Name}.dll");
                IsInstalled = pluginFile.FileExists();
            } catch { }

        }
    }

    public class OfficialPluginEx : OfficialPlugin
    {
        public bool MarkForInstall { get; set; }

        public int DownloadProgress { get; set; }

        internal OfficialPluginEx(XElement element) : base(element)
        {
            MarkForInstall = IsInstalled;
            DownloadProgress = 0;
        }
    }
}
