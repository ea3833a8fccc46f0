/*
 * Stores one license code as the text of an APXLicenseCode element in the configuration file. Save
 * updates the first such element found anywhere below the root, or else appends a new one to the
 * root. It passes the tree to SaveConfigFile inside a try block that restores the original file
 * text and logs on failure. Load copies the stored text into Code, using string.Empty when nothing
 * is found. RemoveAll deletes the first occurrence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace VELVENEX.Configuration.ConfigFileElements
{
    public sealed class LicenseCodeData : ConfigFileElementBase, IConfigFileElement, IDisposable
    {
        public const string NAME = "APXLicenseCode";

        #region Properties
        public string Code { get; set; }
        #endregion

        #region IConfigFileElement Members
        public string Name { get { return NAME; } }
        /// <summary>
        /// Unlike PremiumLicenseCodeData, an empty Code is written as an empty element rather than
        /// removed. A null Code makes SetValue or the XText constructor throw, which ends in the
        /// catch block below.
        /// </summary>
        public void Save(string configFilePath)
        {
            string oryginalText = null;
            try
            {
                // A missing file is left alone; no file is created.
                if (File.Exists(configFilePath))
                {
                    // Snapshot of the whole file taken before the tree is changed, so the catch
                    // block can write it back.
                    oryginalText = ConfigFile.ToString(configFilePath);
                    XElement root = XElement.Load(configFilePath);
                    if (root != null)
                    {
                        // Finds the element at any depth below the root, excluding the root
                        // itself, and updates it in place. Only when there is none is a new
                        // element added directly under the root.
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
                // Logged after the restore attempt and not rethrown. An error during the restore
                // is ignored.
                ConfigFile.LogException(exc);
            }
        }

        /// <summary>
        /// Takes the concatenated text of the first APXLicenseCode element at any depth below the
        /// root. Always returns this.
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
        /// Saves only when an element was found and removed. Later duplicates remain.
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
