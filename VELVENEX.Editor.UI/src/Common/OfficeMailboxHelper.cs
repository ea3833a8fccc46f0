using System.Linq;
using System.Xml.Linq;
using Solmeren.CommonClasses.Networking;
using Solmeren.OfficeMailbox.Services;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using InstitutionData = VELVENEX.Configuration.ConfigFileElements.InstitutionData;
using LegislativeBodyData = VELVENEX.Configuration.ConfigFileElements.LegislativeBodyData;

namespace VELVENEX.Editor.UI.Common
{
    /// <summary>
    /// Klasa zawierająca metody pomagające w pracy z usługą OfficeMailbox
    /// </summary>
    public static class OfficeMailboxHelper
    {
        #region Static methods

        #region DownloadInstitution

        /// <summary>
        /// Pobiera dane instytucji z eOffice
        /// </summary>
        public static void DownloadInstitution()
        {
            DownloadInstitution(ConfigFile.GetRegistrationData(), ConfigFile.GetAutoLoginData(), ConfigFile.GetProxyData());
        }

        /// <summary>
        /// Pobiera dane instytucji z eOffice
        /// </summary>
        /// <param name="registrationData">Dane identyfikacyjne bazy</param>
        /// <param name="autoLoginData">Dane do autozalogowania</param>
        /// <param name="proxyData">Dane serwera proxy</param>
        public static void DownloadInstitution(RegistrationData registrationData, AutoLoginData autoLoginData, ProxyData proxyData)
        {
            var authData = new ServiceAuthorizationData(registrationData.DbName, autoLoginData.Login, autoLoginData.EncryptedPassword);
            var proxySettings = new ProxySettings
            {
                Address = proxyData.Address,
                BypassProxyOnLocal = proxyData.BypassProxyOnLocal,
                CredentialsType = proxyData.CredentialsType,
                Domain = proxyData.Domain,
                Password = proxyData.Password,
                Port = proxyData.Port,
                UseCustomProxy = proxyData.CustomProxy,
                UseProxy = proxyData.UseProxy,
                UserName = proxyData.UserName
            };
            var service = new OfficeMailboxServiceProxy(proxySettings, authData);

            // The sender of the session is the institution the database is registered to; it
            // replaces the stored institution as the main one.
            var institution = service.GetSender();

            ConfigFile.RemoveInstitutionData();
            ConfigFile.SetInstitutionData(new InstitutionData
            {
                InstitutionId = institution.Id,
                InstitutionName = institution.Name,
                TaxId = institution.NIP,
                Regon = institution.REGON,
                IsMain = true
            });

            // Its id in the office mailbox is the institution's UpeId, by which the Sollalor sign-in knows it.
            var root = XElement.Load(ConfigFile.DEFAULT_FILE_PATH);
            var element = root.Descendants(InstitutionData.NAME).First(x => (string)x.Attribute("ID") == institution.Id.ToString());
            ConfigFile.AddConfigurationElementAttribute(element, "UpeId", institution.Id);
            root.Save(ConfigFile.DEFAULT_FILE_PATH);
        }

        #endregion

        #region DownloadLegislativeBodies

        /// <summary>
        /// Pobiera organy prawodawcze z eOffice
        /// </summary>
        public static void DownloadLegislativeBodies()
        {
            // Uses the registration, auto-login and proxy data stored in the local configuration.
            DownloadLegislativeBodies(ConfigFile.GetRegistrationData(), ConfigFile.GetAutoLoginData(), ConfigFile.GetProxyData());
        }

        /// <summary>
        /// Pobiera organy prawodawcze z eOffice
        /// </summary>
        /// <param name="registrationData">Dane identyfikacyjne bazy</param>
        /// <param name="autoLoginData">Dane do autozalogowania</param>
        /// <param name="proxyData">Dane serwera proxy</param>
        public static void DownloadLegislativeBodies(RegistrationData registrationData, AutoLoginData autoLoginData, ProxyData proxyData)
        {
            var authData = new ServiceAuthorizationData(registrationData.DbName, autoLoginData.Login, autoLoginData.EncryptedPassword);
            var proxySettings = new ProxySettings
            {
                Address = proxyData.Address,
                BypassProxyOnLocal = proxyData.BypassProxyOnLocal,
                CredentialsType = proxyData.CredentialsType,
                Domain = proxyData.Domain,
                Password = proxyData.Password,
                Port = proxyData.Port,
                UseCustomProxy = proxyData.CustomProxy,
                UseProxy = proxyData.UseProxy,
                UserName = proxyData.UserName
            };
            var service = new OfficeMailboxServiceProxy(proxySettings, authData);

            // Existing bodies are removed before the download, so a failing service call leaves
            // the list empty or partly filled.
            ConfigFile.RemoveLegislativeBodyData();

            foreach (var body in service.GetLegislativeBodies())
            {
                // Every downloaded body is marked as our own; the first name form becomes the
                // nominative and the second the genitive.
                ConfigFile.SetLegislativeBodyData(new LegislativeBodyData
                {
                    NameNominative =  body.NameForm1,
                    NameGenitive = body.NameForm2,
                    IsBelongToUs = true
                });
            }
        }

        #endregion

        #endregion
    }
}
