/*
 * Keeps the per-user settings file in step with the copy shipped beside the application, and
 * checks the license against where the application runs from. CopyGlobalSettingsDataFile decides
 * whether to copy: on a network share the user file is always replaced but its autologin, proxy
 * credentials and skin are carried over, while locally it is copied only when missing.
 * copyGlobalSettingsDataFile picks the source and does the copy and merge through ConfigFile
 * getters and setters. ApplicationStartFromNetworkShare caches the UNC path and host name, and
 * ValidateAPXLicenseCode uses it to refuse lower license types on a share.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Xml.Linq;
using Solmeren.Common.Cryptography;
using Solmeren.CommonClasses;
using Solmeren.CommonClasses.Networking;
using Solmeren.ProjectsCommon.VELVENEX;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;

namespace VELVENEX.Data
{
    public static class SettingsDataFile
	{
        #region Methods

        public static void EraseLegislativeBodiesAndInstitution()
        {
            ConfigFile.RemoveInstitutionData();
            ConfigFile.RemoveLegislativeBodyData();
        }

        /// <summary>
        /// Targets ConfigFile.DEFAULT_FILE_PATH; the overload below maps each argument onto one
        /// InstitutionData field, with nameGenetive going to NameGenitive.
        /// </summary>
        public static void SaveInstitution(int id, string email, string name, string nameGenetive, bool isMain, string regon, string taxId)
        {
            SaveInstitution(ConfigFile.DEFAULT_FILE_PATH, id, email, name, nameGenetive, isMain, regon, taxId);
        }
        
        public static void SaveInstitution(string configFilePath, int id, string email, string name, string nameGenetive, bool isMain, string regon, string taxId)
        {
            ConfigFile.SetInstitutionData(configFilePath, new InstitutionData()
            {
                Email = email,
                InstitutionId = id,
                InstitutionName = name,
                IsMain = isMain,
                NameGenitive = nameGenetive,
                Regon = regon,
                TaxId = taxId
            });
        }

        public static bool CopyGlobalSettingsDataFile()
        {
            return CopyGlobalSettingsDataFile(ConfigFile.DEFAULT_FILE_PATH);
        }

        /// <summary>
        /// Kopiuje dane ustawień z katalogu aplikacji do katalogu użytkownika
        /// </summary>
        public static bool CopyGlobalSettingsDataFile(string filePath)
        {
            try
            {
                try
                {
                    // SetAttributes replaces every attribute with Archive alone, which clears
                    // ReadOnly so the overwriting File.Copy later does not fail; a failure here is
                    // ignored and the copy is still tried.
                    if (File.Exists(filePath))
                    {
                        File.SetAttributes(filePath, FileAttributes.Archive);
                    }
                }
                catch 
                {
                }

                // The result is true only when a copy branch ran: always on a network share, and
                // locally only when the user file does not exist yet. An existing local file gives
                // false, and so does any exception, which is logged together with the path.
                if (ApplicationStartFromNetworkShare)
                {
                    copyGlobalSettingsDataFile(filePath,
                        withUserData: false);
                    return true;
                }
                else
                {
                    if (File.Exists(filePath) == false)
                    {
                        copyGlobalSettingsDataFile(filePath,
                            withUserData: true);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    ConfigFile.LogException(ex, "Niepowodzenie - Kopiuje ustawienia z katalogu aplikacji do katalogu użytkownika " + filePath);
                }
                catch
                {
                }
            }

            return false;
        }

        private static void copyGlobalSettingsDataFile(string filePath, bool withUserData)
        {
            // With RunLocalCopy, the source folder is the text of Updates\AppPath.xml in the data
            // folder. If that file is missing or unreadable, or RunLocalCopy is off, the entry
            // assembly's directory is used instead.
            var adm = ConfigFile.GetAdministrativeData();
            string sourcePath = string.Empty;

            if (adm.RunLocalCopy)
            {
                try
                {
                    sourcePath = Path.Combine(
                        XElement.Load(
                            Path.Combine(ConfigFile.DEFAULT_DIRECTORY, "Updates\\AppPath.xml")).Value,
                        ConfigFile.DEFAULT_FILE_NAME);
                }
                catch
                {
                    sourcePath = Path.Combine(
                        new AssemblyInformation(Assembly.GetEntryAssembly()).ApplicationDir,
                        ConfigFile.DEFAULT_FILE_NAME);
                }
            }
            else
            {
                sourcePath = Path.Combine(
                    new AssemblyInformation(Assembly.GetEntryAssembly()).ApplicationDir,
                    ConfigFile.DEFAULT_FILE_NAME);
            }

            // If the source file is missing, nothing is copied or merged. withUserData=false asks
            // for a merge, but when there is no existing target it is switched to the plain copy
            // at the end.
            if (File.Exists(sourcePath))
            {
                if (withUserData == false)
                {
                    if (File.Exists(filePath) == false)
                    {
                        withUserData = true;
                    }
                    else
                    {
                        // Backup istniejącego pliku
                        string oldVelvenexSettings = ConfigFile.ToString(filePath);

                        // Skopiowanie pliku ustawień
                        File.Copy(sourcePath, filePath, true);

                        // The old text was read into memory before File.Copy overwrote the file,
                        // so the user values below come from that text while the setters write
                        // into the fresh file; the fresh file is reset to Archive and any failure
                        // is ignored.
                        try
                        {
                            if (File.Exists(filePath))
                            {
                                File.SetAttributes(filePath, FileAttributes.Archive);
                            }
                        }
                        catch
                        {
                        }

                        // Odczytanie i zapisanie danych użytkownika
                        var root = XElement.Parse(oldVelvenexSettings);

                        #region Odczytanie danych - AutoLogin

                        // Only the first Autologin element in document order is used, the root
                        // included. Its Login and decrypted Password replace the values in the
                        // fresh file, and a missing attribute becomes an empty string, which is
                        // also what Decrypt receives.
                        var lAutologin = from xe in root.DescendantsAndSelf()
                                         where xe.Name.LocalName == "Autologin"
                                         select xe;

                        if (lAutologin.Count() > 0)
                        {
                            XElement aLogin = lAutologin.FirstOrDefault();

                            if (aLogin != null)
                            {
                                AutoLoginData autologin = ConfigFile.GetAutoLoginData(filePath);

                                autologin.Login = (string)aLogin.Attribute("Login") ?? "";
                                autologin.Password = CryptographyProvider.Decrypt(
                                    (string)aLogin.Attribute("Password") ?? "");

                                ConfigFile.SetAutoLoginData(filePath, autologin);
                            }
                        }

                        #endregion // Odczytanie danych - AutoLogin

                        #region Odczytanie danych - Proxy

                        // Only UserName and the decrypted Password are carried over from the old
                        // proxy element, and other proxy settings keep the shipped values; Count()
                        // > 0 guarantees that aProxy is not null.
                        var lProxy = from xe in root.DescendantsAndSelf()
                                     where xe.Name.LocalName == "Proxy"
                                     select xe;

                        if (lProxy.Count() > 0)
                        {
                            XElement aProxy = lProxy.FirstOrDefault();
                            ProxyData proxyData = ConfigFile.GetProxyData(filePath);

                            proxyData.UserName = (string)aProxy.Attribute("UserName") ?? "";
                            proxyData.Password = CryptographyProvider.Decrypt((string)aProxy.Attribute("Password") ?? "");

                            ConfigFile.SetProxyData(filePath, proxyData);
                        }

                        #endregion // Odczytanie danych - Proxy

                        #region Odczytanie danych - Rejestracja

                        // From Register only Skin is kept, with Controller.DEFAULT_SKIN used when
                        // the old element has no Skin attribute; the rest of the registration data
                        // is whatever the fresh file holds.
                        var lRegister = from xe in root.DescendantsAndSelf()
                                        where xe.Name.LocalName == "Register"
                                        select xe;

                        if (lRegister.Count() > 0)
                        {
                            XElement aRegister = lRegister.FirstOrDefault();

                            if (aRegister != null)
                            {
                                RegistrationData reg = ConfigFile.GetRegistrationData(filePath);

                                reg.Skin = (string)aRegister.Attribute("Skin") ?? Controller.DEFAULT_SKIN;
                                ConfigFile.SetRegistrationData(filePath, reg);
                            }
                        }

                        #endregion // Odczytanie danych - Rejestracja
                    }
                }

                // Reached for a first-time local copy, or when a merge was asked for but no target
                // existed; the target is overwritten with the plain shipped file.
                if (withUserData) // nowy plik
                {
                    File.Copy(sourcePath, filePath, true);
                }
            }
        }

        #endregion // Methods

        //*******************************************************

        #region Properties

        private static string NetworkShareName = string.Empty;
		/// <summary>
		/// Both are cached for the life of the process, with string.Empty meaning not yet computed,
		/// so a lookup that yields an empty string is repeated on the next call.
		/// </summary>
		private static string HostName = string.Empty;

		public static bool ApplicationStartFromNetworkShare
		{
			get
			{
				string result = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

				try
				{
					ConfigFile.Log("Lokalizacja aplikacji: " + result);
				}
				catch
				{
				}

				if (NetworkShareName == string.Empty)
				{
					NetworkShareName = NetworkShare.PathToUnc(result);
				}

				try
				{
					ConfigFile.Log("Lokalizacja UNC aplikacji: " + NetworkShareName);
				}
				catch
				{
				}

				if (HostName == string.Empty)
				{
					HostName = Dns.GetHostName().ToUpper();
				}

				try
				{
					ConfigFile.Log("Nazwa komputera: " + HostName);
				}
				catch
				{
				}

				// If the UNC form starts with \\ and does not contain this machine's upper-cased
				// name, the result is true. For example, host PC1 with UNC form \\SERVER\APPS\APP
				// gives true. With \\PC1\APPS\APP the name is found, so the answer falls back to
				// whether the plain directory itself starts with \\. The name check is a substring
				// test.
				if (!string.IsNullOrEmpty(HostName) && !NetworkShareName.ToUpper().Contains(HostName) &&
					NetworkShareName.StartsWith(@"\\"))
				{
					return true;
				}
				else
				{
					return result.StartsWith(@"\\");
				}
			}
		}

        /// <summary>
        /// Two license formats are handled. A key recognised by ApxLicensing.IsKey is checked for
        /// validity and support expiry; anything else is parsed by ApxLicenseHelper, which also
        /// fills errMessage. In both cases a network-share start needs type StandardOrMoreUsers or
        /// Professional, and the warning is appended to errMessage rather than replacing it.
        /// </summary>
        public static bool ValidateAPXLicenseCode(bool useTimeServer, out string errMessage)
		{
			bool result = false;

			errMessage = string.Empty;

            try
            {
                string betaCode = ConfigFile.GetLicenseCode();

                if (ApxLicensing.IsKey(betaCode))
                {
                    result = ApxLicensing.IsValid(betaCode);

                    // Support is checked only once the key is valid; an expired support period
                    // returns false with a renewal message even for a valid key.
                    if (result && ConfigFile.GetSupport(useTimeServer) == APXSupport.Expired)
                    {
                        errMessage += "Twój klucz licencyjny, nie uprawnia Cię do uruchomienia tej wersji Edytora Aktów Prawnych XML.\r\n" +
                            "Spróbuj zainstalować starszą wersję edytora lub zakup odnowienie licencji. Formularz kontaktu dostępny jest pod adresem https://www.vendor.example/Contact";

                        return false;
                    }

                    if (ApplicationStartFromNetworkShare == true)
                    {
                        APXType type = ApxLicensing.GetVersion(betaCode);

                        if (type != APXType.StandardOrMoreUsers &&
                            type != APXType.Professional)
                        {
                            errMessage += "Uwaga! Korzystając z klucza do wersji Standard\r\npróbowano uruchomić aplikację z udziału sieciowego.";
                            return false;
                        }
                    }
                }
                else
                {
                    // A null license leaves result false and errMessage empty.
                    ApxLicense licence = ApxLicenseHelper.GetApxLicense(betaCode, useTimeServer);

                    if (licence != null)
                    {
                        result = ApxLicenseHelper.ValidateLicenseCode(licence, out errMessage);

                        if (ApplicationStartFromNetworkShare == true)
                        {
                            if (licence.Type != APXType.StandardOrMoreUsers &&
                                licence.Type != APXType.Professional)
                            {
                                errMessage += "Uwaga! Korzystając z klucza do wersji Standard\r\npróbowano uruchomić aplikację z udziału sieciowego.";
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and the method then returns result as it
                // was last assigned.
                ConfigFile.LogException(ex, "Błąd podczas sprawdzania poprawności klucza.");
            }

            return result;
        }

        #endregion // Properties
    }
}
