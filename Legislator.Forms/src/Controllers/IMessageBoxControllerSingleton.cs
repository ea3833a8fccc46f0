using Legislator.Configuration.Controllers;
using Solmeren.Zipx;
using System;
using System.Windows.Forms;

namespace Legislator.Forms.Controllers
{
    /// <summary>
    /// The program's messages to the user.
    /// </summary>
    public interface IMessageBoxControllerSingleton
    {
        ILogFileControllerSingleton LogFileController { get; }

        /// <summary>
        /// Logs the error and shows the message, the error's own when none is given.
        /// </summary>
        DialogResult ShowException(Exception ex, string message = null);

        DialogResult ShowWarning(string message);

        DialogResult ShowWarningQuestion(string message);

        DialogResult ShowQuestion(string message);

        DialogResult ShowInformation(string message);

        /// <summary>
        /// Opens a legal act package. A missing file gives null, or FileNotFoundException when
        /// throwIfMissing is set; an error while opening (or validating, when asked) is shown and
        /// gives null when showException is set, else it is thrown.
        /// </summary>
        IZipxFileController OpenZipx(string filePath, bool validate, bool showException = false, bool throwIfMissing = false);
    }
}
