/*
 * Drives the CefSharp-based WebBrowserControl in two ways: a real page load run on Ui.Run's STA
 * thread with messages pumped until the load completes, and direct calls to its OnBeforeBrowse and
 * OnLoadError handlers with a stub request. The Collection attribute puts these tests in one xUnit
 * collection with the other dialog tests, so xUnit never runs them in parallel with each other.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CefSharp;
using Solmeren.CommonClasses;
using Xunit;

namespace Tests.SystemPart
{
    [Collection("WinForms dialogs")]
    public class BrowserTests
    {
        /// <summary>
        /// Minimal IRequest that carries only a URL, which is all these tests feed to
        /// OnBeforeBrowse.
        /// </summary>
        private class Request : IRequest
        {
            public Request(string url) { Url = url; }
            public string Url { get; private set; }
        }

        [Fact]
        public void BrowserPaneLoadsALocalPageAndReportsItDone()
        {
            // A GUID in the name gives every run its own page file, so runs never read each
            // other's page.
            string file = Path.Combine(Path.GetTempPath(), "velvenex-browser-" + Guid.NewGuid().ToString("N") + ".html");
            File.WriteAllText(file, "<html><head><title>Uchwała nr 1</title></head><body><p>Treść</p></body></html>");
            try
            {
                // before starts non-null so that Assert.Null proves Url was actually read and was
                // null before navigating.
                Uri before = new Uri("http://none"), completed = null;
                // No dialog opens here, so the answer does nothing; Ui.Run supplies the STA thread
                // with a message loop that the control needs.
                string title = Ui.Run(() =>
                {
                    var browser = new WebBrowserControl { ToolbarVisible = false };
                    browser.DocumentCompleted += (s, e) => completed = e.Entity.Url;
                    before = browser.Url;
                    browser.Navigate(new Uri(file).AbsoluteUri);
                    // The load finishes asynchronously; pumping stops as soon as DocumentCompleted
                    // has stored an address, or after 30 s at most.
                    Ui.Pump(30000, () => completed != null);
                    return browser.Title;
                }, form => { });

                Assert.Null(before);
                Assert.Equal(new Uri(file), completed);
                // The title must come back exactly, including its non-ASCII letter.
                Assert.Equal("Uchwała nr 1", title);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ALinkHandlerCanKeepTheBrowserWhereItIs()
        {
            bool cancelled = Ui.Run(() =>
            {
                var browser = new WebBrowserControl();
                // The handler cancels only for one host; OnBeforeBrowse is expected to return true
                // for the cancelled link and false for the one it lets through.
                browser.LinkCliked += (s, e) => e.Entity.Cancel = e.Entity.Url.Host == "isap.sejm.gov.pl";
                bool kept = browser.OnBeforeBrowse(null, new Request("http://isap.sejm.gov.pl/akt"), NavigationType.LinkClicked, false);
                bool followed = browser.OnBeforeBrowse(null, new Request("http://127.0.0.1/akt"), NavigationType.LinkClicked, false);
                return kept && !followed;
            }, form => { });

            Assert.True(cancelled);
        }

        [Fact]
        public void FilesAreDownloadedInsteadOfShownExceptXmlWhenAsked()
        {
            var browser = new WebBrowserControl { DontDownloadFiles = true };
            // With DontDownloadFiles set, true is the expected answer for a file taken away from
            // the browser; the .xml address gets it until ViewXmlFiles is set.
            Assert.True(browser.OnBeforeBrowse(null, new Request("http://127.0.0.1/akt.xml"), NavigationType.Other, false));
            browser.ViewXmlFiles = true;
            Assert.False(browser.OnBeforeBrowse(null, new Request("http://127.0.0.1/akt.xml"), NavigationType.Other, false));
            Assert.True(browser.OnBeforeBrowse(null, new Request("http://127.0.0.1/akt.pdf"), NavigationType.Other, false));
            // The extension in the query string does not count, so this address is left to the
            // browser.
            Assert.False(browser.OnBeforeBrowse(null, new Request("http://127.0.0.1/get?id=1&pdf=akt.pdf"), NavigationType.Other, false));
        }

        [Fact]
        public void ADownloadGoesOnWhenTheServerCannotNameTheFile()
        {
            var browser = new WebBrowserControl { AlwaysDownloadFilesContains = new[] { "pobierz" } };
            // Loopback port 1 is where the test expects no server to answer with a file name, yet
            // the address containing "pobierz" must still be taken for download.
            Assert.True(browser.OnBeforeBrowse(null, new Request("http://127.0.0.1:1/pobierz"), NavigationType.Other, false));
        }

        [Fact]
        public void LoadErrorPageNamesTheHostTheAddressAndTheError()
        {
            var browser = new WebBrowserControl();
            string text = string.Empty;
            // The error code -102 is expected in the text without its sign, as "102
            // (ERR_CONNECTION_REFUSED)", alongside the host and the full address.
            browser.OnLoadError(null, "http://127.0.0.1:1/akt", -102, ref text);
            Assert.Contains("127.0.0.1", text);
            Assert.Contains("http://127.0.0.1:1/akt", text);
            Assert.Contains("102 (ERR_CONNECTION_REFUSED)", text);

            string untouched = "x";
            // Error code 0 must leave the passed text exactly as it was.
            browser.OnLoadError(null, "http://127.0.0.1/", 0, ref untouched);
            Assert.Equal("x", untouched);
        }
    }
}
