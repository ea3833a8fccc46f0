/*
 * Serves the organizational-structure service contract over HTTP for two reads: the current user,
 * looked up by a token, and the list of user roles. Every other contract member answers by
 * throwing. Both reads follow one path: take an HttpClient from the injected provider, build a
 * relative route, block on a GET, and on a 2xx status deserialize the body with ServiceStack.Text;
 * otherwise they throw a plain Exception. The provider and the token are state the two reads
 * share, and both must come from the three-argument constructor before either read is called.
 * UserRoleModel is the element type of the roles response.
 */
using Solmeren.Common.Responses;
using OrganizationalStructureService = VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using ServiceStack;
using ServiceStack.Text;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace VELVENEX.Editor.Services.RestApi
{
    /// <summary>
    /// Only GetUser and GetUserRoles talk to the server; every other member throws
    /// NotImplementedException.
    /// </summary>
    public class OrganizationalStructureRestApi : IOrganizationalStructureService
    {
        /// <summary>
        /// These three fields are set only by the three-argument constructor. After the
        /// parameterless one, httpClientProvider is null and GetUser or GetUserRoles fails before
        /// any request is sent.
        /// </summary>
        private ServerAddresManager addresManager;
        private IHttpClientProvider httpClientProvider;
        /// <summary>
        /// Only GetUser reads token, as the last segment of its route; GetUserRoles builds its URL
        /// without it. Being a Guid, it is a value type copied in by the constructor and can never
        /// be null.
        /// </summary>
        private Guid token;

        /// <summary>
        /// An instance made here has no working member. The two HTTP reads throw
        /// NullReferenceException at the GetClient call, and the rest throw
        /// NotImplementedException.
        /// </summary>
        public OrganizationalStructureRestApi()
        {

        }

        /// <summary>
        /// Arguments are stored as given with no null checks. A null provider is therefore noticed
        /// only on the first GetUser or GetUserRoles call, not here.
        /// </summary>
        public OrganizationalStructureRestApi(IHttpClientProvider httpClient, ServerAddresManager addresManager, Guid token)
        {
            httpClientProvider = httpClient;
            this.addresManager = addresManager;
            this.token = token;
        }

        /// <summary>
        /// This has no leading slash, so HttpClient resolves it under the base address's path,
        /// provided that path ends with '/'.
        /// </summary>
        private const string ControllerNameLegislatorUsers = "Api/LegislatorUsers";

        /// <summary>
        /// Resolves the user for the stored token. With a base address whose path is /app/, the
        /// request path becomes /app/Api/LegislatorUsers/GetSollalorUser/ followed by the token's
        /// hyphenated digits. A 2xx body is read as one JSON object and mapped onto UserCommon.
        /// </summary>
        public OrganizationalStructureService.UserCommon GetUser()
        {
            // The client comes from the provider and is not disposed here, so the provider keeps
            // ownership of its lifetime.
            HttpClient client = httpClientProvider.GetClient();
            // Guid.ToString() gives the hyphenated 32-hex-digit form (8-4-4-4-12), which the
            // server receives as a path segment.
            string url = $"{ControllerNameLegislatorUsers}/GetSollalorUser/{token.ToString()}";
            // GetAsync uses the default completion option, so its task completes only after the
            // whole response body has been buffered. Reading the content below then works on data
            // already in memory.
            var result = client.GetAsync(url);
            // Wait blocks the calling thread. A transport failure comes out of Wait as an
            // AggregateException, so the branches below run only once a response has arrived.
            result.Wait();
            // IsSuccessStatusCode covers 200 to 299. For example, 204 also takes this branch and
            // deserializes whatever body came back, while 401 or 500 goes to the else branch.
            if (result.Result.IsSuccessStatusCode)
            {
                // ReadAsStringAsync decodes the buffered bytes using the charset named in the
                // Content-Type header when the server sends one.
                var content = result.Result.Content.ReadAsStringAsync();
                string Result = content.Result;
                // ServiceStack.Text matches JSON keys to property names. Keys missing from the
                // body leave their properties at default values.
                return Result.FromJson<OrganizationalStructureService.UserCommon>();
            }
            else
            {
                // A task that ran to completion has a null Exception, so the message falls back to
                // the status code name, for example "NotFound".
                var ex = result.Exception?.Flatten();
                // The thrown type is the base Exception, so a caller can tell a non-success status
                // from a transport failure only by type. Transport failures surface as
                // AggregateException from Wait; status failures surface as Exception here, with
                // the status name as the message.
                throw new Exception(ex?.ToString() ?? result.Result.StatusCode.ToString());
            }
        }


        /// <summary>
        /// Fetches the roles list without sending the token or any argument, so the request is the
        /// same for every call on this instance. The body must be a JSON array, and each element
        /// maps onto one UserRoleModel.
        /// </summary>
        public List<UserRoleModel> GetUserRoles()
        {
            HttpClient client = httpClientProvider.GetClient();
                // The leading slash makes this resolve from the host root and drop any path in the
                // base address, unlike the route in GetUser.
                string url = $"/api/institutionUserAccount/UserRoles";
                // With the same /app/ base path as in the GetUser example, this request path stays
                // /api/institutionUserAccount/UserRoles. The scheme and host still come from the
                // base address.
                var result = client.GetAsync(url);
                // As in GetUser, transport failures come out of Wait, and only a received response
                // reaches the status check.
                result.Wait();
                if (result.Result.IsSuccessStatusCode)
                {
                    var content = result.Result.Content.ReadAsStringAsync();
                    string Result = content.Result;
                    // An empty JSON array yields an empty list.
                    return Result.FromJson<List<UserRoleModel>>();
                }
                else
                {
                    // Reaching this branch means the task completed with a response, so
                    // result.Exception is null and ex is null too. The message therefore falls
                    // through to the status code name, such as InternalServerError.
                    var ex = result.Exception?.Flatten();
                    // The exception text is either the flattened task fault or the status code
                    // name.
                    throw new Exception(ex?.ToString() ?? result.Result.StatusCode.ToString());
                }
        }






        /// <summary>
        /// The members from here on exist only to satisfy IOrganizationalStructureService. Calling
        /// any of them throws NotImplementedException.
        /// </summary>
        public ActionResult<TreeElementPreview> AddCounsillourToPosition(TreeElementPreview treeElementPreview, int parentId, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult AddOrUpdateCollectionsAccesses(List<CollectionAccess> accesses)
        {
            throw new NotImplementedException();
        }

        public ActionResult ChangeUserLogin(string oldLogin, string newLogin)
        {
            throw new NotImplementedException();
        }

        public ActionResult ChangeUserPassword(string oldPassword, string newPassword)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Optional parameter defaults such as institutionId = null are taken from the type the
        /// call is made through. A call via IOrganizationalStructureService uses the interface's
        /// defaults rather than the ones declared in this class.
        /// </summary>
        public ActionResult<TreeElementPreview> CopyCounsillourToNewCadency(TreeElementPreview councillorTreeElement, TreeElementPreview parentElement, int newCadencyId, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult<TreeElementPreview> CreateCell(Cell cell, TreeElementPreview treeElementPreview, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult<TreeElementPreview> CreateEmployee(Employee employee, TreeElementPreview treeElementPreview, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult<TreeElementPreview[]> CreateExternalInstitutionWithOwnSollalor(ExternalInstitution externalInstitution, TreeElementPreview treeElementPreview, UserCommon admin, string adminSid, JST jst, InstitutionsRootElements rootElements)
        {
            throw new NotImplementedException();
        }

        public ActionResult<TreeElementPreview> CreateExternalUser(UserCommon userCommon, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult CreateNewJST(InstitutionsRootElements elements, JST jst, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult CreateNewPrivateInstitution(InstitutionsRootElements elements, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult<TreeElementPreview[]> CreateOrganizationalStructure(string xml)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This is not an iterator method, so the exception is thrown as soon as the method is
        /// called, not when the returned sequence is first enumerated. The same holds for
        /// GetLegalActAccessByDate and GetOrganizationalStructureTree.
        /// </summary>
        public IEnumerable<TreeElementPreview> CreateOrganizationalStructureTree(DateTime? date, OrganizationalStructureType type)
        {
            throw new NotImplementedException();
        }

        public ActionResult CreateOrganizationaStructureCreatorFile(string xml)
        {
            throw new NotImplementedException();
        }

        public TreeElementPreview CreateTreeElementFrom(OrganizationalStructureElementType type, TreeElementPreview parent)
        {
            throw new NotImplementedException();
        }

        public ActionResult DeleteCouncillorFromCommittee(TreeElementPreview treeElementPreview, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult DeleteExternalUser(TreeElementPreview treeElementPreview, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public List<CollectionAccess> GetAccessesByCollectionIds(List<int> collectionIds, DateTime date)
        {
            throw new NotImplementedException();
        }

        public ActionResult<Person[]> GetActivePersons(int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult<IEnumerable<TreeElementPreview>> GetActiveTreeElementsByPersonTreeElementId(int id, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public List<CollectionAccess> GetAllCollectionsAccessesForTreeElement(int treeElementId)
        {
            throw new NotImplementedException();
        }

        public ActionResult<TreeElementPreview[]> GetAllEmployeesForPerson(int personId, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public List<LegalActAccess> GetAllLegalActAccessesForTreeElement(int treeElementId)
        {
            throw new NotImplementedException();
        }

        public Dictionary<int, CollectionsRole> GetAllUserCollectionsAccesses()
        {
            throw new NotImplementedException();
        }

        public ActionResult<Cell> GetCell(int id)
        {
            throw new NotImplementedException();
        }

        public ActionResult<Cell[]> GetCellsByInstitutionUserId(int institutionUserId, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public List<CollectionAccess> GetCollectionAccesses(DateTime? date, int collectionId)
        {
            throw new NotImplementedException();
        }

        public List<CollectionAccess> GetCollectionAccessesByDate(int collectionid, DateTime? date)
        {
            throw new NotImplementedException();
        }

        public List<HistoryAccessInfo> GetCollectionAccessHistory(int collectionId, DateTime? date)
        {
            throw new NotImplementedException();
        }

        public List<HistoryAccessInfo> GetCollectionAccessHistoryForUser(int collectionId, int userId, DateTime date)
        {
            throw new NotImplementedException();
        }

        public List<CollectionUserRoleInfo> GetCollectionsWithRolesForUserByDate(int userId, DateTime date)
        {
            throw new NotImplementedException();
        }

        public ActionResult<CouncillorPreview> GetCouncillor(int id)
        {
            throw new NotImplementedException();
        }

        public ActionResult<CouncillorPreview[]> GetCouncillors(int councilId, DateTime? validFrom, DateTime? validTo)
        {
            throw new NotImplementedException();
        }

        public ActionResult<CouncillorPreview[]> GetCouncillorsForParent(int parentId, DateTime? validFrom, DateTime? validTo, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult<IEnumerable<TreeElementPreview>> GetCouncillorsInPositionByCouncillor(TreeElementPreview councillorTreeElement, DateTime date, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult<Employee> GetEmployee(int employeeId)
        {
            throw new NotImplementedException();
        }

        public ActionResult<string[]> GetExistingEmails(string[] logins)
        {
            throw new NotImplementedException();
        }

        public ActionResult<ExternalUser> GetExternalPerson(int id)
        {
            throw new NotImplementedException();
        }

        public ActionResult<ExternalUser> GetExternalUser(int externalUserId, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult<InstitutionsRootElements> GetInstitutionsRootElements()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This overload and the parameterless one above both throw, so whichever one the compiler
        /// picks changes nothing at run time. The same is true of the two
        /// GetLegalActAcccesesForUser overloads and the two IsUserMailExist overloads.
        /// </summary>
        public ActionResult<InstitutionsRootElements> GetInstitutionsRootElements(int institutionId)
        {
            throw new NotImplementedException();
        }

        public ActionResult<InstitutionUser> GetInstitutionUser(int institutionUserId, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult<JST> GetJst(int elementId)
        {
            throw new NotImplementedException();
        }

        public ActionResult<Dictionary<int, LegalActRole>> GetLegalActAcccesesForUser(int[] legalActIds)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Differs from the overload above only by taking a List instead of an array and returning
        /// a bare Dictionary instead of an ActionResult. A caller passing an int[] binds to the
        /// other overload.
        /// </summary>
        public Dictionary<int, LegalActRole> GetLegalActAcccesesForUser(List<int> legalActIds)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<LegalActAccess> GetLegalActAccessByDate(int institutionId, DateTime date)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ReadOnlyCollection is written with its full namespace because
        /// System.Collections.ObjectModel is not among the file's using directives.
        /// </summary>
        public ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<LegalActAccess>> GetLegalActAccesses(DateTime? date, int legalActId)
        {
            throw new NotImplementedException();
        }

        public List<HistoryAccessInfo> GetLegalActAccessHistory(int legalActId, DateTime date)
        {
            throw new NotImplementedException();
        }

        public List<HistoryAccessInfo> GetLegalActAccessHistoryForUser(int legalActId, int userId, bool administration, DateTime date)
        {
            throw new NotImplementedException();
        }

        public List<LegalActUserRoleInfo> GetLegalActsWithRolesForUserByDate(int userId, DateTime date)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<TreeElementPreview> GetOrganizationalStructureTree(DateTime? date, bool addAdministrators, bool getParentInstitutions)
        {
            throw new NotImplementedException();
        }

        public ActionResult<string> GetOrganizationaStructureCreatorFile()
        {
            throw new NotImplementedException();
        }

        public ActionResult<Person> GetPerson(int id)
        {
            throw new NotImplementedException();
        }

        public ActionResult<IEnumerable<Person>> GetPersonByUserId(int id, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public List<Person> GetPersonsByEmployeesIds(List<int> idsValues)
        {
            throw new NotImplementedException();
        }

        public ActionResult<string> GetPositionForEmployee(int employeeId, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult<Role> GetRoleByPersonId(int personId, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult<TreeElementPreview[]> GetTreeElementsByPerson(int personId, DateTime? date, int? institutionId)
        {
            throw new NotImplementedException();
        }

        public ActionResult<TreeElementPreviewWithEmail[]> GetTreElementsWithEmails(TreeElementPreview[] treeElements, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetUserById and GetUserByUserGuid return User, while GetUser returns UserCommon; only
        /// GetUser's result comes from the server.
        /// </summary>
        public User GetUserById(int userId)
        {
            throw new NotImplementedException();
        }

        public ActionResult<UserCommon> GetUserByLoginAndPassword(string login, string password, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public User GetUserByUserGuid(Guid userGuid)
        {
            throw new NotImplementedException();
        }

        public LegalActRole GetUserLegalActAccess(int legalActId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Like the other bool members that follow, no call returns either true or false. Code that
        /// branches on the answer reaches neither branch.
        /// </summary>
        public bool IsCollectionPublic(int collectionId, DateTime dateTime)
        {
            throw new NotImplementedException();
        }

        public bool IsOrganizationalStructureCreated(int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public bool IsUserExist(string login)
        {
            throw new NotImplementedException();
        }

        public bool IsUserLogin(string login)
        {
            throw new NotImplementedException();
        }

        public ActionResult<bool> IsUserLoginExiisst(string login)
        {
            throw new NotImplementedException();
        }

        public bool IsUserMailExist(string email)
        {
            throw new NotImplementedException();
        }

        public bool IsUserMailExist(string email, Guid key)
        {
            throw new NotImplementedException();
        }

        public ActionResult<bool> IsUserPasswordCorrect(string password)
        {
            throw new NotImplementedException();
        }

        public ActionResult MoveTreeElement(int sourceTreeElementId, int destinationTreeElementId, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult SetInstitutionsRootElements(InstitutionsRootElements rootElements)
        {
            throw new NotImplementedException();
        }

        public ActionResult SetLegalActAccess(List<LegalActAccess> legalActsAccesses, int modifierId, int legalActId)
        {
            throw new NotImplementedException();
        }

        public ActionResult<TreeElementPreview> UpdateCell(Cell cell, DateTime? validFrom, DateTime? validTo, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult UpdateCollectionAccess(List<CollectionAccess> collection, int modifierId, int collectionId)
        {
            throw new NotImplementedException();
        }

        public ActionResult<TreeElementPreview> UpdateEmployee(Employee employee, TreeElementPreview treeElementPreview, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult<ExternalUser> UpdateExternalUser(UserCommon userCommon, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult UpdateJST(JST jst)
        {
            throw new NotImplementedException();
        }

        public ActionResult UpdateLegalActAccess(List<LegalActAccess> legalActsAccesses, int modifierId, int legalActId)
        {
            throw new NotImplementedException();
        }

        public ActionResult<Person> UpdatePerson(UserCommon user, Role role, int modifierId, int? institutionId = null)
        {
            throw new NotImplementedException();
        }

        public ActionResult<Tuple<Person, TreeElementPreview>> UpdatePersonAndEmployee(UserCommon user, Role role, Employee employee, TreeElementPreview treeElementPreview, int modifierId, int? institutionId = null)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// This is filled from JSON by property name, so renaming Name, DisplayName or isChecked
    /// changes which key populates it.
    /// </summary>
    public class UserRoleModel
    {
        /// <summary>
        /// Name and DisplayName stay null when the matching key is absent from an element or holds
        /// JSON null.
        /// </summary>
        public string Name { get; set; }

        public string DisplayName { get; set; }

        /// <summary>
        /// isChecked keeps its default of false when an element has no such key, so a missing key
        /// reads the same as an explicit false.
        /// </summary>
        public bool isChecked { get; set; }
    }
}
