namespace Solmeren.CommonClasses.Networking
{
    /// <summary>
    /// Proxy server settings handed to the web service clients, filled from the configuration
    /// file's Proxy element (ProxyData).
    /// </summary>
    public class ProxySettings
    {
        public bool UseProxy { get; set; }

        public bool UseCustomProxy { get; set; }

        public string Address { get; set; }

        public int Port { get; set; }

        public bool BypassProxyOnLocal { get; set; }

        public ProxyCredentialsType CredentialsType { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string Domain { get; set; }
    }
}
