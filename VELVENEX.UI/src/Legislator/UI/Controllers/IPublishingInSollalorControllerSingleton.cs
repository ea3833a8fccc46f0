/*
 * Declares the contract for publishing a zipx file in Sollalor and for showing the Sollalor main
 * form under a ribbon main form. It also exposes the config and login-validator controllers and a
 * busy flag.
 */
using System.Windows.Forms;

using Solmeren.Core.UI.Views;

using Legislator.Configuration.Controllers;

using VELVENEX.Editor.Sollalor.Validators;

namespace Legislator.UI.Controllers
{
    public interface IPublishingInSollalorControllerSingleton : ILegislatorUIControllerBase
    {
        IConfigFileControllerSingleton ConfigFileController { get; }

        ISollalorLoginValidatorControllerSingleton SollalorLoginValidatorController { get; }

        bool IsBusy { get; }

        /// <summary>
        /// When modal is omitted it defaults to false.
        /// </summary>
        void PublishInSollalor(string zipxFilePath, IRibbonMainForm mdiParent, bool modal = false);

        Form ShowSollalorMainForm(IRibbonMainForm mdiParent, bool modal = false);
    }
}
