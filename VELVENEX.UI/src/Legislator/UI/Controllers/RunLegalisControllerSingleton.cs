using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.WindowsForms.ControlLibrary.Controls;
using Legislator.Configuration.Controllers;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// Legalis inside the editor: a window of the main program with Solmeren.System's Legalis browser, as the
    /// editor settings ask (ShowLegalisInsideEditor); a link is otherwise opened in the system's
    /// browser when OpenLegalisInDefaultBrowser is set. False when neither runs, so the caller falls
    /// back to the web address.
    /// </summary>
    public class RunLegalisControllerSingleton : IRunLegalisControllerSingleton
    {
        private XtraForm legalisForm;

        public IConfigFileControllerSingleton ConfigFileController { get; }

        public ILogFileControllerSingleton LogFileController { get; }

        public RunLegalisControllerSingleton(ILogFileControllerSingleton logFileController)
        {
            LogFileController = logFileController;
            ConfigFileController = logFileController.ConfigFileController;
        }

        public bool RunLegalis(string url = null, bool withDocument = false)
        {
            var editorSettings = ConfigFileController.ConfigFile.EditorSettings;

            if (editorSettings.Data.ShowLegalisInsideEditor && !editorSettings.OpenLegalisInDefaultBrowser && url == null)
            {
                if (legalisForm == null || legalisForm.IsDisposed)
                {
                    legalisForm = new XtraForm { Text = "Legalis", MdiParent = new object().MainForm<Form>() };
                    legalisForm.Controls.Add(new LegalisBrowserControl { Dock = DockStyle.Fill });
                }
                legalisForm.Show();
                legalisForm.Activate();
                return true;
            }

            if (url != null && editorSettings.OpenLegalisInDefaultBrowser)
            {
                Process.Start(url);
                return true;
            }

            return false;
        }
    }
}
