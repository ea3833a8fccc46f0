// Stand-in for SecureBlackbox (SBX509Ext), written for this project from its callers: the certificate extensions
// read with BouncyCastle; an extension the certificate does not have is null.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.X509.Extension;
using SBRDN;

namespace SBX509Ext
{
    public enum TSBGeneralName
    {
        gnRFC822Name,
        gnDNSName,
        gnDirectoryName,
        gnEdiPartyName,
        gnUniformResourceIdentifier,
        gnIPAddress,
        gnRegisteredID,
        gnOtherName,
        gnUnknown
    }

    public class TElEDIPartyName
    {
        public string NameAssigner { get; set; } = string.Empty;
        public string PartyName { get; set; } = string.Empty;
    }

    public class TElOtherName
    {
        public byte[] OID { get; set; } = new byte[0];
        public byte[] Value { get; set; } = new byte[0];
    }

    public class TElGeneralName
    {
        public TSBGeneralName NameType { get; set; } = TSBGeneralName.gnUnknown;
        public string RFC822Name { get; set; }
        public string DNSName { get; set; }
        public TElRelativeDistinguishedName DirectoryName { get; set; }
        public TElEDIPartyName EdiPartyName { get; set; } = new TElEDIPartyName();
        public string UniformResourceIdentifier { get; set; }
        public string IpAddress { get; set; }
        public byte[] RegisteredID { get; set; }
        public TElOtherName OtherName { get; set; } = new TElOtherName();

        internal TElGeneralName()
        {
        }

        internal TElGeneralName(GeneralName name)
        {
            switch (name.TagNo)
            {
                case GeneralName.OtherName:
                    NameType = TSBGeneralName.gnOtherName;
                    var other = Asn1Sequence.GetInstance(name.Name);
                    OtherName.OID = SBUtils.__Global.StrToOID(DerObjectIdentifier.GetInstance(other[0]).Id);
                    OtherName.Value = other.Count > 1 ? Asn1TaggedObject.GetInstance(other[1]).GetObject().GetDerEncoded() : new byte[0];
                    break;
                case GeneralName.Rfc822Name:
                    NameType = TSBGeneralName.gnRFC822Name;
                    RFC822Name = name.Name.ToString();
                    break;
                case GeneralName.DnsName:
                    NameType = TSBGeneralName.gnDNSName;
                    DNSName = name.Name.ToString();
                    break;
                case GeneralName.DirectoryName:
                    NameType = TSBGeneralName.gnDirectoryName;
                    DirectoryName = new TElRelativeDistinguishedName(X509Name.GetInstance(name.Name));
                    break;
                case GeneralName.EdiPartyName:
                    NameType = TSBGeneralName.gnEdiPartyName;
                    foreach (Asn1Encodable item in Asn1Sequence.GetInstance(name.Name))
                    {
                        var tagged = Asn1TaggedObject.GetInstance(item);
                        string text = tagged.GetObject() is IAsn1String s ? s.GetString() : tagged.GetObject().ToString();
                        if (tagged.TagNo == 0)
                            EdiPartyName.NameAssigner = text;
                        else
                            EdiPartyName.PartyName = text;
                    }
                    break;
                case GeneralName.UniformResourceIdentifier:
                    NameType = TSBGeneralName.gnUniformResourceIdentifier;
                    UniformResourceIdentifier = name.Name.ToString();
                    break;
                case GeneralName.IPAddress:
                    NameType = TSBGeneralName.gnIPAddress;
                    byte[] address = Asn1OctetString.GetInstance(name.Name).GetOctets();
                    IpAddress = address.Length == 4 || address.Length == 16 ? new IPAddress(address).ToString() : BitConverter.ToString(address);
                    break;
                case GeneralName.RegisteredID:
                    NameType = TSBGeneralName.gnRegisteredID;
                    RegisteredID = SBUtils.__Global.StrToOID(DerObjectIdentifier.GetInstance(name.Name).Id);
                    break;
            }
        }
    }

    public class TElGeneralNames
    {
        private readonly List<TElGeneralName> names = new List<TElGeneralName>();

        internal TElGeneralNames(GeneralNames names)
        {
            if (names != null)
                this.names.AddRange(names.GetNames().Select(n => new TElGeneralName(n)));
        }

