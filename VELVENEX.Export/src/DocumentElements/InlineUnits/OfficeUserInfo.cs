/*
 * Resolves the user name and initials for inline units. The editor settings in the shared
 * configuration are read first. Any value still empty is then taken from the Office user info in
 * the current user's registry. A user name still missing after that falls back to the Windows
 * logon name.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common;
using Microsoft.Win32;

namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    internal class OfficeUserInfo
    {
        public string UserName { get; set; }

        public string Initials { get; set; }

        public OfficeUserInfo()
        {
            // Both values are resolved during construction, so each instance reads the
            // configuration and the registry once.
            GetOfficeUserData();
        }

        private void GetOfficeUserData()
        {
            // Any exception is swallowed. Properties set up to that point keep their values, and
            // the others stay null.
            try
            {
                XElement config = Solmeren.Common.Utils.GetConfig();
                if (config.IsNotNull())
                {
                    XElement officeUser = config.GetChildElement("EditorSettings");
                    if (officeUser.IsNotNull())
                    {
                        UserName = officeUser.GetChildElement("UserName").Value;
                        Initials = officeUser.GetChildElement("Initials").Value;
                    }
                }

                // This check runs after the config block, so registry values only fill gaps.
                // Registry.GetValue returns null when the key is absent, and in that case the
                // initials become an empty string.
                if (Initials.IsNullOrEmpty())
                {
                    object initials = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Office\Common\UserInfo", "UserInitials", string.Empty);
                    if (initials.IsNotNull())
                        Initials = initials.ToString();
                    else
                        Initials = string.Empty;
                }

                if (UserName.IsNullOrEmpty())
                {
                    object userName = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Office\Common\UserInfo", "UserName", string.Empty);
                    if (userName.IsNotNull())
                        UserName = userName.ToString();
                    else
                        UserName = Environment.UserName;
                }
            }
            catch
            {
            }
        }
    }
}
