// Stand-in for SecureBlackbox (SBXMLAdES), written for this project from its callers: the XAdES side of a signer and a
// verifier. Forms BES and T (a signature time stamp) are made; others are read as far as they go.
using System;
using System.Collections.Generic;
using System.Xml;
using SBCustomCertStorage;
using SBTSPClient;
using SBTSPCommon;
using SBX509;
using SBXML;
using SBXMLAdESIntf;
using SBXMLCore;

namespace SBXMLAdES
{
    public static class __Global
    {
        public const int XAdES_BES = 1;
        public const int XAdES_T = 3;
        public const int XAdES_C = 4;
        public const int XAdES_X = 5;
        public const int XAdES_X_L = 6;
        public const int XAdES_A = 7;

        /// <summary>Flags of TElXAdESSigner.Included.</summary>
        public const int xipSignerRole = 1;
        public const int xipProductionPlace = 2;
    }

    public class TElXMLEncapsulatedPKIData
    {
        public byte[] Data { get; set; }
        public TElXMLDOMElement XMLElement { get; internal set; }
    }

    public class TElXMLGenericTimestamp
    {
        public short CanonicalizationMethod { get; set; } = 1;
        public List<TElXMLEncapsulatedPKIData> EncapsulatedTimestamps { get; } = new List<TElXMLEncapsulatedPKIData>();

        internal static TElXMLGenericTimestamp Read(XmlElement el)
        {
            var ts = new TElXMLGenericTimestamp();
            var cm = XmlDsigHelper.Child(el, "CanonicalizationMethod");
            if (cm != null)
                ts.CanonicalizationMethod = XmlDsigHelper.CanonicalizationMethod(cm.GetAttribute("Algorithm"));
            foreach (XmlNode n in el.ChildNodes)
            {
                if (n is XmlElement && n.LocalName == "EncapsulatedTimeStamp")
                {
                    var e = (XmlElement)n;
                    ts.EncapsulatedTimestamps.Add(new TElXMLEncapsulatedPKIData
                    {
                        Data = Convert.FromBase64String(e.InnerText),
                        XMLElement = new TElXMLDOMElement(e),
                    });
                }
            }
            return ts;
        }
    }

    public class TElXAdESSigner
    {
        public int XAdESVersion { get; set; } = 3;
        public int XAdESForm { get; set; } = __Global.XAdES_BES;
        public int Included { get; set; }
        public TElXMLSignatureProductionPlace ProductionPlace { get; set; }
        public TElXMLSignerRole SignerRole { get; } = new TElXMLSignerRole();
        public TElCustomCertStorage SigningCertificates { get; set; }
        public DateTime SigningTime { get; set; }
        public TElCustomTSPClient TSPClient { get; set; }
        public bool IgnoreTimestampFailure { get; set; }
        public TElXMLQualifyingProperties QualifyingProperties { get; private set; }

        /// <summary>Makes the qualifying properties from the values set so far; the caller may add to them afterwards.</summary>
        public void Generate()
        {
            QualifyingProperties = new TElXMLQualifyingProperties(XAdESVersion);
            var props = QualifyingProperties.SignedProperties.SignedSignatureProperties;
            props.SigningTime = SigningTime;
            if (SigningCertificates != null && SigningCertificates.Count > 0)
                props.SigningCertificate = SigningCertificates.get_Certificates(0);
            if ((Included & __Global.xipProductionPlace) != 0)
                props.SignatureProductionPlace = ProductionPlace;
            if ((Included & __Global.xipSignerRole) != 0)
                props.SignerRole = SignerRole;
        }
    }

    public class TElXAdESVerifier
    {
        private XmlElement signatureValue;

        public int XAdESVersion => QualifyingProperties == null ? 0 : QualifyingProperties.XAdESVersion;
        /// <summary>XAdES_T when the signature carries a signature time stamp, XAdES_BES otherwise, 0 without XAdES.</summary>
        public int XAdESForm { get; private set; }
        public TElXMLQualifyingProperties QualifyingProperties { get; private set; }
        /// <summary>The first signature time stamp; null when there is none or it cannot be read.</summary>
        public TElClientTSPInfo Timestamp { get; private set; }

        internal void Load(XmlElement qualifyingProperties, XmlElement signatureValueElement)
        {
            signatureValue = signatureValueElement;
            QualifyingProperties = TElXMLQualifyingProperties.Read(qualifyingProperties);
            var stamps = QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SignatureTimestamps;
            XAdESForm = qualifyingProperties == null ? 0 : stamps.Count > 0 ? __Global.XAdES_T : __Global.XAdES_BES;
            Timestamp = null;
            if (stamps.Count > 0 && stamps[0].EncapsulatedTimestamps.Count > 0)
            {
                try
                {
                    Timestamp = new TElClientTSPInfo(stamps[0].EncapsulatedTimestamps[0].Data);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// True when the time stamp's signature checks and it was made over the signature value (canonicalized as the
        /// time stamp says). False when there is no time stamp.
        /// </summary>
        public bool ValidateTimestamp()
        {
            if (Timestamp == null || signatureValue == null)
                return false;
            var stamp = QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SignatureTimestamps[0];
            byte[] data = XmlDsigHelper.CanonicalizeElement(signatureValue, stamp.CanonicalizationMethod == 0 ? 1 : stamp.CanonicalizationMethod);
            byte[] digest;
            using (var h = System.Security.Cryptography.HashAlgorithm.Create(ImprintAlgorithm(Timestamp.MessageImprintAlgorithmOID)))
                digest = h.ComputeHash(data);
            return SBUtils.__Global.CompareMem(digest, Timestamp.MessageImprint) && Timestamp.Validate();
        }

        private static string ImprintAlgorithm(string oid)
        {
            switch (oid)
            {
                case "1.3.14.3.2.26": return "SHA1";
                case "2.16.840.1.101.3.4.2.2": return "SHA384";
                case "2.16.840.1.101.3.4.2.3": return "SHA512";
            }
            return "SHA256";
        }
    }
}
