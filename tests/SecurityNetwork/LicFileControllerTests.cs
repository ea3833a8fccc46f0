/*
 * Checks the network seat file the way the program's start-up check reads it. Each test instance
 * gets its own temp .lic path, which Dispose removes if a test created the file. One test shows
 * that a local start finds no seat file. The other fills the only seat from this computer, shows
 * that a second LicFile on the same path sees the seat taken, and shows that RemoveComputer frees
 * it.
 */
using System;
using System.IO;
using System.Linq;
using Legislator.Configuration.Controllers;
using Legislator.Security.Network.Controllers;
using Legislator.Security.Network.Models;
using Xunit;

namespace Tests.LegislatorSecurityNetwork
{
    /// <summary>
    /// The network seat file as the main program's start-up check uses it.
    /// </summary>
    public class LicFileControllerTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".lic");

        public void Dispose()
        {
            if (File.Exists(path)) File.Delete(path);
        }

        [Fact]
        public void LocalStartWithoutSeatFileHasNoSeatFile()
        {
            var controller = new LicFileControllerSingleton(new ConfigFileControllerSingleton());

            // Run from a local disk, the start counts as not from a network share, and GetLicFile
            // returns null.
            Assert.False(controller.WasRunningFromNetworkShare());
            Assert.Null(controller.GetLicFile());
        }

        [Fact]
        public void SecondComputerIsRefusedWhenTheOnlySeatIsTaken()
        {
            var licFile = new LicFile(path);
            // With one seat and no entries yet, this computer is not listed and Check passes.
            licFile.SetMaximum(1);
            Assert.False(licFile.ComputerExists());
            Assert.True(licFile.Check());
            // Without arguments, AddComputer records this machine, as the Users entry below shows.
            licFile.AddComputer();

            // what the start-up check sees on the next start from another computer
            var next = new LicFile(path);
            // A new LicFile reads the saved entry; with a maximum of 1 and that seat used, Check
            // fails even though the entry is this same machine.
            next.SetMaximum(1);
            Assert.True(next.ComputerExists());
            Assert.False(next.Check());
            Assert.Equal(Environment.MachineName, next.Users.Single().ComputerName);

            next.RemoveComputer();
            // A fresh LicFile passes Check without SetMaximum, so the maximum of 1 is read back
            // from the file and the freed seat is free again.
            Assert.True(new LicFile(path).Check());
        }
    }
}
