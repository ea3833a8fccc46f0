#pragma warning disable 1591

namespace VELVENEX.Editor.Services.DALDADOR.ReferencedInstitutionsService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActCollectionContent", Namespace="http://schema.vendor.example/daldador/")]
    public enum LegalActCollectionContent : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normative = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LegalBase = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Journal = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActCollectionType", Namespace="http://schema.vendor.example/daldador/")]
    public enum LegalActCollectionType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Regular = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Project = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://vendor.example/daldador/2014/03/10/", ConfigurationName="DALDADOR.ReferencedInstitutionsService.ReferencedInstitutionsService")]
    public interface ReferencedInstitutionsService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/GetAllImporti" +
            "ngInstitutions", ReplyAction="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/GetAllImporti" +
            "ngInstitutionsResponse")]
        Solmeren.Common.Responses.ActionResult<ReferencedInstitution[]> GetAllImportingInstitutions(System.Guid token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/GetAllRefere" +
            "ncedInstitutionsNames", ReplyAction="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/GetAllRefere" +
            "ncedInstitutionsNamesResponse")]
        Solmeren.Common.Responses.ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]> GetAllReferencedInstitutionsNames(System.Guid token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/GetAllExport" +
            "ingCollections", ReplyAction="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/GetAllExport" +
            "ingCollectionsResponse")]
        Solmeren.Common.Responses.ActionResult<LegalActCollection[]> GetAllExportingCollections(System.Guid token, int importingCollectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/GetAllImport" +
            "ingCollections", ReplyAction="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/GetAllImport" +
            "ingCollectionsResponse")]
        Solmeren.Common.Responses.ActionResult<LegalActCollection[]> GetAllImportingCollections(System.Guid token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/Administrati" +
            "onMergeInstitutions", ReplyAction="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/Administrati" +
            "onMergeInstitutionsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<LegalActCollection[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<FullInstitution[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<FullInstitution>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<ReferencedInstitution[]>))]
        Solmeren.Common.Responses.ActionResult AdministrationMergeInstitutions(System.Guid token, int institutionFromId, int institutionToId, int collectionInstFromId, int collectionInstToId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/MergeInstit" +
            "utions", ReplyAction="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/MergeInstit" +
            "utionsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<LegalActCollection[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<FullInstitution[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<FullInstitution>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<ReferencedInstitution[]>))]
        Solmeren.Common.Responses.ActionResult MergeInstitutions(System.Guid token, int institutionFromId, int collectionInstFromId, int collectionInstToId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/GetAllSlave" +
            "sEntitiesAndSelf", ReplyAction="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/GetAllSlave" +
            "sEntitiesAndSelfResponse")]
        Solmeren.Common.Responses.ActionResult<FullInstitution[]> GetAllSlavesEntitiesAndSelf(System.Guid token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/GetFullInsti" +
            "tution", ReplyAction="http://vendor.example/daldador/2014/03/10/ReferencedInstitutionsService/GetFullInsti" +
            "tutionResponse")]
        Solmeren.Common.Responses.ActionResult<FullInstitution> GetFullInstitution(System.Guid token, int institutionId);
    }
}

#pragma warning restore 1591
