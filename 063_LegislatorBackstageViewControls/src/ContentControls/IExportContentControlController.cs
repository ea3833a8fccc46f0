namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// The export tab of the active document.
    /// </summary>
    public interface IExportContentControlController : IContentControlController
    {
        /// <summary>
        /// Brings the part of the tab with that name into view.
        /// </summary>
        void SelectTab(string tabName);
    }
}