        public int Count => names.Count;

        public TElGeneralName get_Names(int index)
        {
            return names[index];
        }
    }

    public class TElCustomExtension
    {
        public bool Critical { get; internal set; }
        public byte[] OID { get; internal set; }
        /// <summary>DER encoding of the extension's value.</summary>
        public byte[] Value { get; internal set; }
    }

    public class TElKeyUsageExtension : TElCustomExtension
    {
        public bool DigitalSignature { get; internal set; }
        public bool NonRepudiation { get; internal set; }
        public bool KeyEncipherment { get; internal set; }
        public bool DataEncipherment { get; internal set; }
        public bool KeyAgreement { get; internal set; }
        public bool KeyCertSign { get; internal set; }
        public bool CRLSign { get; internal set; }
        public bool EncipherOnly { get; internal set; }
        public bool DecipherOnly { get; internal set; }
    }

    public class TElExtendedKeyUsageExtension : TElCustomExtension
    {
        internal readonly List<byte[]> Custom = new List<byte[]>();
        public bool ServerAuthentication { get; internal set; }
        public bool ClientAuthentication { get; internal set; }
        public bool CodeSigning { get; internal set; }
        public bool EmailProtection { get; internal set; }
        public bool TimeStamping { get; internal set; }
        public int CustomUsageCount => Custom.Count;

        public byte[] get_CustomUsages(int index)
        {
            return Custom[index];
        }
    }

    public class TElBasicConstraintsExtension : TElCustomExtension
    {
        public bool CA { get; internal set; }
        /// <summary>-1 when the certificate sets no limit.</summary>
        public int PathLenConstraint { get; internal set; }
    }

    public class TElAlternativeNameExtension : TElCustomExtension
    {
        public TElGeneralNames Content { get; internal set; }
    }

    public class TElAuthorityKeyIdentifierExtension : TElCustomExtension
    {
        public byte[] KeyIdentifier { get; internal set; }
        public TElGeneralNames AuthorityCertIssuer { get; internal set; }
        public byte[] AuthorityCertSerial { get; internal set; }
    }

    public class TElUserNotice
    {
        internal readonly List<int> Numbers = new List<int>();
        public string Organization { get; internal set; }
        public string ExplicitText { get; internal set; }
        public int NoticeNumbersCount => Numbers.Count;

        public int get_NoticeNumbers(int index)
        {
            return Numbers[index];
        }
    }

    public class TElSinglePolicyInformation
    {
        public byte[] PolicyIdentifier { get; internal set; }
        public string CPSURI { get; internal set; } = string.Empty;
        public TElUserNotice UserNotice { get; } = new TElUserNotice();
    }

    public class TElCertificatePoliciesExtension : TElCustomExtension
    {
        internal readonly List<TElSinglePolicyInformation> Policies = new List<TElSinglePolicyInformation>();
        public int Count => Policies.Count;

        public TElSinglePolicyInformation get_PolicyInformation(int index)
        {
            return Policies[index];
        }
    }

    public class TElDistributionPoint
    {
        public TElGeneralNames Name { get; internal set; }
        public TElGeneralNames CRLIssuer { get; internal set; }
        /// <summary>One flag per reason, 1 shifted left by the CRL reason code.</summary>
        public short[] ReasonFlags { get; internal set; } = new short[0];
    }

    public class TElCRLDistributionPointsExtension : TElCustomExtension
    {
        internal readonly List<TElDistributionPoint> Points = new List<TElDistributionPoint>();
        public int Count => Points.Count;

        public TElDistributionPoint get_DistributionPoints(int index)
        {
            return Points[index];
        }
    }

    public class TElCertificateExtensions
    {
        // Reason codes of the bits of ReasonFlags (RFC 5280): bits 7 and 8 stand for codes 9 and 10.
        private static readonly int[] ReasonCodes = { 0, 1, 2, 3, 4, 5, 6, 9, 10 };

