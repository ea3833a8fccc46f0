using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace VELVENEX.Configuration.ConfigFileElements
{
    /// <summary>
    /// Sealed class for reading and writing trial information
    /// </summary>
    public sealed class TrialData : ConfigFileElementBase, IConfigFileElement
    {
        /// <summary>
        /// Name of the element from configuration file
        /// </summary>
        public const string NAME = "Trial";

        /// <summary>
        /// Gets or sets value
        /// </summary>
        public bool Value { get; set; }

        /// <summary>
        /// Gets element name
        /// </summary>
        public string Name
        {
            get { return TrialData.NAME; }
        }

        /// <summary>
        /// Saves data 
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        public void Save(string configFilePath)
        {
            try
            {
                if (File.Exists(configFilePath))
                {
                    XElement xElement = XElement.Load(configFilePath);
                    if (xElement != null)
                    {
                        // DescendantsAndSelf also matches a root element named Trial.
                        IEnumerable<XElement> descendants = xElement.DescendantsAndSelf().Where((XElement xe) => xe.Name.LocalName == TrialData.NAME);
                        if (descendants.Count() > 0)
                        {
                            XElement xTrial = descendants.First();
                            // Setting Value replaces all content of the element with the text True
                            // or False.
                            xTrial.Value = this.Value.ToString();
                        }
                        else
                        {
                            // When no Trial element exists, one is added under the root; if the
                            // file is missing, nothing is saved at all.
                            xElement.Add(new XElement(TrialData.NAME, new XText(this.Value.ToString())));
                        }
                        SaveConfigFile(xElement, configFilePath);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads configuration file
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        /// <returns>IConfigFileElement instance</returns>
        public IConfigFileElement Load(string configFilePath)
        {
            try
            {
                if (File.Exists(configFilePath))
                {
                    XElement xTrial = XElement.Load(configFilePath);
                    if (xTrial != null)
                    {
                        IEnumerable<XElement> descendants = xTrial.DescendantsAndSelf().Where((XElement xe) => xe.Name.LocalName == TrialData.NAME);
                        if (descendants.Count() > 0)
                        {
                            XElement xT = descendants.First();
                            // If the text is not a valid boolean, the result depends on ToBoolean,
                            // and an exception leads to the default below.
                            this.Value = xT.Value.ToBoolean();
                            return this;
                        }
                    }
                }
            }
            catch
            {
            }
            // A missing file, a missing element or a read error all give true, so trial mode is
            // assumed whenever nothing is stored.
            this.Value = true;
            return this;
        }

        /// <summary>
        /// Loads all elements from configuration file
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        /// <returns>Array of IConfigFileElement instance</returns>
        public IConfigFileElement[] LoadAll(string configFilePath)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes element and its value
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        public void RemoveAll(string configFilePath)
        {
            // When the file or the element does not exist, nothing is changed and the file is not
            // rewritten.
            if (File.Exists(configFilePath))
            {
                XElement xFile = XElement.Load(configFilePath);
                IEnumerable<XElement> descendants = xFile.DescendantsAndSelf().Where((XElement xe) => xe.Name.LocalName == TrialData.NAME);
                if (descendants.Count() > 0)
                {
                    XElement xData = descendants.FirstOrDefault();
                    if (xData != null)
                    {
                        xData.Remove();

                        SaveConfigFile(xFile, configFilePath);
                    }
                }
            }
        }

        /// <summary>
        /// Releases all used resources
        /// </summary>
        public void Dispose()
        {
        }
    }
}
