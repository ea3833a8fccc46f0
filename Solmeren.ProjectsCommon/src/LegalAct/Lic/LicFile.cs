/*
 * Keeps a count of licensed computers in an XML file, and the constructor turns its path into a
 * UNC path. The root "LicenseFile" holds one "Maximum" element and one "User" element per
 * computer. Each value is encrypted through CryptographyProvider as two '|'-separated parts:
 * either a generated id and the limit, or a user name and a computer name. The constructor deletes
 * a file that does not parse and otherwise reads the limit through getMaximum. Public methods
 * check that Maximum is set and pass the work to private helpers, which reload and rewrite the
 * whole file on each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Security;
using Solmeren.Common.Cryptography;
using Solmeren.CommonClasses.Networking;

namespace Solmeren.ProjectsCommon.LegalAct.Lic
{
    public sealed partial class LicFile
    {
        public string FileName { get; private set; }
        public int Maximum { get; private set; }

        /// <summary>
        /// Reloads and decrypts the file on every read. getUsers returns null when the file is
        /// missing or fails to load, and that counts as zero here.
        /// </summary>
        public int Current
        {
            get
            {
                if (Users == null)
                    return 0;
                return Users.Count();
            }
        }

        public IEnumerable<LicUser> Users
        {
            get { return getUsers(); }
        }

        private LicFile()
        {}

        /// <summary>
        /// If the file does not exist, Maximum stays 0, so AddComputer, ComputerExists(string) and
        /// RemoveComputer(string) throw until SetMaximum is called. Errors from the delete are
        /// swallowed.
        /// </summary>
        public LicFile(string fileName)
            : this()
        {
            FileName = NetworkShare.PathToUnc(fileName);
            if (File.Exists(FileName))
            {
                if (!isValid())
                {
                    try 
                    { 
                        File.Delete(FileName); 
                    } 
                    catch {}
                }
                else
                    Maximum = getMaximum();
            }
        }

        public bool Check()
        {
            // With Maximum 5, four stored users give true and five give false. With Maximum 0 the
            // result is always false.
            return Current < Maximum;
        }

        public LicFile SetMaximum(int value)
        {
            // Zero, negative or unchanged values leave both the property and the file untouched.
            // The method returns this so calls can be chained.
            if(value > 0 && value != Maximum)
            {
                Maximum = value;
                setMaximum();
            }
            return this;
        }

        public LicFile AddComputer(string userName, string computerName)
        {
            if(Maximum == 0) throw new Exception("Nie ustawiono maksymalnej ilości licencji.");
            addComputer(userName, computerName);
            return this;
        }

        public LicFile AddComputer()
        {
            if (Maximum == 0) throw new Exception("Nie ustawiono maksymalnej ilości licencji.");
            addComputer();
            return this;
        }

        public bool ComputerExists()
        {
            return ComputerExists(Environment.MachineName);
        }

        public bool ComputerExists(string computerName)
        {
            if (Maximum == 0) throw new Exception("Nie ustawiono maksymalnej ilości licencji.");
            return computerExists(computerName);
        }

        /// <summary>
        /// Unlike the overload that takes a name, this one does not require Maximum to be set.
        /// </summary>
        public void RemoveComputer()
        {
            removeComputer();
        }

        public void RemoveComputer(string computerName)
        {
            if (Maximum == 0) throw new Exception("Nie ustawiono maksymalnej ilości licencji.");
            removeComputer(computerName);
        }

        private void setMaximum()
        {
            XElement xml = null;
            if (!File.Exists(FileName))
            {
                
                // A fresh id is put before the limit on each write, so the stored text changes
                // even when the limit stays the same.
                xml = new XElement("LicenseFile", new XElement("Maximum", new XText(CryptographyProvider.Encrypt(System.StringExtensions.GenerateId(string.Empty) + "|" + Maximum.ToString()))));
            }
            else
            {
                xml = XElement.Load(FileName);
                // First throws if the existing file has no Maximum element.
                var maximumElement = xml.Descendants().Where(xe => xe.Name.LocalName == "Maximum").First();
                maximumElement.Value = CryptographyProvider.Encrypt(System.StringExtensions.GenerateId(string.Empty) + "|" + Maximum.ToString());
            }
            xml.Save(FileName);
        }

        private bool isValid()
        {
            // Retries up to 10000 times, 30 ms apart, on any error other than an XmlException,
            // such as a file locked by another process. A missing file or empty text gives false.
            int time = 10000;
            while (true)
            {
                if (!File.Exists(FileName))
                    break;
                try
                {
                    string text = File.ReadAllText(FileName, Encoding.UTF8);
                    if (!string.IsNullOrEmpty(text))
                    {
                        XElement.Parse(text.Trim());
                        return true;
                    }
                }
                catch (XmlException)
                {
                    // The content is not XML, so there is no retry. The constructor then deletes
                    // the file.
                    return false;
                }
                catch (Exception)
                {
                    if (time > 0)
                    {
                        Thread.Sleep(30);
                        time--;
                        continue;
                    }
                }
                break;
            }
            return false;
        }

        private void addComputer()
        {
            addComputer(Environment.UserName, Environment.MachineName);
        }

        private void addComputer(string userName, string computerName)
        {
            // An IOException is retried up to 10 times with 500 ms pauses and is rethrown after
            // that.
            int counter = 10;
            while(true)
            {
                try
                {
                    XElement xml = null;
                    if (!File.Exists(FileName))
                    {
                        xml = new XElement("LicenseFile", new XElement("Maximum", new XText(CryptographyProvider.Encrypt(System.StringExtensions.GenerateId(string.Empty) + "|" + Maximum.ToString()))));
                        xml.Save(FileName);
                    }

                    // A computer name that is already stored is skipped, so adding it twice
                    // changes nothing. The number of users is not compared with Maximum here.
                    if (!computerExists(computerName))
                    {
                        xml = XElement.Load(FileName);
                        xml.Add(new XElement("User", new XText(CryptographyProvider.Encrypt(userName + "|" + computerName))));
                        xml.Save(FileName);
                    }
                }
                catch(IOException iox)
                {
                    if(counter > 0)
                    {
                        counter--;
                        Thread.Sleep(500);
                        continue;
                    }
                    else
                        throw iox;
                }
                break;
            }
        }

        private void removeComputer()
        {
            removeComputer(Environment.MachineName);
        }

        private void removeComputer(string computerName)
        {
            if (File.Exists(FileName))
            {
                if(!string.IsNullOrEmpty(computerName))
                {
                    // The first match removes every User element whose decrypted computer part
                    // equals the name and then saves. Later matches from this in-memory list
                    // reload the file, find nothing left and do not save.
                    foreach(LicUser user in getUsers())
                    {
                        if(user.ComputerName == computerName)
                        {
                            XElement xml = XElement.Load(FileName);
                            var users = xml.Descendants()
                                .Where(xe => xe.Name.LocalName == "User" && (CryptographyProvider.Decrypt(xe.Value).Split('|')[1] == computerName));
                            if(users.Count() > 0)
                            {
                                users.Remove();
                                xml.Save(FileName);
                            }
                        }
                    }
                }
            }
        }

        private bool computerExists(string computerName)
        {
            if (!string.IsNullOrEmpty(computerName))
            {
                foreach (LicUser user in getUsers())
                {
                    if (user.ComputerName == computerName)
                        return true;
                }
            }
            return false;
        }

        private IEnumerable<LicUser> getUsers()
        {
            try 
            {
                if (File.Exists(FileName))
                {
                    XElement xml = XElement.Load(FileName);
                    // The query is lazy and runs Decrypt twice per element. Decrypt or index
                    // errors therefore come up when the caller enumerates the result, outside this
                    // try block.
                    return xml.Descendants()
                        .Where(xe => xe.Name.LocalName == "User")
                        .Select(xe => new LicUser() { UserName = CryptographyProvider.Decrypt(xe.Value).Split('|')[0], ComputerName = CryptographyProvider.Decrypt(xe.Value).Split('|')[1]});
                }
            }
            catch { }
            return null;
        }
    }
}
