/*
 * Exercises XAdES signing and verification of an XML legal act from start to finish. Each test
 * signs the act in place, then verifies it, often after changing the act, its attachment, or its
 * number and date. Every test gets a fresh temp folder holding the act and the file its link
 * element names; Dispose deletes that folder. Settings builds a BES signature from the shared test
 * certificate with a fixed time, role, city and country, and tests change flags on it before
 * signing.
 */
using System;
using System.IO;
using System.Linq;
using SBX509;
using Solmeren.Security.Forms;
using Solmeren.Security.Forms.SignatureInfos;
using Solmeren.Security.SBXML.Signing;
using Solmeren.Security.SBXML.Verification;
using Xunit;

namespace Tests.Security
{
    public class SigningTests : IDisposable
    {
        /// <summary>
        /// The empty numer and data attributes on metryka are what ChangeDateAndNumber fills later.
        /// The link's cel names the attachment file that the constructor writes beside the act.
        /// </summary>
        private const string Act =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
            "<akt xmlns=\"http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02\">\n" +
            "  <metryka numer=\"\" data=\"\"><organ>Rada Gminy Testowej</organ></metryka>\n" +
            "  <tytul>Uchwała w sprawie testu podpisu</tytul>\n" +
            "  <tresc>\n" +
            "    <paragraf>§ 1. Uchwała wchodzi w życie z dniem podjęcia.</paragraf>\n" +
            "    <link typ=\"zalacznik\" cel=\"zalacznik1.txt\">Załącznik nr 1</link>\n" +
            "  </tresc>\n" +
            "</akt>\n";

        private readonly string dir;
        private readonly string actPath;

        /// <summary>
        /// xUnit builds a new instance for every test, so no test sees files another test signed or
        /// changed.
        /// </summary>
        public SigningTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "security-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            actPath = Path.Combine(dir, "akt.xml");
            File.WriteAllText(actPath, Act);
            File.WriteAllText(Path.Combine(dir, "zalacznik1.txt"), "Treść załącznika");
        }

        public void Dispose()
        {
            // The delete is recursive, so .xades files and signed copies made by tests go too.
            Directory.Delete(dir, true);
        }

        private SignSettings Settings()
        {
            // A fixed signing time keeps the signed content the same from run to run.
            return new SignSettings(new DateTime(2024, 5, 6, 10, 0, 0))
            {
                FileName = actPath,
                Certificate = new TElX509Certificate(TestCertificate.Load()),
                XAdESType = XadesType.BES,
                SignerRole = "Wójt",
                City = "Testowo",
                CountryName = "PL",
            };
        }

        private void Sign(SignSettings settings)
        {
            // Source and destination are the same path, so the act is signed in place and later
            // verified from that path.
            SigningFormController.Sign(new SigningWorkEventArgs { SourceFilePath = actPath, DestFilePath = actPath, Settings = settings });
        }

        private void Replace(string path, string oldText, string newText)
        {
            // Asserting the old text first makes sure the edit really changes the file, so a later
            // invalid result comes from the edit and not from a no-op.
            string text = File.ReadAllText(path);
            Assert.Contains(oldText, text);
            File.WriteAllText(path, text.Replace(oldText, newText));
        }

        [Fact]
        public void SignedActVerifies()
        {
            Sign(Settings());

            var result = VerificationController.Verify(actPath);

            Assert.Equal(VerifyResult.vrOk, result.Result);
            Assert.Single(result.Signatures);
            // Every reference must be OK, not just the overall result.
            Assert.All(result.Signatures[0].References, r => Assert.Equal(VerifyResult.vrOk, r.Result));
        }

        [Fact]
        public void TamperedActFailsVerification()
        {
            Sign(Settings());
            Replace(actPath, "z dniem podjęcia", "po upływie 14 dni");

            var result = VerificationController.Verify(actPath);

            Assert.Equal(VerifyResult.vrInvalid, result.Result);
            // The content reference is found by its fixed description, and a change in the body
            // text makes that reference invalid.
            var content = result.Signatures[0].References.Single(r => r.ReferenceDescription == "Referencja do treści aktu prawnego");
            Assert.Equal(VerifyResult.vrInvalid, content.Result);
        }

        [Fact]
        public void DetachedSignatureChecksTheFileBesideIt()
        {
            // The signature is written beside the act with the .xades extension, and the act
            // itself is left unsigned.
            string xades = SigningController.SignDetachedFile(Settings(), null);

            Assert.Equal(Path.ChangeExtension(actPath, "xades"), xades);
            Assert.Equal(VerifyResult.vrOk, VerificationController.Verify(xades).Result);
            Replace(actPath, "Rada Gminy", "Rada Miasta");
            // Editing the act after detached signing makes the .xades invalid, so the detached
            // signature covers the file's content.
            Assert.Equal(VerifyResult.vrInvalid, VerificationController.Verify(xades).Result);
        }

        [Fact]
        public void CounterSignedOptionLeavesNumberAndDateOutOfTheSignature()
        {
            var settings = Settings();
            // With this option the metryka number and date are kept out of what is signed.
            settings.CounterSignedOption = true;
            Sign(settings);

            SigningController.ChangeDateAndNumber(actPath, "12/2024", "2024-05-06");

            // Shows the number really was written, so the valid result below holds despite a real
            // change.
            Assert.Contains("numer=\"12/2024\"", File.ReadAllText(actPath));
            Assert.Equal(VerifyResult.vrOk, VerificationController.Verify(actPath).Result);
        }

