/*
 * Loads the list of official plugins from the update-check XML file in the configuration
 * directory. It builds one OfficialPluginEx per child of the file's plugins element and exposes
 * the plugins that have an applicable version.
 */
using Solmeren.Common;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Plugins.Managment
{
    public class OfficialPlugins
    {
        public IEnumerable<OfficialPluginEx> Plugins { get; private set; }

        /// <summary>
        /// This is null rather than empty when nothing was loaded, so code that enumerates it needs
        /// a null check.
        /// </summary>
        public IEnumerable<OfficialPluginEx> PluginForActualVersion => Plugins.IsNotNull() ? Plugins.Where(x => x.ActualVersion.IsNotNull()) : null;

        public int Count => Plugins.IsNotNull() ? Plugins.Count() : 0;

        public OfficialPlugins()
        {
            LoadData();
        }

        private void LoadData()
        {
            IConfigFileControllerSingleton configFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            string path = Path.Combine(configFileController.DefaultDirectory, configFileController.CheckUpdateFileName);
            // A missing file or a missing plugins element leaves Plugins null and Count at 0; a
            // malformed file makes XElement.Load throw out of the constructor.
            if (path.FileExists())
            {
                XElement plugins = XElement.Load(path).Element("plugins");
                if (plugins.IsNotNull())
                {
                    Plugins = new List<OfficialPluginEx>();
                    foreach (XElement plugin in plugins.Elements())
                    {
                        (Plugins as List<OfficialPluginEx>).Add(new OfficialPluginEx(plugin));
                    }
                }
            }
        }
    }
}
