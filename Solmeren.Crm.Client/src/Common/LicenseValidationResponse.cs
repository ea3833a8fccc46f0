// Stand-in for the Solmeren CRM client: the key server's answer to a licence key check.
namespace Solmeren.Crm.Client.Common
{
    public class LicenseValidationResponse
    {
        public bool IsLicenceOnBlackList { get; set; }

        public string Message { get; set; }
    }
}
