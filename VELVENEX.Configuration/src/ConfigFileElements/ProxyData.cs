/*
 * Reads and writes the proxy settings kept in one "Proxy" element of an XML configuration file,
 * and turns them into an IWebProxy for outgoing web requests. Load fills this instance's
 * properties from the first element with that local name below the root. When the file, the root
 * or the element is absent, or any read throws, it falls back to fixed defaults. Save updates that
 * element in place or appends a new one, and RemoveAll deletes it. GetProxy gets an instance
 * through ConfigFile.GetProxyData and chooses between a custom WebProxy, the system proxy and no
 * proxy. The password goes through CryptographyProvider.Encrypt on save and Decrypt on load, so
 * the two calls must stay paired.
 */
using Solmeren.CommonClasses.Networking;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Net;
using System.Xml.Linq;

namespace VELVENEX.Configuration.ConfigFileElements
{
    /// <summary>
    /// Sealed class for reading and write proxy server configuration for Internet connections
    /// </summary>
    public sealed class ProxyData : ConfigFileElementBase, IConfigFileElement
    {
        /// <summary>
        /// Name of the element from configuration file
        /// </summary>
        public const string NAME = "Proxy";

        /// <summary>
        /// Gets or sets value indicating whether to use proxy
        /// </summary>
        public bool UseProxy { get; set; }

        /// <summary>
        /// Gets or sets value indicating whether to use custom proxy
        /// </summary>
        public bool CustomProxy { get; set; }

        /// <summary>
        /// Gets or sets the address
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the port
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// Gets or sets value indicating whether local support is bypassed
        /// </summary>
        public bool BypassProxyOnLocal { get; set; }

        /// <summary>
        /// Gets or sets type of credentials used in proxy server authentication
        /// </summary>
        public ProxyCredentialsType CredentialsType { get; set; }

        /// <summary>
        /// Gets or sets user name
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets user password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets Domain
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Gets proxy settings
        /// </summary>
        /// <returns>Instance of ProxySettings class</returns>
        public ProxySettings GetProxySettings()
        {
            // Uses the default path, but the overload it calls never reads the path, so the result
            // reflects the current property values; call Load first if they must match the file.
            return this.GetProxySettings(ConfigFile.DEFAULT_FILE_PATH);
        }

        /// <summary>
        /// Gets proxy settings
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        /// <returns>Instance of ProxySettings class</returns>
        public ProxySettings GetProxySettings(string configFilePath)
        {
            // configFilePath is not read here; the result is a snapshot of the properties as they
            // are now, with CustomProxy copied into UseCustomProxy.
            return new ProxySettings
            {
                Address = this.Address,
                BypassProxyOnLocal = this.BypassProxyOnLocal,
                CredentialsType = this.CredentialsType,
                Domain = this.Domain,
                Password = this.Password,
                Port = this.Port,
                UseCustomProxy = this.CustomProxy,
                UseProxy = this.UseProxy,
                UserName = this.UserName
            };
        }

        /// <summary>
        /// Gets proxy
        /// </summary>
        /// <returns>IWebProxy instance</returns>
        public static IWebProxy GetProxy()
        {
            return ProxyData.GetProxy(ConfigFile.DEFAULT_FILE_PATH);
        }

