/*
 * Turns the verification results for a set of XML signatures into a flat list of labelled rows for
 * display. Each row carries a signature number, a section caption in Type, a field Name and a text
 * Value. Signatures are numbered from 1 in the order of resultInfo.Signatures. Entries whose
 * verifier is null are skipped but still use up a number, so LoadData, GetCertificate and
 * GetTimestampCertificate agree on which number means which signature. LoadData gathers general
 * data, the production place, each ReferenceVerifyInfo with its transforms and data object format,
 * and timestamps from the verifier's XAdES processor. The certificate methods load a certificate
 * on first request and store it back on the signature entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Solmeren.Security.SBXML.Verification
{
    using Solmeren;
    using SBTSPCommon;
    using SBXML;
    using SBXMLAdES;
    using SBXMLCore;
    using SBXMLSec;
    using SBXMLUtils;
    using SBXMLTransform;
    using SBXMLSig;
    using SBX509;

    public sealed class SignatureDetailsInfo
    {
        /// <summary>
        /// Section captions placed in Type. REFERENCE_FIELDS is a format string filled with the
        /// reference ID or URI.
        /// </summary>
        const string TYPICAL_FIELDS = "Ogólne";
        const string REFERENCE_FIELDS = "Referencja ({0})";
        const string TIMESTAMP_FIELDS = "Znacznik czasu";
        const string SIGNATURE_PRODUCTION_PLACE = "Podpis złożono";

        /// <summary>
        /// Compared with the verifier's SignatureMethod, and every other value is labelled
        /// RSA-SHA1.
        /// </summary>
        const int SIGNATURE_METHOD_RSA_SHA2 = 3;

        /// <summary>
        /// Codes compared with the verifier's CanonicalizationMethod in getCanonizationMethod; a
        /// code outside 1 to 5 gets an empty label.
        /// </summary>
        const short CANONICALIZATION_C14N = 1;
        const short CANONICALIZATION_C14N_WITH_COMMENTS = 2;
        const short CANONICALIZATION_C14N_EXCL = 3;
        const short CANONICALIZATION_C14N_EXCL_WITH_COMMENTS = 4;
        const short CANONICALIZATION_C14N_MIN = 5;

        /// <summary>
        /// Type holds the section caption, Name the field label, Value the displayed text, and
        /// SignatureNumber the 1-based position of the signature in the verified list.
        /// </summary>
        public string Name { get; private set; }
        public string Value { get; private set; }
        public string Type { get; private set; }
        public int SignatureNumber { get; private set; }

        /// <summary>
        /// Returns the certificate of the signature with the given 1-based number, or null when no
        /// entry with a non-null verifier has that number. If the stored certificate has an empty
        /// signature, it is replaced by the certificate from the verifier's KeyInfo X509 data and
        /// cached on the entry. Example: with entries A (null verifier), B and C, number 2 returns
        /// B's certificate and number 1 returns null.
        /// </summary>
        public TElX509Certificate GetCertificate(SignaturesVerifyInfo resultInfo,
            int signatureNumber)
        {
            int index = 1;
            foreach (var si in resultInfo.Signatures)
            {
                var v = si.GetVerifier();
                if (v.IsNull())
                {
                    index++;
                    continue;
                }
                if (index == signatureNumber)
                {
                    // An empty Signature byte array marks a certificate that has not been loaded
                    // yet.
                    if (si.Certificate.Signature.Length == 0)
                    {
                        si.Certificate = si.getKeyInfoX509Data(v).Certificate;
                    }
                    return si.Certificate;
                }
                index++;
            }
            return null;
        }

        /// <summary>
        /// Uses the same numbering as GetCertificate but loads the signer certificate of the XAdES
        /// timestamp, caching it on the entry. It also returns null when the numbered signature has
        /// no timestamp to load from.
        /// </summary>
        public TElX509Certificate GetTimestampCertificate(SignaturesVerifyInfo resultInfo,
            int signatureNumber)
        {
            int index = 1;
            foreach (var si in resultInfo.Signatures)
            {
                var v = si.GetVerifier();

                if (v.IsNull())
                {
                    index++;
                    continue;
                }

                if (index == signatureNumber)
                {
                    if (si.TimestampCertificate.Signature.Length == 0)
                    {
                        if (v.XAdESProcessor.Timestamp == null)
                        {
                            return null;
                        }
                        si.TimestampCertificate = v.XAdESProcessor.Timestamp.GetSignerCertificate();
                    }
                    return si.TimestampCertificate;
                }
                index++;
            }
            return null;
        }

        /// <summary>
        /// Builds the rows for every signature in signature order. Within one signature the order
        /// is general fields, then production place, then references, then timestamps. An exception
        /// inside one of the try-guarded parts drops the rest of that part only and lets the other
        /// parts run.
        /// </summary>
        public static List<SignatureDetailsInfo> LoadData(SignaturesVerifyInfo resultInfo)
        {
            var result = new List<SignatureDetailsInfo>();
            int index = 1;
            foreach (var si in resultInfo.Signatures)
            {
                var v = si.GetVerifier();

                // A null verifier still advances the number, so the numbering matches the
                // certificate methods.
                if (v.IsNull())
                {
                    index++;
                    continue;
                }

                // The signer row is added before the roles, so it stays even if reading the
                // claimed roles throws. Each role row shows the text of the first child of that
                // role's XML value.
                try
                {
                    result.Add(new SignatureDetailsInfo
                    {
                        SignatureNumber = index,
                        Type = TYPICAL_FIELDS,
                        Name = "Podpisał",
                        Value = v.KeyName
                    });
                    for (int i = 0; i < v.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignerRole.ClaimedRoles.Count; i++)
                    {
                        var claimedRole = v.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignerRole.ClaimedRoles[i];
                        result.Add(new SignatureDetailsInfo
                        {
                            SignatureNumber = index,
                            Type = TYPICAL_FIELDS,
                            Name = "Stanowisko / funkcja osoby podpisującej",
                            Value = claimedRole.Value.FirstChild.NodeValue
                        });
                    }
                }
                catch
                {
                    // catch silently
                }

                result.Add(new SignatureDetailsInfo
                {
                    SignatureNumber = index,
                    Type = TYPICAL_FIELDS,
                    Name = "Identyfikator",
                    Value = v.Signature.ID
                });

                // The label depends only on the SignatureMethod code; the algorithm URI from
                // SignedInfo follows it in parentheses.
                result.Add(new SignatureDetailsInfo
                {
                    SignatureNumber = index,
                    Type = TYPICAL_FIELDS,
                    Name = "Algorytm podpisu",
                    Value = (v.SignatureMethod == SIGNATURE_METHOD_RSA_SHA2 ? "RSA-SHA2" : "RSA-SHA1") +
                            " (" + v.Signature.SignedInfo.SignatureMethod.Algorithm + ")"
                });

                // The signature bytes are shown as a hex string.
                result.Add(new SignatureDetailsInfo
                {
                    SignatureNumber = index,
                    Type = TYPICAL_FIELDS,
                    Name = "Wartość sygnatury",
                    Value = SBXML.Common.CertificatePropertyField.BuildHexString(v.Signature.SignatureValue.Value)
                });

                result.Add(new SignatureDetailsInfo
                {
                    SignatureNumber = index,
                    Type = TYPICAL_FIELDS,
                    Name = "Metoda kanonizacji",
                    Value = getCanonizationMethod(v.CanonicalizationMethod) +
                            " (" + v.Signature.SignedInfo.CanonicalizationMethod + ")"
                });

                // The value is empty when no recognized commitment type is present.
                result.Add(new SignatureDetailsInfo
                {
                    SignatureNumber = index,
                    Type = TYPICAL_FIELDS,
                    Name = "Typ zobowiązania",
                    Value = getCommitmentTypes(v)
                });
                // The declared signing time is shown as UTC and again converted to local time, the
                // two joined by CRLF.
                result.Add(new SignatureDetailsInfo
                {
                    SignatureNumber = index,
                    Type = TYPICAL_FIELDS,
                    Name = "Deklarowany czas podpisu",
                    Value = v.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignedTimeUTC.ToShortDateTimeStringPL() +
                        " (UTC)\r\nCzas lokalny: " +
                        v.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignedTimeUTC.ToLocalTime().ToShortDateTimeStringPL()
                });

                // The four production place rows are added only when the element exists; an
                // exception partway through keeps the rows already added.
                try
                {
                    if (v.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignatureProductionPlace != null)
                    {
                        result.Add(new SignatureDetailsInfo
                        {
                            SignatureNumber = index,
                            Type = SIGNATURE_PRODUCTION_PLACE,
                            Name = "Kraj",
                            Value = v.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignatureProductionPlace.CountryName
                        });

                        result.Add(new SignatureDetailsInfo
                        {
                            SignatureNumber = index,
                            Type = SIGNATURE_PRODUCTION_PLACE,
                            Name = "Region lub województwo",
                            Value = v.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignatureProductionPlace.StateOrProvince
                        });

                        result.Add(new SignatureDetailsInfo
                        {
                            SignatureNumber = index,
                            Type = SIGNATURE_PRODUCTION_PLACE,
                            Name = "Kod pocztowy",
                            Value = v.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignatureProductionPlace.PostalCode
                        });

                        result.Add(new SignatureDetailsInfo
                        {
                            SignatureNumber = index,
                            Type = SIGNATURE_PRODUCTION_PLACE,
                            Name = "Miejscowość",
                            Value = v.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignatureProductionPlace.City
                        });
                    }
                }
                catch
                {
                    // catch silently
                }

                foreach (var reference in si.References)
                {
                    // The caption uses the reference ID, or the URI when the ID is empty. A
                    // reference with no ID and URI "#doc" is captioned "Referencja (#doc)", which
                    // keeps its rows apart from those of other references.
                    string instanceType = string.Format(REFERENCE_FIELDS,
                        (string.IsNullOrEmpty(reference.Id)) ? reference.ReferenceData.URI : reference.Id);
                    result.Add(new SignatureDetailsInfo
                    {
                        SignatureNumber = index,
                        Type = instanceType,
                        Name = "Referencja do",
                        Value = reference.ReferenceDescription
                    });

                    result.Add(new SignatureDetailsInfo
                    {
                        SignatureNumber = index,
                        Type = instanceType,
                        Name = "Algorytm",
                        Value = reference.Algorithm
                    });

                    result.Add(new SignatureDetailsInfo
                    {
                        SignatureNumber = index,
                        Type = instanceType,
                        Name = "Wartość",
                        Value = SBXML.Common.CertificatePropertyField.BuildHexString(reference.DigestValue)
                    });

                    // Adds one row per transform, in the order of the reference's transform chain.
                    for (int i = 0; i < reference.ReferenceData.TransformChain.Count; i++)
                    {
                        var t = reference.ReferenceData.TransformChain[i];
                        string transformUsage = string.Empty;
                        // The type checks are independent ifs, so the label gains text for every
                        // type that matches. An XPath transform gets an explanation only for the
                        // two expressions compared below; any other expression gets just the XPath
                        // label.
                        if (t is TElXMLBase64Transform)
                        {
                            transformUsage += "Transformacja BASE64";
                        }
                        if (t is TElXMLC14NTransform)
                        {
                            transformUsage += "Transformacja C14N";
                        }
                        if (t is TElXMLEnvelopedSignatureTransform)
                        {
                            transformUsage += "Transformacja enveloped - otaczająca";
                        }
                        if (t is TElXMLXPathTransform)
                        {
                            transformUsage += "Transformacja XPath\r\n";
                            var xpath = t as TElXMLXPathTransform;
                            if (xpath.XPath == "not(ancestor-or-self::a:metryka)")
                            {
                                transformUsage += "Podpis obejmuje cały akt prawny z wyłączeniem danych metrykowych.\r\n";
                                transformUsage += "Wyrażenie: " + xpath.XPath + ".\r\n";
                            }
                            else if (xpath.XPath == "not(ancestor-or-self::ds:Signature)")
                            {
                                transformUsage += "Podpis obejmuje cały akt prawny.\r\n";
                                transformUsage += "Wyrażenie: " + xpath.XPath + ".\r\n";
                            }
                        }
                        // A transform of none of the listed types gets a generic label. The
                        // algorithm URI is then appended directly to whichever label was built.
                        if (transformUsage == string.Empty)
                        {
                            transformUsage = "Transformacja";
                        }
                        transformUsage += t.TransformAlgorithmURI;
                        result.Add(new SignatureDetailsInfo
                        {
                            SignatureNumber = index,
                            Type = instanceType,
                            Name = "Transformacja",
                            Value = transformUsage
                        });
                    }
                    // DataObjectFormat is set only for external file references whose bytes were
                    // read, so no other reference gets a format row.
                    if (reference.DataObjectFormat != null)
                    {
                        result.Add(new SignatureDetailsInfo
                        {
                            SignatureNumber = index,
                            Type = instanceType,
                            Name = "Format obiektu danych",
                            Value = "Typ MIME: " + reference.DataObjectFormat.MimeType + "\r\n" +
                                    "Wersja MIME: " + reference.DataObjectFormat.MimeVersion + "\r\n" +
                                    "Typ zawartości: " + reference.DataObjectFormat.ContentType + "\r\n" +
                                    "Kodowanie: " + reference.DataObjectFormat.ContentTransferEncoding + "\r\n" +
                                    "Nazwa pliku: " + reference.DataObjectFormat.ContentDisposition + "\r\n" +
                                    "Kwalifikator identyfikatora: " + reference.DataObjectFormat.IdentifierQualifier + "\r\n" +
                                    "Identyfikat: " + reference.DataObjectFormat.Identifier + "\r\n" +
                                    "Opis: " + reference.DataObjectFormat.Description + "\r\n" +
                                    "Dokumentacja: " + reference.DataObjectFormat.DocumentationReference + "\r\n"
                        });
                    }
                }

                // Timestamp rows appear only when the processor has a timestamp. For each entry in
                // SignatureTimestamps a row is added, named by the description of the XAdES form
                // and valued with the time of the processor's Timestamp.
                if (v.XAdESProcessor.Timestamp != null)
                {
                    for (int j = 0; j < v.XAdESProcessor.QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SignatureTimestamps.Count; j++)
                    {
                        result.Add(new SignatureDetailsInfo
                        {
                            SignatureNumber = index,
                            Type = TIMESTAMP_FIELDS,
                            Name = Signing.SignSettings.GetXadesType(v.XAdESProcessor.XAdESForm).GetDescription(),
                            Value = v.XAdESProcessor.Timestamp.Time.ToShortDateTimeStringPL() +
                                    " (UTC)\r\nCzas lokalny: " +
                                    v.XAdESProcessor.Timestamp.Time.ToLocalTime().ToShortDateTimeStringPL()
                        });

                        // Entries that are not a TElXMLGenericTimestamp add no encoding or value
                        // rows.
                        var timestamps = v.XAdESProcessor.QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SignatureTimestamps[j] as TElXMLGenericTimestamp;
                        if (timestamps != null)
                        {
                            for (int i = 0; i < timestamps.EncapsulatedTimestamps.Count; i++)
                            {
                                var timestamp = timestamps.EncapsulatedTimestamps[i];
                                // The encoding comes from the first attribute of the timestamp
                                // element. If that lookup throws, only the encoding row is skipped
                                // and the value row below is still added.
                                try
                                {
                                    result.Add(new SignatureDetailsInfo
                                    {
                                        SignatureNumber = index,
                                        Type = TIMESTAMP_FIELDS,
                                        Name = "Kodowanie",
                                        Value = timestamp.XMLElement.Attributes[0].FirstChild.NodeValue
                                    });
                                }
                                catch
                                {
                                    // catch silently
                                }
                                // The raw encapsulated timestamp data is shown as hex.
                                result.Add(new SignatureDetailsInfo
                                {
                                    SignatureNumber = index,
                                    Type = TIMESTAMP_FIELDS,
                                    Name = "Wartość",
                                    Value = SBXML.Common.CertificatePropertyField.BuildHexString(timestamp.Data)
                                });
                            }
                        }
                    }
                }
                // The counter advances here only after a processed signature; skipped signatures
                // advance it at the top of the loop.
                index++;
            }
            return result;
        }

        /// <summary>
        /// Scans every commitment type indication and overwrites the result for each recognized
        /// v1.2.2 ETSI identifier, so with several indications the last recognized one wins.
        /// Unrecognized identifiers and null entries leave the result unchanged, and if nothing is
        /// recognized the result is an empty string.
        /// </summary>
        private static string getCommitmentTypes(TElXMLVerifier v)
        {
            string result = string.Empty;
            for (int i = 0; i < v.XAdESProcessor.QualifyingProperties.SignedProperties.SignedDataObjectProperties.CommitmentTypeIndications.Count; i++)
            {
                var commitmentType = v.XAdESProcessor.QualifyingProperties.SignedProperties.SignedDataObjectProperties.CommitmentTypeIndications[i];
                if (commitmentType != null)
                {
                    switch (commitmentType.CommitmentTypeId.Identifier)
                    {
                        case "http://uri.etsi.org/01903/v1.2.2#ProofOfApproval":
                            result = "Formalne zatwierdzenie (Proof of approval)";
                            break;
                        case "http://uri.etsi.org/01903/v1.2.2#ProofOfCreation":
                            result = "Potwierdzenie utworzenia (Proof of creation)";
                            break;
                        case "http://uri.etsi.org/01903/v1.2.2#ProofOfDelivery":
                            result = "Dowód dostawy (Proof of delivery)";
                            break;
                        case "http://uri.etsi.org/01903/v1.2.2#ProofOfOrigin":
                            result = "Dowód pochodzenia (Proof of origin)";
                            break;
                        case "http://uri.etsi.org/01903/v1.2.2#ProofOfReceipt":
                            result = "Potwierdzenie odbioru (Proof of receipt)";
                            break;
                        case "http://uri.etsi.org/01903/v1.2.2#ProofOfSender":
                            result = "Dowód nadawcy (Proof of sender)";
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Maps the verifier's canonicalization code to a Polish label; any code other than the
        /// five constants returns an empty string.
        /// </summary>
        private static string getCanonizationMethod(short id)
        {
            string result = string.Empty;
            switch (id)
            {
                case CANONICALIZATION_C14N:
                    result = "Kanoniczny XML bez komentarzy";
                    break;
                case CANONICALIZATION_C14N_WITH_COMMENTS:
                    result = "Kanoniczny XML z komentarzami";
                    break;
                case CANONICALIZATION_C14N_EXCL:
                    result = "Kanoniczny XML bez komentarzy - z wyłaczeniem przestrzeni nazw";
                    break;
                case CANONICALIZATION_C14N_EXCL_WITH_COMMENTS:
                    result = "Kanoniczny XML z komentarzami - z wyłaczeniem przestrzeni nazw";
                    break;
                case CANONICALIZATION_C14N_MIN:
                    result = "Kanoniczny XML - wersja minimalna";
                    break;
            }
            return result;
        }
    }
}
