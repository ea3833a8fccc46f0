// Stand-in for SecureBlackbox (SBXMLAdESIntf), written for this project from its callers: the XAdES qualifying properties,
// written to and read from xades:QualifyingProperties.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using SBX509;
using SBXML;
using SBXMLAdES;
using SBXMLCore;

namespace SBXMLAdESIntf
{
    public class TElXMLObjectIdentifier
    {
        public TElXMLObjectIdentifier(int version)
        {
        }

        public string Identifier { get; set; }
        /// <summary>2: OIDAsURN, 3: OIDAsURI, any other value: no qualifier.</summary>
        public int IdentifierQualifier { get; set; }
        public string Description { get; set; }
        public List<string> DocumentationReferences { get; } = new List<string>();

        internal void Write(XmlElement parent, string localName, string p, string ns)
        {
            var el = XmlDsigHelper.Add(parent, p, localName, ns);
            var id = XmlDsigHelper.Add(el, p, "Identifier", ns, Identifier ?? string.Empty);
            if (IdentifierQualifier == 2 || IdentifierQualifier == 3)
                id.SetAttribute("Qualifier", IdentifierQualifier == 2 ? "OIDAsURN" : "OIDAsURI");
            if (!string.IsNullOrEmpty(Description))
                XmlDsigHelper.Add(el, p, "Description", ns, Description);
            if (DocumentationReferences.Count > 0)
            {
                var refs = XmlDsigHelper.Add(el, p, "DocumentationReferences", ns);
                foreach (var r in DocumentationReferences)
                    XmlDsigHelper.Add(refs, p, "DocumentationReference", ns, r);
            }
        }

        internal static TElXMLObjectIdentifier Read(XmlElement el)
        {
            var oi = new TElXMLObjectIdentifier(0);
            if (el == null)
                return oi;
            var id = XmlDsigHelper.Child(el, "Identifier");
            oi.Identifier = id == null ? null : id.InnerText.Trim();
            string q = id == null ? null : id.GetAttribute("Qualifier");
            oi.IdentifierQualifier = q == "OIDAsURN" ? 2 : q == "OIDAsURI" ? 3 : 0;
            oi.Description = XmlDsigHelper.Text(el, "Description");
            var refs = XmlDsigHelper.Child(el, "DocumentationReferences");
            if (refs != null)
                foreach (XmlNode n in refs.ChildNodes)
                    if (n is XmlElement)
                        oi.DocumentationReferences.Add(n.InnerText);
            return oi;
        }
    }

    public class TElXMLDataObjectFormat
    {
        public TElXMLDataObjectFormat(int version)
        {
        }

        public string ObjectReference { get; set; }
        public string Description { get; set; }
        public string MimeType { get; set; }
        public TElXMLObjectIdentifier ObjectIdentifier { get; set; }
    }

    public class TElXMLCommitmentTypeIndication
    {
        public TElXMLCommitmentTypeIndication(int version)
        {
        }

        public TElXMLObjectIdentifier CommitmentTypeId { get; set; } = new TElXMLObjectIdentifier(0);
        public bool AllSignedDataObjects { get; set; }
    }

    public class TElXMLSignatureProductionPlace
    {
        public TElXMLSignatureProductionPlace(int version)
        {
        }

        public string City { get; set; }
        public string StateOrProvince { get; set; }
        public string PostalCode { get; set; }
        public string CountryName { get; set; }
    }

    public class TElXMLClaimedRole
    {
        /// <summary>The ClaimedRole element; its content is the role.</summary>
        public TElXMLDOMElement Value { get; internal set; }
    }

    public class TElXMLClaimedRoleList
    {
        private readonly List<TElXMLClaimedRole> items = new List<TElXMLClaimedRole>();

        public int Count => items.Count;

        public TElXMLClaimedRole this[int index] => items[index];

        public int AddText(int version, TElXMLDOMDocument doc, string text)
        {
            var el = doc.Document.CreateElement("ClaimedRole");
            el.AppendChild(doc.Document.CreateTextNode(text));
            items.Add(new TElXMLClaimedRole { Value = new TElXMLDOMElement(el) });
            return items.Count - 1;
        }

        internal void Add(XmlElement el)
        {
            items.Add(new TElXMLClaimedRole { Value = new TElXMLDOMElement(el) });
        }
    }

