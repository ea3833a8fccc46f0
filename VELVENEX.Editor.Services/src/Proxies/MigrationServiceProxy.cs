/*
 * Fetches metadata ("marks") for a legal act identified by journal, year, number and position,
 * either through a SOAP migration service or straight from a journal's publish address as JSON. A
 * single lazily created instance owns one SOAP client built from a binding configured in code. The
 * endpoint is taken from app settings when present. The SOAP path catches and logs every exception
 * into an error result. The HTTP path lets network exceptions propagate and reports only a missing
 * address or a non-OK status as errors.
 */
using Solmeren.Common.Enumerations;
using Solmeren.Common.Responses;
using VELVENEX.Editor.Services.UPE.MigrationService;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using ServiceStack;
using ServiceStack.Text;
using System;
using System.Configuration;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Xml;
using OfficialJournal = Solmeren.Common.Enumerations.OfficialJournal;

namespace VELVENEX.Editor.Services.Proxies
{
    /// <summary>
    /// Reached only through Instance, because the constructor is private.
    /// </summary>
    public class MigrationServiceProxy
    {
        /// <summary>
        /// Resolved once in the constructor and used by GetLegalActMetric to log exceptions.
        /// </summary>
        protected ILogFileControllerSingleton LogFileController { get; private set; }
        /// <summary>
        /// One SOAP client reused by every call for the lifetime of the singleton.
        /// </summary>
        private MigrationServiceSoapClient proxy;
        /// <summary>
        /// These credentials are passed as the last two arguments of every GetLegalActMetric SOAP
        /// call, separately from the binding's security settings.
        /// </summary>
        private const string LOGIN = "<LOGIN>";
        private const string PASSWORD = "<PASSWORD>";
        /// <summary>
        /// Fallback endpoint, used only when the MigrationServiceUrl app setting is absent.
        /// </summary>
        private const string ADDRESS = "http://migration.example/backws/MigrationService.asmx";

        /// <summary>
        /// Holds the instance after the first read of Instance; it is never reset.
        /// </summary>
        private static MigrationServiceProxy instance;
        public static MigrationServiceProxy Instance
        {
            get
            {
                // The first access constructs the proxy, which resolves the logger and builds the
                // SOAP client; later accesses return the same object.
                if (instance == null)
                {
                    instance = new MigrationServiceProxy();
                }
                return instance;
            }
        }

        /// <summary>
        /// Runs the dependency-injection lookup, so the container must be able to supply
        /// ILogFileControllerSingleton before Instance is first read.
        /// </summary>
        private MigrationServiceProxy()
        {
            LogFileController = DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>();
            // The binding and address are fixed at this point; changing the MigrationServiceUrl
            // setting later has no effect on this instance.
            proxy = new MigrationServiceSoapClient(getBinding(), getAddress());
        }

        /// <summary>
        /// Builds the binding in code rather than from the configuration file, so every setting
        /// below applies regardless of app.config.
        /// </summary>
        private System.ServiceModel.Channels.Binding getBinding()
         {
             // The binding uses buffered text over HTTP with a 64 KB cap. MaxBufferSize and
             // MaxReceivedMessageSize are both 65536, because buffered mode requires them to
             // match. A larger response fails with an exception that GetLegalActMetric turns into
             // an error result. The reader quotas likewise reject any string field longer than
             // 8192 characters. Receiving may take 10 minutes, while sending and closing are
             // limited to 1 minute.
             var binding = new BasicHttpBinding() 
             {
                 CloseTimeout = new TimeSpan(0, 1, 0),
                 ReceiveTimeout = new TimeSpan(0, 10, 0),
                 SendTimeout = new TimeSpan(0, 1, 0),
                 AllowCookies = false, 
                 BypassProxyOnLocal = false,
                 HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                 MaxBufferSize = 65536,
                 MaxBufferPoolSize = 524288,
                 MaxReceivedMessageSize = 65536,
                 MessageEncoding = WSMessageEncoding.Text,
                 TextEncoding = (Encoding.UTF8), 
                 TransferMode = TransferMode.Buffered, 
                 UseDefaultWebProxy = true,
                 ReaderQuotas = new XmlDictionaryReaderQuotas()
                 {
                     MaxDepth = 32,
                     MaxStringContentLength = 8192,
                     MaxArrayLength = 16384,
                     MaxBytesPerRead = 4096,
                     MaxNameTableCharCount = 16384
                 },
                 Security = new BasicHttpSecurity() 
                 {
                     Mode = BasicHttpSecurityMode.None,
                     Transport = new HttpTransportSecurity() 
                     {
                         ClientCredentialType = HttpClientCredentialType.None,
                         ProxyCredentialType = HttpProxyCredentialType.None,
                         Realm = string.Empty 
                     }
                 }
             };
             // The message security is set on the binding's own (Mono does not let it be created).
             binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
             binding.Security.Message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default;
             return binding;
         }

