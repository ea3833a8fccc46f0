/*
 * Declares the operations the editor uses on the organizational structure: users and roles,
 * employees, persons, cells, councillors, external users and institutions, along with access to
 * collections and legal acts at given dates. Most operations return ActionResult or
 * ActionResult<T>, so the caller checks the outcome before reading any value. Others return plain
 * lists, booleans or entities directly. Many calls take an optional institutionId that defaults to
 * null, so callers may leave it out. Structure elements are passed as TreeElementPreview values,
 * which several create and update calls both take and return.
 */
namespace VELVENEX.Editor.Services
{
    using Solmeren.Common.Responses;
    using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
    using System;
    using System.Collections.Generic;

    public interface IOrganizationalStructureService
    {
        List<VELVENEX.Editor.Services.RestApi.UserRoleModel> GetUserRoles();
        /// <summary>
        /// The date is nullable but collectionId is required. GetCollectionAccessesByDate takes the
        /// same two values in the reverse order, so check argument order when switching between
        /// them.
        /// </summary>
        List<CollectionAccess> GetCollectionAccesses(DateTime? date, int collectionId);
        ActionResult<TreeElementPreview> CreateEmployee(Employee employee, TreeElementPreview treeElementPreview, int? institutionId = null);
        List<Person> GetPersonsByEmployeesIds(List<int> idsValues);
        /// <summary>
        /// This call wraps its result in ActionResult and returns a ReadOnlyCollection, unlike the
        /// collection variant above, so the caller must check the result and cannot change the
        /// returned list.
        /// </summary>
        ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<LegalActAccess>> GetLegalActAccesses(DateTime? date, int legalActId);
        /// <summary>
        /// SetLegalActAccess and UpdateLegalActAccess have identical parameters: the list of
        /// accesses, the id of the modifying user and the legal act id. Only the operation name
        /// tells them apart.
        /// </summary>
        ActionResult SetLegalActAccess(List<LegalActAccess> legalActsAccesses, int modifierId, int legalActId);
        ActionResult UpdateLegalActAccess(List<LegalActAccess> legalActsAccesses, int modifierId, int legalActId);
        ActionResult<Employee> GetEmployee(int employeeId);
        ActionResult<TreeElementPreview> UpdateEmployee(Employee employee, TreeElementPreview treeElementPreview, int? institutionId = null);
        ActionResult AddOrUpdateCollectionsAccesses(List<CollectionAccess> accesses);
        ActionResult<InstitutionUser> GetInstitutionUser(int institutionUserId, int? institutionId = null);
        UserCommon GetUser();
        bool IsUserExist(string login);
        Dictionary<int, CollectionsRole> GetAllUserCollectionsAccesses();
        LegalActRole GetUserLegalActAccess(int legalActId);
        /// <summary>
        /// GetLegalActAcccesesForUser has two overloads, chosen by argument type. A List&lt;int&gt;
        /// calls this one, which returns a plain Dictionary. An int[] calls the later overload,
        /// which wraps the Dictionary in ActionResult.
        /// </summary>
        Dictionary<int, LegalActRole> GetLegalActAcccesesForUser(List<int> legalActIds);
        ActionResult ChangeUserPassword(string oldPassword, string newPassword);
        ActionResult<JST> GetJst(int elementId);
        ActionResult UpdateJST(JST jst);
        /// <summary>
        /// The parent element is passed in and the new element is returned directly, with no
        /// ActionResult around it.
        /// </summary>
        TreeElementPreview CreateTreeElementFrom(OrganizationalStructureElementType type, VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService.TreeElementPreview parent);
        bool IsCollectionPublic(int collectionId, DateTime dateTime);
        IEnumerable<LegalActAccess> GetLegalActAccessByDate(int institutionId, DateTime date);
        List<CollectionUserRoleInfo> GetCollectionsWithRolesForUserByDate(int userId, DateTime date);
        List<LegalActUserRoleInfo> GetLegalActsWithRolesForUserByDate(int userId, DateTime date);
        List<HistoryAccessInfo> GetLegalActAccessHistoryForUser(int legalActId, int userId, bool administration, DateTime date);
        List<HistoryAccessInfo> GetLegalActAccessHistory(int legalActId, DateTime date);
        List<CollectionAccess> GetCollectionAccessesByDate(int collectionid, DateTime? date);
        /// <summary>
        /// Unlike the single-collection lookups, this takes many collection ids and a required,
        /// non-nullable date.
        /// </summary>
        List<CollectionAccess> GetAccessesByCollectionIds(List<int> collectionIds, DateTime date);
        ActionResult<bool> IsUserPasswordCorrect(string password);
        List<HistoryAccessInfo> GetCollectionAccessHistoryForUser(int collectionId, int userId, DateTime date);
        List<HistoryAccessInfo> GetCollectionAccessHistory(int collectionId, DateTime? date);
        List<LegalActAccess> GetAllLegalActAccessesForTreeElement(int treeElementId);
        List<CollectionAccess> GetAllCollectionsAccessesForTreeElement(int treeElementId);
        ActionResult MoveTreeElement(int sourceTreeElementId, int destinationTreeElementId, int? institutionId = null);
        bool IsUserMailExist(string email);
        /// <summary>
        /// This overload adds a Guid key to the email check. The one-argument overload above takes
        /// only the email.
        /// </summary>
        bool IsUserMailExist(string email, Guid key);
        ActionResult<TreeElementPreview> CreateExternalUser(UserCommon userCommon, int? institutionId = null);
        bool IsOrganizationalStructureCreated(int? institutionId = null);
        /// <summary>
        /// Zwraca informacje czy istnieje użytkownik o podanym loginie
        /// </summary>
        /// <param name="login"></param>
        /// <returns></returns>
        ActionResult<bool> IsUserLoginExiisst(string login);
        ActionResult<TreeElementPreview> AddCounsillourToPosition(TreeElementPreview treeElementPreview, int parentId, int? institutionId = null);
        /// <summary>
        /// Takes the existing councillor element, the parent element and the id of the new cadency.
        /// The copy comes back wrapped in ActionResult.
        /// </summary>
        ActionResult<TreeElementPreview> CopyCounsillourToNewCadency(TreeElementPreview councillorTreeElement, TreeElementPreview parentElement, int newCadencyId, int? institutionId = null);
        ActionResult ChangeUserLogin(string oldLogin, string newLogin);
        bool IsUserLogin(string login);
        ActionResult DeleteCouncillorFromCommittee(TreeElementPreview treeElementPreview, int? institutionId = null);
        /// <summary>
        /// Pobiera wszystkich radnych na stanowisku wybranego radnego.
        /// </summary>
        /// <param name="councillorTreeElement">Radny którego stanowisko jest uzywane do wyszukania radnych</param>
        /// <param name="date">Data dla której gałąź mają być sprawdzane</param>
        /// <param name="institutionId">Identyfikattok instytucji</param>
        /// <returns></returns>
        ActionResult<System.Collections.Generic.IEnumerable<TreeElementPreview>> GetCouncillorsInPositionByCouncillor(TreeElementPreview councillorTreeElement, DateTime date, int? institutionId = null);
        ActionResult<System.Collections.Generic.IEnumerable<TreeElementPreview>> GetActiveTreeElementsByPersonTreeElementId(int id, int? institutionId = null);
        ActionResult<System.Collections.Generic.IEnumerable<Person>> GetPersonByUserId(int id, int? institutionId = null);
        /// <summary>
        /// validFrom and validTo are both nullable, so either end of the date range may be left
        /// open. GetCouncillors takes the same range for a council id.
        /// </summary>
        ActionResult<CouncillorPreview[]> GetCouncillorsForParent(int parentId, DateTime? validFrom, DateTime? validTo, int? institutionId = null);
        ActionResult<VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService.ExternalUser> GetExternalUser(int externalUserId, int? institutionId = null);
        ActionResult<VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService.ExternalUser> UpdateExternalUser(UserCommon userCommon, int? institutionId = null);
        ActionResult DeleteExternalUser(TreeElementPreview treeElementPreview, int? institutionId = null);
        ActionResult<Role> GetRoleByPersonId(int personId, int? institutionId = null);
        ActionResult<Cell[]> GetCellsByInstitutionUserId(int institutionUserId, int? institutionId = null);
        ActionResult<Dictionary<int, LegalActRole>> GetLegalActAcccesesForUser(int[] legalActIds);
        /// <summary>
        /// CreateOrganizationalStructure and CreateOrganizationaStructureCreatorFile both take the
        /// structure as an XML string. Only the first returns the resulting tree elements.
        /// </summary>
        ActionResult<TreeElementPreview[]> CreateOrganizationalStructure(string xml);
        ActionResult CreateOrganizationaStructureCreatorFile(string xml);
        ActionResult<string> GetOrganizationaStructureCreatorFile();
        /// <summary>
        /// This is the only create call that takes the administrator, the administrator's sid, the
        /// JST and the root elements together. It has no institutionId parameter.
        /// </summary>
        ActionResult<TreeElementPreview[]> CreateExternalInstitutionWithOwnSollalor(ExternalInstitution externalInstitution, TreeElementPreview treeElementPreview, UserCommon admin, string adminSid, JST jst, InstitutionsRootElements rootElements);
        /// <summary>
        /// Returns the Person and the TreeElementPreview together as a Tuple inside one
        /// ActionResult, so a single check covers both values.
        /// </summary>
        ActionResult<Tuple<Person, TreeElementPreview>> UpdatePersonAndEmployee(UserCommon user, Role role, Employee employee, TreeElementPreview treeElementPreview, int modifierId, int? institutionId = null);
        ActionResult<TreeElementPreviewWithEmail[]> GetTreElementsWithEmails(TreeElementPreview[] treeElements, int? institutionId = null);
        /// <summary>
        /// GetInstitutionsRootElements has two overloads. This one requires an institutionId; the
        /// other takes no arguments.
        /// </summary>
        ActionResult<InstitutionsRootElements> GetInstitutionsRootElements(int institutionId);
        ActionResult<string[]> GetExistingEmails(string[] logins);
        ActionResult<UserCommon> GetUserByLoginAndPassword(string login, string password, int? institutionId = null);
        ActionResult<TreeElementPreview[]> GetAllEmployeesForPerson(int personId, int? institutionId = null);
        ActionResult<string> GetPositionForEmployee(int employeeId, int? institutionId = null);
        /// <summary>
        /// addAdministrators and getParentInstitutions are required flags here. The tree is
        /// returned directly as an IEnumerable rather than wrapped in ActionResult.
        /// </summary>
        IEnumerable<TreeElementPreview> GetOrganizationalStructureTree(DateTime? date, bool addAdministrators, bool getParentInstitutions);
        ActionResult<InstitutionsRootElements> GetInstitutionsRootElements();
        ActionResult<Person> UpdatePerson(UserCommon user, Role role, int modifierId, int? institutionId = null);
        ActionResult UpdateCollectionAccess(List<CollectionAccess> collection, int modifierId, int collectionId);
        ActionResult<TreeElementPreview> UpdateCell(Cell cell, DateTime? validFrom, DateTime? validTo, int? institutionId = null);
        ActionResult SetInstitutionsRootElements(InstitutionsRootElements rootElements);
        User GetUserByUserGuid(Guid userGuid);
        ActionResult<CouncillorPreview> GetCouncillor(int id);
        User GetUserById(int userId);
        /// <summary>
        /// institutionId is nullable but has no default here, so every caller must pass it, even if
        /// only as null.
        /// </summary>
        ActionResult<TreeElementPreview[]> GetTreeElementsByPerson(int personId, DateTime? date, int? institutionId);
        ActionResult<Person> GetPerson(int id);
        ActionResult<ExternalUser> GetExternalPerson(int id);
        ActionResult<CouncillorPreview[]> GetCouncillors(int councilId, DateTime? validFrom, DateTime? validTo);
        ActionResult<Cell> GetCell(int id);
        ActionResult<Person[]> GetActivePersons(int? institutionId = null);
        /// <summary>
        /// Builds the tree for a date and an OrganizationalStructureType. Like
        /// GetOrganizationalStructureTree, it returns the elements without an ActionResult.
        /// </summary>
        IEnumerable<TreeElementPreview> CreateOrganizationalStructureTree(DateTime? date, OrganizationalStructureType type);
        ActionResult CreateNewPrivateInstitution(InstitutionsRootElements elements, int? institutionId = null);
        ActionResult CreateNewJST(InstitutionsRootElements elements, JST jst, int? institutionId = null);
        ActionResult<TreeElementPreview> CreateCell(Cell cell, TreeElementPreview treeElementPreview, int? institutionId = null);
    }
}
