using System;
using Legislator.DependencyInjection;
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Editor.Plugins.Managment;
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
                if (SignZipxController.SignZipxAPI(this.FileName, false, true, true, documentNumber, documentDate))
                    this.ProcessPluginsEvents(x => x.DocumentWasSign(this.FileName));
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
            if (SignZipxController.BlockZipxAPI(this.FileName))
                this.ProcessPluginsEvents(x => x.DocumentWasLocked(this.FileName));
        }

        /// <summary>
        /// Tells the plug-ins of the lock or signature as the main program tells them of a file
        /// about to open: a plug-in switched off in its behaviour is skipped, a failing one reported.
        /// </summary>
        private void ProcessPluginsEvents(Action<IPluginLegislatorEvents> raise)
        {
            foreach (var item in DependencyInjectionController.Instance.GetInstance<IPluginManagerControllerSingleton>().GetPluginsImplementEvents())
            {
                try
                {
                    if (item.Behavior.IsNull() || item.Behavior.UsePlugin)
                        raise(item.Events);
                }
                catch (Exception e)
                {
                    this.MessageBoxController.ShowException(e);
                }
            }
        }
    }
}
