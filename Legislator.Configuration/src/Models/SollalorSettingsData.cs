using Elements = VELVENEX.Configuration.ConfigFileElements;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Settings of the SOLLALOR module (element SollalorSettings), read and written by
    /// VELVENEX.Configuration's SollalorSettingsData.
    /// </summary>
    public class SollalorSettingsData
    {
        public SollalorSettingsData(Elements.SollalorSettingsData data)
        {
            this.Data = data;
        }

        public Elements.SollalorSettingsData Data { get; private set; }

        public string SollalorLogin { get { return Data.SollalorLogin; } set { Data.SollalorLogin = value; } }

        /// <summary>
        /// Kept as given; the login form hands it over encrypted when the user asks to be remembered.
        /// </summary>
        public string SollalorPassword { get { return Data.SollalorPassword; } set { Data.SollalorPassword = value; } }

        public bool UseSollalorAutologin { get { return Data.UseSollalorAutologin; } set { Data.UseSollalorAutologin = value; } }
        public string SollalorServiceUrl { get { return Data.SollalorServiceUrl; } set { Data.SollalorServiceUrl = value; } }
        public string SollalorNavigateUrl { get { return Data.SollalorNavigateUrl; } set { Data.SollalorNavigateUrl = value; } }
        public bool UsePartTransferMode { get { return Data.UsePartTransferMode; } set { Data.UsePartTransferMode = value; } }
        public int InstitutionId { get { return Data.InstitutionId; } set { Data.InstitutionId = value; } }
    }
}
