/*
 * Unpacks the bundled Chromium archives beside the running assembly and fills the embedded start
 * page with a color. Each archive is written to a temporary zip, extracted and deleted, and only
 * when its marker file is missing.
 */
using System.IO;
using System.Reflection;
using Ionic.Zip;

namespace VELVENEX.UI.ExternalResources
{
    public static class ResourcesController
    {
        public static void ExtractChromium()
        {
            string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // A present chrome.pak counts as the whole runtime being present.
            if (!File.Exists(Path.Combine(directory, "chrome.pak")))
            {
                string zip = Path.Combine(directory, "chromium.zip");
                File.WriteAllBytes(zip, Properties.Resources.Chrome);
                ArchiveHelper.ExtractArchive(zip, directory);
                // If extraction throws, this is skipped and the zip stays.
                File.Delete(zip);
            }
            if (!Directory.Exists(Path.Combine(directory, "locales")))
            {
                Directory.CreateDirectory(Path.Combine(directory, "locales"));
            }
            if (!File.Exists(Path.Combine(directory, "locales\\pl.pak")))
            {
                string zip = Path.Combine(directory, "locales.zip");
                File.WriteAllBytes(zip, Properties.Resources.locales);
                ArchiveHelper.ExtractArchive(zip, Path.Combine(directory, "locales"));
                File.Delete(zip);
            }
        }

        public static string GetStartPageHtml(string backgroundColor)
        {
            // Every "[COLOR]" occurrence gets backgroundColor exactly as passed.
            return Properties.Resources.StartPage.Replace("[COLOR]", backgroundColor);
        }
    }
}