        public TElKeyUsageExtension KeyUsage { get; }
        public TElExtendedKeyUsageExtension ExtendedKeyUsage { get; }
        public TElBasicConstraintsExtension BasicConstraints { get; }
        public TElAlternativeNameExtension SubjectAlternativeName { get; }
        public TElAlternativeNameExtension IssuerAlternativeName { get; }
        public TElAuthorityKeyIdentifierExtension AuthorityKeyIdentifier { get; }
        public TElCertificatePoliciesExtension CertificatePolicies { get; }
        public TElCRLDistributionPointsExtension CRLDistributionPoints { get; }
        /// <summary>Every extension of the certificate, the ones above included, in certificate order.</summary>
        public List<TElCustomExtension> All { get; } = new List<TElCustomExtension>();

        internal TElCertificateExtensions(Org.BouncyCastle.X509.X509Certificate cert)
        {
            var critical = cert.GetCriticalExtensionOids();
            var extensions = cert.CertificateStructure.TbsCertificate.Extensions;
            if (extensions == null)
                return;
            foreach (DerObjectIdentifier oid in extensions.ExtensionOids)
            {
                Asn1Object value = X509ExtensionUtilities.FromExtensionValue(cert.GetExtensionValue(oid));
                TElCustomExtension ext = Read(oid, value, cert);
                ext.OID = SBUtils.__Global.StrToOID(oid.Id);
                ext.Critical = critical != null && critical.Contains(oid.Id);
                ext.Value = value.GetDerEncoded();
                All.Add(ext);
                if (oid.Equals(X509Extensions.KeyUsage)) KeyUsage = (TElKeyUsageExtension)ext;
                else if (oid.Equals(X509Extensions.ExtendedKeyUsage)) ExtendedKeyUsage = (TElExtendedKeyUsageExtension)ext;
                else if (oid.Equals(X509Extensions.BasicConstraints)) BasicConstraints = (TElBasicConstraintsExtension)ext;
                else if (oid.Equals(X509Extensions.SubjectAlternativeName)) SubjectAlternativeName = (TElAlternativeNameExtension)ext;
                else if (oid.Equals(X509Extensions.IssuerAlternativeName)) IssuerAlternativeName = (TElAlternativeNameExtension)ext;
                else if (oid.Equals(X509Extensions.AuthorityKeyIdentifier)) AuthorityKeyIdentifier = (TElAuthorityKeyIdentifierExtension)ext;
                else if (oid.Equals(X509Extensions.CertificatePolicies)) CertificatePolicies = (TElCertificatePoliciesExtension)ext;
                else if (oid.Equals(X509Extensions.CrlDistributionPoints)) CRLDistributionPoints = (TElCRLDistributionPointsExtension)ext;
            }
        }

