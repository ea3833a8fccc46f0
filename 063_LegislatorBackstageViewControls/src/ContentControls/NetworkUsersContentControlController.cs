using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Legislator.Security.Network.Controllers;

namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// The list of the former NetworkUsersControl, read from the seat file of the network
    /// installation.
    /// </summary>
    public class NetworkUsersContentControlController : INetworkUsersContentControlController
    {
        private BackstageContentControl contentControl;
        private LabelControl usersLabel;

        public ILicFileControllerSingleton LicFileController { get; }

        public NetworkUsersContentControlController(ILicFileControllerSingleton licFileController)
        {
            LicFileController = licFileController;
        }

        public Control ContentControl
        {
            get
            {
                if (contentControl == null)
                {
                    contentControl = new BackstageContentControl() { Name = "networkUsersContentControl" };
                    contentControl.AddHeader("Użytkownicy wersji sieciowej");
                    usersLabel = new LabelControl() { Name = "usersLabel", AllowHtmlString = true, AutoSizeMode = LabelAutoSizeMode.Vertical, Width = 2 * BackstageContentControl.TILE_WIDTH, Padding = new Padding(10, 5, 5, 0) };
                    usersLabel.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
                    contentControl.AddTiles().Controls.Add(usersLabel);
                    RefreshContent();
                }
                return contentControl;
            }
        }

        /// <summary>
        /// Never throws: a missing seat file or any error reading it is shown in red in the list.
        /// </summary>
        public void RefreshContent()
        {
            if (usersLabel == null)
                return;
            try
            {
                var lic = LicFileController.GetLicFile();
                if (lic == null)
                    throw new Exception("Nie znaleziono pliku licencji VELVENEX.UI.LIC w katalogu aplikacji!");
                string text = string.Empty;
                if (lic.Users != null && lic.Users.Count() > 0)
                {
                    text = "<b>Z licencji korzystają następujące komputery</b>:";
                    foreach (var user in lic.Users)
                    {
                        text += "\r\n - " + user.ComputerName;
                        if (!string.IsNullOrEmpty(user.UserName))
                            text += " " + user.UserName;
                    }
                }
                usersLabel.Text = text;
            }
            catch (Exception ex)
            {
                usersLabel.Text = "<color=red>Nie udało się pobrać informacji o licencjach</color>.\r\n" + ex.Message;
            }
            usersLabel.Parent.Height = usersLabel.Height + 12;
        }
    }
}
