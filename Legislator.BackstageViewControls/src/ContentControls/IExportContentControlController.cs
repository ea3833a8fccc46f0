using System;
using Legislator.BackstageViewControls.Models;

namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// The export tab of the active document.
    /// </summary>
    public interface IExportContentControlController : IContentControlController
    {
        /// <summary>
        /// Raised with the format of the export tile clicked.
        /// </summary>
        event EventHandler<ExportFormatEventArgs> ExportItemClick;

        /// <summary>
        /// Brings the part of the tab with that name into view.
        /// </summary>
        void SelectTab(string tabName);
    }
}
