/*
 * Checks two resource helpers. The start page must have every [COLOR] placeholder replaced with
 * the given colour. Extracting the Word templates again must leave the user's own files in the
 * templates folder untouched.
 */
using System;
using System.IO;
using VELVENEX.UI.ExternalResources;
using Xunit;

namespace Tests.SystemPart
{
    public class ExternalResourcesTests
    {
        [Fact]
        public void StartPageTakesTheSkinColourForEveryPlaceholder()
        {
            string page = ResourcesController.GetStartPageHtml("#EAEAEA");
            Assert.Contains("background-color:#EAEAEA", page);
            Assert.DoesNotContain("[COLOR]", page);
        }

        [Fact]
        public void WordTemplateFoldersAreMadeOnceAndKept()
        {
            string userTemplates = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator", "Templates", "UserTemplates");
            // The first call makes sure the folder exists before the marker file is written into
            // it.
            ResourceHelper.ExtractWordTemplates();
            string marker = Path.Combine(userTemplates, "velvenex-test-" + Guid.NewGuid().ToString("N") + ".dotx");
            File.WriteAllText(marker, "szablon");
            try
            {
                // The second extraction runs over an existing folder and must not remove what the
                // user put there.
                ResourceHelper.ExtractWordTemplates();
                Assert.True(File.Exists(marker));
            }
            finally
            {
                File.Delete(marker);
            }
        }
    }
}