    public class TElXMLSignerRole
    {
        public TElXMLClaimedRoleList ClaimedRoles { get; } = new TElXMLClaimedRoleList();
    }

    public class TElXMLSignedSignatureProperties
    {
        /// <summary>As given by the signer: local time is written with its offset, UTC with Z.</summary>
        public DateTime SigningTime { get; set; }
        public DateTime SignedTimeUTC => SigningTime.Kind == DateTimeKind.Utc ? SigningTime : SigningTime.ToUniversalTime();
        public TElX509Certificate SigningCertificate { get; set; }
        public TElXMLSignatureProductionPlace SignatureProductionPlace { get; set; }
        public TElXMLSignerRole SignerRole { get; set; }
    }

    public class TElXMLSignedDataObjectProperties
    {
        public List<TElXMLDataObjectFormat> DataObjectFormats { get; } = new List<TElXMLDataObjectFormat>();
        public List<TElXMLCommitmentTypeIndication> CommitmentTypeIndications { get; } = new List<TElXMLCommitmentTypeIndication>();
    }

    public class TElXMLSignedProperties
    {
        public string ID { get; set; }
        public TElXMLSignedSignatureProperties SignedSignatureProperties { get; } = new TElXMLSignedSignatureProperties();
        public TElXMLSignedDataObjectProperties SignedDataObjectProperties { get; } = new TElXMLSignedDataObjectProperties();
    }

    public class TElXMLUnsignedSignatureProperties
    {
        public string ID { get; set; }
        public List<TElXMLGenericTimestamp> SignatureTimestamps { get; } = new List<TElXMLGenericTimestamp>();
    }

    public class TElXMLUnsignedProperties
    {
        public string ID { get; set; }
        public TElXMLUnsignedSignatureProperties UnsignedSignatureProperties { get; } = new TElXMLUnsignedSignatureProperties();
    }

    public class TElXMLQualifyingProperties
    {
        public TElXMLQualifyingProperties(int version)
        {
            XAdESVersion = version;
        }

        public int XAdESVersion { get; }
        public string XAdESPrefix { get; set; } = "xades";
        public string Target { get; set; }
        public TElXMLSignedProperties SignedProperties { get; } = new TElXMLSignedProperties();
        public TElXMLUnsignedProperties UnsignedProperties { get; } = new TElXMLUnsignedProperties();

        internal string Namespace => SBXMLConstants.XAdESNamespace(XAdESVersion);

        /// <summary>Writes the properties under parent (a ds:Object); the unsigned part only when it holds something.</summary>
        internal XmlElement Write(XmlElement parent, string dsPrefix, int certDigestMethod)
        {
            string p = XAdESPrefix, ns = Namespace, ds = SBXMLConstants.DsigNamespace;
            var qp = XmlDsigHelper.Add(parent, p, "QualifyingProperties", ns);
            XmlDsigHelper.DeclareNamespace(qp, p, ns);
            qp.SetAttribute("Target", Target);
            var sp = XmlDsigHelper.Add(qp, p, "SignedProperties", ns);
            if (string.IsNullOrEmpty(SignedProperties.ID))
                SignedProperties.ID = "SignedProperties-" + XmlDsigHelper.NewId();
            sp.SetAttribute("Id", SignedProperties.ID);

            var ssp = XmlDsigHelper.Add(sp, p, "SignedSignatureProperties", ns);
            var props = SignedProperties.SignedSignatureProperties;
            XmlDsigHelper.Add(ssp, p, "SigningTime", ns, props.SigningTime.Kind == DateTimeKind.Utc
                ? props.SigningTime.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture)
                : props.SigningTime.ToString("yyyy-MM-dd'T'HH:mm:sszzz", CultureInfo.InvariantCulture));
            var cert = props.SigningCertificate == null ? null : props.SigningCertificate.ToX509Certificate2(false);
            if (cert != null)
            {
                var c = XmlDsigHelper.Add(XmlDsigHelper.Add(ssp, p, "SigningCertificate", ns), p, "Cert", ns);
                var digest = XmlDsigHelper.Add(c, p, "CertDigest", ns);
                XmlDsigHelper.Add(digest, dsPrefix, "DigestMethod", ds).SetAttribute("Algorithm", SBXMLSec.__Global.DigestMethodToURI(certDigestMethod));
                XmlDsigHelper.Add(digest, dsPrefix, "DigestValue", ds, Convert.ToBase64String(XmlDsigHelper.Hash(cert.RawData, certDigestMethod)));
                WriteIssuerSerial(XmlDsigHelper.Add(c, p, "IssuerSerial", ns), dsPrefix, cert);
            }
            var place = props.SignatureProductionPlace;
            if (place != null)
            {
                var pl = XmlDsigHelper.Add(ssp, p, "SignatureProductionPlace", ns);
                if (!string.IsNullOrEmpty(place.City)) XmlDsigHelper.Add(pl, p, "City", ns, place.City);
                if (!string.IsNullOrEmpty(place.StateOrProvince)) XmlDsigHelper.Add(pl, p, "StateOrProvince", ns, place.StateOrProvince);
                if (!string.IsNullOrEmpty(place.PostalCode)) XmlDsigHelper.Add(pl, p, "PostalCode", ns, place.PostalCode);
                if (!string.IsNullOrEmpty(place.CountryName)) XmlDsigHelper.Add(pl, p, "CountryName", ns, place.CountryName);
            }
            if (props.SignerRole != null && props.SignerRole.ClaimedRoles.Count > 0)
            {
                var roles = XmlDsigHelper.Add(XmlDsigHelper.Add(ssp, p, "SignerRole", ns), p, "ClaimedRoles", ns);
                for (int i = 0; i < props.SignerRole.ClaimedRoles.Count; i++)
                {
                    var role = XmlDsigHelper.Add(roles, p, "ClaimedRole", ns);
                    foreach (XmlNode n in props.SignerRole.ClaimedRoles[i].Value.Node.ChildNodes)
                        role.AppendChild(role.OwnerDocument.ImportNode(n, true));
                }
            }

