namespace VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DALDADOR.Services.LegalActsService.ILegalActsService")]
    public interface ILegalActsService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/CommitInsertLegalAct", ReplyAction="http://tempuri.org/ILegalActsService/CommitInsertLegalActResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult CommitInsertLegalAct(System.Guid token, string legalActId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/CommitUpdateLegalAct", ReplyAction="http://tempuri.org/ILegalActsService/CommitUpdateLegalActResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult CommitUpdateLegalAct(System.Guid token, string legalActId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/UpdateInstitution", ReplyAction="http://tempuri.org/ILegalActsService/UpdateInstitutionResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult UpdateInstitution(string officeName, string login, string encryptedPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/UpdateCollectionCustomName", ReplyAction="http://tempuri.org/ILegalActsService/UpdateCollectionCustomNameResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult UpdateCollectionCustomName(System.Guid token, int collectionId, string customName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/CreateCollection", ReplyAction="http://tempuri.org/ILegalActsService/CreateCollectionResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult CreateCollection(System.Guid token, string name, System.Nullable<int> legislativeBodyId, LegalActCollectionType type, LegalActCollectionContent content, int sortingIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/DeleteCollection", ReplyAction="http://tempuri.org/ILegalActsService/DeleteCollectionResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult DeleteCollection(System.Guid token, int legalActCollectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/SetCollectionsOrder", ReplyAction="http://tempuri.org/ILegalActsService/SetCollectionsOrderResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult SetCollectionsOrder(System.Guid token, LegalActCollectionType type, int[] ids);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/UpdateLegalAct", ReplyAction="http://tempuri.org/ILegalActsService/UpdateLegalActResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult UpdateLegalAct(System.Guid token, System.Xml.Linq.XElement mark);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/DeleteLegalAct", ReplyAction="http://tempuri.org/ILegalActsService/DeleteLegalActResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult DeleteLegalAct(System.Guid token, string legalActId, string legalActXmlId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/GetCollections", ReplyAction="http://tempuri.org/ILegalActsService/GetCollectionsResponse")]
        LegalActCollection[] GetCollections(System.Guid token, LegalActCollectionType type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/GetKeywords", ReplyAction="http://tempuri.org/ILegalActsService/GetKeywordsResponse")]
        Keyword[] GetKeywords(System.Guid token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/Search", ReplyAction="http://tempuri.org/ILegalActsService/SearchResponse")]
        LegalActPreview[] Search(System.Guid token, string number, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> legislativeBodyId, string title, System.Nullable<int> typeId, System.Nullable<int> statusId, System.Nullable<int> legalActCollectionId, LegalActsSearchMode mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/LegalActAmendments", ReplyAction="http://tempuri.org/ILegalActsService/LegalActAmendmentsResponse")]
        LegalActPreview[] LegalActAmendments(System.Guid token, int legalActId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/GetMark", ReplyAction="http://tempuri.org/ILegalActsService/GetMarkResponse")]
        System.Xml.Linq.XElement GetMark(System.Guid token, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/GetLegislativeBodies", ReplyAction="http://tempuri.org/ILegalActsService/GetLegislativeBodiesResponse")]
        LegislativeBody[] GetLegislativeBodies(System.Guid token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/GetSessions", ReplyAction="http://tempuri.org/ILegalActsService/GetSessionsResponse")]
        Session[] GetSessions(System.Guid token, int termId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/GetTerms", ReplyAction="http://tempuri.org/ILegalActsService/GetTermsResponse")]
        Term[] GetTerms(System.Guid token, int legislativeBodyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/CreateSession", ReplyAction="http://tempuri.org/ILegalActsService/CreateSessionResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult CreateSession(System.Guid token, System.DateTime date, string number, string description, int termId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/UpdateSession", ReplyAction="http://tempuri.org/ILegalActsService/UpdateSessionResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult UpdateSession(System.Guid token, int id, System.DateTime date, string number, string description, int termId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/DeleteSession", ReplyAction="http://tempuri.org/ILegalActsService/DeleteSessionResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult DeleteSession(System.Guid token, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/HasKeywordLegalActs", ReplyAction="http://tempuri.org/ILegalActsService/HasKeywordLegalActsResponse")]
        bool HasKeywordLegalActs(System.Guid token, System.Guid guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/CreateKeyword", ReplyAction="http://tempuri.org/ILegalActsService/CreateKeywordResponse")]
        Keyword CreateKeyword(System.Guid token, Keyword keyword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/DeleteKeyword", ReplyAction="http://tempuri.org/ILegalActsService/DeleteKeywordResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult DeleteKeyword(System.Guid token, System.Guid guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/UpdateKeyword", ReplyAction="http://tempuri.org/ILegalActsService/UpdateKeywordResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult UpdateKeyword(System.Guid token, Keyword keyword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/UpdateKeywords", ReplyAction="http://tempuri.org/ILegalActsService/UpdateKeywordsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult UpdateKeywords(System.Guid token, Keyword[] keywords);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/CreateTerm", ReplyAction="http://tempuri.org/ILegalActsService/CreateTermResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult CreateTerm(System.Guid token, string name, System.DateTime from, System.DateTime to, int legislativeBodyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/UpdateTerm", ReplyAction="http://tempuri.org/ILegalActsService/UpdateTermResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult UpdateTerm(System.Guid token, int id, string name, System.DateTime from, System.DateTime to, int legislativeBodyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/DeleteTerm", ReplyAction="http://tempuri.org/ILegalActsService/DeleteTermResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult DeleteTerm(System.Guid token, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/ExistLegalActXmlId", ReplyAction="http://tempuri.org/ILegalActsService/ExistLegalActXmlIdResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult ExistLegalActXmlId(System.Guid token, string id, string xmlId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/ExistLegalAct", ReplyAction="http://tempuri.org/ILegalActsService/ExistLegalActResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult ExistLegalAct(System.Guid token, Solmeren.Common.Enumerations.LegalAct.LegalActType type, string number, int legislativeBodyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/GetInstitutionSettings", ReplyAction="http://tempuri.org/ILegalActsService/GetInstitutionSettingsResponse")]
        InstitutionSettingsPreview GetInstitutionSettings(System.Guid token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/SetInstitutionSettings", ReplyAction="http://tempuri.org/ILegalActsService/SetInstitutionSettingsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult SetInstitutionSettings(System.Guid token, InstitutionSettingsPreview settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/GetLegalBase", ReplyAction="http://tempuri.org/ILegalActsService/GetLegalBaseResponse")]
        Solmeren.Common.ActionResult<LegalActPreview> GetLegalBase(System.Guid token, Solmeren.Common.Enumerations.OfficialJournalType journalType, int year, int number, int position);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/FixLegislativeBodies", ReplyAction="http://tempuri.org/ILegalActsService/FixLegislativeBodiesResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult FixLegislativeBodies(System.Guid token, int upeLegislativeBodyId, System.Collections.ObjectModel.ReadOnlyCollection<LegislativeBody> sollalorLegislativeBodies, System.Nullable<int> legislativeBodyTermId, bool autoCreateSessions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/CreateLegislativeBody", ReplyAction="http://tempuri.org/ILegalActsService/CreateLegislativeBodyResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult CreateLegislativeBody(System.Guid token, string name, string nameInGenetive, System.Nullable<TermType> TermType, bool isArchive);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/UpdateLegislativeBody", ReplyAction="http://tempuri.org/ILegalActsService/UpdateLegislativeBodyResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult UpdateLegislativeBody(System.Guid token, int id, string name, string nameInGenetive, bool isArchive);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILegalActsService/DeleteLegislativeBody", ReplyAction="http://tempuri.org/ILegalActsService/DeleteLegislativeBodyResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<LegalActPreview>))]
        Solmeren.Common.ActionResult DeleteLegislativeBody(System.Guid token, int id);
    }
}
