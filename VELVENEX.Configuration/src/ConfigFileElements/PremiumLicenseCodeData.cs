/*
 * Stores a code as the text of a MagicLicenseCode element in the configuration file, with the same
 * layout as LicenseCodeData but different handling of an empty value. When Code is null or empty,
 * Save removes the element through RemoveAll. Otherwise it updates the first such element at any
 * depth below the root, or appends one to the root, and restores the original file text if saving
 * throws. Load reads the code back, using string.Empty when nothing is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace VELVENEX.Configuration.ConfigFileElements
{
    public sealed class PremiumLicenseCodeData : ConfigFileElementBase, IConfigFileElement, IDisposable
    {
        public const string NAME = "MagicLicenseCode";

        #region Properties
        public string Code { get; set; }
        #endregion

        #region IConfigFileElement Members
        public string Name { get { return NAME; } }
        public void Save(string configFilePath)
        {
            // Clearing the code deletes the element, so a later Load yields string.Empty. This
            // path goes through RemoveAll and skips the snapshot and catch used below.
            if (this.Code.IsNullOrEmpty())
            {
                this.RemoveAll(configFilePath);
                return;
            }

            string oryginalText = null;
            try
            {
                if (File.Exists(configFilePath))
                {
                    // Taken before the tree is changed, so a failure restores the file as it was
                    // when this call began.
                    oryginalText = ConfigFile.ToString(configFilePath);
                    XElement root = XElement.Load(configFilePath);
                    if (root != null)
                    {
                        // The first match at any depth is updated. If there is none, the new
                        // element goes directly under the root.
                        IEnumerable<XElement> licenseCodeElements = root.Descendants().Where(xe => xe.Name.LocalName == NAME);
                        if (licenseCodeElements.Count() > 0)
                        {
                            XElement licenseCodeElement = licenseCodeElements.First();
                            licenseCodeElement.SetValue(this.Code);
                        }
                        else
                            root.Add(new XElement(NAME, new XText(this.Code)));
                        SaveConfigFile(root, configFilePath);
                    }
                }
            }
            catch (Exception exc)
            {
                // Odtwórz oryginalny plik
                try { if (oryginalText != null) File.WriteAllText(configFilePath, oryginalText); }
                catch { }
                // Logged after the restore attempt and not rethrown. A failure of the restore
                // itself is swallowed.
                ConfigFile.LogException(exc);
            }
        }

        /// <summary>
        /// Always returns this, with Code set to string.Empty when the file or element is missing.
        /// </summary>
        public IConfigFileElement Load(string configFilePath)
        {
            if (File.Exists(configFilePath))
            {
                XElement root = XElement.Load(configFilePath);
                if (root != null)
                {
                    IEnumerable<XElement> licenseCodeElements = root.Descendants().Where(xe => xe.Name.LocalName == NAME);
                    if (licenseCodeElements.Count() > 0)
                    {
                        Code = licenseCodeElements.First().Value;
                        return this;
                    }
                }
            }
            Code = string.Empty;
            return this;
        }
        /// <summary>
        /// Throws, since only one code is stored.
        /// </summary>
        public IConfigFileElement[] LoadAll(string configFilePath)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Deletes only the first match and saves only when one was found. This method has no try
        /// block, so its errors reach the caller, including when Save calls it.
        /// </summary>
        public void RemoveAll(string configFilePath)
        {
            if (File.Exists(configFilePath))
            {
                XElement root = XElement.Load(configFilePath);
                var licenseCodeElements = root.DescendantsAndSelf().Where(xe => xe.Name.LocalName == NAME);
                if (licenseCodeElements.Count() > 0)
                {
                    XElement licenseCodeElement = licenseCodeElements.FirstOrDefault();
                    if (licenseCodeElement != null)
                    {
                        licenseCodeElement.Remove();
                        this.SaveConfigFile(root, configFilePath);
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
