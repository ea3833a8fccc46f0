using System;
using System.Diagnostics;
using Solmeren.CommonClasses;
using Legislator.Configuration.Controllers;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// Starts a message to the maker's office in the user's mail program, naming the program, its
    /// version and the log file to attach.
    /// </summary>
    public class SendNotificationController : ISendNotificationController
    {
        public const string ADDRESS = "biuro@company.example";

        public ILogFileControllerSingleton LogFileController { get; }

        public SendNotificationController(ILogFileControllerSingleton logFileController)
        {
            LogFileController = logFileController;
        }

        public void SendNotification()
        {
            var info = new AssemblyInformation();
            string subject = Uri.EscapeDataString(info.Product + " " + info.Version);
            string body = Uri.EscapeDataString("Plik logu: " + LogFileController.FilePath);
            try
            {
                Process.Start("mailto:" + ADDRESS + "?subject=" + subject + "&body=" + body);
            }
            catch (Exception ex)
            {
                LogFileController.LogException(ex);
            }
        }
    }
}
