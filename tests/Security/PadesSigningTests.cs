/*
 * Signs a one-page PDF twice with SigningFormController.SignPades and checks each result with the
 * external pdfsig tool, which must be on the path. After the first signing, pdfsig must report the
 * test certificate's signer and a valid signature. After the second, it must list a field named
 * Signature2, with both signatures still reported valid. The temporary PDF is deleted whether or
 * not the asserts pass.
 */
using System;
using System.Diagnostics;
using System.IO;
using PdfSharp.Pdf;
using SBX509;
using Solmeren.Security.Forms;
using Solmeren.Security.SBXML.Signing;
using Xunit;

namespace Tests.Security
{
    public class PadesSigningTests
    {
        [Fact]
        public void SignPadesSignsThePdfWithTheSettingsCertificateAndASecondSignatureLeavesTheFirstValid()
        {
            string pdf = Path.Combine(Path.GetTempPath(), "pades-test-" + Guid.NewGuid().ToString("N") + ".pdf");
            try
            {
                using (var document = new PdfDocument())
                {
                    // A blank page is enough content to sign.
                    document.AddPage();
                    document.Save(pdf);
                }
                var settings = new SignSettings { Certificate = new TElX509Certificate(TestCertificate.Load()) };

                // The signing times are fixed and a day apart, so the two signatures differ only
                // by their time.
                Assert.True(SigningFormController.SignPades(pdf, settings, new DateTime(2024, 5, 6, 10, 0, 0), false));
                string output = Pdfsig(pdf);
                Assert.Contains("Signer Certificate Common Name: Jan Testowy", output);
                Assert.Contains("Signature is Valid", output);

                Assert.True(SigningFormController.SignPades(pdf, settings, new DateTime(2024, 5, 7, 10, 0, 0), false));
                output = Pdfsig(pdf);
                Assert.Contains("Signature #2:\n  - Signature Field Name: Signature2", output);
                // Splitting on the phrase gives one more piece than there are matches, so
                // subtracting one counts the valid signatures; 2 means the second signature left
                // the first intact.
                Assert.Equal(2, output.Split(new[] { "Signature is Valid" }, StringSplitOptions.None).Length - 1);
            }
            finally
            {
                File.Delete(pdf);
            }
        }

        private static string Pdfsig(string pdf)
        {
            // The path is quoted so a temp folder with spaces stays one argument, and UTF-8 output
            // keeps non-ASCII names comparable.
            var pdfsig = Process.Start(new ProcessStartInfo("pdfsig", "\"" + pdf + "\"") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 });
            // All output is read before WaitForExit, so a full output pipe cannot stall the child
            // while the test waits for it.
            string output = pdfsig.StandardOutput.ReadToEnd();
            pdfsig.WaitForExit();
            return output;
        }
    }
}
