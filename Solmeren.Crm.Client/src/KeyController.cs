// Stand-in for the Solmeren CRM client's key server (licence blacklist check). There is no key
// server here: every key is refused, so no licence is ever confirmed by this client.
using Solmeren.Crm.Client.Common;
using System;

namespace Solmeren.Crm.Client
{
    public class KeyController : IDisposable
    {
        public const string REFUSED_MESSAGE = "Serwer kluczy licencyjnych nie potwierdził klucza.";

        public KeyController()
        {
        }

        /// <summary>
        /// Asks the key server whether the key is blacklisted; the answer is always a refusal.
        /// </summary>
        public LicenseValidationResponse CheckLicenseKey(string key)
        {
            return new LicenseValidationResponse()
            {
                IsLicenceOnBlackList = true,
                Message = REFUSED_MESSAGE
            };
        }

        public void Dispose()
        {
        }
    }
}
