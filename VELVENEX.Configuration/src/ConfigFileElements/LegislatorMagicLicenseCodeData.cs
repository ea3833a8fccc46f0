/*
 * Keeps a key as the text of a LegislatorMagicKey element directly under the configuration root;
 * the element name comes from the Name property rather than from a constant. Save writes or
 * replaces the element, removing it when the key is empty. It first takes a snapshot of the file
 * text so that a failed write can put the previous content back. Load and RemoveAll use the same
 * direct-child lookup, which does not match an element in an XML namespace.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace VELVENEX.Configuration.ConfigFileElements
{
    public sealed class LegislatorMagicLicenseCodeData : ConfigFileElementBase, IConfigFileElement, IDisposable
    {
        #region IConfigFileElement Members
        public string Name { get { return "LegislatorMagicKey"; } }
        public string LicenseKey { get; set; }

        /// <summary>
        /// An empty key goes to RemoveAll. A missing file makes Save do nothing, and no new file is
        /// created.
        /// </summary>
        public void Save(string configFilePath)
        {
            if (this.LicenseKey.IsNullOrEmpty())
            {
                this.RemoveAll(configFilePath);
                return;
            }

            if (configFilePath.FileExists())
            {
                string oryginalText = null;
                try
                {
                    // The snapshot is taken before any change, so on failure the file returns to
                    // its state at the start of this call. An empty snapshot is not written back.
                    oryginalText = ConfigFile.ToString(configFilePath);
                    XElement root = XElement.Load(configFilePath);
                    if (root.IsNotNull())
                    {
                        XElement licenseKey = root.Elements().Where(x => x.Name == this.Name).FirstOrDefault();
                        if (licenseKey.IsNotNull())
                            licenseKey.SetValue(this.LicenseKey);
                        else
                            root.Add(new XElement(this.Name, new XText(this.LicenseKey)));
                        root.Save(configFilePath);
                    }
                }
                catch (Exception exc)
                {
                    // Odtwórz oryginalny plik
                    try { if (oryginalText.IsNotNullOrEmpty()) File.WriteAllText(configFilePath, oryginalText); }
                    catch { }
                    // Logged after the restore attempt and not rethrown. A failure of the restore
                    // itself is swallowed.
                    ConfigFile.LogException(exc);
                }
            }
        }

        /// <summary>
        /// Returns this in every case, with LicenseKey set to string.Empty when nothing is stored.
        /// </summary>
        public IConfigFileElement Load(string configFilePath)
        {
            if (configFilePath.FileExists())
            {
                XElement root = XElement.Load(configFilePath);
                if (root.IsNotNull())
                {
                    XElement licenseKey = root.Elements().Where(x => x.Name == this.Name).FirstOrDefault();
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
        /// Throws, since only one key is stored.
        /// </summary>
        public IConfigFileElement[] LoadAll(string configFilePath)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Saves only when an element was actually removed, so a missing file or key leaves the
        /// file as it is.
        /// </summary>
        public void RemoveAll(string configFilePath)
        {
            if (configFilePath.FileExists())
            {
                XElement root = XElement.Load(configFilePath);
                if (root.IsNotNull())
                {
                    XElement licenseKey = root.Elements().Where(x => x.Name == this.Name).FirstOrDefault();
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
