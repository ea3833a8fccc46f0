using System.Collections.Generic;
using CommonShared.Enumerations;

namespace Solmeren.Security
{
    /// <summary>
    /// Settings of the simple (XAdES) signing read by the package signer; the administrative data
    /// of the configuration file holds them.
    /// </summary>
    public interface ISigningDataSettings
    {
        bool UseSimpleSigning { get; }
        bool SimpleSigningAutoStatus { get; }
        bool SimpleSigningUseCurrentDate { get; }
        /// <summary>
        /// Act types whose number may stay empty when signing.
        /// </summary>
        List<LegalActType> SimpleSigningTypesThatNotRequiredNumber { get; }
        bool SimpleSigningPreviewWindow { get; }
        string SimpleSigningCertificate { get; }
        int SimpleSigningXadesType { get; }
        int SimpleSigningCommitmentType { get; }
        int SimpleSigningHashType { get; }
        int SimpleSigningTransformType { get; }
        bool SimpleSigningAttachments { get; }
        string TSASerialNumber { get; }
        string TSAUrl { get; }
        bool UseUnqualifiedCertificates { get; }
        bool UseDocumentDateAsSigningDate { get; }
        bool SignInSeparatedProcess { get; }
        bool SignInSeparatedProcessx86 { get; }
        bool AppendPadesToPDF { get; }
        bool DoNotShowPadesInPdf { get; }
    }
}
