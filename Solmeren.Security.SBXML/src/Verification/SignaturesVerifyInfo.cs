/*
 * Verifies every XML signature of a file and gathers the results into a tree with markup text.
 * SignaturesVerifyInfo finds every ds:Signature element in the document and gives each to a new
 * SignatureVerifyInfo with its number, counting from 1. Each signature checks its signature value,
 * its references and any time stamp, and folds these into one result and one block of text. The
 * file's result is the AND of all signature results, and its text is the signature texts
 * concatenated in order. The text uses the <b>, <br> and <color> markup that
 * VerificationResultsForm.FillMessages displays.
 */
namespace Solmeren.Security.SBXML.Verification
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using SBX509;
    using SBXMLCore;
    using SBXMLSec;
    using SBXMLSig;
    using Solmeren.Security.SBXML.Signing;

    /// <summary>
    /// Result of checking one ds:Signature: the signature value, each reference and the time stamp.
    /// </summary>
    public sealed class SignatureVerifyInfo
    {
        /// <summary>
        /// Set only after the signature loads, so it stays null for an element that is not a
        /// signature.
        /// </summary>
        private TElXMLVerifier verifier;

        public int Number { get; private set; }
        public string SignerName { get; private set; }
        public VerifyResult Result { get; private set; }
        public string ResultText { get; private set; }
        public List<ReferenceVerifyInfo> References { get; private set; }
        /// <summary>Empty until read from the signature by SignatureDetailsInfo.GetCertificate.</summary>
        public TElX509Certificate Certificate { get; set; }
        public TElX509Certificate TimestampCertificate { get; set; }

        /// <summary>Null when the element could not be read as a signature.</summary>
        public TElXMLVerifier GetVerifier()
        {
            return verifier;
        }

        internal TElXMLKeyInfoX509Data getKeyInfoX509Data(TElXMLVerifier v)
        {
            return v.KeyData;
        }

        internal SignatureVerifyInfo Verify(int number, TElXMLDOMElement signature, TElXMLDOMDocument document, string fileName,
            bool hideErrors, bool doNotVerifyTimeStamp, bool doNotVerifyReference)
        {
            Number = number;
            References = new List<ReferenceVerifyInfo>();
            // Both certificates start as empty objects, so they are never null even when nothing
            // fills them.
            Certificate = new TElX509Certificate();
            TimestampCertificate = new TElX509Certificate();
            ResultText = string.Empty;
            var v = new TElXMLVerifier();
            // With hideErrors the text stays empty, but the result is still vrInvalid.
            if (!v.Load(signature))
            {
                Result = VerifyResult.vrInvalid;
                if (!hideErrors)
                {
                    ResultText = "<color=red>Podpis nr " + number + " nie ma postaci podpisu XML.</color><br>";
                }
                return this;
            }
            verifier = v;
            SignerName = v.KeyName;
            ResultText = "<b>Podpis nr " + number + " (" + v.KeyName + ")</b><br>";
            // hideErrors hides only the negative line; a failed check still makes the result
            // invalid.
            bool ok = v.ValidateSignature();
            if (ok)
            {
                ResultText += " - <color=green>Sygnatura zweryfikowana poprawnie.</color><br>";
            }
            else if (!hideErrors)
            {
                ResultText += " - <color=red>Sygnatura zweryfikowana negatywnie.</color><br>";
            }
            if (!doNotVerifyReference)
            {
                // Every reference is checked even after one fails, so all reference lines reach
                // the text; one failing reference is enough to make the result invalid.
                for (int i = 0; i < v.References.Count; i++)
                {
                    var reference = new ReferenceVerifyInfo().Verify(v.References[i], document, fileName, hideErrors);
                    References.Add(reference);
                    ResultText += reference.ResultText;
                    ok &= reference.Result == VerifyResult.vrOk;
                }
            }
            // A signature without a time stamp is not penalised; only a time stamp that is present
            // and fails makes the result invalid.
            if (!doNotVerifyTimeStamp && v.XAdESProcessor.Timestamp != null)
            {
                if (v.XAdESProcessor.ValidateTimestamp())
                {
                    ResultText += " - <color=green>Znacznik czasu zweryfikowany poprawnie.</color><br>";
                }
                else
                {
                    ok = false;
                    if (!hideErrors)
                    {
                        ResultText += " - <color=red>Znacznik czasu zweryfikowany negatywnie.</color><br>";
                    }
                }
            }
            Result = ok ? VerifyResult.vrOk : VerifyResult.vrInvalid;
            return this;
        }
    }

    /// <summary>
    /// Result of checking every signature of an XML file. Result is vrOk only when the file holds at
    /// least one signature and every one of them checks.
    /// </summary>
    public sealed class SignaturesVerifyInfo
    {
        public string FileName { get; private set; }
        public VerifyResult Result { get; private set; }
        public string ResultText { get; private set; }
        public List<SignatureVerifyInfo> Signatures { get; private set; }

        public SignaturesVerifyInfo Verify(string xmlFilePath, bool hideErrors, bool doNotVerifyTimeStamp)
        {
            return Verify(xmlFilePath, hideErrors, doNotVerifyTimeStamp, false);
        }

        public SignaturesVerifyInfo Verify(string xmlFilePath, bool hideErrors, bool doNotVerifyTimeStamp, bool doNotVerifyReference)
        {
            FileName = xmlFilePath;
            Signatures = new List<SignatureVerifyInfo>();
            ResultText = string.Empty;
            // The result starts as invalid, so a missing file or a file without signatures returns
            // vrInvalid.
            Result = VerifyResult.vrInvalid;
            if (!File.Exists(xmlFilePath))
            {
                ResultText = "<color=red>Nie znaleziono pliku " + Path.GetFileName(xmlFilePath) + ".</color><br>";
                return this;
            }
            TElXMLDOMDocument document = SigningController.GetDocument(xmlFilePath);
            // A detached signature file has the signature as its root element.
            TElXMLDOMNodeList list = document.GetElementsByTagNameNS("http://www.w3.org/2000/09/xmldsig#", "Signature");
            if (list.Length == 0)
            {
                ResultText = "<color=red>Dokument nie zawiera podpisu elektronicznego.</color><br>";
                return this;
            }
            bool ok = true;
            for (int i = 0; i < list.Length; i++)
            {
                // A node that is not an element arrives as null and is handled inside Verify.
                var signature = new SignatureVerifyInfo().Verify(i + 1, list[i] as TElXMLDOMElement, document, xmlFilePath,
                    hideErrors, doNotVerifyTimeStamp, doNotVerifyReference);
                Signatures.Add(signature);
                ResultText += signature.ResultText;
                // Numbers the signatures from 1 in document order; with one valid and one failed
                // signature the file's result is vrInvalid, while both texts are still shown.
                ok &= signature.Result == VerifyResult.vrOk;
            }
            Result = ok ? VerifyResult.vrOk : VerifyResult.vrInvalid;
            return this;
        }
    }
}
