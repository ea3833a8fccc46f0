using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Configuration.ConfigFileElements
{
    /// <summary>
    /// Helper class to set, get and remove the license code in a config file.
    /// </summary>
    public sealed class ZalnolioLicenseCodeData : IConfigFileElement, IDisposable
    {
        public const string NAME = "MagicLicenseCode";


        /// <summary>
        /// Encrypted License Code (or empty if no license code is saved in the shared config file).
        /// </summary>
        public string Code { get; set; }


        #region IConfigFileElement Members
        // ----------------------------------------------------------------------

        public string Name
        {
            get { return NAME; }
        }

        /// <summary>
        /// Sets the MagicLicenseCode to the specified value 
        /// (Note: this method does not use System.Configuration.ConfigurationManager
        /// class because its Save method failed for unexplained reasons, e.g. when saving
        /// in directory "C:\path\...\KF").
        /// </summary>
        public void Save(string configFilePath)
        {
            // This stays null until the file has been read, so a restore is only attempted when
            // the earlier text was actually captured.
            string oldXmlText = null;

            try
            {
                // When the file does not exist, nothing is written and no file is created.
                if (File.Exists(configFilePath))
                {
                    oldXmlText = ConfigFile.ToString(configFilePath);
                    var configFileElement = XElement.Load(configFilePath);
                    if (configFileElement != null)
                    {
                        // Descendants excludes the root, and matching by local name ignores any
                        // XML namespace; the first match is in document order.
                        var allNamedElements = from xe in configFileElement.Descendants()
                                               where (xe.Name.LocalName == NAME)
                                               select xe;
                        if (allNamedElements.Count() > 0)
                        {
                            // There should be exactly one element, but if there are more
                            // than one we will use the first one.
                            var namedElement = allNamedElements.First();
                            // SetValue replaces all existing child content of the element with the
                            // new text.
                            namedElement.SetValue(Code);
                        }
                        else
                        {
                            // The new element has no namespace and is appended as the last child
                            // of the root.
                            configFileElement.Add(new XElement(NAME, new XText(Code)));
                        }

                        configFileElement.Save(configFilePath);
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors while restoring are ignored so that the original exception is the one
                // that gets logged.
                try
                {
                    if (oldXmlText != null)
                    {
                        // Attempt to restore config file to original value
                        File.WriteAllText(configFilePath, oldXmlText);
                    }
                }
                catch { }

                // The exception is logged and not rethrown, so a caller cannot tell from this
                // method whether the code was written.
                ConfigFile.LogException(exc);
            }
        }

        /// <summary>
        /// Loads the value of MagicLicenseCode to the Code auto-implemented property.
        /// (Note: this method does not use System.Configuration.ConfigurationManager
        /// class.)
        /// </summary>
        public IConfigFileElement Load(string configFilePath)
        {
            // Unlike Save, parse or read errors here are not caught and reach the caller.
            if (File.Exists(configFilePath))
            {
                var configFileElement = XElement.Load(configFilePath);
                if (configFileElement != null)
                {
                    var elements = from xe in configFileElement.Descendants()
                                 where (xe.Name.LocalName == NAME)
                                 select xe;

                    if (elements.Count() > 0)
                    {
                        Code = elements.First().Value;
                        return this;
                    }
                }
            }

            // A missing file or a missing element both yield an empty string rather than null.
            Code = string.Empty;
            return this;
        }

        public void RemoveAll(string configFilePath)
        {
            if (File.Exists(configFilePath))
            {
                var configFileElement = XElement.Load(configFilePath);
                // DescendantsAndSelf also matches the root element, unlike Save and Load.
                var elements = from xe in configFileElement.DescendantsAndSelf()
                               where (xe.Name.LocalName == NAME)
                               select xe;

                if (elements.Count() > 0)
                {
                    // There should be exactly one element; if there are more
                    // than one only the first one is removed.
                    var namedElement = elements.FirstOrDefault();
                    if (namedElement != null)
                    {
                        namedElement.Remove();
                        // The file is rewritten only when an element was actually removed.
                        configFileElement.Save(configFilePath);
                    }
                }
            }
        }
        #endregion

        #region IDisposable Members
        // ----------------------------------------------------------------------

        public void Dispose()
        {
        }
        #endregion
    }
}
