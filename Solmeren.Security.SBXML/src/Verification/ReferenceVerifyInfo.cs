/*
 * Checks one signature reference by recomputing its digest and comparing the result with the
 * digest stored in the signature, then records the outcome for display. Verify first resolves what
 * the reference points at. That is an external file beside the signature file, the whole document
 * for an empty URI, or an element found by ID for a '#' URI. It then picks a description,
 * recomputes the digest through the reference object, and sets Result and ResultText, whose text
 * carries color and br markup. IsInsideFolder limits external files to the signature file's folder
 * and its subfolders.
 */
using System;

namespace Solmeren.Security.SBXML.Verification
{
    using System.IO;
    using SBUtils;
    using SBXML;
    using SBXMLSec;
    using SBXMLUtils;
    using SBXMLCore;

    /// <summary>
    /// Provides information about checked reference.
    /// </summary>
    public sealed class ReferenceVerifyInfo
    {
        public string FileName { get; private set; }
        public string ReferencedFileName { get; private set; }
        public VerifyResult Result { get; private set; }
        public string Id { get; private set; }
        public string Algorithm { get; private set; }
        public byte[] DigestValue { get; private set; }
        public string ResultText { get; private set; }
        public string ReferenceDescription { get; private set; }
        public DataObjectFormatInfo DataObjectFormat { get; private set; }
        public TElXMLReference ReferenceData { get; private set; }

