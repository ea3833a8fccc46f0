using System.Net;

namespace Solmeren.CommonClasses.Networking
{
    public static class ProxySettingsExtensions
    {
        /// <summary>
        /// Proxy handed to a web service client: null without a proxy (direct connection), the
        /// user's system proxy unless a custom one is set, else the custom address with the chosen
        /// credentials.
        /// </summary>
        public static IWebProxy GetProxy(this ProxySettings settings)
        {
            if (!settings.UseProxy)
                return null;
            if (!settings.UseCustomProxy)
                return WebRequest.GetSystemWebProxy();
            WebProxy proxy = new WebProxy(settings.Address, settings.Port);
            proxy.BypassProxyOnLocal = settings.BypassProxyOnLocal;
            if (settings.CredentialsType == ProxyCredentialsType.Current)
                proxy.UseDefaultCredentials = true;
            else if (settings.CredentialsType == ProxyCredentialsType.Custom)
                proxy.Credentials = new NetworkCredential(settings.UserName, settings.Password, settings.Domain);
            return proxy;
        }
    }
}