            var data = SignedProperties.SignedDataObjectProperties;
            if (data.DataObjectFormats.Count > 0 || data.CommitmentTypeIndications.Count > 0)
            {
                var sdop = XmlDsigHelper.Add(sp, p, "SignedDataObjectProperties", ns);
                foreach (var f in data.DataObjectFormats)
                {
                    var fe = XmlDsigHelper.Add(sdop, p, "DataObjectFormat", ns);
                    fe.SetAttribute("ObjectReference", f.ObjectReference);
                    if (!string.IsNullOrEmpty(f.Description)) XmlDsigHelper.Add(fe, p, "Description", ns, f.Description);
                    if (f.ObjectIdentifier != null) f.ObjectIdentifier.Write(fe, "ObjectIdentifier", p, ns);
                    if (!string.IsNullOrEmpty(f.MimeType)) XmlDsigHelper.Add(fe, p, "MimeType", ns, f.MimeType);
                }
                foreach (var cti in data.CommitmentTypeIndications)
                {
                    var ce = XmlDsigHelper.Add(sdop, p, "CommitmentTypeIndication", ns);
                    cti.CommitmentTypeId.Write(ce, "CommitmentTypeId", p, ns);
                    if (cti.AllSignedDataObjects)
                        XmlDsigHelper.Add(ce, p, "AllSignedDataObjects", ns);
                }
            }
            return qp;
        }

        internal static void WriteIssuerSerial(XmlElement parent, string dsPrefix, X509Certificate2 cert)
        {
            string ds = SBXMLConstants.DsigNamespace;
            XmlDsigHelper.Add(parent, dsPrefix, "X509IssuerName", ds, cert.IssuerName.Name);
            XmlDsigHelper.Add(parent, dsPrefix, "X509SerialNumber", ds, new Org.BouncyCastle.Math.BigInteger(cert.SerialNumber, 16).ToString());
        }

        /// <summary>The unsigned properties element under qp, made with the ids set by the caller when it is not there yet.</summary>
        internal XmlElement UnsignedSignaturePropertiesElement(XmlElement qp)
        {
            string p = XAdESPrefix, ns = Namespace;
            var up = XmlDsigHelper.Child(qp, "UnsignedProperties");
            if (up == null)
            {
                up = XmlDsigHelper.Add(qp, p, "UnsignedProperties", ns);
                if (!string.IsNullOrEmpty(UnsignedProperties.ID))
                    up.SetAttribute("Id", UnsignedProperties.ID);
            }
            var usp = XmlDsigHelper.Child(up, "UnsignedSignatureProperties");
            if (usp == null)
            {
                usp = XmlDsigHelper.Add(up, p, "UnsignedSignatureProperties", ns);
                if (!string.IsNullOrEmpty(UnsignedProperties.UnsignedSignatureProperties.ID))
                    usp.SetAttribute("Id", UnsignedProperties.UnsignedSignatureProperties.ID);
            }
            return usp;
        }

