// Stand-in for SecureBlackbox (SBX509, SBRDN, SBCustomCertStorage, SBCertValidator), written for this project from its callers:
// a certificate held as X509Certificate2 (with its private key when it has one), its fields read with BouncyCastle.
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using SBRDN;
using SBX509Ext;

namespace SBRDN
{
    /// <summary>The attributes of a distinguished name, in certificate order: OID content bytes and UTF-8 values.</summary>
    public class TElRelativeDistinguishedName
    {
        private readonly List<byte[]> oids = new List<byte[]>();
        private readonly List<byte[]> values = new List<byte[]>();

        public TElRelativeDistinguishedName()
        {
        }

        internal TElRelativeDistinguishedName(X509Name name)
        {
            var oidList = name.GetOidList();
            var valueList = name.GetValueList();
            for (int i = 0; i < oidList.Count; i++)
            {
                oids.Add(SBUtils.__Global.StrToOID(((DerObjectIdentifier)oidList[i]).Id));
                values.Add(Encoding.UTF8.GetBytes((string)valueList[i]));
            }
        }

        public int Count => oids.Count;

        public byte[] get_OIDs(int index)
        {
            return oids[index];
        }

        public byte[] get_Values(int index)
        {
            return values[index];
        }

        internal string Find(string oid)
        {
            byte[] key = SBUtils.__Global.StrToOID(oid);
            for (int i = 0; i < oids.Count; i++)
                if (SBUtils.__Global.CompareMem(oids[i], key))
                    return Encoding.UTF8.GetString(values[i]);
            return string.Empty;
        }
    }
}

namespace SBX509
{
    /// <summary>
    /// Holds only CommonName, empty when the name has none; SecureBlackbox's TName also carries
    /// country, organization, e-mail and other fields, which this stub does not fill.
    /// </summary>
    public class TName
    {
        internal TName(TElRelativeDistinguishedName rdn)
        {
            CommonName = rdn.Find("2.5.4.3");
        }

        public string CommonName { get; }
    }

    public class TElX509Certificate : IDisposable
    {
        private static readonly TElRelativeDistinguishedName EmptyName = new TElRelativeDistinguishedName();
        private X509Certificate2 certificate;
        private Org.BouncyCastle.X509.X509Certificate parsed;

        public TElX509Certificate()
        {
        }

        public TElX509Certificate(X509Certificate2 certificate)
        {
            FromX509Certificate2(certificate);
        }

        /// <summary>Takes the certificate, with its private key when it has one.</summary>
        public void FromX509Certificate2(X509Certificate2 cert)
        {
            certificate = cert;
            parsed = new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(cert.RawData);
            SubjectRDN = new TElRelativeDistinguishedName(parsed.SubjectDN);
            IssuerRDN = new TElRelativeDistinguishedName(parsed.IssuerDN);
            Extensions = new TElCertificateExtensions(parsed);
        }

        public void LoadFromBuffer(byte[] der)
        {
            FromX509Certificate2(new X509Certificate2(der));
        }

        public TName SubjectName => new TName(SubjectRDN ?? EmptyName);
        public TName IssuerName => new TName(IssuerRDN ?? EmptyName);
        public TElRelativeDistinguishedName SubjectRDN { get; private set; }
        public TElRelativeDistinguishedName IssuerRDN { get; private set; }
        public TElCertificateExtensions Extensions { get; private set; }

        /// <summary>Big-endian bytes of the serial number; empty for a certificate not loaded.</summary>
        public byte[] SerialNumber => parsed == null ? new byte[0] : parsed.SerialNumber.ToByteArrayUnsigned();

        /// <summary>The issuer's signature value; empty for a certificate not loaded.</summary>
        public byte[] Signature => parsed == null ? new byte[0] : parsed.GetSignature();

        public int Version => parsed == null ? 0 : parsed.Version;
        public DateTime ValidFrom => parsed == null ? DateTime.MinValue : parsed.NotBefore.ToLocalTime();
        public DateTime ValidTo => parsed == null ? DateTime.MinValue : parsed.NotAfter.ToLocalTime();
        public bool PrivateKeyExists => certificate != null && certificate.HasPrivateKey;
        public bool SelfSigned => parsed != null && parsed.SubjectDN.Equivalent(parsed.IssuerDN);
        public string SignatureAlgorithmOID => parsed == null ? string.Empty : parsed.SigAlgOid;
        public string PublicKeyAlgorithmOID => parsed == null ? string.Empty : parsed.CertificateStructure.SubjectPublicKeyInfo.AlgorithmID.Algorithm.Id;

