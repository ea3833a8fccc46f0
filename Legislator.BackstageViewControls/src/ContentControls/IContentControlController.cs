using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// What every tab of the backstage view has: its content, made on first use, and a way to
    /// bring that content up to date before the tab is shown.
    /// </summary>
    public interface IContentControlController
    {
        Control ContentControl { get; }

        void RefreshContent();
    }
}
