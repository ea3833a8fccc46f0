/*
 * Each test gets a new mailbox sandbox, disposed afterwards, and works through its Runner. The
 * Runner builds a request from act archives, sends its package, downloads it back by issue id and
 * lists sent requests. Sent packages are checked byte for byte against what comes back. A large
 * package is sent in 16 KiB parts with one progress entry per part. Sends that fail are returned
 * as string results rather than thrown. A start runner reads the sandbox's data folder and joins
 * the first client.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Tests.OfficeMailbox
{
    /// <summary>
    /// Building a request from acts, sending its package and listing what was sent, through Solmeren.OfficeMailbox's
    /// request and package classes and Solmeren.OfficeMailbox.Services' client against the office-mailbox stand-in.
    /// </summary>
    public class OfficeMailboxJobTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance per test, so every test has its own sandbox and
        /// directory.
        /// </summary>
        private readonly MailboxSandbox sandbox = new MailboxSandbox();

        public void Dispose()
        {
            sandbox.Dispose();
        }

        [Fact]
        public void RequestBuiltFromZipxAndZipIsSentAndComesBackAsSent()
        {
            var sent = sandbox.Runner.BuildAndSend(sandbox.Dir, new[] { sandbox.NewZipx(), sandbox.NewZip(10) });

            Assert.True(sent.Success, sent.Message);
            byte[] back = sandbox.Runner.Download(sent.IssueId, Path.Combine(sandbox.Dir, "back.zip"));
            // The download must match the local package byte for byte, showing nothing was changed
            // in transit.
            Assert.Equal(File.ReadAllBytes(sent.Package), back);
        }

        [Fact]
        public void SentRequestIsListedWithTheMarksOfItsActs()
        {
            var sent = sandbox.Runner.BuildAndSend(sandbox.Dir, new[] { sandbox.NewZipx(), sandbox.NewZip(10) });

            Assert.Equal(new[]
            {
                "UPE/" + DateTime.Now.Year + "/" + sent.IssueId + " Sent",
                "  uchwala XII/45/2024 2024-03-05 w sprawie budżetu na rok 2024 / Rada Gminy Testowo UCHWALA_XII452024_1_uchwala.zipx",
                "  zarzadzenie 12/2024 2024-04-01 w sprawie regulaminu / Wójt Gminy Testowo ZARZADZENIE_122024_1_zarzadzenie.zip"
            }, sandbox.Runner.ListSent());
        }

        [Fact]
        public void LargePackageGoesInPartsReportingTheBytesSent()
        {
            var sent = sandbox.Runner.BuildAndSend(sandbox.Dir, new[] { sandbox.NewZip(40000) });

            Assert.True(sent.Success, sent.Message);
            long size = new FileInfo(sent.Package).Length;
            // Ceiling division into 16 KiB parts: a 40000-byte package gives (40000 + 16383) /
            // 16384 = 3 parts.
            int parts = (int)((size + 16 * 1024 - 1) / (16 * 1024));
            Assert.True(parts > 1);
            // Progress is cumulative and capped at the size: for 40000 bytes it is "16384/40000",
            // "32768/40000", "40000/40000".
            Assert.Equal(Enumerable.Range(1, parts).Select(p => Math.Min(p * 16 * 1024, size) + "/" + size), sent.Progress);
            Assert.Equal(File.ReadAllBytes(sent.Package), sandbox.Runner.Download(sent.IssueId, Path.Combine(sandbox.Dir, "back.zip")));
        }

        [Fact]
        public void FailedSendsComeBackAsErrorResults()
        {
            var sent = sandbox.Runner.BuildAndSend(sandbox.Dir, new[] { sandbox.NewZipx() });

            // A second send to an issue that already has its package returns "False" and the
            // server message instead of throwing.
            string[] again = sandbox.Runner.Send(sent.IssueId, sent.Package);
            Assert.Equal("False", again[0]);
            Assert.Equal("Server was unable to process request. ---> Do sprawy " + sent.IssueId + " nie można wysłać paczki.", again[1]);

            // A package path that does not exist is also reported as a "False" result whose
            // message names the file.
            string[] missing = sandbox.Runner.Send(sent.IssueId, Path.Combine(sandbox.Dir, "brak.zip"));
            Assert.Equal("False", missing[0]);
            Assert.Contains("brak.zip", missing[1]);
        }

        [Fact]
        public void AStartWritesTheInstitutionWithItsUpeIdAndBothLegislativeBodies()
        {
            string path = Path.Combine(sandbox.Dir, "data", "mailbox.xml");
            var mailbox = XElement.Load(path);
            // The two bodies are added to the first institution in the saved file before the start
            // runner reads it.
            mailbox.Elements("institution").First().Add(
                new XElement("body", new XAttribute("id", 1), new XAttribute("nominative", "Rada Gminy Testowo"), new XAttribute("genitive", "Rady Gminy Testowo")),
                new XElement("body", new XAttribute("id", 2), new XAttribute("nominative", "Wójt Gminy Testowo"), new XAttribute("genitive", "Wójta Gminy Testowo")));
            mailbox.Save(path);

            // After the institution line, each body is listed as its nominative and genitive names
            // joined by " / ".
            Assert.Equal(new[] { "Urząd Gminy Testowo 1 1", "Rada Gminy Testowo / Rady Gminy Testowo", "Wójt Gminy Testowo / Wójta Gminy Testowo" },
                sandbox.NewStartRunner().DownloadAtStart(sandbox.Dir));
        }

        [Fact]
        public void TheWizardsJoinAsTheFirstClientOpensItsSession()
        {
            Assert.Equal("joined", sandbox.NewStartRunner().JoinFirst());
        }

        [Fact]
        public void WrongPasswordOpensNoSession()
        {
            // JoinWith returns "joined" on success and the server's error text when the password
            // is refused.
            Assert.Equal("joined", sandbox.Runner.JoinWith("demo"));
            Assert.Equal("Server was unable to process request. ---> Nieprawidłowa nazwa użytkownika lub hasło.", sandbox.Runner.JoinWith("zle"));
        }
    }
}
