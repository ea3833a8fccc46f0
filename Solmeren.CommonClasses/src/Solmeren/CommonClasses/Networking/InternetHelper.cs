/*
 * Checks internet connectivity on Windows through the WinINet InternetGetConnectedState call,
 * optionally confirmed by a real HTTP request. GetState returns only the raw connection flags.
 * IsConnected trusts the system's answer alone once one request to a fixed public site has
 * succeeded, and remembers that success in a static flag for the rest of the process.
 */
using System.Runtime.InteropServices;
using System.Net;
using System.Threading;

namespace Solmeren.CommonClasses.Networking
{
    /// <summary>
    /// Funkcje związane ze sprawdzaniem połączenia internetowego
    /// </summary>
    public static class InternetHelper
    {
        /// <summary>
        /// Flaga ustawiana po pierwszym udanym połączeniu - kolejne wywołania nie sprawdzają już dostępu do witryny
        /// </summary>
        private static bool ForceIsConnected = false;
        /// <summary>
        /// Fills lpdwFlags with the connection flags and returns whether the system reports a
        /// connection; dwReserved is passed as 0.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto)]
        static extern bool InternetGetConnectedState(ref InternetConnectionState lpdwFlags, int dwReserved);
        /// <summary>
        /// Zwraca stan połączenia internetowego zgłaszany przez system
        /// </summary>
        /// <returns>Flagi stanu połączenia</returns>
        public static InternetConnectionState GetState()
        {
           InternetConnectionState status = InternetConnectionState.NONE;
           // The boolean result is discarded; callers get only the flags.
           InternetGetConnectedState(ref status, 0);
           return status;
        }

        /// <summary>
        /// Sprawdza czy system zgłasza połączenie, a następnie (tylko do pierwszego sukcesu) czy dostępna jest witryna
        /// </summary>
        public static bool IsConnected(IWebProxy proxy)
        {
            InternetConnectionState status = InternetConnectionState.NONE;
            bool result = InternetGetConnectedState(ref status, 0);
            // A system report of no connection returns false without any request. After one
            // successful request, later calls return the system's answer alone.
            if(result && !ForceIsConnected)
            {
                try
                {
                    var request = WebRequest.Create("http://google.com");
                    request.Proxy = proxy;
                    // Gives up after 5000 ms, using whatever proxy the caller supplied.
                    request.Timeout = 5000;
                    using (request.GetResponse())
                    {
                        result = true;
                        ForceIsConnected = true;
                    }
                }
                catch
                {
                    // Any failure, such as a timeout or a proxy error, gives false and leaves the
                    // static flag unset, so the next call tries the request again.
                    result = false;
                }
            }

            return result;
        }

    }
}
