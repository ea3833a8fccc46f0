using System;
using VELVENEX.ZipxSigner;

namespace VELVENEX.Editor.UI.Forms
{
    public partial class EditorForm
    {
        /// <summary>
        /// A full signature goes through the signer's API; initials (parafa) run the signer
        /// directly, because the API has no initials option.
        /// </summary>
        partial void SignZipx(string documentNumber, DateTime? documentDate, bool isInitials)
        {
            if (!isInitials)
            {
                SignZipxController.SignZipxAPI(this.FileName, false, true, true, documentNumber, documentDate);
                return;
            }

            using (var c = new SignZipxController(this.FileName, documentNumber, documentDate ?? DateTime.MinValue))
            {
                c.DontGeneratePdf = true;
                c.Execute(this.ConfigFileController.ConfigFile.Proxy.GetProxySettings(), this.ConfigFileController.ConfigFile.Administrative.GetSigningDataSettings(), false, true);
            }
        }

        partial void BlockZipx()
        {
            SignZipxController.BlockZipxAPI(this.FileName);
        }
    }
}
