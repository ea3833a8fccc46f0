namespace VELVENEX.Editor.Services.DALDADOR.LegalActCollections {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Kategorie w ramach zbioru aktów prawnych
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActCollectionContent", Namespace="http://schema.cyvera.pl/daldador/")]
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
    
    /// <summary>
    /// Typ zbioru aktów prawnych
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActCollectionType", Namespace="http://schema.cyvera.pl/daldador/")]
    public enum LegalActCollectionType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Regular = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Project = 1,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyvera.pl/daldador/2012/09/18/", ConfigurationName="DALDADOR.LegalActCollections.LegalActCollections")]
    public interface LegalActCollections {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/Update", ReplyAction="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/UpdateResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<LegalActCollection>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<LegalActCollection[]>))]
        Solmeren.Common.Responses.ActionResult Update(System.Guid token, int collectionId, string customName, string groupId, bool isPublicDisplay);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/Create", ReplyAction="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/CreateResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<LegalActCollection>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<LegalActCollection[]>))]
        Solmeren.Common.Responses.ActionResult Create(System.Guid token, LegalActCollection collection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/CreateWithAccesses", ReplyAction="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/CreateWithAccessesResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<LegalActCollection>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<LegalActCollection[]>))]
        Solmeren.Common.Responses.ActionResult CreateWithAccesses(System.Guid token, LegalActCollection collection, VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService.CollectionAccess[] collectionAccesses, int modifierId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/Delete", ReplyAction="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/DeleteResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<LegalActCollection>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<LegalActCollection[]>))]
        Solmeren.Common.Responses.ActionResult Delete(System.Guid token, int legalActCollectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/SetOrder", ReplyAction="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/SetOrderResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<LegalActCollection>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<LegalActCollection[]>))]
        Solmeren.Common.Responses.ActionResult SetOrder(System.Guid token, LegalActCollectionType type, int[] ids);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/GetAllByType", ReplyAction="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/GetAllByTypeResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<LegalActCollection> GetAllByType(System.Guid token, LegalActCollectionType type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/GetAllByLegislativeBody", ReplyAction="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/GetAllByLegislativeBodyResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<LegalActCollection> GetAllByLegislativeBody(System.Guid token, int legislativeBodyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/GetById", ReplyAction="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/GetByIdResponse")]
        Solmeren.Common.Responses.ActionResult<LegalActCollection> GetById(System.Guid token, int collectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/GetCollectionsFromInstitution", ReplyAction="http://cyvera.pl/daldador/2012/09/18/LegalActCollections/GetCollectionsFromInstitutionResponse")]
        Solmeren.Common.Responses.ActionResult<LegalActCollection[]> GetCollectionsFromInstitution(System.Guid token, int institutionId);
    }
}
