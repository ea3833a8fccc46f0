using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using CommonShared.Enumerations;
using SBX509;

namespace Solmeren.Security.SBXML.Signing
{
    /// <summary>
    /// How a new signature relates to the signatures already in the document.
    /// </summary>
    public enum CounterSignOption
    {
        FirstSignNotCounterSign,
        ToFirstSignCounterSign,
        NextCounterSign,
        JustSignSeparate,
        Provider,
        SigPropertiesQualifying,
        WithTimeStamp
    }

    public enum XadesType
    {
        [Description("XAdES-BES")]
        BES,
        [Description("XAdES-T")]
        T,
        [Description("XAdES-C")]
        C,
        [Description("XAdES-X")]
        X,
        [Description("XAdES-X-L")]
        XL,
        [Description("XAdES-A")]
        A
    }

    public enum HashType
    {
        SHA1,
        SHA256,
        SHA384,
        SHA512
    }

    /// <summary>
    /// The commitment types of ETSI XAdES that the verification details name.
    /// </summary>
    public enum CommitmentTypeIndication
    {
        ProofOfApproval,
        ProofOfCreation,
        ProofOfDelivery,
        ProofOfOrigin,
        ProofOfReceipt,
        ProofOfSender,
        CertfificationOfScanDocument
    }

    /// <summary>
    /// Everything one signing run needs: the certificate, the document, the signature's form and
    /// its signed properties, and the proxy for the time stamp.
    /// </summary>
    public class SignSettings
    {
        public SignSettings()
        {
            HashType = HashType.SHA256;
            CommitmentTypeIndication = CommitmentTypeIndication.ProofOfApproval;
        }

        public SignSettings(DateTime documentDate)
            : this()
        {
            DocumentDate = documentDate;
        }

        public string FileName { get; set; }
        [XmlIgnore]
        public TElX509Certificate Certificate { get; set; }
        public bool QualifiedOnly { get; set; }
        /// <summary>DateTime.MinValue counts as not set: the signing takes the time of signing.</summary>
        public DateTime DocumentDate { get; set; }
        public bool DocumentDateEnabled { get; set; }
        public bool UseCurrentDate { get; set; }
        public bool InitialsSign { get; set; }

        public XadesType XAdESType { get; set; }
        public HashType HashType { get; set; }
        public CommitmentTypeIndication CommitmentTypeIndication { get; set; }
        public string SignerRole { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string CountryName { get; set; }

        /// <summary>A plain enveloped transform instead of the XPath filter that leaves every signature out.</summary>
        public bool UseEnvelopedTransform { get; set; }
        /// <summary>The metryka and do-aktu parts are left out of the main reference, so number and date can be set after signing.</summary>
        public bool CounterSignedOption { get; set; }
        public CounterSignOption FirstCounterSignOption { get; set; }
        public bool AddAttachmentReferences { get; set; }
        /// <summary>Act types signed without a number.</summary>
        public List<LegalActType> TypesThatNotRequiredNumber { get; set; }

        public bool ProxyUse { get; set; }
        public string ProxyHost { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyUserName { get; set; }
        public string ProxyPassword { get; set; }

        public int GetDigestMethod()
        {
            switch (HashType)
            {
                case HashType.SHA1: return SBXMLSec.__Global.xdmSHA1;
                case HashType.SHA384: return SBXMLSec.__Global.xdmSHA384;
                case HashType.SHA512: return SBXMLSec.__Global.xdmSHA512;
                default: return SBXMLSec.__Global.xdmSHA256;
            }
        }

        public int GetSignatureMethod()
        {
            switch (HashType)
            {
                case HashType.SHA1: return SBXMLSec.__Global.xsmRSA_SHA1;
                case HashType.SHA384: return SBXMLSec.__Global.xsmRSA_SHA384;
                case HashType.SHA512: return SBXMLSec.__Global.xsmRSA_SHA512;
                default: return SBXMLSec.__Global.xsmRSA_SHA256;
            }
        }

        public int GetHMACMethod()
        {
            return HashType == HashType.SHA1 ? SBXMLSec.__Global.xmmHMAC_SHA1 : SBXMLSec.__Global.xmmHMAC_SHA256;
        }

        public int GetXadesForm()
        {
            switch (XAdESType)
            {
                case XadesType.T: return SBXMLAdES.__Global.XAdES_T;
                case XadesType.C: return SBXMLAdES.__Global.XAdES_C;
                case XadesType.X: return SBXMLAdES.__Global.XAdES_X;
                case XadesType.XL: return SBXMLAdES.__Global.XAdES_X_L;
                case XadesType.A: return SBXMLAdES.__Global.XAdES_A;
                default: return SBXMLAdES.__Global.XAdES_BES;
            }
        }

        /// <summary>The XAdES type of a form number; an unknown number gives BES.</summary>
        public static XadesType GetXadesType(int xadesForm)
        {
            switch (xadesForm)
            {
                case SBXMLAdES.__Global.XAdES_T: return XadesType.T;
                case SBXMLAdES.__Global.XAdES_C: return XadesType.C;
                case SBXMLAdES.__Global.XAdES_X: return XadesType.X;
                case SBXMLAdES.__Global.XAdES_X_L: return XadesType.XL;
                case SBXMLAdES.__Global.XAdES_A: return XadesType.A;
                default: return XadesType.BES;
            }
        }

        /// <summary>Writes the settings as XML; the certificate is not written.</summary>
        public void SaveSettings(string path)
        {
            using (var stream = File.Create(path))
                new XmlSerializer(typeof(SignSettings)).Serialize(stream, this);
        }

        public string GetCommitmentTypeIndicationIdentifier()
        {
            return "http://uri.etsi.org/01903/v1.2.2#" + CommitmentTypeIndication;
        }
    }

    public static class SignSettingsExtensions
    {
        /// <summary>The settings written by SignSettings.SaveSettings to this path.</summary>
        public static SignSettings GetSettings(this string path)
        {
            using (var stream = File.OpenRead(path))
                return (SignSettings)new XmlSerializer(typeof(SignSettings)).Deserialize(stream);
        }
    }

    /// <summary>
    /// Proxy and time stamp authority used by one signing run.
    /// </summary>
    public class TspProxySettings
    {
        public bool UseProxy { get; set; }
        public string Address { get; set; }
        public int Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string TsaUrl { get; set; }
        public string TsaCertificateSerial { get; set; }

        public static TspProxySettings Create(Solmeren.CommonClasses.Networking.ProxySettings proxy, string tsaUrl)
        {
            var result = new TspProxySettings { TsaUrl = tsaUrl };
            if (proxy != null)
            {
                result.UseProxy = proxy.UseProxy;
                result.Address = proxy.Address;
                result.Port = proxy.Port;
                result.UserName = proxy.UserName;
                result.Password = proxy.Password;
            }
            return result;
        }
    }
}
