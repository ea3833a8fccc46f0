// Stand-in for SecureBlackbox (SBPDF, SBPDFSecurity), written for this project from its callers: a PDF opened from a stream gets a
// signature (PAdES basic: a detached CMS signature, adbe.pkcs7.detached, made with BouncyCastle with the certificate's key, its
// signing time a signed attribute), shown as a widget at its offsets on the first page unless invisible, in a new field named
// SignatureN (the first N not yet in the form); Close(true) writes it to the stream through iTextSharp.LGPLv2.Core as an incremental
// update (the original bytes kept, the changed objects appended after them), so signatures the PDF had before stay valid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509.Store;
using SBPDFSecurity;

namespace SBPDF
{
    public class TElPDFDocument : IDisposable
    {
        private TElPDFSignature signature;
        private Stream stream;
        private PdfReader document;

        public void Open(Stream pdf)
        {
            stream = pdf;
            pdf.Position = 0;
            using (var input = new MemoryStream())
            {
                pdf.CopyTo(input);
                document = new PdfReader(input.ToArray());
            }
        }

        /// <summary>The index of the new signature, made when the document is closed with its changes (one per incremental update).</summary>
        public int AddSignature()
        {
            signature = new TElPDFSignature();
            return 0;
        }

        public TElPDFSignature get_Signatures(int index)
        {
            return signature;
        }

        public void Close(bool saveChanges)
        {
            if (document == null)
                return;
            if (saveChanges && signature != null)
            {
                var output = new MemoryStream();
                signature.Attach(PdfStamper.CreateSignature(document, output, '\0', null, true).SignatureAppearance);
                stream.Position = 0;
                stream.SetLength(0);
                byte[] signed = output.ToArray();
                stream.Write(signed, 0, signed.Length);
                stream.Flush();
            }
            document.Close();
            document = null;
        }

        public void Dispose()
        {
            Close(false);
        }
    }

    public class TElPDFSignature
    {
        public TElPDFPublicKeySecurityHandler Handler { get; set; }
        public DateTime SigningTime { get; set; }
        public bool Invisible { get; set; }
        public TElPDFSignatureWidgetProps WidgetProps { get; } = new TElPDFSignatureWidgetProps();

        /// <summary>Signs through iText's external-signature path: the widget, the signature dictionary, the byte ranges hashed into the CMS.</summary>
        internal void Attach(PdfSignatureAppearance appearance)
        {
            var certificate = Handler.CertStorage.get_Certificates(0).ToX509Certificate2(true);
            var signer = new CmsSigner(certificate, SigningTime);
            var rect = Invisible ? new iTextSharp.text.Rectangle(0, 0, 0, 0) : new iTextSharp.text.Rectangle(WidgetProps.OffsetX, WidgetProps.OffsetY, WidgetProps.OffsetX + 140, WidgetProps.OffsetY + 30);
            appearance.SetVisibleSignature(rect, 1, appearance.GetNewSigName());
            appearance.Acro6Layers = true;
            if (!Invisible)
                WidgetAppearance.Draw(appearance.GetLayer(2), WidgetProps);
            appearance.CryptoDictionary = new PdfSignature(PdfName.AdobePpklite, PdfName.AdbePkcs7Detached) { Date = new PdfDate(SigningTime), Name = signer.CertificateName };
            int size = signer.GetSignatureSize();
            appearance.PreClose(new System.util.NullValueDictionary<PdfName, int> { [PdfName.Contents] = size * 2 + 2 });
            byte[] contents = new byte[size];
            byte[] cms = signer.GetSignature(appearance.RangeStream);
            Array.Copy(cms, contents, cms.Length);
            var update = new PdfDictionary();
            update.Put(PdfName.Contents, new PdfString(contents).SetHexWriting(true));
            appearance.Close(update);
        }
    }

    public class TElPDFSignatureWidgetProps
    {
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
        public string SignerCaption { get; set; } = string.Empty;
        public string SignerInfo { get; set; } = string.Empty;
        public TElPDFCustomTextCollection CustomText { get; } = new TElPDFCustomTextCollection();
    }

