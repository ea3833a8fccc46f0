/*
 * Creates one self-signed RSA certificate with its private key for the signing tests, and reuses
 * it for the whole test process. BouncyCastle builds the key pair and certificate and packs both
 * into a password-protected PKCS#12 blob. Load writes that blob to a temp .pfx, loads it back as
 * an X509Certificate2, deletes the file and keeps the object in a static field. The certificate is
 * valid from one day before creation for one year, and its key may be used only for digital
 * signature and non-repudiation.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;

namespace Tests.Security
{
    /// <summary>
    /// A self-signed signing certificate written to a password-protected .pfx file and loaded back from it.
    /// </summary>
    internal static class TestCertificate
    {
        internal const string Password = "test-pfx";
        private static X509Certificate2 certificate;

        internal static X509Certificate2 Load()
        {
            // Only the first call builds the certificate; later calls return the same object, so
            // all tests share one signer and one thumbprint.
            if (certificate == null)
            {
                string pfx = Path.Combine(Path.GetTempPath(), "security-tests-" + Guid.NewGuid().ToString("N") + ".pfx");
                File.WriteAllBytes(pfx, CreatePfx());
                // Exportable marks the loaded private key as exportable from the certificate
                // object.
                certificate = new X509Certificate2(pfx, Password, X509KeyStorageFlags.Exportable);
                // The file is needed only for loading and is removed straight after.
                File.Delete(pfx);
            }
            return certificate;
        }

        private static byte[] CreatePfx()
        {
            var random = new SecureRandom();
            var keys = new RsaKeyPairGenerator();
            keys.Init(new KeyGenerationParameters(random, 2048));
            AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
            var name = new X509Name("CN=Jan Testowy, O=Urząd Gminy Testowej, C=PL");
            var generator = new Org.BouncyCastle.X509.X509V3CertificateGenerator();
            // Using the current tick count as the serial makes each generated certificate's serial
            // different.
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            // Starting validity a day back means a slightly earlier clock still finds the
            // certificate valid.
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
            generator.SetPublicKey(pair.Public);
            // The key usage extension is marked critical and allows only signing and
            // non-repudiation.
            generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.NonRepudiation));
            var cert = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private, random));
            var store = new Pkcs12StoreBuilder().Build();
            // The key is stored under the alias "signer", with a chain of just the self-signed
            // certificate.
            store.SetKeyEntry("signer", new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(cert) });
            using (var ms = new MemoryStream())
            {
                // The blob is sealed with Password, the same constant that Load uses to open it.
                store.Save(ms, Password.ToCharArray(), random);
                return ms.ToArray();
            }
        }
    }
}
