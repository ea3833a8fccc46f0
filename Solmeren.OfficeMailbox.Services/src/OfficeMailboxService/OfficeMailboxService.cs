#pragma warning disable 1591

namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddressType", Namespace="http://mailbox.example/ePocztaV4Service")]
    public enum AddressType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Correspondence,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        General,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Home,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invalid,
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AttachmentType", Namespace="http://mailbox.example/ePocztaV4Service")]
    public enum AttachmentType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LAPX,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZIP,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonXmlMain,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonXmlAttachment,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZIPX,
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContactType", Namespace="http://mailbox.example/ePocztaV4Service")]
    public enum ContactType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invalid,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Email,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fax,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PhoneNumber,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MobilePhoneNumber,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Uri,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other,
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityType", Namespace="http://mailbox.example/ePocztaV4Service")]
    public enum EntityType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Institution,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        User,
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IssueStatus", Namespace="http://mailbox.example/ePocztaV4Service")]
    [System.FlagsAttribute()]
    public enum IssueStatus {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Completed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadyToSign = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Working = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProgress = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Received = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sent = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Broken = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 128,
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActType", Namespace="http://mailbox.example/ePocztaV4Service")]
    public enum LegalActType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ustawa,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        rozporzadzenie,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        uchwala,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        zarzadzenie,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        informacja,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        komunikat,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        decyzja,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        oswiadczenie,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        postanowienie,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        wyrok,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        porozumienie,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ogloszenie,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        obwieszczenie,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        aneks,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        statut,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        sprawozdanie,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        protokol,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        umowa,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        porozumienie_miedzygminne,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        licencja,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        uchwala_budzetowa_2010,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        rozstrzygniecie_nadzorcze,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        zarzadzenie_wewnetrzne,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        porozumienie_komunalne,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        zestawienie,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        instrukcja,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        wytyczne,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        rozkaz,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        regulamin,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        komentarz,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        interpretacja,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        opinia_prawna,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        apel,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        deklaracja,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        dekret,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        dokument,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        zawiadomienie,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        karta,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        konwencja,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        lista,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        okolnik,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        orzeczenie,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        pismo_okolne,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        plan,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        raport,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        rezolucja,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        skarga,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        sprostowanie,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        stanowisko,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        traktat,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        uklad,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        umowa_miedzynarodowa,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        wyjasnienie,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        wykaz,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        zalecenie,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        rozporzadzenie_porzadkowe,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        zarzadzenie_porzadkowe,
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PackageTransferMode", Namespace="http://mailbox.example/ePocztaV4Service")]
    public enum PackageTransferMode {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Download,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Upload,
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StreetSymbol", Namespace="http://mailbox.example/ePocztaV4Service")]
    public enum StreetSymbol {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        none,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ul,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        pl,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        rondo,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        al,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        skw,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        inna,
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://mailbox.example/ePocztaV4Service", ConfigurationName="OfficeMailboxService.UPEv4WebServiceSoap")]
    public interface UPEv4WebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/StartNewSession", ReplyAction="*")]
        StartNewSessionResponse StartNewSession(StartNewSessionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/EndSession", ReplyAction="*")]
        EndSessionResponse EndSession(EndSessionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/UpdateInstitutionLogo", ReplyAction="*")]
        UpdateInstitutionLogoResponse UpdateInstitutionLogo(UpdateInstitutionLogoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/UpdateInstitutionBipUrl", ReplyAction="*")]
        UpdateInstitutionBipUrlResponse UpdateInstitutionBipUrl(UpdateInstitutionBipUrlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/UpdateInstitutionWwwUrl", ReplyAction="*")]
        UpdateInstitutionWwwUrlResponse UpdateInstitutionWwwUrl(UpdateInstitutionWwwUrlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/UpdateInstitution", ReplyAction="*")]
        UpdateInstitutionResponse UpdateInstitution(UpdateInstitutionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/UpdateInstitutionData", ReplyAction="*")]
        UpdateInstitutionDataResponse UpdateInstitutionData(UpdateInstitutionDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/UpdateInstitutionGeneralAddress", ReplyAction="*")]
        UpdateInstitutionGeneralAddressResponse UpdateInstitutionGeneralAddress(UpdateInstitutionGeneralAddressRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/UpdateInstitutionForLegislator", ReplyAction="*")]
        UpdateInstitutionForLegislatorResponse UpdateInstitutionForLegislator(UpdateInstitutionForLegislatorRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/UpdateUser", ReplyAction="*")]
        UpdateUserResponse UpdateUser(UpdateUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetInstitutionJournalUrl", ReplyAction="*")]
        GetInstitutionJournalUrlResponse GetInstitutionJournalUrl(GetInstitutionJournalUrlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetInstitutionById", ReplyAction="*")]
        GetInstitutionByIdResponse GetInstitutionById(GetInstitutionByIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetDefaultReceiver", ReplyAction="*")]
        GetDefaultReceiverResponse GetDefaultReceiver(GetDefaultReceiverRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetTruncatedInstitutions", ReplyAction="*")]
        GetTruncatedInstitutionsResponse GetTruncatedInstitutions(GetTruncatedInstitutionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/FindInstitutionsByName", ReplyAction="*")]
        FindInstitutionsByNameResponse FindInstitutionsByName(FindInstitutionsByNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetTruncatedUsers", ReplyAction="*")]
        GetTruncatedUsersResponse GetTruncatedUsers(GetTruncatedUsersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetInstitutionBodies", ReplyAction="*")]
        GetInstitutionBodiesResponse GetInstitutionBodies(GetInstitutionBodiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetInstitutionByLegislativeBody", ReplyAction="*")]
        GetInstitutionByLegislativeBodyResponse GetInstitutionByLegislativeBody(GetInstitutionByLegislativeBodyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/AddBody", ReplyAction="*")]
        AddBodyResponse AddBody(AddBodyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/IsUserRegistered", ReplyAction="*")]
        IsUserRegisteredResponse IsUserRegistered(IsUserRegisteredRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/IsUserRegisteredMd5", ReplyAction="*")]
        IsUserRegisteredMd5Response IsUserRegisteredMd5(IsUserRegisteredMd5Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/SetIssueStatus", ReplyAction="*")]
        SetIssueStatusResponse SetIssueStatus(SetIssueStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetEntityOutgoingIssuesPages", ReplyAction="*")]
        GetEntityOutgoingIssuesPagesResponse GetEntityOutgoingIssuesPages(GetEntityOutgoingIssuesPagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetEntityOutgoingIssues", ReplyAction="*")]
        GetEntityOutgoingIssuesResponse GetEntityOutgoingIssues(GetEntityOutgoingIssuesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetIssueAttachments", ReplyAction="*")]
        GetIssueAttachmentsResponse GetIssueAttachments(GetIssueAttachmentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/SendPublishedJournalInfo", ReplyAction="*")]
        SendPublishedJournalInfoResponse SendPublishedJournalInfo(SendPublishedJournalInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/DeleteEmptyIssue", ReplyAction="*")]
        DeleteEmptyIssueResponse DeleteEmptyIssue(DeleteEmptyIssueRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/SetupPackageTransfer", ReplyAction="*")]
        SetupPackageTransferResponse SetupPackageTransfer(SetupPackageTransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/ConfirmTransfer", ReplyAction="*")]
        ConfirmTransferResponse ConfirmTransfer(ConfirmTransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/SendPackagePart", ReplyAction="*")]
        SendPackagePartResponse SendPackagePart(SendPackagePartRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetPackagePart", ReplyAction="*")]
        GetPackagePartResponse GetPackagePart(GetPackagePartRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetUserById", ReplyAction="*")]
        GetUserByIdResponse GetUserById(GetUserByIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetInstitutionIncomingIssues", ReplyAction="*")]
        GetInstitutionIncomingIssuesResponse GetInstitutionIncomingIssues(GetInstitutionIncomingIssuesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetIssueById", ReplyAction="*")]
        GetIssueByIdResponse GetIssueById(GetIssueByIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/CreateEmptyIssue", ReplyAction="*")]
        CreateEmptyIssueResponse CreateEmptyIssue(CreateEmptyIssueRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetReceiverInstitutions", ReplyAction="*")]
        GetReceiverInstitutionsResponse GetReceiverInstitutions(GetReceiverInstitutionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/SendEmailToInstitutions", ReplyAction="*")]
        SendEmailToInstitutionsResponse SendEmailToInstitutions(SendEmailToInstitutionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mailbox.example/ePocztaV4Service/GetInstitutionByNIP", ReplyAction="*")]
        GetInstitutionByNIPResponse GetInstitutionByNIP(GetInstitutionByNIPRequest request);
    }
}

#pragma warning restore 1591