        /// <summary>
        /// Gets proxy
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        /// <returns>IWebProxy instance</returns>
        public static IWebProxy GetProxy(string configFilePath)
        {
            // Only UseProxy, CustomProxy, the address, port, bypass flag and credential fields of
            // the returned instance affect the result below.
            var proxyData = ConfigFile.GetProxyData(configFilePath);
            // A null result from GetProxyData and UseProxy set to false both end in a null return,
            // so null means no proxy is to be used.
            if (proxyData != null)
            {
                if (proxyData.UseProxy)
                {
                    if (proxyData.CustomProxy)
                    {
                        // The host-and-port constructor builds an http URI from Address and Port;
                        // for example, Port 8080 makes the proxy URI end in ":8080/".
                        var proxy = new WebProxy(proxyData.Address, proxyData.Port);
                        proxy.BypassProxyOnLocal = proxyData.BypassProxyOnLocal;
                        switch (proxyData.CredentialsType)
                        {
                            // Current makes the proxy send the credentials of the account the
                            // process runs under.
                            case ProxyCredentialsType.Current:
                                {
                                    proxy.UseDefaultCredentials = true;
                                }
                                break;

                            // Custom turns default credentials off explicitly before attaching a
                            // NetworkCredential built from UserName, Password and Domain.
                            case ProxyCredentialsType.Custom:
                                {
                                    proxy.UseDefaultCredentials = false;
                                    proxy.Credentials = new NetworkCredential(proxyData.UserName, proxyData.Password, proxyData.Domain);
                                }
                                break;

                            // None leaves the proxy without credentials; a value matching no case
                            // is treated the same way.
                            case ProxyCredentialsType.None:
                                break;
                        }
                        return proxy;
                    }
                    else
                    {
                        // When UseProxy is true but CustomProxy is false, the stored address is
                        // ignored and the proxy configured in the operating system settings is
                        // returned.
                        return WebRequest.GetSystemWebProxy();
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets element name
        /// </summary>
        public string Name
        {
            // NAME is also the local name that Save, Load and RemoveAll match when they search the
            // XML tree.
            get { return NAME; }
        }

        /// <summary>
        /// Saves data
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        public void Save(string configFilePath)
        {
            // The catch only rethrows, so any exception from loading, editing or writing the file
            // reaches the caller.
            try
            {
                // If the file does not exist, nothing is created or written and the method returns
                // without an error.
                if (File.Exists(configFilePath))
                {
                    XElement xElement = XElement.Load(configFilePath);
                    if (xElement != null)
                    {
                        // Descendants excludes the root itself, whereas RemoveAll searches with
                        // DescendantsAndSelf.
                        IEnumerable<XElement> descendants = xElement.Descendants().Where((XElement xe) => xe.Name.LocalName == ProxyData.NAME);
                        if (descendants.Count() > 0)
                        {
                            // Only the first matching element is updated; any later elements with
                            // the same name are left unchanged.
                            XElement xProxy = descendants.First();

                            // These lines assume that the Address element and the four attributes
                            // already exist; if one is missing, a NullReferenceException is thrown
                            // to the caller, and nothing is written.
                            xProxy.Element("Address").Value = this.Address;
                            xProxy.Attribute("CustomProxy").Value = this.CustomProxy.ToString();
                            xProxy.Attribute("Local").Value = this.BypassProxyOnLocal.ToString();
                            xProxy.Attribute("UseProxy").Value = this.UseProxy.ToString();
                            xProxy.Attribute("Port").Value = this.Port.ToString();

                            // The credential attributes go through
                            // ConfigFile.AddConfigurationElementAttribute instead of direct
                            // attribute access, and the password is passed in its encrypted form.
                            ConfigFile.AddConfigurationElementAttribute(xProxy, "CredentialsType", this.CredentialsType);
                            ConfigFile.AddConfigurationElementAttribute(xProxy, "UserName", this.UserName);
                            ConfigFile.AddConfigurationElementAttribute(xProxy, "Password", Solmeren.Common.Cryptography.CryptographyProvider.Encrypt(this.Password));
                            ConfigFile.AddConfigurationElementAttribute(xProxy, "Domain", this.Domain);

                        }
                        else
                        {
                            // A new element keeps Address as child text and everything else as
                            // attributes; CredentialsType is written by name, which is the form
                            // Load parses back with GetEnumByName.
                            xElement.Add(new XElement(ProxyData.NAME,
                                                    new XElement("Address", new XText(this.Address)),
                                                    new XAttribute("CustomProxy", this.CustomProxy),
                                                    new XAttribute("Local", this.BypassProxyOnLocal),
                                                    new XAttribute("UseProxy", this.UseProxy),
                                                    new XAttribute("Port", this.Port),
                                                    new XAttribute("CredentialsType", this.CredentialsType.ToString()),
                                                    new XAttribute("UserName", this.UserName),
                                                    new XAttribute("Password", Solmeren.Common.Cryptography.CryptographyProvider.Encrypt(this.Password)),
                                                    new XAttribute("Domain", this.Domain)));
                        }

                        // The file is written only after the whole in-memory tree has been
                        // changed, so a throw above leaves the file untouched.
                        SaveConfigFile(xElement, configFilePath);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Loads data
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        /// <returns>IConfigFileElement instance</returns>
        public IConfigFileElement Load(string configFilePath)
        {
            try
            {
                // A missing file, a null root, no Proxy element or any exception all fall through
                // to the defaults assigned after the try block.
                if (File.Exists(configFilePath))
                {
                    XElement xProxy = XElement.Load(configFilePath);
                    if (xProxy != null)
                    {
                        IEnumerable<XElement> descendants = xProxy.Descendants().Where((XElement xe) => xe.Name.LocalName == ProxyData.NAME);
                        if (descendants.Count() > 0)
                        {
                            XElement xPr = descendants.First();
                            // These five values are read without null checks, so a missing Address
                            // element or attribute throws and the defaults are used instead.
                            this.Address = xPr.Element("Address").Value;
                            this.CustomProxy = xPr.Attribute("CustomProxy").Value.ToBoolean();
                            this.BypassProxyOnLocal = xPr.Attribute("Local").Value.ToBoolean();
                            this.Port = xPr.Attribute("Port").Value.ToInt();
                            this.UseProxy = xPr.Attribute("UseProxy").Value.ToBoolean();
                            // A missing CredentialsType attribute means None; otherwise the stored
                            // name is mapped back to the enum, matching the ToString form written
                            // by Save.
                            this.CredentialsType = xPr.Attribute("CredentialsType") == null ? ProxyCredentialsType.None : (ProxyCredentialsType)typeof(ProxyCredentialsType).GetEnumByName(xPr.Attribute("CredentialsType").Value);
                            this.Domain = xPr.Attribute("Domain").Value("");
                            this.UserName = xPr.Attribute("UserName").Value("");
                            // A missing Password attribute gives an empty string; otherwise the
                            // stored text is decrypted, reversing the Encrypt call in Save.
                            this.Password = xPr.Attribute("Password") == null ? string.Empty : Solmeren.Common.Cryptography.CryptographyProvider.Decrypt(xPr.Attribute("Password").Value);

                            // With no custom proxy and an empty address, the address and port are
                            // taken from WebRequest.DefaultWebProxy; for example, a default proxy
                            // on port 3128 sets Port to 3128 and Address to its host. These values
                            // stay in memory until Save is called.
                            if (!this.CustomProxy && string.IsNullOrEmpty(this.Address))
                            {
                                // The fill-in happens only when GetPropertyValue yields a non-null
                                // proxy that has a non-null Address.
                                var webProxy = WebRequest.DefaultWebProxy.GetPropertyValue<WebProxy>("WebProxy");
                                if (webProxy != null && webProxy.Address != null)
                                {
                                    this.Address = webProxy.Address.Host;
                                    this.Port = webProxy.Address.Port;
                                }
                            }

                            // Returns the same instance whose properties were just filled, not a
                            // new object.
                            return this;
                        }
                    }
                }
            }
            catch
            {
            }
            // Defaults mean no proxy, port 80, empty strings and no credentials; Load therefore
            // never returns null.
            this.Address = string.Empty;
            this.CustomProxy = false;
            this.BypassProxyOnLocal = false;
            this.Port = 80;
            this.UseProxy = false;
            this.CredentialsType = ProxyCredentialsType.None;
            this.Domain = string.Empty;
            this.UserName = string.Empty;
            this.Password = string.Empty;
            return this;
        }

        /// <summary>
        /// Loads data
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        /// <returns>Array of IConfigFileElement instance</returns>
        public IConfigFileElement[] LoadAll(string configFilePath)
        {
            // Only one proxy element is ever read, so the array always holds exactly the single
            // result of Load.
            return new IConfigFileElement[] { this.Load(configFilePath) };
        }

        /// <summary>
        /// Removes element
        /// </summary>
        /// <param name="configFilePath">Configuration file name including path</param>
        public void RemoveAll(string configFilePath)
        {
            // There is no try/catch here, so errors from loading or saving the file reach the
            // caller; a missing file is silently ignored.
            if (File.Exists(configFilePath))
            {
                XElement xFile = XElement.Load(configFilePath);
                IEnumerable<XElement> descendants = xFile.DescendantsAndSelf().Where((XElement xe) => xe.Name.LocalName == NAME);
                if (descendants.Count() > 0)
                {
                    // Only the first match is removed, and the file is rewritten only when an
                    // element was actually removed.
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
