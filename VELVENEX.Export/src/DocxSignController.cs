/*
 * Opens the DOCX file at the given path as a read-write OPC package and either signs it with the
 * certificate from SignSettings or strips its signature parts. SignDocx drops earlier signatures
 * and collects every content part and every relationship, both package-level and per-part. It
 * hands them to PackageDigitalSignatureManager in one Sign call, with the certificate embedded in
 * the signature part. RemoveSignFromDocx follows the origin relationship and then the signature
 * relationships from the origin part, deleting those parts by hand. Each call opens and closes the
 * file itself, so nothing but the path and settings is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using Solmeren.Security.SBXML.Signing;

namespace VELVENEX.Export
{
    /// <summary>
    /// Signs a DOCX file (or removes its signatures) with the package digital signature of Open
    /// Packaging Conventions, using the certificate the sign settings name.
    /// </summary>
    public class DocxSignController : IDisposable
    {
        /// <summary>
        /// Package root "/"; package-level relationships are selected by Id against it, and
        /// relationship targets are resolved from it.
        /// </summary>
        private static readonly Uri PackageRootUri = new Uri("/", UriKind.Relative);
        /// <summary>
        /// The package points to the signature origin part with this relationship type, and the
        /// origin points to each signature part with the next one.
        /// </summary>
        private const string OriginRelationshipType = "http://schemas.openxmlformats.org/package/2006/relationships/digital-signature/origin";
        private const string SignatureRelationshipType = "http://schemas.openxmlformats.org/package/2006/relationships/digital-signature/signature";
        private readonly string path;
        private readonly SignSettings settings;

        public DocxSignController(string path, SignSettings settings)
        {
            this.path = path;
            this.settings = settings;
        }

        /// <summary>Signs every part and relationship of the package; existing signatures are replaced.</summary>
        public void SignDocx()
        {
            // Checked before the file is opened, so a missing certificate leaves the document
            // untouched.
            if (settings == null || settings.Certificate == null)
                throw new InvalidOperationException("Brak certyfikatu do podpisania dokumentu DOCX.");
            using (Package package = Package.Open(path, FileMode.Open, FileAccess.ReadWrite))
            {
                var manager = new PackageDigitalSignatureManager(package) { CertificateOption = CertificateEmbeddingOption.InSignaturePart };
                // Removing them first makes the new signature replace earlier ones instead of
                // adding to them.
                if (manager.IsSigned)
                    manager.RemoveAllSignatures();
                var parts = new List<Uri>();
                var relationships = new List<PackageRelationshipSelector>();
                // Package-level relationships, read from the root's relationship part, are signed
                // by Id against the root URI.
                foreach (PackageRelationship relationship in package.GetRelationships())
                    relationships.Add(new PackageRelationshipSelector(PackageRootUri, PackageRelationshipSelectorType.Id, relationship.Id));
                // ToList takes the part list once before the loop.
                foreach (PackagePart part in package.GetParts().ToList())
                {
                    // The signature origin and signature parts are skipped, since signing itself
                    // creates and changes them.
                    if (part.Uri == manager.SignatureOrigin || part.ContentType.StartsWith("application/vnd.openxmlformats-package.digital-signature"))
                        continue;
                    // Relationship parts are not signed as parts; instead, each relationship of
                    // their source part is added as a selector. For example, the relationship part
                    // of /word/document.xml adds one selector per relationship of that part.
                    if (PackUriHelper.IsRelationshipPartUri(part.Uri))
                    {
                        Uri source = PackUriHelper.GetSourcePartUriFromRelationshipPartUri(part.Uri);
                        // The root's relationships were already added above, and a relationship
                        // part whose source part is missing adds nothing.
                        if (source != PackageRootUri && package.PartExists(source))
                            foreach (PackageRelationship relationship in package.GetPart(source).GetRelationships())
                                relationships.Add(new PackageRelationshipSelector(source, PackageRelationshipSelectorType.Id, relationship.Id));
                        continue;
                    }
                    parts.Add(part.Uri);
                }
                manager.Sign(parts, settings.Certificate.ToX509Certificate2(true), relationships);
            }
        }

        /// <summary>
        /// Deletes the signature origin part, the signature parts it points to and the package's
        /// relationship to it (done by hand, so it also works where PackageDigitalSignatureManager
        /// is not implemented, as under Mono).
        /// </summary>
        public void RemoveSignFromDocx()
        {
            using (Package package = Package.Open(path, FileMode.Open, FileAccess.ReadWrite))
            {
                // ToList copies the relationships so they can be deleted inside the loop.
                foreach (PackageRelationship originRelationship in package.GetRelationshipsByType(OriginRelationshipType).ToList())
                {
                    // Relationship targets are relative to their source, so the origin resolves
                    // against the root and each signature resolves against the origin.
                    Uri originUri = PackUriHelper.ResolvePartUri(PackageRootUri, originRelationship.TargetUri);
                    // Even when the origin part is missing, the package relationship to it is
                    // still deleted after this block.
                    if (package.PartExists(originUri))
                    {
                        PackagePart origin = package.GetPart(originUri);
                        foreach (PackageRelationship signatureRelationship in origin.GetRelationshipsByType(SignatureRelationshipType).ToList())
                        {
                            Uri signatureUri = PackUriHelper.ResolvePartUri(originUri, signatureRelationship.TargetUri);
                            // Signature targets that are missing are skipped instead of failing
                            // the deletion.
                            if (package.PartExists(signatureUri))
                                package.DeletePart(signatureUri);
                        }
                        package.DeletePart(originUri);
                    }
                    package.DeleteRelationship(originRelationship.Id);
                }
            }
        }

        /// <summary>
        /// Holds nothing to release, because each method opens and closes the package itself.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
