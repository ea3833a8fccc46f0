using System;
using System.Net;

namespace Solmeren.Common
{
    /// <summary>
    /// WebClient whose requests give up after the given time (milliseconds) and go through the given proxy.
    /// </summary>
    public class WebDownload : WebClient
    {
        public int Timeout { get; set; }

        public WebDownload(int timeout, IWebProxy proxy)
        {
            Timeout = timeout;
            Proxy = proxy;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            if (request != null)
            {
                request.Timeout = Timeout;
            }
            return request;
        }
    }
}
