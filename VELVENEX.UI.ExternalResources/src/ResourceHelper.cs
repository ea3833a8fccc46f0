/*
 * Unpacks zip archives embedded as resources into the application folder or a per-user local app
 * data folder, creating the folders they need. Each extraction writes the zip to disk, extracts it
 * through ArchiveHelper, then deletes the zip. ExtractLegislatorBins also compares PE linker
 * timestamps from RetrieveLinkerTimestamp and copies the extracted executables over the installed
 * ones only when they are newer. It then writes a default config file if none exists. The class
 * also exposes an embedded icon and licence text.
 */
using Ionic.Zip;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace VELVENEX.UI.ExternalResources
{
    public static class ResourceHelper
    {
        /// <summary>
        /// Only ensures the Legislator, Templates and UserTemplates folders exist under local app
        /// data, creating each level in order; no files are written.
        /// </summary>
        public static void ExtractWordTemplates()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator");

            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            string templatesPath = Path.Combine(dir, "Templates");

            if (!Directory.Exists(templatesPath))
            {
                Directory.CreateDirectory(templatesPath);
            }

            string userTemplatesPath = Path.Combine(templatesPath, "UserTemplates");

            if (!Directory.Exists(userTemplatesPath))
            {
                Directory.CreateDirectory(userTemplatesPath);
            }
        }

        public static void ExtractSQLite()
        {
            string directory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            string sqlite64 = Path.Combine(directory, "x64\\SQLite.Interop.dll");

            // Only the x64 interop file is checked; if it exists the whole extraction is skipped,
            // otherwise the archive is unpacked into the entry assembly's folder.
            if (!sqlite64.FileExists())
            {
                string zipPath = Path.Combine(directory, "SQLite.zip");
                File.WriteAllBytes(zipPath, Properties.Resources.SQLite);
                ArchiveHelper.ExtractArchive(zipPath, directory);
                zipPath.FileDelete();
            }
        }

        public static void ExtractLegislatorBins(string globalDir = null)
        {
            string entryFilePath = Assembly.GetEntryAssembly().Location;
            string candidatePath = Path.GetDirectoryName(entryFilePath);

            try
            {
                string legislatorPath = Path.Combine(candidatePath, "Legislator.exe");
                // Read before extraction so the comparison uses the installed executable; a
                // missing file gives DateTime.MinValue, so any readable extracted timestamp then
                // counts as newer.
                DateTime mainTimestamp = RetrieveLinkerTimestamp(legislatorPath);
                string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator");
                string updateBin = Path.Combine(dir, "UpdaterBin");

                if (!updateBin.DirectoryExists())
                {
                    updateBin.DirectoryCreate();
                }

                string zipPath = Path.Combine(updateBin, "UpdaterBin.zip");

                // The archive is written and extracted on every call, whether or not an update is
                // applied afterwards.
                File.WriteAllBytes(zipPath, Properties.Resources.LegislatorBin);

                ArchiveHelper.ExtractArchive(zipPath, updateBin);

                File.Delete(zipPath);

                string legislatorUpdaterBinPath = Path.Combine(updateBin, "Legislator.exe");
                string copyistUpdaterBinPath = Path.Combine(updateBin, "Legislator.Updater.Copyist.exe");
                DateTime updaterTimestamp = RetrieveLinkerTimestamp(legislatorUpdaterBinPath);

                // Strictly newer only; equal timestamps leave the installed files untouched.
                if (updaterTimestamp > mainTimestamp)
                {
                    try
                    {
                        legislatorUpdaterBinPath.FileCopy(Path.Combine(candidatePath, "Legislator.exe"));
                        copyistUpdaterBinPath.FileCopy(Path.Combine(candidatePath, "Legislator.Updater.Copyist.exe"));

                        // globalDir gets the files only if it exists and differs from the
                        // application folder, compared case-insensitively through ToLower.
                        if (globalDir.DirectoryExists() && !globalDir.ToLower().Equals(candidatePath.ToLower()))
                        {
                            legislatorUpdaterBinPath.FileCopy(Path.Combine(globalDir, "Legislator.exe"));
                            copyistUpdaterBinPath.FileCopy(Path.Combine(globalDir, "Legislator.Updater.Copyist.exe"));
                        }
                    }
                    catch
                    {
                        // If either copy throws, the extracted copyist is started with the update
                        // folder and the application folder as quoted arguments, and this call
                        // blocks until it exits.
                        string fileName = copyistUpdaterBinPath;
                        Process p = new Process
                        {
                            StartInfo = new ProcessStartInfo(fileName, "\"" + updateBin + "\" \"" + candidatePath + "\"")
                            {
                                UseShellExecute = true,
                            },
                        };
                        p.Start();
                        p.WaitForExit();
                    }
                }
            }
            catch
            {
                // ignored
            }

            // Runs even when the update step failed, because that failure is swallowed by the
            // catch above.
            try
            {
                string configFile = Path.Combine(candidatePath, "Legislator.exe.config");

                // An existing config is never modified; only a missing one is created, with a
                // single appSettings entry holding the update file address.
                if (!File.Exists(configFile))
                {
                    XElement xElement = new XElement("configuration",
                        new XElement("appSettings",
                            new XElement("add",
                                new XAttribute("key", "UpdateFileUrl"),
                                new XAttribute("value", "http://updates.example/download/legislator/update2.xml"))));

                    xElement.Save(configFile);
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Always rewrites and extracts the archive, unlike ExtractSQLite; the returned path
        /// assumes WIZJADownloader.exe sits at the archive root.
        /// </summary>
        public static string ExtractWizjaDownloader()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator");

            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            string wizjaDownloader = Path.Combine(dir, "WizjaDownloader");

            if (!Directory.Exists(wizjaDownloader))
            {
                Directory.CreateDirectory(wizjaDownloader);
            }

            string zipPath = Path.Combine(wizjaDownloader, "WizjaDownloader.zip");

            File.WriteAllBytes(zipPath, Properties.Resources.WizjaDownloader);

            ArchiveHelper.ExtractArchive(zipPath, wizjaDownloader);

            File.Delete(zipPath);

            return Path.Combine(wizjaDownloader, "WIZJADownloader.exe");
        }

        public static Icon MagicIcon => Properties.Resources.LegislatorWordIcon;

        /// <summary>
        /// demo selects the demo licence text, otherwise the full licence.
        /// </summary>
        public static string GetLicense(bool demo) => demo ? Properties.Resources.LicenseDemo : Properties.Resources.License;

        private static DateTime RetrieveLinkerTimestamp(string filePath)
        {
            const int peHeaderOffset = 60;
            const int linkerTimestampOffset = 8;

            if (!File.Exists(filePath))
            {
                return DateTime.MinValue;
            }

            // Only the first 2048 bytes are read, so the PE header must lie within them; otherwise
            // ToInt32 below throws, which ExtractLegislatorBins catches.
            byte[] b = new byte[2048];
            Stream s = null;

            try
            {
                s = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                s?.Close();
            }

            // Offset 60 holds the position of the PE signature; the timestamp sits 8 bytes past
            // it, after the 4-byte signature, 2-byte machine and 2-byte section count. If bytes
            // 60–63 hold 128, the timestamp is read from bytes 136–139.
            int i = BitConverter.ToInt32(b, peHeaderOffset);
            int secondsSince1970 = BitConverter.ToInt32(b, i + linkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);

            // Seconds since the Unix epoch, so 86400 adds one day; only whole hours of the local
            // UTC offset are then added, so at UTC+2 midnight becomes 02:00.
            dt = dt.AddSeconds(secondsSince1970);
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);

            return dt;
        }
    }
}
