/*
 * Keeps a single license key as the text of a LegislatorLicenseKey element placed directly under
 * the configuration root. Save writes or replaces that element, or removes it when the key is
 * empty, and writes the file with root.Save. Load reads the key back into this instance. Only
 * direct children of the root are searched. The lookup compares with a plain string, so an element
 * in an XML namespace is not matched.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace VELVENEX.Configuration.ConfigFileElements
{
    public sealed class LegislatorLicenseKeyData : IConfigFileElement, IDisposable
    {
        public const string NAME = "LegislatorLicenseKey";

        #region IConfigFileElement Members
        public string Name { get { return NAME; } }
        public string LicenseKey { get; set; }

        /// <summary>
        /// A null or empty key deletes the element instead of writing an empty one. Load then
        /// reports string.Empty either way.
        /// </summary>
        public void Save(string configFilePath)
        {
            if (this.LicenseKey.IsNullOrEmpty())
            {
                this.RemoveAll(configFilePath);
                return;
            }

            string oryginalText = null;
            try
            {
                if (configFilePath.FileExists())
                {
                    XElement root = XElement.Load(configFilePath);
                    if (root != null)
                    {
                        // Only the first matching child is updated; any duplicates stay untouched.
                        XElement licenseKey = root.Elements().Where(x => x.Name == NAME).FirstOrDefault();
                        if (licenseKey.IsNotNull())
                            licenseKey.SetValue(this.LicenseKey);
                        else
                            root.Add(new XElement(NAME, new XText(this.LicenseKey)));
                        root.Save(configFilePath);
                    }
                }
            }
            catch (Exception exc)
            {
                // Odtwórz oryginalny plik
                try { if (oryginalText != null) File.WriteAllText(configFilePath, oryginalText); }
                catch { }
                // Errors from loading, parsing or writing are logged here and not rethrown, so the
                // caller gets no sign that the save failed.
                ConfigFile.LogException(exc);
            }
        }

        /// <summary>
        /// Always returns this, with LicenseKey set to string.Empty when the file or element is
        /// missing. Exceptions from XElement.Load are not caught here.
        /// </summary>
        public IConfigFileElement Load(string configFilePath)
        {
            if (configFilePath.FileExists())
            {
                XElement root = XElement.Load(configFilePath);
                if (root != null)
                {
                    XElement licenseKey = root.Elements().Where(x => x.Name == NAME).FirstOrDefault();
                    if (licenseKey.IsNotNull())
                    {
                        this.LicenseKey = licenseKey.Value;
                        return this;
                    }
                }
            }
            LicenseKey = string.Empty;
            return this;
        }
        /// <summary>
        /// Throws, since only one key is stored and there is no list form.
        /// </summary>
        public IConfigFileElement[] LoadAll(string configFilePath)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Removes the first matching child and saves only when something was removed. A missing
        /// file or element leaves the file untouched.
        /// </summary>
        public void RemoveAll(string configFilePath)
        {
            if (configFilePath.FileExists())
            {
                XElement root = XElement.Load(configFilePath);
                if (root.IsNotNull())
                {
                    XElement licenseKey = root.Elements().Where(x => x.Name == NAME).FirstOrDefault();
                    if (licenseKey.IsNotNull())
                    {
                        licenseKey.Remove();
                        root.Save(configFilePath);
                    }
                }
            }
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
        }
        #endregion
    }
}
