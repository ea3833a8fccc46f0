using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;

namespace Solmeren.CommonClasses.Networking
{
    /// <summary>
    /// Current time from a network time server (SNTP, RFC 4330), used where the local clock must
    /// not be trusted. The server is named by the application setting NtpServer.
    /// </summary>
    public static class NTPClientHelper
    {
        private const int PORT = 123;
        private const int TIMEOUT = 3000;

        /// <summary>
        /// Local time given by the time server; throws when no server is set or it does not answer.
        /// </summary>
        public static DateTime Get()
        {
            byte[] data = new byte[48];
            // LI = 0, version 3, mode 3 (client)
            data[0] = 0x1B;
            using (UdpClient client = new UdpClient())
            {
                client.Client.ReceiveTimeout = TIMEOUT;
                client.Client.SendTimeout = TIMEOUT;
                client.Connect(ConfigurationManager.AppSettings["NtpServer"], PORT);
                client.Send(data, data.Length);
                IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                data = client.Receive(ref remote);
            }
            if (data.Length < 48)
                throw new Exception("Niepoprawna odpowiedź serwera czasu.");
            // Transmit timestamp: seconds and fraction since 1900-01-01 UTC, big-endian, at byte 40.
            ulong seconds = ((ulong)data[40] << 24) | ((ulong)data[41] << 16) | ((ulong)data[42] << 8) | data[43];
            ulong fraction = ((ulong)data[44] << 24) | ((ulong)data[45] << 16) | ((ulong)data[46] << 8) | data[47];
            double milliseconds = seconds * 1000d + fraction * 1000d / 0x100000000L;
            return new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(milliseconds).ToLocalTime();
        }
    }
}
