using System.Windows.Forms;

namespace Legislator.Configuration.Controllers
{
    /// <summary>
    /// The program's main window, holding the documents as its MDI children.
    /// </summary>
    public interface IRibbonMainForm
    {
        Form ActiveMdiChild { get; }

        Form[] MdiChildren { get; }

        void SuspendLayout();

        void ResumeLayout();

        /// <summary>
        /// What is open in the main window: the given file, or the active document when none is given.
        /// </summary>
        IOpenedFile GetOpenFileResult(string filePath = null);

        /// <summary>
        /// The main window gives way to Word while it edits the document under the given path.
        /// </summary>
        void MinimizeOnWordOpen(string path);

        void RefreshRecentlyUsedList(string filePath = null, bool refresh = true);

        void HideBackstageView(bool showStatusBar = true);

        /// <summary>
        /// Opens the options of the backstage view, on the given tab when one is named.
        /// </summary>
        void ShowOptionsTab(string tabName = null);
    }
}
