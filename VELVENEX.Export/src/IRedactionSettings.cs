using Solmeren.Common.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using VELVENEX.Configuration.Export;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Linq;

using Solmeren.Common.Extensions;

namespace VELVENEX.Export
{
    /// <summary>
    /// Interfejs  określajacy teksty i pliki pobrane z redakcji
    /// </summary>
    public interface IRedactionSettings
    {

        /// <summary>
        /// Wybrany dziennk urzędowy
        /// </summary>
        /// <remarks>Sotutejsza nazwa Dz.urz, M.P. </remarks>
        OfficialJournal PrimaryIdentifier { get; }
        /// <summary>
        /// Obiekt przechowywący treść marginesu pobrany z serwera
        /// </summary>
        IMargeConfigurationOptions MargeConfigurationOptions { get; set; }
        /// <summary>
        /// token do przerwania  procesu tworzenia dokumentu
        /// </summary>
        CancellationToken CancellationToken { get; set; }
        /// <summary>
        /// Data publikacji aktu prawnego w dzienniku prawnym
        /// </summary>
        DateTime PublishDate { get; set; }
        /// <summary>
        /// Miejscowść publikacji
        /// </summary>
        /// <remarks>Używana na headerze  nad godłem  Dz.urz, M.P. </remarks>
        string PublisherCity { get; set; }
        /// <summary>
        /// rok publikacji aktu w dzienniku prawnym
        /// </summary>
        int Year { get; set; }
        /// <summary>
        /// Pozycja aktu prawnego wdzienniku prawnym
        /// </summary>
        int Position { get; set; }
        /// <summary>
        /// Numer w dzienniku prawnym
        /// </summary>
        int LastPageNumber { get; set; }

        /// <summary>
        /// Document options stored with the redaction.
        /// </summary>
        DocumentOptionsData RedactionDocumentOptionsData { get; set; }

        /// <summary>
        /// Flaga oznacza czy wygenerować justynacje
        /// </summary>
        bool GenerateJustification { get; set; }
        /// <summary>
        /// Nazwa dziennika prawnego
        /// </summary>
        /// <remarks>Dziennik Ustaw, Monitor Polski</remarks>
        string JournalName { get; }
        /// <summary>
        /// Nazwa wydawcy
        /// </summary>
        string PublisherOfficeName { get; }


        /// <summary>
        /// Publisher office name in the form used in the page header, which may differ from
        /// PublisherOfficeName.
        /// </summary>
        string PublisherOfficeNameForPageHeader();
        /// <summary>
        /// Nazwa podmiotu stanowionego
        /// </summary>
        /// <example>Wójta Gminy</example>
        string LegislativeBodyGenetive { get; set; }
        /// <summary>
        /// Nazwa podmiotu stanowiącego nominator
        /// </summary>
        /// <example>Rada Gminy</example>
        string LegislativeBodyNominative { get; }
        /// <summary>
        /// Numer aktu prawnego
        /// </summary>
        /// <example>1S/2016/23</example>
        string ActNumber { get; set; }
        /// <summary>
        /// Data wydania aktu
        /// </summary>
        DateTime ActDate { get; set; }
        /// <summary>
        /// Pełna nazwa  rodzaju aktu prawnego
        /// </summary>
        /// <example>zarządzenie</example>
        string ActType { get; set; }

        /// <summary>
        /// Lista plików załączników
        /// </summary>
        IEnumerable<IRedactionSettingsAttachmentFileInfo> Files { get; }

        /// <summary>
        /// True when the header piece is set by hand and not generated from these settings.
        /// </summary>
        bool ManualHeaderPiece { get; set; }
        /// <summary>
        /// True when the page header is set by hand.
        /// </summary>
        bool ManualPeageHeader { get; set; }

        /// <summary>
        /// Settings for the header graphics, which in turn point back to the redaction settings.
        /// </summary>
        IHeaderPieceSettings HeaderPieceSettings { get; set; }

        /// <summary>
        /// Settings for each part of the justification.
        /// </summary>
        List<JustifcationSettings> JustifcationSettings { get; set; }


        /// <summary>
        /// True when the PDF is supplied by hand and not generated.
        /// </summary>
        bool IsManualPdf { get; set; }

        /// <summary>
        /// True when the act has exactly one attachment.
        /// </summary>
        bool HaseOnlyOneAttachment { get; set; }

    }

    /// <summary>
    /// An attachment file that goes into the publication.
    /// </summary>
    public interface IRedactionSettingsAttachmentFileInfo {
        /// <summary>
        /// File name as it was uploaded. FilePath gives the local copy that is used.
        /// </summary>
        string OrginalFileName { get; }
        string FilePath { get; }

        /// <summary>
        /// Decides whether a publication header is added to this attachment PDF.
        /// </summary>
        bool AppendBinaryAttachmentPdfHeader { get; set; }
    }

    /// <summary>
    /// Lets the caller change the act XML before rendering and return the XML to render.
    /// </summary>
    public delegate XElement RepairXmlBeforeRendering(XElement source);
}
