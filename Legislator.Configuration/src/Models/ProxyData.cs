using Solmeren.CommonClasses.Networking;
using System.Net;
using Elements = VELVENEX.Configuration.ConfigFileElements;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Proxy settings of the configuration file (element Proxy), read and written by
    /// VELVENEX.Configuration's ProxyData.
    /// </summary>
    public class ProxyData
    {
        private readonly ConfigFile configFile;

        public ProxyData(Elements.ProxyData data, ConfigFile configFile)
        {
            this.Data = data;
            this.configFile = configFile;
        }

        public Elements.ProxyData Data { get; private set; }

        public bool UseProxy { get { return Data.UseProxy; } set { Data.UseProxy = value; } }
        public bool CustomProxy { get { return Data.CustomProxy; } set { Data.CustomProxy = value; } }
        public string Address { get { return Data.Address; } set { Data.Address = value; } }
        public int Port { get { return Data.Port; } set { Data.Port = value; } }
        public ProxyCredentialsType CredentialsType { get { return Data.CredentialsType; } set { Data.CredentialsType = value; } }

        public ProxySettings GetProxySettings()
        {
            return Data.GetProxySettings();
        }

        /// <summary>
        /// The proxy as saved in this configuration's file; null means a direct connection.
        /// </summary>
        public IWebProxy GetProxy()
        {
            return Elements.ProxyData.GetProxy(configFile.FilePath);
        }
    }
}
