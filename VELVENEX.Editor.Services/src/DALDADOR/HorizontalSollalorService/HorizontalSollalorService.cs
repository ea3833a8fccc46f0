namespace VELVENEX.Editor.Services.DALDADOR.HorizontalSollalorService {
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://cyvera.pl/daldador/2014/03/20/", ConfigurationName="DALDADOR.HorizontalSollalorService.HorizontalSollalorService")]
    public interface HorizontalSollalorService {
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/GetHorizontalSollalorElements", ReplyAction="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/GetHorizontalSollalorElementsResponse")]
        Solmeren.Common.Responses.ActionResult<HorizontalSollalorElements[]> GetHorizontalSollalorElements(System.Guid token, System.Nullable<int> horizontalSollalorId);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/Update", ReplyAction="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/UpdateResponse")]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<HorizontalSollalorElements>))]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<HorizontalSollalorElements[]>))]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<int>))]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<InstitutionHorizontalSollalor>))]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<InstitutionHorizontalSollalor[]>))]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<RelatedInstitutionModel[]>))]
        Solmeren.Common.Responses.ActionResult Update(System.Guid token, int id, int parentId, string name);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/Delete", ReplyAction="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/DeleteResponse")]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<HorizontalSollalorElements>))]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<HorizontalSollalorElements[]>))]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<int>))]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<InstitutionHorizontalSollalor>))]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<InstitutionHorizontalSollalor[]>))]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<RelatedInstitutionModel[]>))]
        Solmeren.Common.Responses.ActionResult Delete(System.Guid token, int id);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/Insert", ReplyAction="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/InsertResponse")]
        Solmeren.Common.Responses.ActionResult<HorizontalSollalorElements> Insert(System.Guid token, System.Nullable<int> institutionId, int parentId, string name, System.Nullable<int> horizontalSollalorId);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/GetAllRelatedInstitutions", ReplyAction="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/GetAllRelatedInstitutionsResponse")]
        Solmeren.Common.Responses.ActionResult<RelatedInstitutionModel[]> GetAllRelatedInstitutions(System.Guid token, System.Nullable<int> horizontalSollalorId);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/AddElementToHorizontalSollalor", ReplyAction="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/AddElementToHorizontalSollalorResponse")]
        Solmeren.Common.Responses.ActionResult<int> AddElementToHorizontalSollalor(System.Guid token, int newInstitutionId, string newInstitutionName, int parentElementId, System.Nullable<int> horizontalSollalorId);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/RemoveInstitutionFromHorizontalSollalor", ReplyAction="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/RemoveInstitutionFromHorizontalSollalorResponse")]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<HorizontalSollalorElements>))]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<HorizontalSollalorElements[]>))]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<int>))]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<InstitutionHorizontalSollalor>))]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<InstitutionHorizontalSollalor[]>))]
        [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<RelatedInstitutionModel[]>))]
        Solmeren.Common.Responses.ActionResult RemoveInstitutionFromHorizontalSollalor(System.Guid token, int horozontalSollalorElementId, int slaveInstitutionId, System.Nullable<int> horizontalSollalorId);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/GetAllInstitutions", ReplyAction="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/GetAllInstitutionsResponse")]
        Solmeren.Common.Responses.ActionResult<RelatedInstitutionModel[]> GetAllInstitutions(System.Guid token, System.Nullable<int> horizontalSollalorId);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/CreateNewHorizontaSollalor", ReplyAction="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/CreateNewHorizontaSollalorResponse")]
        Solmeren.Common.Responses.ActionResult<InstitutionHorizontalSollalor> CreateNewHorizontaSollalor(System.Guid token, string name);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/GetAllInstitutionHorizontalBaws", ReplyAction="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/GetAllInstitutionHorizontalBawsResponse")]
        Solmeren.Common.Responses.ActionResult<InstitutionHorizontalSollalor[]> GetAllInstitutionHorizontalBaws(System.Guid token);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/GetAllRelatedInstitutionsWithoutHori" +
            "zontalElements", ReplyAction="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/GetAllRelatedInstitutionsWithoutHori" +
            "zontalElementsResponse")]
        Solmeren.Common.Responses.ActionResult<RelatedInstitutionModel[]> GetAllRelatedInstitutionsWithoutHorizontalElements(System.Guid token, int horizontalSollalorId);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/GetAllInstitutionsWithoutHorizontal" +
            "Elements", ReplyAction="http://cyvera.pl/daldador/2014/03/20/HorizontalSollalorService/GetAllInstitutionsWithoutHorizontal" +
            "ElementsResponse")]
        Solmeren.Common.Responses.ActionResult<RelatedInstitutionModel[]> GetAllInstitutionsWithoutHorizontalElements(System.Guid token, int horizontalSollalorId);
    }
}
