/*
 * Keeps the auto-login settings (a login, a password and two flags) as attributes of an Autologin
 * XML element in a config file. Save loads the existing file, adds the element under the root if
 * it is missing, writes the attributes with the password encrypted, and writes the document back
 * through SaveConfigFile. Load reads the first matching element and decrypts the password, and
 * falls back to empty defaults when that fails. RemoveAll deletes the first matching element and
 * saves the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Solmeren.Common.Cryptography;

namespace VELVENEX.Configuration.ConfigFileElements
{
    public sealed class AutoLoginData : ConfigFileElementBase, IConfigFileElement, IDisposable
    {
        public const string NAME = "Autologin";

        public string Login { get; set; }

        public string Password { get; set; }

        public bool UseAutologin { get; set; }

        public bool UseLogin { get; set; }

        /// <summary>
        /// Holds the Password attribute exactly as read from the file, before decryption; only Load
        /// sets it, and Save does not read it.
        /// </summary>
        public string EncryptedPassword { get; private set; }

        /// <summary>
        /// Implementacja właściwości <see cref="IConfigFileElement.Name"/>
        /// </summary>
        public string Name
        {
            get { return NAME; }
        }

        /// <summary>
        /// Zapisuje ustawienia do pliku konfiguracyjnego <see cref="VELVENEX.Configuration.ConfigFile.DEFAULT_FILE_PATH"/>.
        /// </summary>
        public void Save()
        {
            this.Save(VELVENEX.Configuration.ConfigFile.DEFAULT_FILE_PATH);
        }

        /// <summary>
        /// Zapisuje ustawienia do pliku konfiguracyjnego wskazówki <paramref name="configFilePath"/>.
        /// </summary>
        /// <param name="configFilePath">Ścieżka do pliku konfiguracyjnego.</param>
        public void Save(string configFilePath)
        {
            // When the file is missing, nothing is created or written and the call returns
            // silently.
            if (File.Exists(configFilePath))
            {
                XElement xdoc = XElement.Load(configFilePath);

                if (xdoc != null)
                {
                    var xe = xdoc.DescendantsAndSelf().Where(xe1 => xe1.Name.LocalName == NAME);

                    // xe is a deferred query, so the Count below runs again and sees the element
                    // just added; a file without the element therefore gets a new one under its
                    // root and has it filled in the same call.
                    if (xe.Count() == 0)
                    {
                        xdoc.Add(new XElement(NAME));
                    }

                    if (xe.Count() > 0)
                    {
                        XElement xAutologin = xe.First();

                        ConfigFile.AddConfigurationElementAttribute(xAutologin, "Login", this.Login);
                        // Only the password is encrypted before writing; Login and the two flags
                        // are written as given.
                        ConfigFile.AddConfigurationElementAttribute(xAutologin, "Password", CryptographyProvider.Encrypt(this.Password));
                        ConfigFile.AddConfigurationElementAttribute(xAutologin, "UseAutologin", UseAutologin);
                        ConfigFile.AddConfigurationElementAttribute(xAutologin, "UseLogin", UseLogin);

                        this.SaveConfigFile(xdoc, configFilePath);
                    }
                }
            }
        }

        /// <summary>
        /// Implementacja metody <see cref="IConfigFileElement.Load(string)"/>
        /// </summary>
        public IConfigFileElement Load(string configFilePath)
        {
            // Any exception while loading, reading attributes or decrypting is swallowed, so a
            // damaged file or bad ciphertext ends in the defaults below rather than an error.
            try
            {
                if (File.Exists(configFilePath))
                {
                    XElement xdoc = XElement.Load(configFilePath);

                    if (xdoc != null)
                    {
                        // The search covers only elements below the root, and when several match,
                        // the first one in document order is used.
                        var xe = xdoc.Descendants().Where(xe1 => xe1.Name.LocalName == NAME);

                        if (xe.Count() > 0)
                        {
                            XElement xAutologin = xe.First();

                            this.Login = xAutologin.Attribute("Login").Value("");
                            this.Password = CryptographyProvider.Decrypt(xAutologin.Attribute("Password").Value(""));
                            this.EncryptedPassword = xAutologin.Attribute("Password").Value("");
                            this.UseAutologin = xAutologin.Attribute("UseAutologin").Value("False").ToBoolean();
                            this.UseLogin = xAutologin.Attribute("UseLogin").Value("False").ToBoolean();

                            return this;
                        }
                    }
                }
            }
            catch
            {
            }

            // Reached when the file is missing, has no Autologin element, or reading it threw.
            Login = string.Empty;
            Password = string.Empty;
            UseAutologin = false;
            UseLogin = false;

            return this;
        }

        /// <summary>
        /// Implementacja metody <see cref="IConfigFileElement.LoadAll"/>
        /// </summary>
        public IConfigFileElement[] LoadAll(string configFilePath)
        {
            // Only one Autologin element is ever loaded, and Load returns this instance on every
            // path, so the array always holds exactly one item: this object.
            return new IConfigFileElement[] { Load(configFilePath) };
        }

        public void RemoveAll(string configFilePath)
        {
            if (File.Exists(configFilePath))
            {
                XElement xdoc = XElement.Load(configFilePath);

                var xe = xdoc.DescendantsAndSelf().Where(xe1 => xe1.Name.LocalName == NAME);

                // Only the first match is removed, and the file is rewritten only when one was
                // found.
                if (xe.Count() > 0)
                {
                    XElement xAutologin = xe.FirstOrDefault();

                    if (xAutologin != null)
                    {
                        xAutologin.Remove();

                        this.SaveConfigFile(xdoc, configFilePath);
                    }
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
