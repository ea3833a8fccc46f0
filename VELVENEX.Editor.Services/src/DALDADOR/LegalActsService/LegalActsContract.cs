namespace VELVENEX.Editor.Services.DALDADOR.LegalActsService
{
    /// <summary>
    /// Contract of <b>Legal Acts Service</b> to work with <b>Legal Acts</b> to edit and publish data.
    /// The <b>Legal act</b> is identified by a unique identifier converted to string,
    /// but could have an XML identifier too.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyvera.pl/daldador/2015/07/07/", ConfigurationName="DALDADOR.LegalActsService.LegalActs")]
    public interface LegalActs
    {

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/CommitInsert", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/CommitInsertResponse")]
        VELVENEX.Editor.Services.DALDADOR.LegalActsService.IntActionResult CommitInsert(System.Guid token, string legalActId);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/CommitUpdate", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/CommitUpdateResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActRelationPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VELVENEX.Editor.Services.DALDADOR.LegalActsService.IntActionResult))]
        Solmeren.Common.Responses.ActionResult CommitUpdate(System.Guid token, string legalActId);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/Update", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/UpdateResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActRelationPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VELVENEX.Editor.Services.DALDADOR.LegalActsService.IntActionResult))]
        Solmeren.Common.Responses.ActionResult Update(System.Guid token, System.Xml.Linq.XElement mark);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/Delete", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/DeleteResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActRelationPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VELVENEX.Editor.Services.DALDADOR.LegalActsService.IntActionResult))]
        Solmeren.Common.Responses.ActionResult Delete(System.Guid token, string legalActId, string legalActXmlId);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/Search", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/SearchResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview> Search(System.Guid token, VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActSearchFilter filter, VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActRole role, bool resolveAccess);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/GetAmendments", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/GetAmendmentsResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview> GetAmendments(System.Guid token, int legalActId);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/GetMark", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/GetMarkResponse")]
        System.Xml.Linq.XElement GetMark(System.Guid token, int id);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/ExistXmlId", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/ExistXmlIdResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActRelationPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VELVENEX.Editor.Services.DALDADOR.LegalActsService.IntActionResult))]
        Solmeren.Common.Responses.ActionResult ExistXmlId(System.Guid token, string id, string xmlId);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/ExistByMainFile", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/ExistByMainFileResponse")]
        VELVENEX.Editor.Services.DALDADOR.LegalActsService.IntActionResult ExistByMainFile(System.Guid token, string crc, long size);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/Exist", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/ExistResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActRelationPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VELVENEX.Editor.Services.DALDADOR.LegalActsService.IntActionResult))]
        Solmeren.Common.Responses.ActionResult Exist(System.Guid token, VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActExistFilter filter);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/GetLegalBase", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/GetLegalBaseResponse")]
        Solmeren.Common.Responses.ActionResult<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview> GetLegalBase(System.Guid token, VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalBaseSearchFilter filter);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/Get", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/GetResponse")]
        Solmeren.Common.Responses.ActionResult<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview> Get(System.Guid token, System.Nullable<int> institutionId, int id);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/GetInfo", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/GetInfoResponse")]
        VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActInfo GetInfo(System.Guid token, int id);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/GetInfos", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/GetInfosResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActInfo> GetInfos(System.Guid token);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/SetSkipValidation", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/SetSkipValidationResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActRelationPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VELVENEX.Editor.Services.DALDADOR.LegalActsService.IntActionResult))]
        Solmeren.Common.Responses.ActionResult SetSkipValidation(System.Guid token, int id, bool value);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/DeleteActOrProject", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/DeleteActOrProjectResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActRelationPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VELVENEX.Editor.Services.DALDADOR.LegalActsService.IntActionResult))]
        Solmeren.Common.Responses.ActionResult DeleteActOrProject(System.Guid token, string legalActId, string legalActXmlId, bool isProject);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/ExistXmlIdActOrProject", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/ExistXmlIdActOrProjectResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActRelationPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VELVENEX.Editor.Services.DALDADOR.LegalActsService.IntActionResult))]
        Solmeren.Common.Responses.ActionResult ExistXmlIdActOrProject(System.Guid token, string id, string xmlId, bool isProject);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/ExistActOrProject", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/ExistActOrProjectResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActRelationPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VELVENEX.Editor.Services.DALDADOR.LegalActsService.IntActionResult))]
        Solmeren.Common.Responses.ActionResult ExistActOrProject(System.Guid token, VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActExistFilter filter, bool isProject);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/GetLegalActsByKeyword", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/GetLegalActsByKeywordResponse")]
        Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>> GetLegalActsByKeyword(System.Guid token, System.Guid keywordGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/RecognizeLegalActKeywords", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/RecognizeLegalActKeywordsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActRelationPreview>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VELVENEX.Editor.Services.DALDADOR.LegalActsService.IntActionResult))]
        Solmeren.Common.Responses.ActionResult RecognizeLegalActKeywords(System.Guid token, int legalActId);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/SearchAdvanced", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/SearchAdvancedResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActPreviewAdvanced> SearchAdvanced(System.Guid token, VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActSearchFilterAdvanced filter);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/LegalActs/GetAllRelationsByInstitution", ReplyAction="http://cyvera.pl/daldador/2015/07/07/LegalActs/GetAllRelationsByInstitutionResponse")]
        Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActRelationPreview>> GetAllRelationsByInstitution(System.Guid token);
    }
}
