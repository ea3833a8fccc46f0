namespace VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DALDADOR.Services.OrganizationalStructureService.IOrganizationalStructureService")]
    public interface IOrganizationalStructureService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/GetTree", ReplyAction="http://tempuri.org/IOrganizationalStructureService/GetTreeResponse")]
        TreeElementPreview[] GetTree(System.Guid token, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/CreateCell", ReplyAction="http://tempuri.org/IOrganizationalStructureService/CreateCellResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> CreateCell(System.Guid token, Cell cell, TreeElementPreview treeElementPreview);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/UpdateCell", ReplyAction="http://tempuri.org/IOrganizationalStructureService/UpdateCellResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> UpdateCell(System.Guid token, Cell cell, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/GetCell", ReplyAction="http://tempuri.org/IOrganizationalStructureService/GetCellResponse")]
        Solmeren.Common.ActionResult<Cell> GetCell(System.Guid token, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/CreatePosition", ReplyAction="http://tempuri.org/IOrganizationalStructureService/CreatePositionResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> CreatePosition(System.Guid token, Position position, TreeElementPreview treeElementPreview);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/UpdatePosition", ReplyAction="http://tempuri.org/IOrganizationalStructureService/UpdatePositionResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> UpdatePosition(System.Guid token, Position position, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/GetPosition", ReplyAction="http://tempuri.org/IOrganizationalStructureService/GetPositionResponse")]
        Solmeren.Common.ActionResult<Position> GetPosition(System.Guid token, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/CreateExternalInstitution", ReplyAction="http://tempuri.org/IOrganizationalStructureService/CreateExternalInstitutionResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview[]> CreateExternalInstitution(System.Guid token, ExternalInstitution externalInstitution, TreeElementPreview treeElementPreview);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/UpdateExternalInstitution", ReplyAction="http://tempuri.org/IOrganizationalStructureService/UpdateExternalInstitutionResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> UpdateExternalInstitution(System.Guid token, ExternalInstitution externalInstitution, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/GetExternalInstitution", ReplyAction="http://tempuri.org/IOrganizationalStructureService/GetExternalInstitutionResponse")]
        Solmeren.Common.ActionResult<ExternalInstitution> GetExternalInstitution(System.Guid token, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/CreateUnit", ReplyAction="http://tempuri.org/IOrganizationalStructureService/CreateUnitResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview[]> CreateUnit(System.Guid token, ExternalInstitution externalInstitution, TreeElementPreview treeElementPreview);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/UpdateUnit", ReplyAction="http://tempuri.org/IOrganizationalStructureService/UpdateUnitResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> UpdateUnit(System.Guid token, ExternalInstitution externalInstitution, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/GetUnit", ReplyAction="http://tempuri.org/IOrganizationalStructureService/GetUnitResponse")]
        Solmeren.Common.ActionResult<ExternalInstitution> GetUnit(System.Guid token, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/CreatePerson", ReplyAction="http://tempuri.org/IOrganizationalStructureService/CreatePersonResponse")]
        Solmeren.Common.ActionResult<Person> CreatePerson(System.Guid token, Person person);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/UpdatePerson", ReplyAction="http://tempuri.org/IOrganizationalStructureService/UpdatePersonResponse")]
        Solmeren.Common.ActionResult<Person> UpdatePerson(System.Guid token, Person person);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/DeletePerson", ReplyAction="http://tempuri.org/IOrganizationalStructureService/DeletePersonResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<CouncillorPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<CouncillorPreview[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<TreeElementPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Cell>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Position>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<TreeElementPreview[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<ExternalInstitution>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Person>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Person[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Council>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<CommonDescription>))]
        Solmeren.Common.ActionResult DeletePerson(System.Guid token, int treeElementId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/GetPersons", ReplyAction="http://tempuri.org/IOrganizationalStructureService/GetPersonsResponse")]
        Solmeren.Common.ActionResult<Person[]> GetPersons(System.Guid token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/GetPerson", ReplyAction="http://tempuri.org/IOrganizationalStructureService/GetPersonResponse")]
        Solmeren.Common.ActionResult<Person> GetPerson(System.Guid token, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/CreateCouncil", ReplyAction="http://tempuri.org/IOrganizationalStructureService/CreateCouncilResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview[]> CreateCouncil(System.Guid token, Council council, TreeElementPreview treeElementPreview);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/UpdateCouncil", ReplyAction="http://tempuri.org/IOrganizationalStructureService/UpdateCouncilResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> UpdateCouncil(System.Guid token, Council council, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/GetCouncil", ReplyAction="http://tempuri.org/IOrganizationalStructureService/GetCouncilResponse")]
        Solmeren.Common.ActionResult<Council> GetCouncil(System.Guid token, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/CreateCommission", ReplyAction="http://tempuri.org/IOrganizationalStructureService/CreateCommissionResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> CreateCommission(System.Guid token, CommonDescription entity, TreeElementPreview treeElementPreview);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/UpdateCommission", ReplyAction="http://tempuri.org/IOrganizationalStructureService/UpdateCommissionResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> UpdateCommission(System.Guid token, CommonDescription entity, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/GetCommission", ReplyAction="http://tempuri.org/IOrganizationalStructureService/GetCommissionResponse")]
        Solmeren.Common.ActionResult<CommonDescription> GetCommission(System.Guid token, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/CreateUnion", ReplyAction="http://tempuri.org/IOrganizationalStructureService/CreateUnionResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> CreateUnion(System.Guid token, CommonDescription entity, TreeElementPreview treeElementPreview);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/UpdateUnion", ReplyAction="http://tempuri.org/IOrganizationalStructureService/UpdateUnionResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> UpdateUnion(System.Guid token, CommonDescription entity, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/GetUnion", ReplyAction="http://tempuri.org/IOrganizationalStructureService/GetUnionResponse")]
        Solmeren.Common.ActionResult<CommonDescription> GetUnion(System.Guid token, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/CreateCouncilBody", ReplyAction="http://tempuri.org/IOrganizationalStructureService/CreateCouncilBodyResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> CreateCouncilBody(System.Guid token, CommonDescription entity, TreeElementPreview treeElementPreview);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/UpdateCouncilBody", ReplyAction="http://tempuri.org/IOrganizationalStructureService/UpdateCouncilBodyResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> UpdateCouncilBody(System.Guid token, CommonDescription entity, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/GetCouncilBody", ReplyAction="http://tempuri.org/IOrganizationalStructureService/GetCouncilBodyResponse")]
        Solmeren.Common.ActionResult<CommonDescription> GetCouncilBody(System.Guid token, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/DeleteTreeElement", ReplyAction="http://tempuri.org/IOrganizationalStructureService/DeleteTreeElementResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<CouncillorPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<CouncillorPreview[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<TreeElementPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Council>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Cell>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Position>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<TreeElementPreview[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Person>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Person[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<ExternalInstitution>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<CommonDescription>))]
        Solmeren.Common.ActionResult DeleteTreeElement(System.Guid token, TreeElementPreview treeElementPreview);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/CreateTreeElement", ReplyAction="http://tempuri.org/IOrganizationalStructureService/CreateTreeElementResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> CreateTreeElement(System.Guid token, TreeElementPreview treeElementPreview);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/UpdateTreeElement", ReplyAction="http://tempuri.org/IOrganizationalStructureService/UpdateTreeElementResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> UpdateTreeElement(System.Guid token, TreeElementPreview treeElementPreview);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/DeleteTreeElementPerson", ReplyAction="http://tempuri.org/IOrganizationalStructureService/DeleteTreeElementPersonResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<CouncillorPreview[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<TreeElementPreview[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Council>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Cell>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Position>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<ExternalInstitution>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Person>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Person[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<CommonDescription>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<CouncillorPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<TreeElementPreview>))]
        Solmeren.Common.ActionResult DeleteTreeElementPerson(System.Guid token, int treeElementId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/CreateCouncillor", ReplyAction="http://tempuri.org/IOrganizationalStructureService/CreateCouncillorResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> CreateCouncillor(System.Guid token, CouncillorPreview councillor, TreeElementPreview treeElementPreview);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/UpdateCouncillor", ReplyAction="http://tempuri.org/IOrganizationalStructureService/UpdateCouncillorResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview> UpdateCouncillor(System.Guid token, CouncillorPreview councillor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/GetCouncillor", ReplyAction="http://tempuri.org/IOrganizationalStructureService/GetCouncillorResponse")]
        Solmeren.Common.ActionResult<CouncillorPreview> GetCouncillor(System.Guid token, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/GetCouncillors", ReplyAction="http://tempuri.org/IOrganizationalStructureService/GetCouncillorsResponse")]
        Solmeren.Common.ActionResult<CouncillorPreview[]> GetCouncillors(System.Guid token, int councilId, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/DeleteCouncillor", ReplyAction="http://tempuri.org/IOrganizationalStructureService/DeleteCouncillorResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<TreeElementPreview[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Council>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<CommonDescription>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<CouncillorPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<CouncillorPreview[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<TreeElementPreview>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Person[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<ExternalInstitution>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Person>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Cell>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<Position>))]
        Solmeren.Common.ActionResult DeleteCouncillor(System.Guid token, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/GetTreeElementsByPerson", ReplyAction="http://tempuri.org/IOrganizationalStructureService/GetTreeElementsByPersonResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview[]> GetTreeElementsByPerson(System.Guid token, int personId, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrganizationalStructureService/GetTreeElementsByCouncillor", ReplyAction="http://tempuri.org/IOrganizationalStructureService/GetTreeElementsByCouncillorResponse")]
        Solmeren.Common.ActionResult<TreeElementPreview[]> GetTreeElementsByCouncillor(System.Guid token, int councillorId, System.Nullable<System.DateTime> date);
    }
}