        /// <summary>Numbers of signature algorithms as this project's certificate forms name them; -1 for others.</summary>
        public int SignatureAlgorithm
        {
            get
            {
                switch (SignatureAlgorithmOID)
                {
                    case "1.2.840.113549.1.1.2": return 1;
                    case "1.2.840.113549.1.1.4": return 2;
                    case "1.2.840.113549.1.1.5": return 3;
                    case "1.2.840.10040.4.3": return 5;
                    case "1.2.840.113549.1.1.14": return 7;
                    case "1.2.840.113549.1.1.11": return 8;
                    case "1.2.840.113549.1.1.12": return 9;
                    case "1.2.840.113549.1.1.13": return 10;
                    case "1.2.840.113549.1.1.10": return 11;
                    case "1.2.840.10045.4.1": return 15;
                    case "1.2.840.10045.4.3.1": return 17;
                    case "1.2.840.10045.4.3.2": return 18;
                    case "1.2.840.10045.4.3.3": return 19;
                    case "1.2.840.10045.4.3.4": return 20;
                }
                return -1;
            }
        }

        public int PublicKeyAlgorithm
        {
            get
            {
                switch (PublicKeyAlgorithmOID)
                {
                    case "1.2.840.113549.1.1.1": return 0;
                    case "1.2.840.10040.4.1": return 4;
                    case "1.2.840.10046.2.1": return 6;
                    case "1.2.840.10045.2.1": return 21;
                }
                return -1;
            }
        }

        public X509Certificate2 ToX509Certificate2(bool withPrivateKey)
        {
            if (certificate == null)
                return null;
            return withPrivateKey ? certificate : new X509Certificate2(certificate.RawData);
        }

        public void Dispose()
        {
        }
    }
}

namespace SBCustomCertStorage
{
    using SBX509;

    public abstract class TElCustomCertStorage
    {
        protected readonly List<TElX509Certificate> Items = new List<TElX509Certificate>();

        public int Count => Items.Count;

        public TElX509Certificate get_Certificates(int index)
        {
            return Items[index];
        }
    }

    public class TElMemoryCertStorage : TElCustomCertStorage
    {
        /// <summary>
        /// copyPrivateKey is ignored and the passed instance itself is stored; SecureBlackbox adds
        /// a copy and brings the private key along only when copyPrivateKey is true.
        /// </summary>
        public int Add(TElX509Certificate certificate, bool copyPrivateKey)
        {
            Items.Add(certificate);
            return Items.Count - 1;
        }
    }
}

namespace SBCertValidator
{
    using SBX509;

    public enum TSBCertificateValidity
    {
        cvOk,
        cvSelfSigned,
        cvInvalid,
        cvStorageError
    }

    /// <summary>Builds the chain with the system's X509Chain; revocation is checked only when asked for.</summary>
    public class TElX509CertificateValidator
    {
        public bool CheckCRL { get; set; }
        public bool CheckOCSP { get; set; }
        /// <summary>
        /// Neither Mandatory flag is read in this stub, and CRL and OCSP are not told apart: either
        /// one only turns on online revocation in X509Chain. In SecureBlackbox the Mandatory flags
        /// decide whether a failed revocation check fails validation.
        /// </summary>
        public bool MandatoryCRLCheck { get; set; }
        public bool MandatoryOCSPCheck { get; set; }

        public void Validate(TElX509Certificate certificate, ref TSBCertificateValidity validity, ref int reason)
        {
            var cert = certificate.ToX509Certificate2(false);
            if (cert == null)
            {
                validity = TSBCertificateValidity.cvStorageError;
                return;
            }
            using (var chain = new X509Chain())
            {
                chain.ChainPolicy.RevocationMode = CheckCRL || CheckOCSP ? X509RevocationMode.Online : X509RevocationMode.NoCheck;
                if (chain.Build(cert))
                {
                    validity = TSBCertificateValidity.cvOk;
                    reason = 0;
                    return;
                }
                X509ChainStatusFlags flags = X509ChainStatusFlags.NoError;
                foreach (var status in chain.ChainStatus)
                    flags |= status.Status;
                // reason holds .NET X509ChainStatusFlags bits here, not SecureBlackbox's own
                // reason flags; on cvStorageError it keeps the caller's value.
                reason = (int)flags;
                validity = certificate.SelfSigned && (flags & ~X509ChainStatusFlags.UntrustedRoot) == X509ChainStatusFlags.NoError
                    ? TSBCertificateValidity.cvSelfSigned
                    : TSBCertificateValidity.cvInvalid;
            }
        }
    }
}
