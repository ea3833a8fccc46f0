using System;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using Legislator.BackstageViewControls.ContentControls;
using Legislator.Security.Network.Controllers;
using Legislator.Security.Network.Models;
using Xunit;

namespace Tests.LegislatorBackstageViewControls
{
    /// <summary>
    /// The users tab as the backstage view fills it (content first, then refreshed), over a seat
    /// file made as the main program's start-up check makes it.
    /// </summary>
    public class NetworkUsersTabTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".lic");

        public void Dispose()
        {
            if (File.Exists(path)) File.Delete(path);
        }

        /// <summary>
        /// The seat file of the network installation at a given place.
        /// </summary>
        private class SeatFileAt : ILicFileControllerSingleton
        {
            private readonly string path;

            public SeatFileAt(string path)
            {
                this.path = path;
            }

            public bool WasRunningFromNetworkShare()
            {
                return true;
            }

            public LicFile GetLicFile()
            {
                return new LicFile(path);
            }
        }

        [Fact]
        public void UsersTabListsTheComputersInTheSeatFile()
        {
            var seats = new LicFile(path);
            seats.SetMaximum(2);
            seats.AddComputer();
            var tab = new NetworkUsersContentControlController(new SeatFileAt(path));

            var content = tab.ContentControl;
            tab.RefreshContent();

            var list = content.Controls.Find("lbl", true).OfType<LabelControl>().Single();
            Assert.Equal("<b>Z licencji korzystają następujące komputery</b>:\r\n - " + Environment.MachineName + " " + Environment.UserName, list.Text);
        }
    }
}
