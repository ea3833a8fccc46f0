using System.Xml.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using DALDADOR.Common.LegalActs.LegalActSections;

namespace DALDADOR.Common.LegalActs
{
    /// <summary>
    /// What every view of a mark shows: its XML, identity, document type, history and status.
    /// </summary>
    public interface ILegalActMarkBase
    {
        XElement Xml { get; }
        LegalActDocumentType DocumentType { get; }
        ILegalActHistorySection History { get; }
        string Id { get; }
        int InstitutionId { get; }
        string XmlId { get; }
        LegalActStatus GetStatus();
    }

    /// <summary>
    /// A mark seen through its read-only sections.
    /// </summary>
    public interface ILegalActMarkReadOnly : ILegalActMarkBase
    {
        LegalActAccessibility Accessibility { get; }
        ILegalActAttachmentsReadOnlySection Attachments { get; }
        ILegalActBindingReadOnlySection Binding { get; }
        ILegalActCollectionsReadOnlySection Collections { get; }
        ILegalActJournalReadOnlySection Journal { get; }
        ILegalActKeywordsReadOnlySection Keywords { get; }
        ILegalActMarkReadOnlySection Mark { get; }
        ILegalActRelationsReadOnlySection Relations { get; }
        ILegalActSessionReadOnlySection Session { get; }
    }

    /// <summary>
    /// A mark whose sections can be set.
    /// </summary>
    public interface ILegalActMarkEditable : ILegalActMarkBase
    {
        LegalActAccessibility Accessibility { get; set; }
        ILegalActAttachmentsSection Attachments { get; }
        ILegalActBindingSection Binding { get; }
        ILegalActCollectionsSection Collections { get; }
        ILegalActJournalSection Journal { get; }
        ILegalActKeywordsSection Keywords { get; }
        ILegalActMarkSection Mark { get; }
        ILegalActRelationsSection Relations { get; }
        ILegalActSessionSection Session { get; }
    }
}