        [Fact]
        public void WithoutCounterSignedOptionNumberAndDateAreSigned()
        {
            Sign(Settings());

            SigningController.ChangeDateAndNumber(actPath, "12/2024", "2024-05-06");

            // Without the option, filling in the number and date after signing breaks the
            // signature.
            Assert.Equal(VerifyResult.vrInvalid, VerificationController.Verify(actPath).Result);
        }

        [Fact]
        public void AttachmentReferencesCoverTheLinkedFile()
        {
            var settings = Settings();
            // Each file linked from the act gets its own reference, described by the file name and
            // carrying its MIME type.
            settings.AddAttachmentReferences = true;
            Sign(settings);

            var result = VerificationController.Verify(actPath);
            Assert.Equal(VerifyResult.vrOk, result.Result);
            var attachment = result.Signatures[0].References.Single(r => r.ReferenceDescription == "Referencja do pliku zalacznik1.txt");
            Assert.Equal("text/plain", attachment.DataObjectFormat.MimeType);

            // Rewriting the attachment after signing makes the act's signature invalid.
            File.WriteAllText(Path.Combine(dir, "zalacznik1.txt"), "Inna treść");
            Assert.Equal(VerifyResult.vrInvalid, VerificationController.Verify(actPath).Result);
        }

        [Fact]
        public void SecondSignatureKeepsTheFirstValid()
        {
            Sign(Settings());
            // Signing an act that is already signed adds a second signature, and verification
            // still passes with both present.
            Sign(Settings());

            var result = VerificationController.Verify(actPath);

            Assert.Equal(2, result.Signatures.Count);
            Assert.Equal(VerifyResult.vrOk, result.Result);
        }

        [Fact]
        public void SigningIntoAnotherFileLeavesTheSourceUnsigned()
        {
            string signedPath = Path.Combine(dir, "akt-podpisany.xml");
            var settings = Settings();

            // The signed result goes to a different path, so the source is only read.
            Assert.True(SigningFormController.SignAsync(actPath, signedPath, true, false, CounterSignOption.FirstSignNotCounterSign, null, ref settings, DateTime.Now));

            // Compared with the original constant, the source is byte for byte unchanged.
            Assert.Equal(Act, File.ReadAllText(actPath));
            Assert.Equal(VerifyResult.vrOk, VerificationController.Verify(signedPath).Result);
        }

        [Fact]
        public void ExcludedFilesOfTheFolderAreNotSigned()
        {
            // A file in the act's folder whose name starts with an excluded prefix; the act never
            // links to it.
            File.WriteAllText(Path.Combine(dir, "wniosek-kopia.txt"), "kopia");
            SigningFormController.Sign(new SigningWorkEventArgs
            {
                SourceFilePath = actPath,
                DestFilePath = actPath,
                Settings = Settings(),
                ExcludeFilesStartWith = new[] { "wniosek" },
            });

            var references = VerificationController.Verify(actPath).Signatures[0].References;

            // Files of the folder get a reference unless their name starts with a prefix in
            // ExcludeFilesStartWith.
            Assert.Contains(references, r => r.ReferenceDescription.EndsWith("zalacznik1.txt"));
            Assert.DoesNotContain(references, r => r.ReferenceDescription.EndsWith("wniosek-kopia.txt"));
        }

        [Fact]
        public void SignatureInfoTellsSignerAndScope()
        {
            var settings = Settings();
            settings.CounterSignedOption = true;
            Sign(settings);

            // DigitalSignatures reads the signatures from the loaded act and is disposed after
            // use.
            using (var signatures = new DigitalSignatures(System.Xml.Linq.XElement.Load(actPath)))
            {
                var signature = signatures.DigitalSignatureCollection.Single();
                Assert.Equal("Jan Testowy", signature.CnSubjectName);
                // This flag mirrors the CounterSignedOption set before signing.
                Assert.True(signature.WithoutDateAndNumber);
                // Load returns the one cached certificate, so its thumbprint equals the one inside
                // the signature.
                Assert.Equal(TestCertificate.Load().Thumbprint, signature.Certificate.Thumbprint);
            }
        }

        [Fact]
        public void SignatureDetailsShowSignerRoleAndPlace()
        {
            Sign(Settings());

            // LoadData turns the verification result into rows of name and value, which are looked
            // up here by their fixed labels.
            var rows = SignatureDetailsInfo.LoadData(VerificationController.Verify(actPath));

            Assert.Equal("Jan Testowy", rows.Single(r => r.Name == "Podpisał").Value);
            Assert.Equal("Wójt", rows.Single(r => r.Name == "Stanowisko / funkcja osoby podpisującej").Value);
            Assert.Equal("Testowo", rows.Single(r => r.Name == "Miejscowość").Value);
            Assert.Equal("Formalne zatwierdzenie (Proof of approval)", rows.Single(r => r.Name == "Typ zobowiązania").Value);
        }
    }
}
