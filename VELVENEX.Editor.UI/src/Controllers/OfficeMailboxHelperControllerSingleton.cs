/*
 * Runs the two downloads of the static OfficeMailboxHelper and keeps their exceptions from
 * reaching the caller.
 */
using System;
using Legislator.Forms.Controllers;
using VELVENEX.Editor.UI.Common;

namespace VELVENEX.Editor.UI
{
    /// <summary>
    /// Hands on to the static <see cref="OfficeMailboxHelper"/>, which reads the registration,
    /// auto-login and proxy data from the local configuration.
    /// </summary>
    public class OfficeMailboxHelperControllerSingleton : IOfficeMailboxHelperControllerSingleton
    {
        private readonly IMessageBoxControllerSingleton MessageBoxController;

        public OfficeMailboxHelperControllerSingleton(IMessageBoxControllerSingleton messageBoxController)
        {
            MessageBoxController = messageBoxController;
        }

        public void DownloadInstitution(bool silent)
        {
            Run(OfficeMailboxHelper.DownloadInstitution, silent);
        }

        public void DownloadLegislativeBodies(bool silent)
        {
            Run(OfficeMailboxHelper.DownloadLegislativeBodies, silent);
        }

        /// <summary>
        /// Every exception from download is caught here. With silent true it only goes to the log
        /// file through the message-box controller; otherwise it is shown to the user. Either way
        /// the call returns normally, so the caller cannot tell that it failed.
        /// </summary>
        private void Run(Action download, bool silent)
        {
            try
            {
                download();
            }
            catch (Exception ex)
            {
                if (silent)
                    MessageBoxController.LogFileController.LogException(ex);
                else
                    MessageBoxController.ShowException(ex);
            }
        }
    }
}
