// Stand-in for SecureBlackbox (SBPDF, SBPDFSecurity), written for this project from its callers: a PDF opened from a stream gets a
// signature (PAdES basic: a detached CMS signature, adbe.pkcs7.detached, made with BouncyCastle with the certificate's key, its
// signing time a signed attribute), shown as a widget at its offsets on the first page unless invisible; Close(true) writes the
// document back to the stream through PDFsharp's digital-signature handler. PDFsharp writes the whole file anew (it has no
// incremental update), so signatures the PDF had before no longer match it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509.Store;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;
using SBPDFSecurity;

namespace SBPDF
{
    public class TElPDFDocument : IDisposable
    {
        private readonly List<TElPDFSignature> added = new List<TElPDFSignature>();
        private Stream stream;
        private PdfDocument document;

        public void Open(Stream pdf)
        {
            stream = pdf;
            pdf.Position = 0;
            document = PdfReader.Open(pdf, PdfDocumentOpenMode.Modify);
        }

        /// <summary>The index of a new signature, made when the document is closed with its changes; PDFsharp signs once per save.</summary>
        public int AddSignature()
        {
            if (added.Count > 0)
                throw new NotSupportedException("Jeden podpis na zapis dokumentu.");
            added.Add(new TElPDFSignature());
            return added.Count - 1;
        }

        public TElPDFSignature get_Signatures(int index)
        {
            return added[index];
        }

        public void Close(bool saveChanges)
        {
            if (document == null)
                return;
            if (saveChanges)
            {
                foreach (var signature in added)
                    signature.Attach(document);
                using (var output = new MemoryStream())
                {
                    document.Save(output, false);
                    stream.Position = 0;
                    stream.SetLength(0);
                    output.WriteTo(stream);
                    stream.Flush();
                }
            }
            document.Dispose();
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

        internal void Attach(PdfDocument document)
        {
            var certificate = Handler.CertStorage.get_Certificates(0).ToX509Certificate2(true);
            var options = new DigitalSignatureOptions
            {
                PageIndex = 0,
                Rectangle = Invisible ? new XRect(0, 0, 0, 0) : new XRect(WidgetProps.OffsetX, WidgetProps.OffsetY, 140, 30),
                AppearanceHandler = new WidgetAppearance(WidgetProps),
            };
            DigitalSignatureHandler.ForDocument(document, new CmsSigner(certificate, SigningTime), options);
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
    internal sealed class WidgetAppearance : IAnnotationAppearanceHandler
    {
        private readonly TElPDFSignatureWidgetProps props;

        internal WidgetAppearance(TElPDFSignatureWidgetProps props)
        {
            this.props = props;
        }

        public void DrawAppearance(XGraphics gfx, XRect rect)
        {
            gfx.DrawRectangle(new XPen(XColors.Gray, 0.5), 0.25, 0.25, rect.Width - 0.5, rect.Height - 0.5);
            gfx.DrawString(props.SignerCaption + props.SignerInfo, WidgetFonts.Get(8), XBrushes.Black, 4, 11);
            foreach (var item in props.CustomText.Items)
                gfx.DrawString(item.Item1, WidgetFonts.Get(item.Item4), XBrushes.Black, item.Item2, rect.Height - item.Item3);
        }
    }

    /// <summary>The widget's font, PDFsharp's own Segoe WP: installed as the font resolver (or the fallback) when none is yet.</summary>
    internal sealed class WidgetFonts : IFontResolver
    {
        private const string Family = "Segoe WP";
        private static readonly object sync = new object();
        private static bool registered;

        internal static XFont Get(double size)
        {
            lock (sync)
            {
                if (!registered)
                {
                    registered = true;
                    try
                    {
                        if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new WidgetFonts();
                        else if (GlobalFontSettings.FallbackFontResolver == null) GlobalFontSettings.FallbackFontResolver = new WidgetFonts();
                    }
                    catch (InvalidOperationException) { }
                }
            }
            return new XFont(Family, size, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return familyName == Family ? new FontResolverInfo("wp:SegoeWP", isBold, isItalic) : null;
        }

        public byte[] GetFont(string faceName)
        {
            return PdfSharp.WPFonts.FontDataHelper.SegoeWP;
        }
    }

    /// <summary>A detached CMS signature (SHA-256) of the bytes PDFsharp hands over, with the signer's certificate.</summary>
    internal sealed class CmsSigner : IDigitalSigner
    {
        private readonly X509Certificate2 certificate;
        private readonly DateTime signingTime;

        internal CmsSigner(X509Certificate2 certificate, DateTime signingTime)
        {
            this.certificate = certificate;
            this.signingTime = signingTime;
        }

        public string CertificateName => certificate.GetNameInfo(X509NameType.SimpleName, false);

        public Task<int> GetSignatureSizeAsync()
        {
            return Task.FromResult(certificate.RawData.Length + 4096);
        }

        public Task<byte[]> GetSignatureAsync(Stream stream)
        {
            byte[] data;
            using (var ms = new MemoryStream())
            {
                var buffer = new byte[81920];
                int read;
                stream.Position = 0;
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
            return Task.FromResult(generator.Generate(new CmsProcessableByteArray(data), false).GetEncoded());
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
