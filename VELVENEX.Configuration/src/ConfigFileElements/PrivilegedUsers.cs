/*
 * Reads a read-only list of user names from the PrivilegedUsers element of the configuration file
 * and answers whether a given user is in it. The static check builds a fresh instance on each
 * call, loads it from the file and tests the name against Users. Writing, removing and listing are
 * not supported and throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Security;
using System.Security.Principal;
using System.IO;

namespace VELVENEX.Configuration.ConfigFileElements
{
    public sealed class PrivilegedUsers : IConfigFileElement, IDisposable
    {
        public const string NAME = "PrivilegedUsers";

        /// <summary>
        /// Stays null until Load finds a PrivilegedUsers element that has children. The private
        /// setter means only Load fills it.
        /// </summary>
        public string[] Users { get; private set; }

        #region Statics
        public static bool IsInPrivilegedUsers(string userName)
        {
            return IsInPrivilegedUsers(userName, ConfigFile.DEFAULT_FILE_PATH);
        }
        /// <summary>
        /// Reads the file on every call, so edits to the file take effect on the next check.
        /// Returns false when the file, the element or its entries are missing, or when loading
        /// failed.
        /// </summary>
        public static bool IsInPrivilegedUsers(string userName, string configFilePath)
        {
            using (PrivilegedUsers users = new PrivilegedUsers())
            {
                users.Load(configFilePath);
                if (users.Users.IsNotNull())
                    return userName.ContainsInTable(false, users.Users);
            }
            return false;
        }
        #endregion

        #region IConfigFileElement Members
        public string Name { get { return NAME; } }

        /// <summary>
        /// Throws, since the list is only read.
        /// </summary>
        public void Save(string configFilePath)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Takes the first PrivilegedUsers element, the root included, and collects the text of
        /// every child whatever that child's element name. Any exception is swallowed and Users
        /// keeps its previous value. Returns this in every case.
        /// </summary>
        public IConfigFileElement Load(string configFilePath)
        {
            try
            {
                if (File.Exists(configFilePath))
                {
                    XElement xParent = XElement.Load(configFilePath);
                    if (xParent != null)
                    {
                        var elements = xParent.DescendantsAndSelf().Where(xe => xe.Name.LocalName == NAME);
                        if (elements.Count() > 0)
                        {
                            XElement element = elements.First();
                            if (element.HasElements)
                            {
                                List<string> users = new List<string>();
                                foreach (var node in element.Elements())
                                {
                                    users.Add(node.Value);
                                }
                                this.Users = users.ToArray();
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return this;
        }
        public IConfigFileElement[] LoadAll(string configFilePath)
        {
            throw new NotSupportedException();
        }
        public void RemoveAll(string configFilePath)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
        }
        #endregion
    }
}
