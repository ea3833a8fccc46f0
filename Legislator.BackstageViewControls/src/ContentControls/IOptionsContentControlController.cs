using System;
using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// The options tab, its own tabs named commonOptionsTabItem, activationOptionsTabItem and
    /// digitalSignatureOptionsTabItem.
    /// </summary>
    public interface IOptionsContentControlController : IContentControlController
    {
        IConfigFileControllerSingleton ConfigFileController { get; }

        /// <summary>
        /// The editor setting DisableRemovingOrphansAndWidows was changed in the configuration.
        /// </summary>
        event EventHandler DisableRemovingOrphansAndWidowsChanged;

        /// <summary>
        /// The signatures of the institution are to be shown for editing.
        /// </summary>
        event EventHandler ShowSignaturesForm;

        /// <summary>
        /// Shows the options tab of that name, the first one when none is named.
        /// </summary>
        void SelectTab(string tabName);
    }
}
