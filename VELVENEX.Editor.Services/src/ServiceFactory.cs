/*
 * Builds the REST client objects the editor talks to the server with. The constructor first
 * resolves the service address through ServerAddresManager, then creates a single
 * HttpClientProvider from the REST form of that address. Each getter or initializer then
 * constructs a fresh client on every call, handing it that provider and address manager. Most
 * clients also take the session token, but the join and configuration clients do not, so they can
 * be used before any login. File-transfer requests wrap a new attachments client in either a
 * streamed or a buffered transfer service.
 */
using CommonShared.Extensions;
using VELVENEX.Editor.Services.Proxies;
using VELVENEX.Editor.Services.RestApi;
using VELVENEX.Editor.Services.RestApi.FileTransfer;
using VELVENEX.Editor.Services.RestApi.FileUpload;
using VELVENEX.Editor.Services.RestApi.Publish.ModelAct;
using System;

namespace VELVENEX.Editor.Services
{
    /// <summary>
    /// Builds REST clients that share one HTTP client provider and one address manager, both
    /// created once per factory.
    /// </summary>
    public class ServiceFactory
    {
        /// <summary>
        /// Readonly, so every client from this factory sends through this provider; because the
        /// provider keeps its HttpClient in a static property, clients from other factories end up
        /// on the same connection too.
        /// </summary>
        private readonly IHttpClientProvider httpClient;
        /// <summary>
        /// The public setter changes only the manager that later clients receive; the provider
        /// keeps the address string it copied in the constructor.
        /// </summary>
        public ServerAddresManager AddresManager { get; set; }

        /// <summary>
        /// The address manager must be initialized before the provider is created, because the
        /// provider takes the REST address at construction.
        /// </summary>
        public ServiceFactory()
        {
            AddresManager = new ServerAddresManager();
            AddresManager.Initalize();
            httpClient = new HttpClientProvider(AddresManager.AddressRestApi);
        }

        /// <summary>
        /// Takes no token because the join service is what performs the login that yields one.
        /// </summary>
        public IJoinServicProxyClient GetJoinService()
        {
            JoinServiceRestApi clientProxy;
            clientProxy = new JoinServiceRestApi(httpClient ,AddresManager);
            return clientProxy;
        }

        /// <summary>
        /// Tokenless like the join service, which lets Connect ask whether Active Directory is used
        /// before any login exists.
        /// </summary>
        public IConfigurationsServiceProxyClient GetConfigurationService()
        {
            ConfigurationsServiceRestApi clientRestApi;
            clientRestApi = new ConfigurationsServiceRestApi(httpClient, AddresManager );
            return clientRestApi;
        }

        /// <summary>
        /// A new client is built on each call; ServicesProvider keeps the result in a field so
        /// repeated property reads reuse one instance.
        /// </summary>
        public ILegalActsServiceProxyClient GetLegalActsService(Guid token)
        {
            LegalActsServiceRestApi clientProxy;
            clientProxy = new LegalActsServiceRestApi(httpClient, AddresManager, token);
            return clientProxy;
        }

        public IOrganizationalStructureService GetOrganizationalStructureService(Guid token)
        {
            OrganizationalStructureRestApi clientProxy;
            clientProxy = new OrganizationalStructureRestApi(httpClient, AddresManager, token);
            return clientProxy;
        }

        /// <summary>
        /// Returns the same client type as GetLegalActsService.
        /// </summary>
        public ILegalActsServiceProxyClient GetLegalActsServiceProxyClient(Guid token)
        {
            LegalActsServiceRestApi clientProxy;
            clientProxy = new LegalActsServiceRestApi(httpClient, AddresManager, token);
            return clientProxy;
        }

        public IInstitutionsService GetInstitutionsServiceClient(Guid token)
        {
            InstitutionsServiceRestApi clientProxy;
            clientProxy = new InstitutionsServiceRestApi(httpClient, AddresManager, token);
            return clientProxy;
        }
        public IPublishDocumentApiService InitializePublishDocumentService()
        {
            PublishDocumentApiService clientRestApi;
            clientRestApi = new PublishDocumentApiService(httpClient , AddresManager);
            return clientRestApi;
        }

        public ILegalActCollectionsServiceProxy GetLegalActCollectionsClient(Guid _token)
        {
            LegalActCollectionsRestApi clientProxy;
            clientProxy = new LegalActCollectionsRestApi(httpClient, AddresManager, _token);
            return clientProxy;
        }

        /// <summary>
        /// The upload client is always created with progress notification on, whatever the file-transfer mode.
        /// </summary>
        internal IFileUploadSrvice GetFileUploadService(Guid _token)
        {
            FileUploadSrvice fileUploadService;
            // Uses the same token passed in by the caller, which ServicesProvider supplies from
            // its current session.
            fileUploadService = new FileUploadSrvice(httpClient, notifyProgressOn: true, AddresManager, _token);
            return fileUploadService;
        }

        internal ILegislativeBodiesServiceProxy GetLegislativeBodyClient(Guid _token)
        {
            LegislativeBodiesRestApi clientProxy;
            clientProxy = new LegislativeBodiesRestApi(httpClient, AddresManager, _token);
            return clientProxy;
        }

        internal IKeywordsServiceProxy GetKeywordsServiceProxy(Guid _token)
        {
            KeywordsRestApi clientProxy;
            clientProxy = new KeywordsRestApi(httpClient, AddresManager, _token);
            return clientProxy;
        }

        /// <summary>
        /// Streamed or buffered transfer is chosen by the caller; both wrap the same attachments
        /// client.
        /// </summary>
        internal IFileTransferServiceProxy InitializeFileTransferService(bool useStreamMode, Guid token)
        {
            if (useStreamMode)
                return InitializeStreamedFileTransferService(token);
            return InitializeBufferedFileTransferService(token);
        }
   
        private IFileTransferServiceProxy InitializeBufferedFileTransferService(Guid token)
        {
            AttachmentsRestApiClient attachmentsService;
            attachmentsService = new AttachmentsRestApiClient(httpClient, AddresManager, token);
            // The token goes both to the attachments client and to the buffered wrapper.
            return new BufferedFileTransferRestService(attachmentsService, token);
        }

        private IFileTransferServiceProxy InitializeStreamedFileTransferService(Guid token)
        {
            AttachmentsRestApiClient attachmentsService;
            attachmentsService = new AttachmentsRestApiClient(httpClient, AddresManager,token);

            StreamedFileTransferRestService clientProxy;
            // Same attachments client setup as the buffered path; only the wrapper type differs,
            // so changes to client construction belong in both methods.
            clientProxy = new StreamedFileTransferRestService(attachmentsService, token);
            return clientProxy;
        }
    }
}
