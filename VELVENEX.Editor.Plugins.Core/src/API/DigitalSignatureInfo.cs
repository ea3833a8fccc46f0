/*
 * Holds the details of one signature as settable properties: signer and issuer names split into
 * key-value pairs, a CN name, the signing time, the signing certificate, the related XML elements
 * and flags; it has no logic of its own.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Security.Cryptography.X509Certificates;

namespace VELVENEX.Editor.Plugins.Core.API
{
    public class DigitalSignatureInfo
    {
        public Dictionary<string, string> X509SubjectName { get; set; }
        public Dictionary<string, string> X509IssuerName { get; set; }
        public string CnSubjectName { get; set; }
        public DateTime SigningTime { get; set; }
        public bool IsCounterSignature { get; set; }
        public XElement ParentDSSignatureElement { get; set; }
        public XElement DSSignatureElement { get; set; }
        public string Id { get; set; }
        public string CommitmentTypeIndication { get; set; }
        public X509Certificate2 Certificate { get; set; }
        public bool WithoutDateAndNumber { get; set; }
    }
}
