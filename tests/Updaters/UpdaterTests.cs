/*
 * Runs both updater main forms end to end against a local server built by UpdaterRun, then
 * inspects the install folder. Each test gets a fresh random folder holding readme.txt with "old",
 * so overwritten files can be told apart from untouched ones. A download answered with an empty
 * 404 must leave the folder as it was.
 */
using System.IO;
using Xunit;

namespace Tests.Updaters
{
    /// <summary>
    /// The two updaters (VELVENEX.Update.UI, VELVENEX.Editor.Update.UI) run as the main program starts
    /// them, against a zip served on 127.0.0.1. Their paths carry backslashes: run with MONO_IOMAP=all.
    /// </summary>
    public class UpdaterTests
    {
        private static string NewInstallFolder()
        {
            // GetRandomFileName gives every test its own folder name under one common parent.
            string dir = Path.Combine(Path.GetTempPath(), "UpdaterTests", Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "readme.txt"), "old");
            return dir;
        }

        [Fact]
        public void UpdateUi_DownloadsAndUnpacksIntoGivenFolderSkippingThumbsDb()
        {
            string install = NewInstallFolder();
            // The archive holds a replacement file, a file in a subfolder and a Thumbs.db that
            // must not be extracted; the server is disposed once RunMain returns.
            using (var server = new UpdaterRun(UpdaterRun.Zip(("readme.txt", "new"), ("sub/lib.txt", "lib"), ("Thumbs.db", "x"))))
                UpdaterRun.RunMain(typeof(VELVENEX.Update.UI.MainForm), new[] { server.Url, install }, false);

            Assert.Equal("new", File.ReadAllText(Path.Combine(install, "readme.txt")));
            Assert.Equal("lib", File.ReadAllText(Path.Combine(install, "sub", "lib.txt")));
            Assert.False(File.Exists(Path.Combine(install, "Thumbs.db")));
        }

        [Fact]
        public void UpdateUi_FailedDownloadLeavesInstallFolderAsItWas()
        {
            string install = NewInstallFolder();
            // An empty body with status 404 makes the download fail.
            using (var server = new UpdaterRun(new byte[0], 404))
                UpdaterRun.RunMain(typeof(VELVENEX.Update.UI.MainForm), new[] { server.Url, install }, false);

            // Only the original readme may remain: nothing was added and nothing removed.
            Assert.Equal(new[] { Path.Combine(install, "readme.txt") }, Directory.GetFiles(install, "*", SearchOption.AllDirectories));
            Assert.Equal("old", File.ReadAllText(Path.Combine(install, "readme.txt")));
        }

        [Fact]
        public void EditorUpdateUi_DownloadsAndUnpacksIntoGivenFolderRemovingOldDevExpressLibraries()
        {
            string install = NewInstallFolder();
            // One DevExpress-prefixed DLL and one other DLL; only the first is expected to be
            // removed.
            File.WriteAllText(Path.Combine(install, "DevExpress.Old.dll"), "x");
            File.WriteAllText(Path.Combine(install, "Other.dll"), "x");
            // The main program passes the application folder first, then the url.
            using (var server = new UpdaterRun(UpdaterRun.Zip(("readme.txt", "new"), ("sub/lib.txt", "lib"))))
                UpdaterRun.RunMain(typeof(VELVENEX.Editor.Update.UI.MainForm), new[] { install, server.Url }, true);

            Assert.Equal("new", File.ReadAllText(Path.Combine(install, "readme.txt")));
            Assert.Equal("lib", File.ReadAllText(Path.Combine(install, "sub", "lib.txt")));
            Assert.False(File.Exists(Path.Combine(install, "DevExpress.Old.dll")));
            Assert.True(File.Exists(Path.Combine(install, "Other.dll")));
        }

        [Fact]
        public void EditorUpdateUi_FailedDownloadInstallsNothingAndEnds()
        {
            string install = NewInstallFolder();
            File.WriteAllText(Path.Combine(install, "DevExpress.Old.dll"), "x");
            // After a failed download the old DLL is expected to remain, so removal happens only
            // once the update has been fetched.
            using (var server = new UpdaterRun(new byte[0], 404))
                UpdaterRun.RunMain(typeof(VELVENEX.Editor.Update.UI.MainForm), new[] { install, server.Url }, true);

            Assert.Equal("old", File.ReadAllText(Path.Combine(install, "readme.txt")));
            Assert.True(File.Exists(Path.Combine(install, "DevExpress.Old.dll")));
        }
    }
}
