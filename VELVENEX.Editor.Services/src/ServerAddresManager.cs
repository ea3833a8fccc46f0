/*
 * Decides the service addresses once Initalize is called, taking the URL from the application
 * config file, else from the ServiceAddress app setting, else a built-in default, and making it
 * end with a slash. That URL is kept as the WCF address, a copy cut after its last /ws/ segment
 * becomes the REST address, and Destination is then chosen by comparing the WCF address with each
 * Destination value's description.
 */
using System;
using System.ComponentModel;
using CommonShared.Extensions;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System.Configuration;
using VELVENEX.Editor.Services.Enumerations;

namespace VELVENEX.Editor.Services
{
    public class ServerAddresManager : IServerAddresManager
    {
        private String _addressWcf;
        private String _addressRest;
        private ILogFileControllerSingleton LogFileController;
        private IConfigFileControllerSingleton ConfigFileController;

        public bool UseRestApi
        {
            get { return _addressRest.IsNotNullOrEmpty(); }
        }

        public Destination Destination
        {
            get;
            private set;
        }

        public string AddressWcf
        {
            get { return this._addressWcf; }
        }

        public string AddressRestApi
        {
            get { return this._addressRest.TrimEnd('/'); }
        }

        private void SetDestination()
        {
            // An address containing localhost gives DevelopmentLocal, but a description match
            // found in the loop overrides it; with neither, Destination keeps its earlier value.
            foreach (Destination val in Enum.GetValues(typeof(Destination)))
            {
                if (this._addressWcf.Contains("localhost"))
                    Destination = Destination.DevelopmentLocal;

                if (val.GetDescription().ToLower() == _addressWcf.Remove("http://", "/ws", "/").ToLower()) // jako strin wstaw http://localhost:85/ws/
                {
                    Destination = val;
                    break;
                }
            }           
        }

        public ServerAddresManager()
        {
            // Outside run time, such as in a designer, both controllers stay null, so Initalize's
            // first lookup ends in its empty catch.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                LogFileController = DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>(); // e.g. NodeEditor
                ConfigFileController = LogFileController.ConfigFileController;
            }
        }

        public void Initalize()
        {
            String url = "";
            try
            {
                var adresFromConfig = ConfigFileController.ConfigFile.SollalorSettings.SollalorServiceUrl;
                if (adresFromConfig.IsNotNullOrEmpty())
                    url = appendAddressSlash(adresFromConfig);
            }
            catch
            {
            }

            try
            {
                if (url.IsNullOrEmpty())
                {
                    String systemConfigAdres = ConfigurationManager.AppSettings["ServiceAddress"]; // W przypadku braaku wprowadzenia z Config File bierzemy z pliku pod VisualStudio
                    if (systemConfigAdres.IsNotNullOrEmpty())
                    {
                        url = appendAddressSlash(systemConfigAdres);
                    }
                }
            }
            catch (Exception e)
            {
                LogFileController.Log(e.Message);
            }

            if (url.IsNullOrEmpty())
            {
                url = "https://local-law.example/ws/";
            }
            
            // Both addresses are set before SetDestination, which reads _addressWcf.
            _addressRest = RemoveWsPostfix(url);
            _addressWcf = url; // pasuje do WCF 
            SetDestination();
        }

        private string RemoveWsPostfix(string address)
        {
            if (string.IsNullOrEmpty(address))
                return string.Empty;

            // Only the REST address gets this http-to-https switch; the WCF address keeps the
            // original scheme.
            if (address.Contains("local-law"))
                address = address.Replace("http://", "https://");

            var nextInUrlIndex = address.LastIndexOf("/ws/");
            // A match at index 0 or no match (-1) returns the address unchanged; otherwise the cut
            // keeps the slash before ws.
            if (nextInUrlIndex > 0)
            {
                return address.Substring(0, nextInUrlIndex +1);
            }
            return address;
        }

        private string appendAddressSlash(String address)
        {
            if (!address.EndsWith("/"))
                address += "/";
            return address;
        }

    }
}