    /// <summary>Lines placed in the widget: x and y (the base line) in points from its lower left corner.</summary>
    public class TElPDFCustomTextCollection
    {
        internal readonly List<Tuple<string, double, double, double>> Items = new List<Tuple<string, double, double, double>>();

        public int Add(string text, double x, double y, double fontSize)
        {
            Items.Add(Tuple.Create(text, x, y, fontSize));
            return Items.Count - 1;
        }
    }

    /// <summary>The widget: a frame, the signer's caption and name on the top line, the custom lines below.</summary>
    internal static class WidgetAppearance
    {
        /// <summary>The widget's font, PDFsharp's own Segoe WP (Polish letters), embedded: no system font and no native library.</summary>
        private static readonly Lazy<BaseFont> font = new Lazy<BaseFont>(() =>
            BaseFont.CreateFont("SegoeWP.ttf", BaseFont.IDENTITY_H, BaseFont.EMBEDDED, false, PdfSharp.WPFonts.FontDataHelper.SegoeWP, null));

        internal static void Draw(PdfTemplate layer, TElPDFSignatureWidgetProps props)
        {
            float width = layer.Width, height = layer.Height;
            layer.SetRgbColorStroke(128, 128, 128);
            layer.SetLineWidth(0.5f);
            layer.Rectangle(0.25f, 0.25f, width - 0.5f, height - 0.5f);
            layer.Stroke();
            layer.SetRgbColorFill(0, 0, 0);
            layer.BeginText();
            layer.SetFontAndSize(font.Value, 8);
            layer.SetTextMatrix(4, height - 11);
            layer.ShowText(props.SignerCaption + props.SignerInfo);
            foreach (var item in props.CustomText.Items)
            {
                layer.SetFontAndSize(font.Value, (float)item.Item4);
                layer.SetTextMatrix((float)item.Item2, (float)item.Item3);
                layer.ShowText(item.Item1);
            }
            layer.EndText();
        }
    }

    /// <summary>A detached CMS signature (SHA-256) of the signed byte ranges, with the signer's certificate.</summary>
    internal sealed class CmsSigner
    {
        private readonly X509Certificate2 certificate;
        private readonly DateTime signingTime;

        internal CmsSigner(X509Certificate2 certificate, DateTime signingTime)
        {
            this.certificate = certificate;
            this.signingTime = signingTime;
        }

        public string CertificateName => certificate.GetNameInfo(X509NameType.SimpleName, false);

        public int GetSignatureSize()
        {
            return certificate.RawData.Length + 4096;
        }

        public byte[] GetSignature(Stream stream)
        {
            byte[] data;
            using (var ms = new MemoryStream())
            {
                var buffer = new byte[81920];
                int read;
                // iText's range stream ends with -1, not 0
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    ms.Write(buffer, 0, read);
                data = ms.ToArray();
            }
            var signer = DotNetUtilities.FromX509Certificate(certificate);
            var key = DotNetUtilities.GetRsaKeyPair(certificate.GetRSAPrivateKey()).Private;
            var attributes = new AttributeTable(new Asn1EncodableVector(
                new Org.BouncyCastle.Asn1.Cms.Attribute(CmsAttributes.SigningTime, new DerSet(new Time(signingTime.ToUniversalTime())))));
            var generator = new CmsSignedDataGenerator();
            generator.AddSigner(key, signer, CmsSignedGenerator.DigestSha256, attributes, null);
            generator.AddCertificates(X509StoreFactory.Create("Certificate/Collection", new X509CollectionStoreParameters(new[] { signer })));
            return generator.Generate(new CmsProcessableByteArray(data), false).GetEncoded();
        }
    }
}

namespace SBPDFSecurity
{
    using SBCustomCertStorage;

    /// <summary>Signs with the first certificate of its storage, which must hold the private key.</summary>
    public class TElPDFPublicKeySecurityHandler
    {
        public TElCustomCertStorage CertStorage { get; set; }
    }
}
