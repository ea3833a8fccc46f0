/*
 * Keeps one process-wide connection to the remote services. Connect builds a ServiceFactory, asks
 * the server about Active Directory, logs in for a session token, stores a new ServicesProvider in
 * a static field and then loads the logged user and their roles; Instance triggers an anonymous
 * Connect on first access and Disconnect simply clears the field. Each service client is created
 * on first use through the factory, mostly with the token, and cached; when creation throws, the
 * field stays null so the next access retries. User, roles and the Active Directory flag are
 * static and outlive Disconnect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;

using Solmeren.Common.Cryptography;
using Solmeren.Common.Interfeces;
using Solmeren.CommonClasses;
using CommonShared.Extensions;
using VELVENEX.Editor.Services.DALDADOR.JoinService;
using VELVENEX.Editor.Services.Proxies;
using VELVENEX.Editor.Services.RestApi;
using VELVENEX.Editor.Services.RestApi.FileUpload;
using VELVENEX.Editor.Services.RestApi.FileTransfer;
using VELVENEX.Editor.Services.RestApi.Publish.ModelAct;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Configuration.Models;
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;

namespace VELVENEX.Editor.Services
{
    public class ServicesProvider
    {
        private readonly ILogFileControllerSingleton LogFileController;
        private readonly IConfigFileControllerSingleton ConfigFileController;

        /// <summary>
        /// Session key returned by login; the constructor refuses Guid.Empty, so IsConnected is
        /// true for any instance that exists.
        /// </summary>
        private Guid _token;
        private static ServicesProvider _instance;

        private IInstitutionsService _institutionService;
        private IKeywordsServiceProxy _keywordsService;
        private ILegalActCollectionsServiceProxy _legalActCollectionsService;
        private ILegislativeBodiesServiceProxy _legislativeBodiesService;
        private ILegalActsServiceProxyClient _legalActsService;
        private IFileTransferServiceProxy _fileTransferService;
        private IOrganizationalStructureService _organizationalStructureService;
        private IConfigurationsServiceProxyClient _configurationService;

        /// <summary>
        /// Read through the instance property LoggedUser but shared by the whole process; Connect
        /// compares its Login with Anonymous.
        /// </summary>
        private static UserCommon _loggedUser;
        private static bool _isActiveDirectoryUsed;

        private IFileUploadSrvice _fileUploadService;
        private ServiceFactory serviceFactory;
        private IPublishDocumentApiService _publishDocumentApiService;

        /// <summary>
        /// Filled by Connect from the organizational structure service; it stays null until a
        /// Connect succeeds, and the role checks then throw NullReferenceException in their
        /// foreach.
        /// </summary>
        public static List<UserRoleModel> UserRolesNewApi { get; private set; }
        public UserCommon LoggedUser
        {
            get { return _loggedUser; }
        }

        /// <summary>
        /// Compares each role name in lower case with admin, so Admin or ADMIN also match; an empty
        /// role list gives false.
        /// </summary>
        public bool IsUerInAdminRole()
        {
            foreach (var item in UserRolesNewApi)
            {
                if (item.Name.ToLower() == "admin")
                   return true;
            }
            return false;
        }

        public bool IsUerInEditorRole()
        {
            foreach (var item in UserRolesNewApi)
            {
                if (item.Name.ToLower() == "editor")
                    return true;
            }
            return false;
        }

        public bool IsConnected
        {
            get { return _token != Guid.Empty; }
        }

        /// <summary>
        /// Comes from the address manager's REST address, which has its trailing slash trimmed.
        /// </summary>
        public String AddressApi
        {
            get { return serviceFactory.AddresManager.AddressRestApi; }
        }

        /// <summary>
        /// On first access this runs an anonymous Connect; if that fails the exception reaches the
        /// caller and the field stays null.
        /// </summary>
        public static ServicesProvider Instance
        {
            get
            {
                if (_instance == null)
                    Initialize();
                return _instance;
            }
        }

        public static bool IsInstanceInicialized
        {
            get { return _instance != null; }
        }

        public IInstitutionsService InstitutionService
        {
            get
            {
                if (_institutionService == null)
                    InitializeInstitutionService();
                return _institutionService;
            }
        }

        public IKeywordsServiceProxy KeywordsService
        {
            get
            {
                if (_keywordsService == null)
                    InitializeKeywordsService();
                return _keywordsService;
            }
        }

        /// <summary>
        /// A method rather than a property, with the same lazy pattern; after a failed creation the
        /// field is left null so the next call tries again.
        /// </summary>
        public IPublishDocumentApiService PublishDocumentApiService()
        {
            if (_publishDocumentApiService == null)
            {
                try     // może być problem gdy metoda jest umieszcona w konstruktorze np. gdy jest niedostępny service, może wyjść wyjatek i program mogło się wywrócić
                {
                    _publishDocumentApiService = serviceFactory.InitializePublishDocumentService();
                }
                catch (Exception e)
                {
                    _publishDocumentApiService = null;
                    throw;
                }
            }
            return _publishDocumentApiService;
        }

        public ILegalActCollectionsServiceProxy LegalActCollectionsService
        {
            get
            {
                if (_legalActCollectionsService == null)
                    InitializeLegalActCollectionsService();
                return _legalActCollectionsService;
            }
        }

        public ILegislativeBodiesServiceProxy LegislativeBodiesService
        {
            get
            {
                if (_legislativeBodiesService == null)
                    InitializeLegislativeBodiesService();
                return _legislativeBodiesService;
            }
        }

        public ILegalActsServiceProxyClient LegalActsService
        {
            get
            {
                if (_legalActsService == null)
                    InitializeLegalActsService();
                return _legalActsService;
            }
        }

        /// <summary>
        /// The stream mode is chosen once, when the client is created; a later change in
        /// configuration is not picked up unless InitializeFileTransferService is called again.
        /// </summary>
        public IFileTransferServiceProxy FileTransferService
        {
            get
            {
                if (_fileTransferService == null)
                {
                    bool useStreamMode = UseStreamMode();
                    InitializeFileTransferService(useStreamMode);
                }
                return _fileTransferService;
            }
        }

        public IOrganizationalStructureService OrganizationalStructureService
        {
            get
            {
                if (_organizationalStructureService == null)
                    InitializeOrganizationalStructureService();
                return _organizationalStructureService;
            }
        }

        public IConfigurationsServiceProxyClient ConfigurationService
        {
            get
            {
                if (_configurationService == null)
                    this.InitializeConfigurationService();
                return _configurationService;
            }
        }

        /// <summary>
        /// Cached after the first call; the token passed is the one current at that moment.
        /// </summary>
        public IFileUploadSrvice FileUploadService()
        {
            if (_fileUploadService == null)
            {
                _fileUploadService = serviceFactory.GetFileUploadService(Token);
            }
            return _fileUploadService;
        }

        /// <summary>
        /// Raised at the end of a successful Connect, with the new instance as sender and the WCF
        /// address as the argument.
        /// </summary>
        public static event EventHandler<EventArgs<string>> ServiceConnected;

        public static bool IsActiveDirectoryUsed
        {
            get { return _isActiveDirectoryUsed; }
        }

        public static bool IsPremium
        {
            get { return false; }
        }

        public Guid Token
        {
            get { return _token; }
        }

        /// <summary>
        /// UseStreamMode returns false whenever this is false, before it looks at configuration.
        /// </summary>
        private bool _useStreamMode = true;

        /// <summary>
        /// Only Connect calls this private constructor, so every instance holds a factory and a
        /// non-empty token.
        /// </summary>
        private ServicesProvider(ServiceFactory serviceFactory, Guid token)
        {
            if (token == Guid.Empty)
                throw new ArgumentException("token");
            if (serviceFactory == null)
                throw new ArgumentException("serviceFactory");

            this._token = token;
            this.serviceFactory = serviceFactory;
            LogFileController = DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>();
            ConfigFileController = LogFileController.ConfigFileController;
        }

        /// <summary>
        /// Connect overwrites this value with the server's answer each time it actually logs in.
        /// </summary>
        public static void SetActiveDirectoryUse(bool useActiveDirectory)
        {
            _isActiveDirectoryUsed = useActiveDirectory;
        }

        /// <summary>
        /// Logs in only when there is no instance yet, or when the current user is Anonymous and
        /// this call forbids anonymous access; otherwise nothing is done, so a connected named user
        /// is not replaced by a second Connect.
        /// </summary>
        public static void Connect(string login, string encryptedPassword, bool allowAnonymous)
        {
            if (_instance == null || (_instance.LoggedUser.Login == "Anonymous" && allowAnonymous == false))
            {
                try
                {
                    ServiceFactory serviceFactory = new ServiceFactory();
                    IConfigurationsServiceProxyClient configurationServiceProxy = serviceFactory.GetConfigurationService();
                    IJoinServicProxyClient joinServiceProxyClient = serviceFactory.GetJoinService();
                    // The server is asked whether Active Directory is used before logging in, and
                    // the answer goes into the login data.
                    _isActiveDirectoryUsed = configurationServiceProxy.IsActiveDirectoryUsed();

                    LoginData loginData = CreateLoginData();
                    ServicesVersion servicesVersion = CreateVersionsData();
                    loginData.UseActiveDirectory = _isActiveDirectoryUsed;
                    // With no login given, the login and password read from configuration by
                    // CreateLoginData are used.
                    if (login.IsNotNullOrEmpty())
                    {
                        loginData.Login = login;
                        loginData.Password = encryptedPassword;
                        loginData.UseActiveDirectory = _isActiveDirectoryUsed;
                    }

                    Guid token;
                    // Logowanie
                    try
                    {

                      token = joinServiceProxyClient.Login(loginData, servicesVersion);
                        // An empty token is turned into an exception so that it takes the same
                        // path as a failed call in the catch below.
                        if (token == Guid.Empty)
                            throw new Exception("Niepoprawne dane autoryzacyjne. Nie można utworzyć klucza komunikacyjnego!");
                        
                    }
                    catch (Exception ex)
                    {
                        if (allowAnonymous)
                        {
                            // The anonymous token is not checked here; an empty one makes the
                            // constructor throw ArgumentException, which the outer catch handles
                            // by disconnecting and rethrowing.
                            token = joinServiceProxyClient.LoginAsAnonymous(loginData, servicesVersion);
                        }
                        else
                        {
                            // This clears any earlier instance too, so a failed move from an
                            // anonymous session to a named one leaves no session at all.
                            Disconnect();   // **cofanie logowania - jeżeli wystąpi wyjatek
                            throw;
                        }
                    }

                    // The instance is stored before the user and roles are read, because they are
                    // fetched through its own service; if either read fails the outer catch clears
                    // it again.
                    _instance = new ServicesProvider(serviceFactory, token);
                    _loggedUser = _instance.OrganizationalStructureService.GetUser();
                    UserRolesNewApi = _instance.OrganizationalStructureService.GetUserRoles();

                    if (ServiceConnected != null)
                        ServiceConnected(_instance, new EventArgs<string>(serviceFactory.AddresManager.AddressWcf));
                }
                catch
                {
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Only the instance reference is dropped, and with it the cached service clients.
        /// </summary>
        public static void Disconnect()
        {
            if (_instance.IsNotNull())
            {
                _instance = null;
            }
        }

        /// <summary>
        /// Same pattern as the initializers below: on failure the field is set back to null and the
        /// exception is rethrown.
        /// </summary>
        private void InitializeInstitutionService()
        {
            try
            {
                _institutionService = serviceFactory.GetInstitutionsServiceClient(Token);
            }
            catch (Exception ex)
            {
                _institutionService = null;
                throw ex;
            }
        }

        private void InitializeKeywordsService()
        {
            try
            {
                _keywordsService = serviceFactory.GetKeywordsServiceProxy(Token);
            }
            catch
            {
                _keywordsService = null;
                throw;
            }
        }

        private void InitializeLegislativeBodiesService()
        {
            try
            {
                _legislativeBodiesService = serviceFactory.GetLegislativeBodyClient(Token);
            }
            catch
            {
                _legislativeBodiesService = null;
                throw;
            }
        }

        private void InitializeLegalActCollectionsService()
        {
            try
            {
                _legalActCollectionsService = serviceFactory.GetLegalActCollectionsClient(Token);
            }
            catch
            {
                _legalActCollectionsService = null;
                throw;
            }
        }

        private void InitializeLegalActsService()
        {
            try
            {
                _legalActsService = serviceFactory.GetLegalActsService(Token);
            }
            catch
            {
                _legalActsService = null;
                throw;
            }
        }

        /// <summary>
        /// Internal, so code in the same assembly can rebuild the client with another stream mode;
        /// the new one replaces the cached one.
        /// </summary>
        internal void InitializeFileTransferService(bool useStreamMode)
        {
            try
            {
                _fileTransferService = serviceFactory.InitializeFileTransferService(useStreamMode, Token);
            }
            catch
            {
                _fileTransferService = null;
                throw;
            }
        }

        private void InitializeOrganizationalStructureService()
        {
            try
            {
                _organizationalStructureService = serviceFactory.GetOrganizationalStructureService(Token);
            }
            catch
            {
                _organizationalStructureService = null;
                throw;
            }
        }

        /// <summary>
        /// Unlike the other clients this one is created without the session token.
        /// </summary>
        private void InitializeConfigurationService()
        {
            try
            {
                _configurationService = serviceFactory.GetConfigurationService();
            }
            catch
            {
                _configurationService = null;
                throw;
            }
        }

        /// <summary>
        /// Checks run in order: Active Directory in use gives false, then the switch field, then
        /// missing Sollalor settings give true; otherwise streaming is used only when
        /// UsePartTransferMode is false.
        /// </summary>
        private bool UseStreamMode()
        {
            if (_isActiveDirectoryUsed)  // Active Directory nie obsługuje Stremyngu
                return false;

            if (!_useStreamMode)
                return false;

            Legislator.Configuration.Models.SollalorSettingsData sollalorSettings = ConfigFileController.ConfigFile.SollalorSettings;
            if (sollalorSettings.IsNull())
                return true;

            return sollalorSettings.UsePartTransferMode == false;
        }

        /// <summary>
        /// Passes no login, so the credentials come from configuration, and anonymous access is
        /// allowed as a fallback.
        /// </summary>
        private static void Initialize()
        {
             if (_instance == null)
            {
                try { Connect(null, null, true); }
                catch { Disconnect(); throw; }
            }
        }

        /// <summary>
        /// Sends an empty Versions array.
        /// </summary>
        private static ServicesVersion CreateVersionsData()
        {
            ServicesVersion versions = new ServicesVersion();
            List<string> list = new List<string>();
            versions.Versions = list.ToArray();
            return versions;
        }

        /// <summary>
        /// Builds the login request from the config file: office name from the register's journal,
        /// login and password from the Sollalor settings when present, and institution from the
        /// default institution.
        /// </summary>
        private static LoginData CreateLoginData()
        {
            ILogFileControllerSingleton logFileControler = DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>();
            IConfigFileControllerSingleton configFileControllerSingleton = logFileControler.ConfigFileController;
            RegisterData register = configFileControllerSingleton.ConfigFile.Register;
            SollalorSettingsData sollalorSettinsData = configFileControllerSingleton.ConfigFile.SollalorSettings;
            string login = sollalorSettinsData?.SollalorLogin;
            string encryptedPassword = sollalorSettinsData?.SollalorPassword;
            InstitutionData defaultInstitution = configFileControllerSingleton.ConfigFile.Institutions.GetDefault();
            // Without a default institution no login data can be built, so Connect fails before
            // the login call.
            if (defaultInstitution.IsNull())
                throw new Exception("Nie zdefiniowano żadnej instytucji!");

            LoginData loginData = new LoginData() { OfficeName = register.Journal.ToString(), Login = login, Password = CryptographyProvider.Encrypt(encryptedPassword), InstitutionId = defaultInstitution.UpeId };
            loginData.Password = encryptedPassword;
            // A Sollalor institution id above zero overrides the default institution; zero or less
            // keeps the default's UpeId.
            if (sollalorSettinsData.IsNotNull() && sollalorSettinsData.InstitutionId > 0)
                loginData.InstitutionId = sollalorSettinsData.InstitutionId;
            return loginData;
        }
    }
}