        /// <summary>
        /// An app setting value is used whenever it is not null; an empty string is passed through
        /// as is, because the operator ?? falls back only on null.
        /// </summary>
        private EndpointAddress getAddress()
        {
            return new EndpointAddress(ConfigurationManager.AppSettings["MigrationServiceUrl"] ?? ADDRESS);
        }

        /// <summary>
        /// Converts the journal enum to its symbol and asks the SOAP service for the mark. Any
        /// exception, including quota or transport failures from the binding, is caught, logged and
        /// returned as an error result holding the exception message.
        /// </summary>
        public ActionResult<LegalActMark> GetLegalActMetric(OfficialJournal journal, int year, int number, int position)
        {
            try
            {
                string symbol = journal.GetSymbol();
                var metric = proxy.GetLegalActMetric(symbol, year, number, position, LOGIN, PASSWORD);
                return ActionResult<LegalActMark>.CreateSuccess(metric);
            }
            catch (Exception e)
            {
                LogFileController.LogException(e, null);
                return ActionResult<LegalActMark>.CreateError(e.Message);
            }
        }

        /// <summary>
        /// Unlike GetLegalActMetric this has no try/catch, so failures of the request escape to the
        /// caller. WebRequest.GetResponse throws WebException for 4xx and 5xx statuses, so the
        /// non-OK branch below is reached only for other statuses, such as 204.
        /// </summary>
        public ActionResult<LegalActMark> GetLegalActMetricFromAddress(OfficialJournal journal, int year, int number, int position)
        {
            // A journal with no publish address, either null or empty, gets an error result
            // without any network call.
            var address = journal.GetPublishAddress();
            if (!string.IsNullOrEmpty(address))
            {
                var fullAddress = GetCorrectAddress(address, year, number, position);
                WebRequest request = WebRequest.Create(fullAddress);
                // Sends the credentials of the current security context, for servers that use
                // integrated authentication.
                request.Credentials = CredentialCache.DefaultCredentials;
                WebResponse response = request.GetResponse();
                if (((HttpWebResponse)response).StatusCode == HttpStatusCode.OK)
                {
                    var responseStream = response.GetResponseStream();
                    var response_StreamReader = new System.IO.StreamReader(responseStream);
                    var json_response = response_StreamReader.ReadToEnd();

                    // The reader and response are closed before parsing; the non-OK path closes
                    // the response separately below.
                    response_StreamReader.Close();
                    response.Close();
                    // Deserialises the JSON body into LegalActMark with ServiceStack.Text.
                    var legalActMark = json_response.FromJson<LegalActMark>();
                    // When the service supplies no DetailsUrl, the request address itself is
                    // stored, so a returned mark always has a non-empty DetailsUrl.
                    if (string.IsNullOrEmpty(legalActMark.DetailsUrl))
                        legalActMark.DetailsUrl = fullAddress;
                    return ActionResult<LegalActMark>.CreateSuccess(legalActMark);
                }

                response.Close();
                return ActionResult<LegalActMark>.CreateError("Błąd przy pobieraniu danych");
            }

            return ActionResult<LegalActMark>.CreateError("Nie podano adresu dzinnika");
        }

        /// <summary>
        /// Appends the query path directly to the address, so the publish address must already end
        /// with a path separator.
        /// </summary>
        private string GetCorrectAddress(string address, int year, int number, int position)
        {
            // For example, year 2020 and position 15 produce the address followed by
            // api/legalact?year=2020&position=15.
            return string.Format("{0}api/legalact?year={1}&position={2}", address, year, position);
        }
    }
}
