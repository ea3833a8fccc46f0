/*
 * Runs the blog reader's BlogController against a BlogServer on a free loopback port. The server
 * serves posts, templates and a template file from a temp folder. The constructor writes that
 * data, starts the server and sets the reader's service address setting to the server's
 * BlogImporter.asmx. Dispose stops the server and deletes the folder. Because xUnit builds a new
 * instance for each test, every test gets its own server and data.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using BlogService;
using VELVENEX.BlogEngine;
using Xunit;

namespace Tests.SystemPart
{
    /// <summary>
    /// The blog reader against the blog service stand-in on 127.0.0.1, reached through the
    /// setting the reader's web service client reads.
    /// </summary>
    public class BlogTests : IDisposable
    {
        private const string Setting = "VELVENEX_BlogEngine_VelvenexBlog_BlogImporter";
        private readonly string data = Path.Combine(Path.GetTempPath(), "velvenex-blog-" + Guid.NewGuid().ToString("N"));
        private readonly BlogServer server;

        public BlogTests()
        {
            Directory.CreateDirectory(data);
            // 350 characters, more than the 200 at which the short description is cut.
            string longText = new string('x', 350);
            new XElement("posts",
                Post("1", BlogController.CATEGORY_EDITOR, "2024-01-02T10:00:00", "Starszy", "<p>Tekst <b>pierwszy</b></p>"),
                Post("2", BlogController.CATEGORY_EDITOR, "2024-03-02T10:00:00", "Nowszy", longText),
                Post("3", BlogController.CATEGORY_EDITOR, "2024-02-02T10:00:00", "Zepsuty", "<p>niedomknięty"),
                Post("4", BlogController.CATEGORY_IMPORTANT, "2024-02-15T10:00:00", "Ważny", "Uwaga")).Save(Path.Combine(data, "posts.xml"));
            new XElement("templates",
                new XElement("template", new XAttribute("name", "Uchwała"), new XAttribute("category", "Rada"), new XAttribute("file", "u.xml"), new XAttribute("description", "Uchwała rady gminy"))).Save(Path.Combine(data, "templates.xml"));
            File.WriteAllText(Path.Combine(data, "u.xml"), "<akt typ=\"uchwala\" />");

            // Port 0 lets the system pick a free port; the probe is stopped at once so the server
            // can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new BlogServer("http://127.0.0.1:" + port + "/", data);
            server.Start();
            // The settings object is shared by the whole process, so every test's constructor
            // writes the address again; the last test blanks it.
            VELVENEX.BlogEngine.Properties.Settings.Default[Setting] = "http://127.0.0.1:" + port + "/BlogImporter.asmx";
        }

        private static XElement Post(string id, string category, string modified, string title, string content)
        {
            return new XElement("post", new XAttribute("id", id), new XAttribute("category", category), new XAttribute("modified", modified),
                new XElement("title", title), new XElement("content", content));
        }

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(data, true);
        }

        [Fact]
        public void ReaderShowsTheEditorPostsNewestFirstWithAShortText()
        {
            Post[] posts = BlogController.GetPosts((IWebProxy)null);

            // Only editor posts come back, newest modified first (March, then February, then
            // January), and the important post is left out.
            Assert.Equal(new[] { "Nowszy", "Zepsuty", "Starszy" }, posts.Select(p => p.Title));
            Assert.All(posts, p => Assert.Equal("Edytor", p.TypeText));
            // Tags are stripped from the short text, so "<p>Tekst <b>pierwszy</b></p>" gives
            // "Tekst pierwszy", while Content is wrapped in a styled div.
            Assert.Equal("Tekst pierwszy", posts[2].ShortDescription);
            Assert.StartsWith("<div style=", posts[2].Content);
        }

        [Fact]
        public void ShortTextIsCutAt200AndLeftEmptyForBrokenMarkup()
        {
            Post[] posts = BlogController.GetPosts((IWebProxy)null);

            // The first post is the 350-character one, cut to its first 200 characters plus "...".
            Assert.Equal(new string('x', 200) + "...", posts[0].ShortDescription);
            // posts[1] is the post with unclosed markup.
            Assert.Equal(string.Empty, posts[1].ShortDescription);
        }

        [Fact]
        public void ImportantPostsAreTheirOwnCategory()
        {
            Post important = BlogController.GetImportant(null).Single();
            Assert.Equal("Ważny", important.Title);
            Assert.Equal(PostType.Important, important.Type);
        }

        [Fact]
        public void TemplatesAndTheirDataComeFromTheService()
        {
            TemplateMetadata template = BlogController.GetTemplates(null).Single();
            Assert.Equal("u.xml", template.FileName);
            // The template file comes back as parsed XML; a file the service does not have gives
            // null rather than throwing.
            Assert.Equal("uchwala", (string)BlogController.GetTemplateData(template.FileName, null).Attribute("typ"));
            Assert.Null(BlogController.GetTemplateData("brak.xml", null));
        }

        [Fact]
        public void TemplatesAreFoundByCategoryAndEverySearchWord()
        {
            var templates = new[]
            {
                new TemplateMetadata { Name = "Uchwała", Category = "Rada", Description = "budżet gminy" },
                new TemplateMetadata { Name = "Zarządzenie", Category = "Wójt", Description = "budżet" },
                new TemplateMetadata { Name = "Uchwała budżetowa", Category = "Rada", Description = "roczna" },
            };

            // Categories are distinct and keep their order, so two Rada templates and one Wójt
            // give Rada, Wójt.
            Assert.Equal(new[] { "Rada", "Wójt" }, BlogController.GetCategories(templates));
            Assert.Equal(2, BlogController.GetTemplatesByCategory(templates, "Rada", null).Count());
            // The search text is trimmed, matched without regard to case, and every word must
            // appear in the name or description. Only the first Rada template holds both "gminy"
            // and "uchwała"; the third lacks "gminy".
            Assert.Equal("Uchwała", BlogController.GetTemplatesByCategory(templates, "Rada", "  GMINY  uchwała ").Single().Name);
            // The category filter applies first, and the only Wójt template does not contain
            // "gminy".
            Assert.Empty(BlogController.GetTemplatesByCategory(templates, "Wójt", "gminy"));
        }

        [Fact]
        public void WithoutTheServiceAddressTheReaderCannotRead()
        {
            VELVENEX.BlogEngine.Properties.Settings.Default[Setting] = string.Empty;
            // With a blank address the client cannot reach the service, and any exception type is
            // accepted.
            Assert.ThrowsAny<Exception>(() => BlogController.GetPosts((IWebProxy)null));
        }
    }
}
