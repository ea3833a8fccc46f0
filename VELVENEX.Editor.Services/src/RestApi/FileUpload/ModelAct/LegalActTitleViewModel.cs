/*
 * Carries the metadata of one legal act between this client and the server. GetTitleFromDocument
 * returns it deserialized from JSON, IsDocumentExists posts it, and PublishDocumentMetric sends it
 * as NewDocumentViewModel.DocumentMetric. Apart from the constructor it holds no logic, and its
 * many nullable dates and numbers let missing values stay null instead of becoming zero or
 * DateTime.MinValue.
 */
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;

namespace VELVENEX.Editor.Services.RestApi.FileUpload.ModelAct
{
    public class LegalActTitleViewModel
    {
        /// <summary>
        /// The three lists start empty, so a model created in code can be iterated without a null
        /// check.
        /// </summary>
        public LegalActTitleViewModel()
        {
            LegislativeBodies = new List<LegislativeBodyModel>();
            BusinessOwners = new List<BusinessOwner>();
            BusinessOwnersAccepters = new List<BusinessOwner>();
        }

        public int Id { get; set; }
        /// <summary>
        /// Type is nullable, unlike DocumentType in FileUploadInfoModel, so a missing type stays
        /// null instead of becoming the enum's default member.
        /// </summary>
        public LegalActType? Type { get; set; }
        public string Subject { get; set; }
        public DateTime? Date { get; set; }
        public string Number { get; set; }
        public bool IsPrivate { get; set; }
        public bool IsPublished { get; set; }
        public bool IsArchive { get; set; }
        public bool IsProject { get; set; }
        public bool IsRemoved { get; set; }
        public DocumentProceedingStatus DocumentProceedingStatus { get; set; }
        public string DocumentProceedingStatusDescription { get; set; }
        public bool IsPinnedToMainPage { get; set; }
        public DateTime? PublishedDate { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        /// <summary>
        /// Both owner lists use the same BusinessOwner type; the list an owner sits in is the only
        /// thing that tells the two roles apart.
        /// </summary>
        public List<BusinessOwner> BusinessOwners { get; set; }
        public List<BusinessOwner> BusinessOwnersAccepters { get; set; }
        public List<LegislativeBodyModel> LegislativeBodies { get; set; }
        public int? OfficialJournalId { get; set; }
        public int? JournalYear { get; set; }
        public int? JournalNumber { get; set; }
        public int? JournalPosition { get; set; }
        public string JournalUrl { get; set; }
        public DateTime? BindingDate { get; set; }
        public int? BindingDay { get; set; }
        public AutomaticallyAddedTextTypeEnum AutomaticallyAddedTextType { get; set; }
        public DocumentJournalAnnounce DocumentJournalAnnounceType { get; set; }
        public bool ShouldBePublished { get; set; }
        public DateTime? PublishedInJurnalDate { get; set; }
        public DateTime? BackwardDate { get; set; }
        public DateTime? ExecutionDate { get; set; }
        public string UniformLegalActId { get; set; }
        public bool IsForwardedToJournal { get; set; }
        public string XmlId { get; set; }
        public int? MeetingId { get; set; }
        public int? TermId { get; set; }
        public bool DocumentHasRequiredSign { get; set; }

        public bool WasEverPublished { get; set; }
        public string OfficialJournalName { get; set; }
    }
}
