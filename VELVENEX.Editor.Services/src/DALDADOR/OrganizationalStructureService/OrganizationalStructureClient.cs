namespace VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService {
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ServiceModel;
    using Solmeren.Common.Responses;
    using VELVENEX.Editor.Services;
    using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
    
    
    /// <summary>
    /// Generated service client for <see cref="OrganizationalStructure"/>.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class OrganizationalStructureClient : System.ServiceModel.ClientBase<OrganizationalStructure>, OrganizationalStructure {

        public OrganizationalStructureClient() : 
                base() {
        }

        public OrganizationalStructureClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public OrganizationalStructureClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public OrganizationalStructureClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public OrganizationalStructureClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Solmeren.Common.Responses.ActionResult<TreeElementPreview[]> GetAllEmployeesForPerson(System.Guid token, int personId, System.Nullable<int> institutionId) {
            return base.Channel.GetAllEmployeesForPerson(token, personId, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<string> GetPositionForEmployee(System.Guid token, int employeeId, System.Nullable<int> institutionId) {
            return base.Channel.GetPositionForEmployee(token, employeeId, institutionId);
        }
        
        public TreeElementPreview[] GetTree(System.Guid token, System.Nullable<System.DateTime> date, bool addAdministrators, bool getParentInstitutions) {
            return base.Channel.GetTree(token, date, addAdministrators, getParentInstitutions);
        }

        public TreeElementPreview[] CreateOrganizationalStructureTree(System.Guid token, System.Nullable<System.DateTime> date, OrganizationalStructureType type) {
            return base.Channel.CreateOrganizationalStructureTree(token, date, type);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> CreateCell(System.Guid token, Cell cell, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreateCell(token, cell, treeElementPreview, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> CreateGroupingElement(System.Guid token, GroupingElement groupingElement, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreateGroupingElement(token, groupingElement, treeElementPreview, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> UpdateCell(System.Guid token, Cell cell, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, System.Nullable<int> institutionId) {
            return base.Channel.UpdateCell(token, cell, validFrom, validTo, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> UpdateGroupingElement(System.Guid token, GroupingElement groupingElement, System.Nullable<int> institutionId) {
            return base.Channel.UpdateGroupingElement(token, groupingElement, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<Cell> GetCell(System.Guid token, int id) {
            return base.Channel.GetCell(token, id);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> CreatePosition(System.Guid token, Position position, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreatePosition(token, position, treeElementPreview, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> UpdatePosition(System.Guid token, Position position, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, System.Nullable<int> institutionId) {
            return base.Channel.UpdatePosition(token, position, validFrom, validTo, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<Position> GetPosition(System.Guid token, int id) {
            return base.Channel.GetPosition(token, id);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview[]> CreateExternalInstitution(System.Guid token, ExternalInstitution externalInstitution, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreateExternalInstitution(token, externalInstitution, treeElementPreview, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> UpdateExternalInstitution(System.Guid token, ExternalInstitution externalInstitution, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, System.Nullable<int> institutionId) {
            return base.Channel.UpdateExternalInstitution(token, externalInstitution, validFrom, validTo, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<ExternalInstitution> GetExternalInstitution(System.Guid token, int id) {
            return base.Channel.GetExternalInstitution(token, id);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview[]> CreateUnit(System.Guid token, ExternalInstitution externalInstitution, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreateUnit(token, externalInstitution, treeElementPreview, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> UpdateUnit(System.Guid token, ExternalInstitution externalInstitution, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, OrganizationalStructureElementType type, System.Nullable<int> institutionId) {
            return base.Channel.UpdateUnit(token, externalInstitution, validFrom, validTo, type, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<ExternalInstitution> GetUnit(System.Guid token, int id) {
            return base.Channel.GetUnit(token, id);
        }

        public Solmeren.Common.Responses.ActionResult<Person> CreatePerson(System.Guid token, Person person, System.Nullable<int> institutionId) {
            return base.Channel.CreatePerson(token, person, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<Person> UpdatePerson(System.Guid token, UserCommon user, Role role, int modifierId, System.Nullable<int> institutionId) {
            return base.Channel.UpdatePerson(token, user, role, modifierId, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult DeletePerson(System.Guid token, int treeElementId, System.Nullable<int> institutionId) {
            return base.Channel.DeletePerson(token, treeElementId, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<Person[]> GetPersons(System.Guid token, System.Nullable<int> institutionId) {
            return base.Channel.GetPersons(token, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<Person> GetPerson(System.Guid token, int id) {
            return base.Channel.GetPerson(token, id);
        }

        public Solmeren.Common.Responses.ActionResult<ExternalUser> GetExternalPerson(System.Guid token, int id) {
            return base.Channel.GetExternalPerson(token, id);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview[]> CreateCouncil(System.Guid token, Council council, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreateCouncil(token, council, treeElementPreview, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview[]> CreateBoard(System.Guid token, Board board, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreateBoard(token, board, treeElementPreview, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> UpdateCouncil(System.Guid token, Council council, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, System.Nullable<int> institutionId) {
            return base.Channel.UpdateCouncil(token, council, validFrom, validTo, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> UpdateBoard(System.Guid token, Board board, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, System.Nullable<int> institutionId) {
            return base.Channel.UpdateBoard(token, board, validFrom, validTo, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<Council> GetCouncil(System.Guid token, int id) {
            return base.Channel.GetCouncil(token, id);
        }

        public Solmeren.Common.Responses.ActionResult<Board> GetBoard(System.Guid token, int id) {
            return base.Channel.GetBoard(token, id);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> CreateCommission(System.Guid token, CommonDescription entity, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreateCommission(token, entity, treeElementPreview, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> UpdateCommission(System.Guid token, CommonDescription entity, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, System.Nullable<int> institutionId) {
            return base.Channel.UpdateCommission(token, entity, validFrom, validTo, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<CommonDescription> GetCommission(System.Guid token, int id) {
            return base.Channel.GetCommission(token, id);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> CreateUnion(System.Guid token, CommonDescription entity, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreateUnion(token, entity, treeElementPreview, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> UpdateUnion(System.Guid token, CommonDescription entity, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, System.Nullable<int> institutionId) {
            return base.Channel.UpdateUnion(token, entity, validFrom, validTo, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<CommonDescription> GetUnion(System.Guid token, int id) {
            return base.Channel.GetUnion(token, id);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> CreateCouncilBody(System.Guid token, CommonDescription entity, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreateCouncilBody(token, entity, treeElementPreview, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> UpdateCouncilBody(System.Guid token, CommonDescription entity, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, System.Nullable<int> institutionId) {
            return base.Channel.UpdateCouncilBody(token, entity, validFrom, validTo, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<CommonDescription> GetCouncilBody(System.Guid token, int id) {
            return base.Channel.GetCouncilBody(token, id);
        }

        public Solmeren.Common.Responses.ActionResult DeleteTreeElement(System.Guid token, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.DeleteTreeElement(token, treeElementPreview, institutionId);
        }
        
        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> CreateTreeElement(System.Guid token, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreateTreeElement(token, treeElementPreview, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> UpdateTreeElement(System.Guid token, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.UpdateTreeElement(token, treeElementPreview, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview[]> DeleteTreeElementPerson(System.Guid token, TreeElementPreview treeElement, System.Nullable<int> institutionId, bool isExternalUser) {
            return base.Channel.DeleteTreeElementPerson(token, treeElement, institutionId, isExternalUser);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> CreateCouncillor(System.Guid token, CouncillorPreview councillor, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreateCouncillor(token, councillor, treeElementPreview, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> UpdateCouncillor(System.Guid token, CouncillorPreview councillor, System.Nullable<int> institutionId) {
            return base.Channel.UpdateCouncillor(token, councillor, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<CouncillorPreview> GetCouncillor(System.Guid token, int id) {
            return base.Channel.GetCouncillor(token, id);
        }
        public Solmeren.Common.Responses.ActionResult<CouncillorPreview[]> GetCouncillors(System.Guid token, int councilId, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo) {
            return base.Channel.GetCouncillors(token, councilId, validFrom, validTo);
        }
        public Solmeren.Common.Responses.ActionResult DeleteCouncillor(System.Guid token, int id, System.Nullable<int> institutionId) {
            return base.Channel.DeleteCouncillor(token, id, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview[]> GetTreeElementsByPerson(System.Guid token, int personId, System.Nullable<System.DateTime> date, System.Nullable<int> institutionId) {
            return base.Channel.GetTreeElementsByPerson(token, personId, date, institutionId);
        }
        public Solmeren.Common.Responses.ActionResult<TreeElementPreview[]> GetTreeElementsByCouncillor(System.Guid token, int councillorId, System.Nullable<System.DateTime> date, System.Nullable<int> institutionId) {
            return base.Channel.GetTreeElementsByCouncillor(token, councillorId, date, institutionId);
        }
        public Solmeren.Common.Responses.ActionResult<TreeElementPreview[]> CreateParish(System.Guid token, ExternalInstitution externalInstitution, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreateParish(token, externalInstitution, treeElementPreview, institutionId);
        }
        public Solmeren.Common.Responses.ActionResult<TreeElementPreview[]> CreateNonGovernmentalOrganization(System.Guid token, ExternalInstitution externalInstitution, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreateNonGovernmentalOrganization(token, externalInstitution, treeElementPreview, institutionId);
        }
        public Solmeren.Common.Responses.ActionResult<TreeElementPreview[]> CreatePrecinct(System.Guid token, ExternalInstitution externalInstitution, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreatePrecinct(token, externalInstitution, treeElementPreview, institutionId);
        }
        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> CreatePersonAndUser(System.Guid token, UserCommon user, Role role, int modifierId, System.Nullable<int> institutionId) {
            return base.Channel.CreatePersonAndUser(token, user, role, modifierId, institutionId);
        }
        public Solmeren.Common.Responses.ActionResult CreateNewInstitutionRootElements(System.Guid token, InstitutionsRootElements elements) {
            return base.Channel.CreateNewInstitutionRootElements(token, elements);
        }
        public Solmeren.Common.Responses.ActionResult<InstitutionsRootElements> GetInstitutionRootElements(System.Guid token) {
            return base.Channel.GetInstitutionRootElements(token);
        }
        public Solmeren.Common.Responses.ActionResult<Role> GetRoleByUserId(System.Guid token, int userId) {
            return base.Channel.GetRoleByUserId(token, userId);
        }
        public Solmeren.Common.Responses.ActionResult<User> GetUserByLogin(System.Guid token, string login) {
            return base.Channel.GetUserByLogin(token, login);
        }
        public Solmeren.Common.Responses.ActionResult<User> GetUserByLoginWithValidationKey(string login, System.Guid validationKey) {
            return base.Channel.GetUserByLoginWithValidationKey(login, validationKey);
        }
        public Solmeren.Common.Responses.ActionResult<User> GetUserById(System.Guid token, int userId) {
            return base.Channel.GetUserById(token, userId);
        }
        public Solmeren.Common.Responses.ActionResult UpdateUser(System.Guid token, User user, Role role) {
            return base.Channel.UpdateUser(token, user, role);
        }
        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> CreateJST(System.Guid token, JST jst, TreeElementPreview treeElementPreview) {
            return base.Channel.CreateJST(token, jst, treeElementPreview);
        }
        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> UpdateJST(System.Guid token, JST jst) {
            return base.Channel.UpdateJST(token, jst);
        }
        public Solmeren.Common.Responses.ActionResult CreateNewPrivateInstitution(System.Guid token, InstitutionsRootElements elements, Nullable<int> institutionId) {
            return base.Channel.CreateNewPrivateInstitution(token, elements, institutionId);
        }
        public Solmeren.Common.Responses.ActionResult CreateNewJST(System.Guid token, InstitutionsRootElements elements, JST jst, System.Nullable<int> institutionId) {
            return base.Channel.CreateNewJST(token, elements, jst, institutionId);
        }
        public Solmeren.Common.Responses.ActionResult SetCollectionAccess(System.Guid token, CollectionAccess[] accesses, int modifierId, int collectionId) {
            return base.Channel.SetCollectionAccess(token, accesses, modifierId, collectionId);
        }
        public Solmeren.Common.Responses.ActionResult<CollectionAccess[]> GetCollectionAccesses(System.Guid token, System.Nullable<System.DateTime> date, int collectionId) {
            return base.Channel.GetCollectionAccesses(token, date, collectionId);
        }

        public Solmeren.Common.Responses.ActionResult SetLegalActAccess(System.Guid token, LegalActAccess[] accesses, int modifierId, int legalActId) {
            return base.Channel.SetLegalActAccess(token, accesses, modifierId, legalActId);
        }
        public Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<LegalActAccess>> GetLegalActAccesses(System.Guid token, System.Nullable<System.DateTime> date, int legalActId) {
            return base.Channel.GetLegalActAccesses(token, date, legalActId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> CreateEmployee(System.Guid token, Employee employee, TreeElementPreview treeElementPreview, System.Nullable<int> institutionId) {
            return base.Channel.CreateEmployee(token, employee, treeElementPreview, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<int[]> GetChildrenIds(System.Guid token, int parentId, System.Nullable<int> institutionId) {
            return base.Channel.GetChildrenIds(token, parentId, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<Person[]> GetPersonsByEmployeesIds(System.Guid token, int[] employeesIds) {
            return base.Channel.GetPersonsByEmployeesIds(token, employeesIds);
        }
        
        public Solmeren.Common.Responses.ActionResult<Employee> GetEmployee(System.Guid token, int employeeId) {
            return base.Channel.GetEmployee(token, employeeId);
        }
        
        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> UpdateEmployee(System.Guid token, Employee employee, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, System.Nullable<int> institutionId) {
            return base.Channel.UpdateEmployee(token, employee, validFrom, validTo, institutionId);
        }
        
        public Solmeren.Common.Responses.ActionResult AddOrUpdateCollectionAccesses(System.Guid token, CollectionAccess[] accesses) {
            return base.Channel.AddOrUpdateCollectionAccesses(token, accesses);
        }

        public Solmeren.Common.Responses.ActionResult SetInstitutionRootElements(System.Guid token, InstitutionsRootElements rootElements) {
            return base.Channel.SetInstitutionRootElements(token, rootElements);
        }

        public Solmeren.Common.Responses.ActionResult<InstitutionUser> GetInstitutionUserBy(System.Guid token, int personId, Nullable<int> institutionId) {
            return base.Channel.GetInstitutionUserBy(token, personId, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<UserCommon> GetUserCommon(System.Guid token) {
            return base.Channel.GetUserCommon(token);
        }

        public Solmeren.Common.Responses.ActionResult<System.Collections.Generic.Dictionary<int, CollectionsRole>> GetAllUserCollectionsAccesses(System.Guid token) {
            return base.Channel.GetAllUserCollectionsAccesses(token);
        }

        public Solmeren.Common.Responses.ActionResult<LegalActRole> GetUserLegalActAccess(System.Guid token, int legalActId) {
            return base.Channel.GetUserLegalActAccess(token, legalActId);
        }

        public Solmeren.Common.Responses.ActionResult<User> GetUserByUserGuid(System.Guid token, System.Guid userGuid) {
            return base.Channel.GetUserByUserGuid(token, userGuid);
        }

        public Solmeren.Common.Responses.ActionResult ChangePassword(System.Guid token, string oldPassword, string newPassword) {
            return base.Channel.ChangePassword(token, oldPassword, newPassword);
        }

        public bool IsUserPasswordCorrect(System.Guid token, string encryptedPassword) {
            return base.Channel.IsUserPasswordCorrect(token, encryptedPassword);
        }

        public Solmeren.Common.Responses.ActionResult<JST> GetJst(System.Guid token, int elemtnId) {
            return base.Channel.GetJst(token, elemtnId);
        }

        public TreeElementPreview CreateTreeElementFrom(System.Guid token, OrganizationalStructureElementType type, TreeElementPreview parent) {
            return base.Channel.CreateTreeElementFrom(token, type, parent);
        }

        public Solmeren.Common.Responses.ActionResult<bool> IsCollectionPublic(System.Guid token, int collectionId, DateTime? date) {
            return base.Channel.IsCollectionPublic(token, collectionId, date);
        }

        public Solmeren.Common.Responses.ActionResult<LegalActAccess[]> GetLegalActAccessByDate(System.Guid token, int legalActId, DateTime? date) {
            return base.Channel.GetLegalActAccessByDate(token, legalActId, date);
        }

        public Solmeren.Common.Responses.ActionResult<CollectionAccess[]> GetCollectionAccessByDate(System.Guid token, int collectionId, DateTime? date) {
            return base.Channel.GetCollectionAccessByDate(token, collectionId, date);
        }

        public Solmeren.Common.Responses.ActionResult<LegalActUserRoleInfo[]> GetLegalActsWithRolesForUserByDate(System.Guid token, int userId, DateTime? date) {
            return base.Channel.GetLegalActsWithRolesForUserByDate(token, userId, date);
        }

        public Solmeren.Common.Responses.ActionResult<CollectionUserRoleInfo[]> GetCollectionsWithRolesForUserByDate(System.Guid token, int userId, DateTime? date) {
            return base.Channel.GetCollectionsWithRolesForUserByDate(token, userId, date);
        }

        public Solmeren.Common.Responses.ActionResult<HistoryAccessInfo[]> GetLegalActAccessHistoryForUser(System.Guid token, int legalActId, int userId, bool administration, DateTime? date) {
            return base.Channel.GetLegalActAccessHistoryForUser(token, legalActId, userId, administration, date);
        }

        public Solmeren.Common.Responses.ActionResult<HistoryAccessInfo[]> GetLegalActAccessHistory(System.Guid token, int legalActId, DateTime? date) {
            return base.Channel.GetLegalActAccessHistory(token, legalActId, date);
        }

        public CollectionAccess[] GetAccessByCollections(Guid token, DateTime date, int[] ids) {
            return base.Channel.GetAccessByCollections(token, date, ids);
        }

        public Solmeren.Common.Responses.ActionResult<HistoryAccessInfo[]> GetCollectionAccessHistoryForUser(System.Guid token, int collectionId, int userId, DateTime? date) {
            return base.Channel.GetCollectionAccessHistoryForUser(token, collectionId, userId, date);
        }

        public Solmeren.Common.Responses.ActionResult<HistoryAccessInfo[]> GetCollectionAccessHistory(System.Guid token, int collectionId, DateTime? date) {
            return base.Channel.GetCollectionAccessHistory(token, collectionId, date);
        }

        public Solmeren.Common.Responses.ActionResult<LegalActAccess[]> GetAllLegalActAccessesForTreeElement(System.Guid token, int treeElementId) {
            return base.Channel.GetAllLegalActAccessesForTreeElement(token, treeElementId);
        }

        public Solmeren.Common.Responses.ActionResult<CollectionAccess[]> GetAllCollectionsAccessesForTreeElement(System.Guid token, int treeElementId) {
            return base.Channel.GetAllCollectionsAccessesForTreeElement(token, treeElementId);
        }

        public ActionResult MoveTreeElement(Guid token, int sourceTreeElementId, int destinationTreeElementId, int? insitutionId) {
            return base.Channel.MoveTreeElement(token, sourceTreeElementId, destinationTreeElementId, insitutionId);
        }

        public bool IsUserMailExist(Guid token, string email) {
            return base.Channel.IsUserMailExist(token, email);
        }

        public bool IsUserMailExistValidationKey(string email, Guid validationKey) {
            return base.Channel.IsUserMailExistValidationKey(email, validationKey);
        }

        public ActionResult<TreeElementPreview> CreateExternalUser(Guid token, UserCommon userCommon, int? institutionId) {
            return base.Channel.CreateExternalUser(token, userCommon, institutionId);
        }

        public ActionResult<bool> IsOrganizationalStructureCreated(Guid token, int? institutionId) {
            return base.Channel.IsOrganizationalStructureCreated(token, institutionId);
        }

        public ActionResult ChangeUserLogin(Guid token, string oldLogin, string newLogin) {
            return base.Channel.ChangeUserLogin(token, oldLogin, newLogin);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> AddCounsillourToPosition(System.Guid token, TreeElementPreview councillorTreeElement, int parentId, System.Nullable<int> institutionId) {
            return base.Channel.AddCounsillourToPosition(token, councillorTreeElement, parentId, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview> CopyCounsillourToNewCadency(System.Guid token, TreeElementPreview councillorTreeElement, TreeElementPreview parentElement, int newCandencyId, System.Nullable<int> institutionId) {
            return base.Channel.CopyCounsillourToNewCadency(token, councillorTreeElement, parentElement, newCandencyId, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult DeleteCouncillorFromCommittee(System.Guid token, TreeElementPreview councillorTreeElement, System.Nullable<int> institutionId) {
            return base.Channel.DeleteCouncillorFromCommittee(token, councillorTreeElement, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview[]> GetCouncillorsInPositionByCouncillor(System.Guid token, TreeElementPreview councillorTreeElement, System.DateTime date, System.Nullable<int> institutionId) {
            return base.Channel.GetCouncillorsInPositionByCouncillor(token, councillorTreeElement, date, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview[]> GetActiveTreeElementsByPersonTreeElementId(System.Guid token, int personId, System.Nullable<System.DateTime> date, System.Nullable<int> institutionId) {
            return base.Channel.GetActiveTreeElementsByPersonTreeElementId(token, personId, date, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<Person[]> GetPersonByUserId(System.Guid token, int userId, System.Nullable<int> institutionId) {
            return base.Channel.GetPersonByUserId(token, userId, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<CouncillorPreview[]> GetCouncillorsForParent(System.Guid token, int parentId, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, System.Nullable<int> institutionId) {
            return base.Channel.GetCouncillorsForParent(token, parentId, validFrom, validTo, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<ExternalUser> GetExternalUserById(System.Guid token, int externalUserId, System.Nullable<int> institutionId) {
            return base.Channel.GetExternalUserById(token, externalUserId, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<ExternalUser> UpdateExternalUser(System.Guid token, UserCommon externalUserCommon, System.Nullable<int> institutionId) {
            return base.Channel.UpdateExternalUser(token, externalUserCommon, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult DeleteExternalUser(System.Guid token, int externalUserId, System.Nullable<int> institutionId) {
            return base.Channel.DeleteExternalUser(token, externalUserId, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<Role> GetRoleByPersonId(System.Guid token, int personId, System.Nullable<int> institutionId) {
            return base.Channel.GetRoleByPersonId(token, personId, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<Cell[]> GetCellsByInstitutionUserId(System.Guid token, int institutionUserId, System.Nullable<int> institutionId) {
            return base.Channel.GetCellsByInstitutionUserId(token, institutionUserId, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<UserCommon>> GetAllNotRemovedUsers(System.Guid token, System.Nullable<int> institutionId) {
            return base.Channel.GetAllNotRemovedUsers(token, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<System.Collections.Generic.Dictionary<int, LegalActRole>> GetUserLegalActsAccess(System.Guid token, int[] legalActIds) {
            return base.Channel.GetUserLegalActsAccess(token, legalActIds);
        }

        public Solmeren.Common.Responses.ActionResult<System.Collections.Generic.Dictionary<int, LegalActRole>> GetLegalActAcccesesForUser(System.Guid token, int[] legalActs) {
            return base.Channel.GetLegalActAcccesesForUser(token, legalActs);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview[]> CreateOrganizationalStructure(System.Guid token, string xml) {
            return base.Channel.CreateOrganizationalStructure(token, xml);
        }

        public Solmeren.Common.Responses.ActionResult CreateOrganizationaStructureCreatorFile(System.Guid token, string xml) {
            return base.Channel.CreateOrganizationaStructureCreatorFile(token, xml);
        }

        public Solmeren.Common.Responses.ActionResult<string> GetOrganizationaStructureCreatorFile(System.Guid token) {
            return base.Channel.GetOrganizationaStructureCreatorFile(token);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreview[]> CreateExternalInstitutionWithOwnSollalor(System.Guid token, ExternalInstitution externalInstitution, TreeElementPreview treeElementPreview, UserCommon admin, string adminSid, JST jst, InstitutionsRootElements rootElements) {
            return base.Channel.CreateExternalInstitutionWithOwnSollalor(token, externalInstitution, treeElementPreview, admin, adminSid, jst, rootElements);
        }

        public Solmeren.Common.Responses.ActionResult<GroupPrincipal[]> GetGroupusByGroupName(System.Guid token, string groupName) {
            return base.Channel.GetGroupusByGroupName(token, groupName);
        }

        public Solmeren.Common.Responses.ActionResult<UserPrincipal[]> GetUsersByGroupSid(System.Guid token, string sid) {
            return base.Channel.GetUsersByGroupSid(token, sid);
        }

        public Solmeren.Common.Responses.ActionResult<System.Tuple<Person, TreeElementPreview>> UpdatePersonAndEmployee(System.Guid token, UserCommon user, Role role, Employee employee, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, int modifierId, System.Nullable<int> institutionId) {
            return base.Channel.UpdatePersonAndEmployee(token, user, role, employee, validFrom, validTo, modifierId, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<TreeElementPreviewWithEmail[]> GetTreElementsWithEmails(System.Guid token, TreeElementPreview[] treeElements, System.Nullable<int> institutionId) {
            return base.Channel.GetTreElementsWithEmails(token, treeElements, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<InstitutionsRootElements> GetInstitutionRootElementsByInstitutionId(System.Guid token, int institutionId) {
            return base.Channel.GetInstitutionRootElementsByInstitutionId(token, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<string[]> GetExistingEmails(System.Guid token, string[] emails) {
            return base.Channel.GetExistingEmails(token, emails);
        }

        public Solmeren.Common.Responses.ActionResult<UserCommon> GetUserCommonByLoginAndPassword(System.Guid token, string login, string password, System.Nullable<int> institutionId) {
            return base.Channel.GetUserCommonByLoginAndPassword(token, login, password, institutionId);
        }

        public Solmeren.Common.Responses.ActionResult<CollectionAccess[]> GetCollectionsAccesses(System.Guid token, int[] collectionIds, int[] treeElementIds) {
            return base.Channel.GetCollectionsAccesses(token, collectionIds, treeElementIds);
        }
    }
}