        /// <summary>
        /// Resets the text fields, fills the properties from the reference and returns this. The
        /// reference object is changed in place: URIData or URINode may be assigned, and
        /// UpdateDigestValue recomputes its digest. When hideErrors is true, failures still set
        /// Result to vrInvalid but add no text, while the green success message is added either
        /// way.
        /// </summary>
        public ReferenceVerifyInfo Verify(TElXMLReference reference, TElXMLDOMDocument document,
            string fileName, bool hideErrors)
        {
            this.FileName = fileName;
            this.ReferencedFileName = string.Empty;
            this.ResultText = string.Empty;
            this.ReferenceDescription = string.Empty;
            // Set when an external file is rejected, so the digest step is skipped and the invalid
            // result stands.
            Boolean fileNotFound = false;
            if (reference.URI != null)
            {
                byte[] originalReferenceDigest;
                // The algorithm URI and the digest stated in the signature are captured before the
                // digest is recomputed further down.
                this.Algorithm = SBXMLSec.__Global.DigestMethodToURI(reference.DigestMethod);
                this.DigestValue = reference.DigestValue;
                string localURI;
                // A URI that is neither empty nor a '#' fragment is treated as a file path
                // relative to the directory of fileName.
                if (!reference.URI.StartsWith("#") && reference.URI != string.Empty)
                {
                    // Path.Combine returns the URI itself when it is rooted, and '..' segments
                    // survive here; IsInsideFolder resolves both paths and refuses anything
                    // outside. Example: fileName C:\akt\sig.xml with URI ..\x.pdf gives
                    // C:\akt\..\x.pdf, which resolves to C:\x.pdf and is refused.
                    this.ReferencedFileName = Path.Combine(Path.GetDirectoryName(FileName), reference.URI);
                    this.ReferenceDescription = "Referencja do pliku " + reference.URI;
                    if (IsInsideFolder(this.ReferencedFileName, Path.GetDirectoryName(FileName)) && ReferencedFileName.FileExists())
                    {
                        // The file bytes become the reference's data, so the digest is computed
                        // over them. The DataObjectFormat entry is loaded only for references
                        // resolved this way.
                        reference.URIData = File.ReadAllBytes(this.ReferencedFileName);
                        this.DataObjectFormat = new DataObjectFormatInfo().LoadData(reference, document);
                    }
                    else
                    {
                        fileNotFound = true;
                        this.Result = VerifyResult.vrInvalid;
                        if (!hideErrors)
                        {
                            this.ResultText += " - <color=red>" + this.ReferenceDescription + " zweryfikowana negatywnie.<br>  Nie znaleziono pliku " + reference.URI + "<br></color>";
                        }
                    }
                }
                else
                {
                    // A node that is already resolved is kept; only a missing node is looked up.
                    if (reference.URINode == null)
                    {
                        if (reference.URI == string.Empty)
                        {
                            this.ReferenceDescription = "Referencja do treści aktu prawnego";
                            // An empty URI means the whole document, so its root element becomes
                            // the node to digest.
                            reference.URINode = document.DocumentElement;
                        }
                        else
                        {
                            try
                            {
                                // Any failure in extracting or finding the ID is swallowed and
                                // leaves URINode unset, so the digest step below decides the
                                // outcome.
                                localURI = SBXMLUtils.__Global.ExtractIdFromLocalURI(reference.URI);
                                if (localURI != string.Empty)
                                {
                                    reference.URINode = SBXMLUtils.__Global.FindElementById(document.DocumentElement, localURI);
                                }
                            }
                            catch
                            {
                                // catch silently.
                            }
                        }
                    }
                }
                // A description set for file or whole-document references is kept; only the
                // remaining references get one here.
                if (string.IsNullOrEmpty(this.ReferenceDescription))
                {
                    // The listed ETSI XAdES RefType URIs get fixed Polish descriptions, and any
                    // other reference falls back to its URI text.
                    if (reference.RefType == "http://uri.etsi.org/01903#SignedProperties" || reference.RefType == "http://uri.etsi.org/01903/v1.1.1#SignedProperties" || reference.RefType == "http://uri.etsi.org/01903/v1.2.2#SignedProperties")
                    {
                        this.ReferenceDescription = "Referencja do podpisanych elementów sygnatury";
                    }
                    else if (reference.RefType == "http://uri.etsi.org/01903#CountersignedSignature")
                    {
                        this.ReferenceDescription = "Referencja do podpisu nadrzędnego";
                    }
                    else
                    {
                        this.ReferenceDescription = reference.URI;
                    }
                }
                // Kept so the digest recomputed by UpdateDigestValue can be compared against it.
                originalReferenceDigest = reference.DigestValue;
                this.Id = reference.ID;
                if (!fileNotFound)
                {
                    bool digestFailed = false;
                    try
                    {
                        reference.UpdateDigestValue();
                    }
                    catch (Exception ex)
                    {
                        // An exception during recomputation marks the reference invalid and,
                        // unless errors are hidden, shows the exception message.
                        digestFailed = true;
                        this.Result = VerifyResult.vrInvalid;
                        if (!hideErrors)
                        {
                            this.ResultText += " - <color=red>" + this.ReferenceDescription + " zweryfikowana negatywnie.<br>  " + ex.Message + "</color><br>";
                        }
                    }
                    // A reference counts as verified only when recomputation succeeds and its
                    // bytes equal the original digest. A failed recomputation has already been
                    // reported above, so it is not reported a second time.
                    if (!digestFailed && SBUtils.__Global.CompareMem(reference.DigestValue, originalReferenceDigest))
                    {
                        this.Result = VerifyResult.vrOk;
                        this.ResultText += " - <color=green>" + this.ReferenceDescription + " zweryfikowana poprawnie.</color><br>";
                    }
                    else if (!digestFailed)
                    {
                        if (!hideErrors)
                        {
                            this.ResultText += " - <color=red>" + this.ReferenceDescription + " zweryfikowana negatywnie.</color><br>";
                        }
                        this.Result = VerifyResult.vrInvalid;
                    }
                }
            }
            else
            {
                // A reference with no URI at all cannot be resolved, so it is marked invalid
                // without computing any digest.
                if (!hideErrors)
                {
                    this.ResultText += " - <color=red>Referencja zweryfikowana negatywnie.<br>   Brak wskazania URI na określony zasób.<br></color>";
                }
                this.Result = VerifyResult.vrInvalid;
            }
            // Stored so that callers can later read the resolved reference's URI and transform
            // chain.
            this.ReferenceData = reference;
            return this;
        }

        /// <summary>
        /// Returns true when path resolves to a location under folder, comparing full paths by an
        /// ordinal, case-insensitive prefix. The separator is appended to the folder first, so
        /// C:\docs\a.pdf matches C:\docs but C:\docs2\a.pdf does not. An empty folder means the
        /// current directory, and any exception from resolving either path gives false.
        /// </summary>
        private static bool IsInsideFolder(string path, string folder)
        {
            try
            {
                var fullFolder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
                if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    fullFolder += Path.DirectorySeparatorChar;
                }
                var fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
