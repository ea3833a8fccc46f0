/*
 * Exercises the REST clients for chunked file upload, document publishing and attachment download
 * against LocalHttpServer instances. The asserts cover both what the clients send (paths,
 * multipart fields, JSON) and how they turn replies into results. Each test builds its own server,
 * points the shared HTTP client provider at it, and writes temporary files into a per-instance
 * folder that Dispose removes. The multipart helpers read the recorded raw bodies directly, so
 * they depend on form parts being delimited by CRLF.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.RestApi.FileTransfer;
using VELVENEX.Editor.Services.RestApi.FileUpload;
using VELVENEX.Editor.Services.RestApi.FileUpload.ModelAct;
using VELVENEX.Editor.Services.RestApi.FileUpload.Models;
using VELVENEX.Editor.Services.RestApi.Publish.ModelAct;
using Xunit;

namespace Tests.EditorServices
{
    /// <summary>
    /// VELVENEX.Editor.Services' REST clients (file upload, publishing, attachments) against a listener on 127.0.0.1.
    /// HttpClientProvider keeps one static client, so these run in one class, one after another,
    /// each pointing the client at its own listener.
    /// </summary>
    public class SollalorRestClientTests : IDisposable
    {
        /// <summary>
        /// xunit creates a new instance for each test, so every test gets its own folder and files
        /// never collide.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sollalor-" + Guid.NewGuid().ToString("N"));

        public SollalorRestClientTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static HttpClientProvider Client(LocalHttpServer server)
        {
            var provider = new HttpClientProvider(server.Address);
            // The provider's client is rebuilt with a null token so that it targets this server's
            // address.
            provider.CreateNewClientWithToken(null);
            return provider;
        }

        private string File(string name, int size)
        {
            var path = Path.Combine(dir, name);
            var bytes = new byte[size];
            // Seeding with the size makes a file's bytes the same on every run.
            new Random(size).NextBytes(bytes);
            System.IO.File.WriteAllBytes(path, bytes);
            return path;
        }

        private static string Field(LocalHttpServer.Request request, string name)
        {
            // Extracts a multipart field's value: after the name, any header lines are skipped up
            // to the blank line, then the text up to the next CRLF is captured; an absent field
            // gives an empty string.
            return Regex.Match(request.Text, "name=\"?" + name + "\"?\r\n(?:[^\r]+\r\n)*\r\n([^\r]*)\r\n").Groups[1].Value;
        }

        private static int FilePartLength(LocalHttpServer.Request request)
        {
            // ISO-8859-1 maps each byte to one char, so string indexes equal byte offsets in the
            // binary file part.
            var text = Encoding.GetEncoding("ISO-8859-1").GetString(request.Body);
            // The file data starts after the blank line that ends the headers of the part naming a
            // filename.
            var start = text.IndexOf("\r\n\r\n", text.IndexOf("filename=", StringComparison.Ordinal), StringComparison.Ordinal) + 4;
            // The data ends at the CRLF before the closing boundary, so the difference is the
            // part's length in bytes.
            return text.LastIndexOf("\r\n--", StringComparison.Ordinal) - start;
        }

        /// <summary>
        /// A successful part reply, as the upload client expects to read it.
        /// </summary>
        private static readonly Tuple<int, string> PartAccepted = Tuple.Create(200, "{\"IsSucces\":true}");

        [Fact]
        public void UploadSendsNumberedPartsThenAsksForTheMerge()
        {
            using (var server = new LocalHttpServer(r => r.Path.EndsWith("UploadComplete") ? Tuple.Create(200, "") : PartAccepted))
            {
                // 2621440 bytes is 2.5 MiB, which with 1048576-byte parts gives two full parts and
                // one of 524288, as asserted below; the spaces in the name come back as
                // underscores.
                var path = File("uchwala 12 2026.zipx", 2621440);
                var progress = new StringBuilder();
                var upload = new FileUploadSrvice(Client(server));
                upload.notifyProgress += t => progress.AppendLine(t);

                var status = upload.UploadDocumentFile(7, path);

                Assert.True(status.IsSucces);
                var parts = server.Requests.Where(r => r.Path == "/api/FileUpload/Upload/7").ToList();
                Assert.Equal(new[] { "1", "2", "3" }, parts.Select(p => Field(p, "flowChunkNumber")));
                Assert.Equal(new[] { 1048576, 1048576, 524288 }, parts.Select(FilePartLength));
                Assert.All(parts, p => Assert.Equal("uchwala_12_2026.zipx", Field(p, "flowFilename")));
                // Every part carries the same identifier, which ends in the cleaned file name, and
                // the merge request names that identifier.
                var identifier = Field(parts[0], "flowIdentifier");
                Assert.EndsWith("uchwala_12_2026.zipx", identifier);
                Assert.All(parts, p => Assert.Equal(identifier, Field(p, "flowIdentifier")));
                // The merge is only asked after all parts, so it is the last request recorded.
                var merge = server.Requests.Last();
                Assert.Equal("/api/FileUpload/UploadComplete", merge.Path);
                Assert.Contains("\"FileIdentifier\":\"" + identifier + "\"", merge.Text);
                Assert.Equal(7, status.UpladModel.InstitutionId);
                Assert.Contains("Wysyłanie części pliku, 3/3", progress.ToString());
            }
        }

        [Fact]
        public void PartRefusedIsTriedFourTimesAndNoMergeIsAsked()
        {
            using (var server = new LocalHttpServer(r => Tuple.Create(500, "")))
            {
                var status = new FileUploadSrvice(Client(server), false).UploadDocumentFile(7, File("a.zipx", 1000));

                Assert.False(status.IsSucces);
                // A 1000-byte file is one part, so four requests means that single part was sent
                // four times before the upload gave up.
                Assert.Equal(4, server.Requests.Count);
                Assert.DoesNotContain(server.Requests, r => r.Path.EndsWith("UploadComplete"));
            }
        }

        [Fact]
        public void FailedMergeGivesTheFixedMessage()
        {
            using (var server = new LocalHttpServer(r => r.Path.EndsWith("UploadComplete") ? Tuple.Create(500, "") : Tuple.Create(200, "{\"IsSucces\":true,\"Message\":\"ok\"}")))
            {
                // Parts succeed but the merge fails; the status message is the client's own text,
                // not the server's ok.
                var status = new FileUploadSrvice(Client(server), false).UploadDocumentFile(7, File("a.zipx", 1000));

                Assert.False(status.IsSucces);
                Assert.Equal("Błąd przy wysyłaniu załącznika do dokumentu", status.Message);
            }
        }

        [Fact]
        public void NoFileAndNoBytesSendsNothing()
        {
            using (var server = new LocalHttpServer(r => PartAccepted))
            {
                // The file does not exist, so the upload fails before any request is made.
                var status = new FileUploadSrvice(Client(server), false).UploadDocumentFile(7, Path.Combine(dir, "missing.zipx"));

                Assert.False(status.IsSucces);
                Assert.Empty(server.Requests);
            }
        }

        [Fact]
        public void PublishReadsTheTitleAndSavesTheDocumentWithItsFile()
        {
            // Routes by path: the title read, the document save, and 404 for anything else.
            using (var server = new LocalHttpServer(r =>
                r.Path == "/api/FileUpload/GetTitleFromDocument" ? Tuple.Create(200, "{\"Subject\":\"w sprawie budżetu\",\"Number\":\"XII/12/2026\",\"Date\":\"2026-03-01\"}")
                : r.Path == "/api/Documents/SaveNewDocument" ? Tuple.Create(200, "{\"DocumentId\":42}")
                : Tuple.Create(404, "")))
            {
                var publish = new PublishDocumentApiService(Client(server), null);
                var upload = new FileDataInBytesUploadModel { FileIdentifier = "0a1b-uchwala.zipx", FileName = "uchwala.zipx", InstitutionId = 7 };

                var title = publish.GetTitleFromDocument(upload);
                // The title read from the server is passed into the save, so its Number turns up
                // in the saved JSON.
                var id = publish.PublishDocumentMetric(title, upload);

                Assert.Equal("w sprawie budżetu", title.Subject);
                Assert.Equal(new DateTime(2026, 3, 1), title.Date);
                Assert.Equal(42, id);
                // The save is the last request; its JSON combines the upload model's institution
                // and identifier with the title fields.
                var saved = server.Requests.Last().Text;
                Assert.Contains("\"InstitutionId\":7", saved);
                Assert.Contains("\"FileIdentiefier\":\"0a1b-uchwala.zipx\"", saved);
                Assert.Contains("\"IsZipxAttachment\":true", saved);
                Assert.Contains("\"Number\":\"XII/12/2026\"", saved);
            }
        }

        [Fact]
        public void TitleNotReadThrowsTheServiceMessage()
        {
            // Every path answers 422, so the title read fails and must throw.
            using (var server = new LocalHttpServer(r => Tuple.Create(422, "")))
            {
                var publish = new PublishDocumentApiService(Client(server), null);

                var ex = Assert.Throws<Exception>(() => publish.GetTitleFromDocument(new FileDataInBytesUploadModel { FileName = "a.zipx" }));
                Assert.Contains("odczytać metadanych dokumentu", ex.Message);
            }
        }

        [Fact]
        public void DocumentExistsAsksForTheInstitution()
        {
            // Answers true only for paths ending in /7, so the result shows which institution id
            // went into the path.
            using (var server = new LocalHttpServer(r => Tuple.Create(200, r.Path.EndsWith("/7") ? "true" : "false")))
            {
                var publish = new PublishDocumentApiService(Client(server), null);
                var title = new LegalActTitleViewModel { Number = "1" };

                Assert.True(publish.IsDocumentExists(title, 7));
                Assert.False(publish.IsDocumentExists(title, 8));
                Assert.Equal("/api/Documents/DocumentAlreadyExists/8", server.Requests.Last().Path);
            }
        }

        [Fact]
        public void AttachmentInfoAndChunkGoThroughTheTokenAndAFailedChunkIsAnErrorResult()
        {
            var token = Guid.NewGuid();
            // Only the info path succeeds; the chunk request gets a 404.
            using (var server = new LocalHttpServer(r =>
                r.Path.Contains("/GetZipxInfo/") ? Tuple.Create(200, "{\"AttachmentId\":5,\"FileLength\":10,\"Name\":\"a.zipx\",\"LegalActId\":3}")
                : Tuple.Create(404, "")))
            {
                var attachments = new AttachmentsRestApiClient(Client(server), null, token);

                var info = attachments.GetZipxInfo(3);
                var chunk = attachments.GetFileChank(5, 0);

                // The token given to the client is part of the path, between the action name and
                // the act id.
                Assert.Equal("/Api/LegislatorFileTransfer/GetZipxInfo/" + token + "/3", server.Requests[0].Path);
                Assert.Equal(5, info.AttachmentId);
                Assert.Equal("a.zipx", info.Name);
                Assert.Equal(10, info.FileLength);
                // A failed chunk comes back as a result with Success false and a fixed message
                // rather than as an exception.
                Assert.False(chunk.Success);
                Assert.Equal("Nie uddało się pobrać częśći pliku", chunk.Message);
            }
        }
    }
}
