using System;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;
using Solmeren.WindowsForms.Splash.Extensions;
using System.IO;

namespace Solmeren.WindowsForms.Splash.Common
{
    /// <summary>
    /// Tools for splash library.
    /// </summary>
    internal static class Utils
    {
        /// <summary>
        /// Determines whether splash has been disabled in config or not
        /// </summary>
        /// <returns></returns>
        public static bool IsSplashDisabled()
        {
            try
            {
                var config = GetConfig();
                if (config.IsNotNull())
                {
                    // A missing or empty attribute counts as "false". Any exception, such as
                    // malformed XML, also ends in false, so the splash is shown.
                    return ToBool(config.Attribute("SplashDisabled").Value("false"));
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Gets the config.
        /// </summary>
        /// <returns></returns>
        public static XElement GetConfig()
        {
            // Legislator is checked first. A product name matching both programs uses the
            // Legislator file.
            if (IsLegislator())
            {
                return GetLegislatorConfig();
            }
            if (IsVelvenex())
            {
                return GetVelvenexConfig();
            }
            return null;
        }

        /// <summary>
        /// Gets the VELVENEX config.
        /// </summary>
        /// <returns></returns>
        public static XElement GetVelvenexConfig()
        {
            return GetConfig("VELVENEX");
        }

        /// <summary>
        /// Gets the legislator config.
        /// </summary>
        /// <returns></returns>
        public static XElement GetLegislatorConfig()
        {
            return GetConfig("Legislator");
        }

        /// <summary>
        /// Determines whether program is Legislator or not.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is legislator; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsLegislator()
        {
            return IsProgram("Legislator");
        }

        /// <summary>
        /// Determines whether program is VELVENEX or not.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is VELVENEX; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsVelvenex()
        {
            // Either substring is enough to match.
            return IsProgram("VELVENEX", "Edytor Aktów Prawnych XML");
        }

        /// <summary>
        /// Determines whether program is defined program or not.
        /// </summary>
        /// <param name="programsNames"></param>
        /// <returns></returns>
        public static bool IsProgram(params string[] programsNames)
        {
            var assembly = Assembly.GetEntryAssembly();
            // The entry assembly can be null, for example under an unmanaged host. In that case no
            // program matches.
            if (assembly != null)
            {
                // This reads the product attribute. Only the first one is used.
                var appCompanyName = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (appCompanyName.Length > 0)
                {
                    var appName = ((AssemblyProductAttribute)appCompanyName[0]).Product;
                    foreach (var name in programsNames)
                    {
                        // Contains is an ordinal, case-sensitive substring test, so a product name
                        // of "VELVENEX Viewer" also matches "VELVENEX".
                        if (appName.Contains(name))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the config.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <returns></returns>
        public static XElement GetConfig(string folder)
        {
            // For "VELVENEX" this gives the path VELVENEX\VELVENEX.Data.conf under the local application data
            // folder.
            string f = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), folder + @"\" + folder + ".Data.conf");
            if (File.Exists(f))
                return XElement.Load(f);

            return null;
        }

        /// <summary>
        /// Determine the value of the specified XAttribute. Return string.empty if value is null.
        /// </summary>
        /// <param name="attribute">Attribute to select value</param>
        /// <returns></returns>
        public static string Value(this XAttribute attribute)
        {
            if (attribute != null)
                return attribute.Value(string.Empty);
            else
                return string.Empty;
        }

        /// <summary>
        /// Determine the value of the specified XAttribute. Return default string if value is null.
        /// </summary>
        /// <param name="attribute"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string Value(this XAttribute attribute, string defaultValue)
        {
            // An empty value falls back to the default just as a missing attribute does.
            if (attribute != null && !string.IsNullOrEmpty(attribute.Value))
                return attribute.Value;
            else
                return defaultValue;
        }

        /// <summary>
        /// Convert object to bool value
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool ToBool(this object o)
        {
            try
            {
                var val = o.ToString().ToLower();
                // The match ignores case after lowering, so "True", "1" and "TAK" count as true.
                // Anything else, or a null argument (caught), gives false.
                return val == "true" || val == "1" || val == "tak";
            }
            catch {}

            return false;
        }
    }
}
