using System.Collections.Generic;
using Solmeren.Common.LegalActXml.Enumerations;
using Aspose.Pdf;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Export.Stampers
{

    /// <summary>
    /// Informacje o tworzonym dokumencie PDF
    /// </summary>
    internal class DocumentInfo
    {
        /// <summary>
        /// DOkument PDF
        /// </summary>
        public Document Document { get; set; }

        /// <summary>
        /// Informacje formatujące dokument PDF
        /// </summary>
        public DocumentOptionsData Formatting { get; set; }

        /// <summary>
        /// Status dokumentu
        /// </summary>
        public LegalActStatus Status { get; set; }

        /// <summary>
        /// Identyfikator dokumentu
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Lista części dokumentów
        /// </summary>
        public List<DocumentPartInfo> Parts { get; set; }

        public DocumentInfo()
        {
            // Parts starts as an empty list, so callers can add to it without a null check.
            Parts = new List<DocumentPartInfo>();
        }
    }
}