        internal static TElXMLQualifyingProperties Read(XmlElement qp)
        {
            var result = new TElXMLQualifyingProperties(qp == null ? 3 : SBXMLConstants.XAdESVersion(qp.NamespaceURI));
            if (qp == null)
                return result;
            result.XAdESPrefix = qp.Prefix;
            result.Target = qp.GetAttribute("Target");
            var sp = XmlDsigHelper.Child(qp, "SignedProperties");
            if (sp != null)
            {
                result.SignedProperties.ID = sp.GetAttribute("Id");
                var ssp = XmlDsigHelper.Child(sp, "SignedSignatureProperties");
                var props = result.SignedProperties.SignedSignatureProperties;
                string time = XmlDsigHelper.Text(ssp, "SigningTime");
                if (!string.IsNullOrEmpty(time))
                    props.SigningTime = DateTime.Parse(time.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                var place = XmlDsigHelper.Child(ssp, "SignatureProductionPlace");
                if (place != null)
                {
                    props.SignatureProductionPlace = new TElXMLSignatureProductionPlace(result.XAdESVersion)
                    {
                        City = XmlDsigHelper.Text(place, "City"),
                        StateOrProvince = XmlDsigHelper.Text(place, "StateOrProvince"),
                        PostalCode = XmlDsigHelper.Text(place, "PostalCode"),
                        CountryName = XmlDsigHelper.Text(place, "CountryName"),
                    };
                }
                props.SignerRole = new TElXMLSignerRole();
                var roles = XmlDsigHelper.Child(XmlDsigHelper.Child(ssp, "SignerRole"), "ClaimedRoles");
                if (roles != null)
                    foreach (XmlNode n in roles.ChildNodes)
                        if (n is XmlElement)
                            props.SignerRole.ClaimedRoles.Add((XmlElement)n);
                var sdop = XmlDsigHelper.Child(sp, "SignedDataObjectProperties");
                if (sdop != null)
                {
                    foreach (XmlNode n in sdop.ChildNodes)
                    {
                        var e = n as XmlElement;
                        if (e != null && e.LocalName == "DataObjectFormat")
                        {
                            result.SignedProperties.SignedDataObjectProperties.DataObjectFormats.Add(new TElXMLDataObjectFormat(result.XAdESVersion)
                            {
                                ObjectReference = e.GetAttribute("ObjectReference"),
                                Description = XmlDsigHelper.Text(e, "Description"),
                                MimeType = XmlDsigHelper.Text(e, "MimeType"),
                                ObjectIdentifier = TElXMLObjectIdentifier.Read(XmlDsigHelper.Child(e, "ObjectIdentifier")),
                            });
                        }
                        else if (e != null && e.LocalName == "CommitmentTypeIndication")
                        {
                            var cti = new TElXMLCommitmentTypeIndication(result.XAdESVersion)
                            {
                                CommitmentTypeId = TElXMLObjectIdentifier.Read(XmlDsigHelper.Child(e, "CommitmentTypeId")),
                                AllSignedDataObjects = XmlDsigHelper.Child(e, "AllSignedDataObjects") != null,
                            };
                            result.SignedProperties.SignedDataObjectProperties.CommitmentTypeIndications.Add(cti);
                        }
                    }
                }
            }
            var up = XmlDsigHelper.Child(qp, "UnsignedProperties");
            if (up != null)
            {
                result.UnsignedProperties.ID = up.GetAttribute("Id");
                var usp = XmlDsigHelper.Child(up, "UnsignedSignatureProperties");
                if (usp != null)
                {
                    result.UnsignedProperties.UnsignedSignatureProperties.ID = usp.GetAttribute("Id");
                    foreach (XmlNode n in usp.ChildNodes)
                        if (n is XmlElement && n.LocalName == "SignatureTimeStamp")
                            result.UnsignedProperties.UnsignedSignatureProperties.SignatureTimestamps.Add(TElXMLGenericTimestamp.Read((XmlElement)n));
                }
            }
            return result;
        }
    }
}
