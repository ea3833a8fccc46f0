/*
 * Shows message boxes through VelvenexMessageBox and passes each call's DialogResult back to the
 * caller. It also opens ZIPX files and turns a missing file or a failed open into null, an
 * exception or a shown error, as the caller asks.
 */
using DevExpress.XtraEditors;
using Legislator.Configuration.Controllers;
using Solmeren.Zipx;
using System;
using System.IO;
using System.Windows.Forms;

namespace Legislator.Forms.Controllers
{
    /// <summary>
    /// Hands on to VelvenexMessageBox, which hides the wait form while a message is up and writes
    /// errors to the program's log.
    /// </summary>
    public class MessageBoxControllerSingleton : IMessageBoxControllerSingleton
    {
        public MessageBoxControllerSingleton(ILogFileControllerSingleton logFileController)
        {
            this.LogFileController = logFileController;
        }

        public ILogFileControllerSingleton LogFileController { get; private set; }

        public DialogResult ShowException(Exception ex, string message = null)
        {
            return VelvenexMessageBox.ShowException(ex, message);
        }

        public DialogResult ShowWarning(string message)
        {
            return VelvenexMessageBox.ShowWarning(message);
        }

        public DialogResult ShowWarningQuestion(string message)
        {
            return VelvenexMessageBox.ShowWarningQuestion(message);
        }

        public DialogResult ShowQuestion(string message)
        {
            return VelvenexMessageBox.ShowQuestion(message);
        }

        public DialogResult ShowInformation(string message)
        {
            return VelvenexMessageBox.ShowInformation(message);
        }

        /// <summary>
        /// A missing file gives null, or a FileNotFoundException when throwIfMissing is set. An
        /// open failure is rethrown unless showException is set. In that case the error is shown
        /// with the file path and null is returned, so null can mean either outcome.
        /// </summary>
        public IZipxFileController OpenZipx(string filePath, bool validate, bool showException = false, bool throwIfMissing = false)
        {
            if (!filePath.FileExists())
            {
                if (throwIfMissing)
                    throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!", filePath);

                return null;
            }

            try
            {
                return (IZipxFileController)ZipxController.Open(filePath, validate);
            }
            catch (Exception ex)
            {
                if (!showException)
                    throw;

                ShowException(ex, "Nie można otworzyć pliku '" + filePath + "'!\r\n" + ex.Message);
            }

            return null;
        }
    }
}
