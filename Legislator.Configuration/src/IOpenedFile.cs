using System.Windows.Forms;

namespace Legislator
{
    /// <summary>
    /// What the main window reports after opening a document.
    /// </summary>
    public interface IOpenedFile
    {
        /// <summary>
        /// The document was placed in the main window.
        /// </summary>
        bool Succeed { get; set; }

        string FilePath { get; set; }

        /// <summary>
        /// The document's window in the main window.
        /// </summary>
        Form EditorForm { get; set; }

        bool IsMagicFile { get; set; }
    }
}
