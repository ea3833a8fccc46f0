// Data contracts of the office-mailbox SOAP service (ePocztaV4Service) that the client, Solmeren.OfficeMailbox and the
// forms read and fill; written for this project from those callers. Members carry no Order, so they
// travel in ordinal name order.
#pragma warning disable 1591

namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService {
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Session handed out by StartNewSession: the signed-in user and the institution they work for.
    /// </summary>
    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class SPSession {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public int UserId { get; set; }
        [DataMember] public int InstitutionId { get; set; }
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class Institution {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string NIP { get; set; }
        [DataMember] public string REGON { get; set; }
        [DataMember] public int InstitutionTypeId { get; set; }
        [DataMember] public Address[] Addresses { get; set; }
        [DataMember] public Contact[] Contacts { get; set; }
        [DataMember] public string BIPUrl { get; set; }
        [DataMember] public string InternalWebUrl { get; set; }
        [DataMember] public byte[] LogoBytes { get; set; }
        [DataMember] public Body[] Bodies { get; set; }
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class Address {
        [DataMember] public AddressType AddressType { get; set; }
        [DataMember] public StreetSymbol StreetSymbol { get; set; }
        [DataMember] public string StreetName { get; set; }
        [DataMember] public string BuildingNo { get; set; }
        [DataMember] public string FlatNo { get; set; }
        [DataMember] public string PostCode { get; set; }
        [DataMember] public string Post { get; set; }
        [DataMember] public string City { get; set; }
        [DataMember] public string District { get; set; }
        [DataMember] public string County { get; set; }
        [DataMember] public string Voivodeship { get; set; }
        [DataMember] public string CountryCode { get; set; }
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class Contact {
        [DataMember] public ContactType ContactType { get; set; }
        [DataMember] public string ContactData { get; set; }
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class User {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Login { get; set; }
        [DataMember] public string FirstName { get; set; }
        [DataMember] public string LastName { get; set; }
        [DataMember] public int InstitutionId { get; set; }
        [DataMember] public Contact[] Contacts { get; set; }
        [DataMember] public Role[] Roles { get; set; }
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class Role {
        [DataMember] public string RoleName { get; set; }
    }

    /// <summary>
    /// A legislative body of an institution: NameForm1 is the nominative, NameForm2 the genitive.
    /// </summary>
    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class Body {
        [DataMember] public int Id { get; set; }
        [DataMember] public string NameForm1 { get; set; }
        [DataMember] public string NameForm2 { get; set; }
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class Issue {
        [DataMember] public int Id { get; set; }
        [DataMember] public string IssueNumber { get; set; }
        [DataMember] public DateTime IssueDate { get; set; }
        [DataMember] public IssueStatus Status { get; set; }
        [DataMember] public int SenderId { get; set; }
        [DataMember] public int ReceiverId { get; set; }
    }

    /// <summary>
    /// One attachment of a sent request, as the service read it from the request's attachment list.
    /// </summary>
    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class RequestAttachment {
        [DataMember] public string ID { get; set; }
        [DataMember] public int IssueID { get; set; }
        [DataMember] public AttachmentType Type { get; set; }
        [DataMember] public LegalActType Kind { get; set; }
        [DataMember] public string FileName { get; set; }
        [DataMember] public string Title { get; set; }
        [DataMember] public string ActNumber { get; set; }
        [DataMember] public string ActDate { get; set; }
        [DataMember] public string LegislativeBodyNominative { get; set; }
        [DataMember] public string LegislativeBodyGenetive { get; set; }
    }

    /// <summary>
    /// A package transfer set up for one issue: the package is moved in PartsCount parts of at most
    /// PartSize bytes, numbered from 0.
    /// </summary>
    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class PackageInfo {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public int IssueId { get; set; }
        [DataMember] public int PackageSize { get; set; }
        [DataMember] public int PartSize { get; set; }
        [DataMember] public int PartsCount { get; set; }
        [DataMember] public PackageTransferMode TransferMode { get; set; }
    }

    /// <summary>
    /// No caller fills any member of these two.
    /// </summary>
    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class PublishedJournalInfo {
    }

    [DataContract(Namespace=ServiceNamespace.Value)]
    public partial class EmailMessage {
    }

    [CollectionDataContract(Name="ArrayOfInt", Namespace=ServiceNamespace.Value, ItemName="int")]
    public class ArrayOfInt : List<int> {
    }
}

#pragma warning restore 1591
