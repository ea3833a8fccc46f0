/*
 * Tests PDF merging. MakePdf writes one-line PDFs with Aspose.Words into a fresh temp folder. The
 * tests check the merged page count, that merged parts are deleted, that a single input is copied
 * and kept, and that an empty list throws.
 */
using System;
using System.IO;
using Aspose.Words;
using PdfSharp.Pdf.IO;
using VELVENEX.Export.Controllers;
using Xunit;

namespace Tests.Export
{
    public class MergePdfFilesToOneControllerTests
    {
        private static string MakePdf(string dir, string text)
        {
            var doc = new Document();
            new DocumentBuilder(doc).Writeln(text);
            var path = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".pdf");
            doc.Save(path, SaveFormat.Pdf);
            return path;
        }

        private static string NewDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "Tests.Export", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void MergesThePartsIntoOnePdfAndDeletesTheParts()
        {
            var dir = NewDir();
            var first = MakePdf(dir, "Art. 1. Pierwsza strona.");
            var second = MakePdf(dir, "Art. 2. Druga strona.");
            var outPath = Path.Combine(dir, "merged.pdf");

            // The method is expected to return the output path it was given.
            using (var controller = new MergePdfFilesToOneController())
                Assert.Equal(outPath, controller.MergePdfFilesToOne(outPath, new[] { first, second }));

            using (var merged = PdfReader.Open(outPath, PdfDocumentOpenMode.Import))
                Assert.Equal(2, merged.PageCount);
            // After a successful merge the source parts must no longer exist.
            Assert.False(File.Exists(first));
            Assert.False(File.Exists(second));
        }

        [Fact]
        public void OneFileIsCopiedAndKept_NoFilesIsRejected()
        {
            var dir = NewDir();
            var only = MakePdf(dir, "Art. 1.");
            var outPath = Path.Combine(dir, "single.pdf");
            var controller = new MergePdfFilesToOneController();

            controller.MergePdfFilesToOne(outPath, new[] { only });

            // With a single input the output must be a byte-identical copy, and unlike a real
            // merge the input file is kept.
            Assert.True(File.Exists(only));
            Assert.Equal(File.ReadAllBytes(only), File.ReadAllBytes(outPath));
            // An empty list must throw a plain Exception whose message contains the Polish phrase
            // for no files.
            var ex = Assert.Throws<Exception>(() => controller.MergePdfFilesToOne(outPath, new string[0]));
            Assert.Contains("żadnych plików", ex.Message);
        }
    }
}
