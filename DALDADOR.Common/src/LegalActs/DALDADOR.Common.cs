/*
 * Lists the ten sections of a legal act record and declares, for most sections, a read-only
 * interface plus a writable interface that extends it and ILegalActSectionBase. The read-only
 * views expose nullable values, read-only collections and an IsEmpty flag. The writable views add
 * Set, Add, Update or Remove methods, and through the base they add a Section tag and a
 * parameterless Remove. History is the exception: it has only a read-only interface, with no
 * IsEmpty and no base. Warnings 108 and 114 are disabled before these declarations and restored
 * after them, so the suppression covers only this code.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace DALDADOR.Common.LegalActs
{
    /// <summary>
    /// Every member has an explicit number from 0 to 9, so reordering the members leaves their
    /// numeric values unchanged, but renumbering changes what any stored or compared number means.
    /// Each member also carries a Polish Description and a lowercase ElementName through
    /// attributes.
    /// </summary>
    public enum LegalActSection
    {
        [System.ComponentModel.Description("Metryka aktu")]
        [Solmeren.Common.Attributes.ElementName("mark")]
        Mark = 0,

        [System.ComponentModel.Description("Dziennik urzędowy")]
        [Solmeren.Common.Attributes.ElementName("journal")]
        Journal = 1,

        [System.ComponentModel.Description("Powiązania")]
        [Solmeren.Common.Attributes.ElementName("binding")]
        Binding = 2,

        [System.ComponentModel.Description("Sesja")]
        [Solmeren.Common.Attributes.ElementName("session")]
        Session = 3,

        [System.ComponentModel.Description("Zbiory aktów")]
        [Solmeren.Common.Attributes.ElementName("collections")]
        Collections = 4,

        [System.ComponentModel.Description("Słowa kluczowe")]
        [Solmeren.Common.Attributes.ElementName("keywords")]
        Keywords = 5,

        [System.ComponentModel.Description("Załaczniki")]
        [Solmeren.Common.Attributes.ElementName("attachments")]
        Attachments = 6,

        [System.ComponentModel.Description("Relacje")]
        [Solmeren.Common.Attributes.ElementName("relations")]
        Relations = 7,

        [System.ComponentModel.Description("Nowelizacje")]
        [Solmeren.Common.Attributes.ElementName("amendments")]
        Amendments = 8,

        [System.ComponentModel.Description("Historia")]
        [Solmeren.Common.Attributes.ElementName("history")]
        History = 9,
    }

}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    /// <summary>
    /// The Attachments property has only a getter and returns a ReadOnlyCollection, so callers
    /// cannot add or remove items through it. New attachments go through
    /// ILegalActAttachmentsSection.Add.
    /// </summary>
    public interface ILegalActAttachmentsReadOnlySection
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        System.Collections.ObjectModel.ReadOnlyCollection<DALDADOR.Common.LegalActs.Model.LegalActSectionAttachment> Attachments { get; }

        bool IsEmpty { get; }
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActAttachmentsSection : ILegalActAttachmentsReadOnlySection, ILegalActSectionBase
    {
        /// <summary>
        /// Takes only a name and an isMain flag, so no other attachment data can be supplied
        /// through this method.
        /// </summary>
        void Add(string name, bool isMain);
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActBindingReadOnlySection
    {
        System.DateTime? From { get; }

        System.DateTime? Retrospective { get; }

        System.DateTime? To { get; }

        bool IsEmpty { get; }
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActBindingSection : ILegalActBindingReadOnlySection, ILegalActSectionBase
    {
        /// <summary>
        /// The parameter order is from, to, retrospective, which differs from the property order
        /// From, Retrospective, To. Positional callers must pass the end date before the
        /// retrospective one.
        /// </summary>
        void Set(System.DateTime? from, System.DateTime? to, System.DateTime? retrospective);
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActCollectionsReadOnlySection
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        System.Collections.ObjectModel.ReadOnlyCollection<DALDADOR.Common.LegalActs.Model.LegalActSectionCollection> Collections { get; }

        bool IsEmpty { get; }
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActCollectionsSection : ILegalActCollectionsReadOnlySection, ILegalActSectionBase
    {
        /// <summary>
        /// Add takes both an id and a name, while Remove needs only the id.
        /// </summary>
        void Add(int id, string name);

        void Remove(int collectionId);
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    /// <summary>
    /// History has no writable counterpart and no IsEmpty flag, so it does not implement
    /// ILegalActSectionBase and has no Section tag.
    /// </summary>
    public interface ILegalActHistorySection
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        System.Collections.ObjectModel.ReadOnlyCollection<DALDADOR.Common.LegalActs.Model.LegalActSectionHistoryEntry> Entries { get; }
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActJournalReadOnlySection
    {
        System.DateTime? BindingDate { get; }

        int? BindingDays { get; }

        System.DateTime? Date { get; }

        bool? IsArchive { get; }

        Solmeren.Common.Enumerations.OfficialJournal? Journal { get; }

        int? Number { get; }

        int? Position { get; }

        DALDADOR.Common.LegalActs.OfficialJournalPublishStatus? Status { get; }

        Solmeren.Common.Enumerations.OfficialJournalType? Type { get; }

        /// <summary>
        /// Url is the only member with a setter in these read-only interfaces, so it can be changed
        /// through the read-only view as well.
        /// </summary>
        string Url { get; set; }

        int? Year { get; }

        bool IsEmpty { get; }
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActJournalSection : ILegalActJournalReadOnlySection, ILegalActSectionBase
    {
        /// <summary>
        /// The full overload takes non-nullable type, number, year, position and isArchive, so
        /// after this call those nullable getters are expected to hold values. Journal, date and
        /// the two binding values may still be null.
        /// </summary>
        void Set(Solmeren.Common.Enumerations.OfficialJournalType type, Solmeren.Common.Enumerations.OfficialJournal? journal, int number, int year, int position, System.DateTime? date, string link, int? bindingDays, System.DateTime? bindingDate, bool isArchive);

        /// <summary>
        /// This shorter overload touches only the two binding values: bindingDays and bindingDate.
        /// </summary>
        void Set(int? bindingDays, System.DateTime? bindingDate);
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActKeywordsReadOnlySection
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        System.Collections.ObjectModel.ReadOnlyCollection<DALDADOR.Common.LegalActs.Model.LegalActSectionKeyword> Keywords { get; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        System.Collections.ObjectModel.ReadOnlyCollection<DALDADOR.Common.LegalActs.Model.LegalActSectionKeyword> Leafs { get; }

        bool IsEmpty { get; }
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActKeywordsSection : ILegalActKeywordsReadOnlySection, ILegalActSectionBase
    {
        /// <summary>
        /// parentGuid is optional, so a keyword can be added with a parent Guid or without one.
        /// </summary>
        void Add(System.Guid guid, string name, System.Guid? parentGuid);

        /// <summary>
        /// Update identifies the keyword by guid and changes only its name; it offers no way to
        /// change the parent.
        /// </summary>
        void Update(System.Guid guid, string name);
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActMarkReadOnlySection
    {
        System.DateTime? Date { get; }

        string FullTitle { get; }

        DALDADOR.Common.LegalActs.Model.LegalActSectionLegislativeBody LegislativeBody { get; }

        string Number { get; }

        string Title { get; }

        Solmeren.Common.Enumerations.LegalAct.LegalActType? Type { get; }

        bool IsEmpty { get; }

        string OldSollalorId { get; }
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActMarkSection : ILegalActMarkReadOnlySection, ILegalActSectionBase
    {
        /// <summary>
        /// Set does not take FullTitle or OldSollalorId, so those two values cannot be changed
        /// through this method. The type parameter is non-nullable, while the Type getter is
        /// nullable.
        /// </summary>
        void Set(string title, string number, Solmeren.Common.Enumerations.LegalAct.LegalActType type, DALDADOR.Common.LegalActs.Model.LegalActSectionLegislativeBody legislativeBody, System.DateTime? date);
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActRelationsReadOnlySection
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        System.Collections.ObjectModel.ReadOnlyCollection<DALDADOR.Common.LegalActs.Model.LegalActSectionRelation> Masters { get; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        System.Collections.ObjectModel.ReadOnlyCollection<DALDADOR.Common.LegalActs.Model.LegalActSectionRelation> Slaves { get; }

        bool IsEmpty { get; }
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActRelationsSection : ILegalActRelationsReadOnlySection, ILegalActSectionBase
    {
        /// <summary>
        /// AddMaster receives the slave's id and name, and AddSlave receives the master's, so each
        /// method names the other side of the relation. The Add methods take a nullable
        /// institutionId, while the Remove methods require one.
        /// </summary>
        void AddMaster(Solmeren.Common.Enumerations.LegalAct.LegalActRelationType type, int? institutionId, int slaveId, string slaveName);

        void AddSlave(Solmeren.Common.Enumerations.LegalAct.LegalActRelationType type, int? institutionId, int masterId, string masterName);

        void RemoveMaster(Solmeren.Common.Enumerations.LegalAct.LegalActRelationType type, int slaveInstitutionId, int slaveId);

        void RemoveSlave(Solmeren.Common.Enumerations.LegalAct.LegalActRelationType type, int masterInstitutionId, int masterId);

        /// <summary>
        /// Takes an existing LegalActSectionRelation together with an optional date, rather than
        /// the separate type and id values that the Add and Remove methods use.
        /// </summary>
        void UpdateSlave(DALDADOR.Common.LegalActs.Model.LegalActSectionRelation realtion, System.DateTime? date);
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    /// <summary>
    /// Section ties each writable interface to a member of the LegalActSection enumeration. Remove
    /// takes no arguments, so it addresses the section itself rather than a single item in it.
    /// </summary>
    public interface ILegalActSectionBase
    {
        DALDADOR.Common.LegalActs.LegalActSection Section { get; }

        void Remove();
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActSessionReadOnlySection
    {
        System.DateTime? Date { get; }

        int? Id { get; }

        string Number { get; }

        int? TermId { get; }

        string TermName { get; }

        TermType? Type { get; }

        bool IsEmpty { get; }
    }
}

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActSessionSection : ILegalActSessionReadOnlySection, ILegalActSectionBase
    {
        /// <summary>
        /// All parameters are non-nullable, so after this call Id, Type, Number, Date, TermId and
        /// TermName are expected to hold values. The term argument pairs with TermName.
        /// </summary>
        void Set(int id, TermType type, string number, System.DateTime date, string term, int termId);
    }
}

#pragma warning restore  108
#pragma warning restore  114