        private static TElCustomExtension Read(DerObjectIdentifier oid, Asn1Object value, Org.BouncyCastle.X509.X509Certificate cert)
        {
            if (oid.Equals(X509Extensions.KeyUsage))
            {
                bool[] bits = cert.GetKeyUsage();
                return new TElKeyUsageExtension
                {
                    DigitalSignature = bits[0], NonRepudiation = bits[1], KeyEncipherment = bits[2], DataEncipherment = bits[3],
                    KeyAgreement = bits[4], KeyCertSign = bits[5], CRLSign = bits[6], EncipherOnly = bits[7], DecipherOnly = bits[8],
                };
            }
            if (oid.Equals(X509Extensions.ExtendedKeyUsage))
            {
                var eku = new TElExtendedKeyUsageExtension();
                foreach (DerObjectIdentifier usage in Org.BouncyCastle.Asn1.X509.ExtendedKeyUsage.GetInstance(value).GetAllUsages())
                {
                    if (usage.Equals(KeyPurposeID.IdKPServerAuth)) eku.ServerAuthentication = true;
                    else if (usage.Equals(KeyPurposeID.IdKPClientAuth)) eku.ClientAuthentication = true;
                    else if (usage.Equals(KeyPurposeID.IdKPCodeSigning)) eku.CodeSigning = true;
                    else if (usage.Equals(KeyPurposeID.IdKPEmailProtection)) eku.EmailProtection = true;
                    else if (usage.Equals(KeyPurposeID.IdKPTimeStamping)) eku.TimeStamping = true;
                    else eku.Custom.Add(SBUtils.__Global.StrToOID(usage.Id));
                }
                return eku;
            }
            if (oid.Equals(X509Extensions.BasicConstraints))
            {
                var bc = Org.BouncyCastle.Asn1.X509.BasicConstraints.GetInstance(value);
                return new TElBasicConstraintsExtension { CA = bc.IsCA(), PathLenConstraint = bc.PathLenConstraint == null ? -1 : bc.PathLenConstraint.IntValue };
            }
            if (oid.Equals(X509Extensions.SubjectAlternativeName) || oid.Equals(X509Extensions.IssuerAlternativeName))
                return new TElAlternativeNameExtension { Content = new TElGeneralNames(GeneralNames.GetInstance(value)) };
            if (oid.Equals(X509Extensions.AuthorityKeyIdentifier))
            {
                var aki = Org.BouncyCastle.Asn1.X509.AuthorityKeyIdentifier.GetInstance(value);
                return new TElAuthorityKeyIdentifierExtension
                {
                    KeyIdentifier = aki.GetKeyIdentifier(),
                    AuthorityCertIssuer = new TElGeneralNames(aki.AuthorityCertIssuer),
                    AuthorityCertSerial = aki.AuthorityCertSerialNumber?.ToByteArrayUnsigned(),
                };
            }
            if (oid.Equals(X509Extensions.CertificatePolicies))
            {
                var policies = new TElCertificatePoliciesExtension();
                foreach (Asn1Encodable item in Asn1Sequence.GetInstance(value))
                {
                    var info = PolicyInformation.GetInstance(item);
                    var policy = new TElSinglePolicyInformation { PolicyIdentifier = SBUtils.__Global.StrToOID(info.PolicyIdentifier.Id) };
                    if (info.PolicyQualifiers != null)
                    {
                        foreach (Asn1Encodable q in info.PolicyQualifiers)
                        {
                            var qualifier = PolicyQualifierInfo.GetInstance(q);
                            if (qualifier.PolicyQualifierId.Equals(PolicyQualifierID.IdQtCps))
                            {
                                policy.CPSURI = ((IAsn1String)qualifier.Qualifier).GetString();
                            }
                            else if (qualifier.PolicyQualifierId.Equals(PolicyQualifierID.IdQtUnotice))
                            {
                                var notice = UserNotice.GetInstance(qualifier.Qualifier);
                                policy.UserNotice.ExplicitText = notice.ExplicitText?.GetString();
                                if (notice.NoticeRef != null)
                                {
                                    policy.UserNotice.Organization = notice.NoticeRef.Organization.GetString();
                                    foreach (DerInteger n in notice.NoticeRef.GetNoticeNumbers())
                                        policy.UserNotice.Numbers.Add(n.Value.IntValue);
                                }
                            }
                        }
                    }
                    policies.Policies.Add(policy);
                }
                return policies;
            }
            if (oid.Equals(X509Extensions.CrlDistributionPoints))
            {
                var points = new TElCRLDistributionPointsExtension();
                foreach (DistributionPoint dp in CrlDistPoint.GetInstance(value).GetDistributionPoints())
                {
                    var point = new TElDistributionPoint
                    {
                        Name = new TElGeneralNames(dp.DistributionPointName != null && dp.DistributionPointName.PointType == DistributionPointName.FullName
                            ? GeneralNames.GetInstance(dp.DistributionPointName.Name) : null),
                        CRLIssuer = new TElGeneralNames(dp.CrlIssuer),
                    };
                    if (dp.Reasons != null)
                    {
                        byte[] bytes = dp.Reasons.GetBytes();
                        var flags = new List<short>();
                        for (int bit = 0; bit < ReasonCodes.Length && bit / 8 < bytes.Length; bit++)
                            if ((bytes[bit / 8] & (0x80 >> (bit % 8))) != 0)
                                flags.Add((short)(1 << ReasonCodes[bit]));
                        point.ReasonFlags = flags.ToArray();
                    }
                    points.Points.Add(point);
                }
                return points;
            }
            // Only the eight extensions handled above get their own classes in this stub. Every
            // other extension, the subject key identifier and authority information access among
            // them, comes back as a plain TElCustomExtension with just its OID, criticality and
            // DER value, whereas SecureBlackbox reads those into classes of their own.
            return new TElCustomExtension();
        }
    }
}
