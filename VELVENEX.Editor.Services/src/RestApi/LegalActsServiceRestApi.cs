/*
 * Talks to the legislator legal-acts REST controller to search acts and to load their metadata
 * marks and amendments, and hands file downloads to the shared FileTransferService. Search is
 * synchronous and blocks on the HTTP task, while GetMark and GetAmendments are async.
 * GetPreviewInfosAsync combines those two to build a preview list for an act and its amendments.
 * During the Lapx downloads the class subscribes its own handler to the transfer service so that
 * progress is re-raised through its ProgressChanged event, and it unsubscribes in a finally block.
 */
using Solmeren.Common.Interfeces;
using Solmeren.Common.Responses;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVENEX.Editor.Services.DALDADOR.LegalActsService;
using System.Xml.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.ServiceModel;
using System.Text;
using ServiceStack;
using ServiceStack.Text;
using System.Threading.Tasks;

namespace VELVENEX.Editor.Services.RestApi
{
    public class LegalActsServiceRestApi : ILegalActsServiceProxyClient
    {
        private ServerAddresManager addresManager;
        private IHttpClientProvider httpClient;
        /// <summary>
        /// The token's position in the URL depends on the endpoint: it is the last segment for
        /// Search and GetMark, and it comes before the act id for GetAmendments.
        /// </summary>
        private Guid token;

        private const string ControllerName = "Api/LegislatorLegalActs";

        /// <summary>
        /// Leaves httpClient and token unset, so only members that send no HTTP request through
        /// this instance, such as the Lapx downloads, can work on an object built this way.
        /// </summary>
        public LegalActsServiceRestApi()
        {

        }

        public LegalActsServiceRestApi(IHttpClientProvider httpClient, ServerAddresManager addresManager, Guid token)
        {
            this.httpClient = httpClient;
            this.addresManager = addresManager;
            this.token = token;
        }

        /// <summary>
        /// Raised with the sender and arguments of FileTransferService progress events, and only
        /// while a Lapx download started by this instance is running.
        /// </summary>
        public event EventHandler<Solmeren.CommonClasses.EventArgs<string, long, long>> ProgressChanged;

        public ReadOnlyCollection<LegalActPreview> Search(LegalActSearchFilter filter, LegalActRole requiredRole, bool resolveAccess = true)
        {
            var client = this.httpClient.GetClient();

            // The filter is serialized with ServiceStack's ToJson and posted as a UTF-8 JSON body.
            var content = new StringContent(filter.ToJson(), Encoding.UTF8, "application/json");
            var relativePath = string.Format("{0}/Search/{1}", ControllerName, token);
            var taskHttpResponse = client.PostAsync(relativePath, content);
            // Blocks the calling thread until the response arrives.
            taskHttpResponse.Wait();

            if (taskHttpResponse.Result.IsSuccessStatusCode)
            {
                var response = taskHttpResponse.Result.Content.ReadAsStringAsync();
                var strResult = response.Result;

                // The JSON array is read into a List, and the returned read-only collection wraps
                // that list.
                var lstResult = strResult.FromJson<List<LegalActPreview>>();
                return lstResult.AsReadOnly();
            }
            else
            {
                // On a non-success status it throws with the flattened task exception text if
                // there is one, and otherwise with the response's ToString.
                if (taskHttpResponse.Exception.IsNotNull())
                {
                    var aggregateException = taskHttpResponse.Exception.Flatten();
                    throw new Exception(aggregateException.ToString());
                }
                else
                {
                    throw new Exception(taskHttpResponse.Result.ToString());
                }
            }
        }

        /// <summary>
        /// Returns an empty list when the default act's mark cannot be fetched because of a
        /// non-success status. Otherwise the first entry is the default act with IsDefault set, and
        /// each amendment follows in server order with its own mark, which may be null. The calls
        /// run one after another, so an act with 3 amendments takes 1 + 1 + 3 = 5 requests.
        /// </summary>
        public async Task<List<LegalActPreviewInfo>> GetPreviewInfosAsync(LegalActPreview defaultLegalAct)
        {
            List<LegalActPreviewInfo> list = new List<LegalActPreviewInfo>();
            
            var mark = await GetMark(defaultLegalAct.Id);
            if(mark.IsNotNull())
            {
                list.Add(new LegalActPreviewInfo() { IsDefault = true, LegalAct = defaultLegalAct, Mark = mark });
                var ams = await this.GetAmendments(defaultLegalAct.Id);
                if (ams.IsNotNull() && ams.Count > 0)
                {
                    foreach (var amendment in ams)
                    {
                        var amMark = await GetMark(amendment.Id);
                        // IsDefault is true for an amendment only when the server lists the
                        // default act's own id among its amendments.
                        list.Add(new LegalActPreviewInfo() { IsDefault = amendment.Id == defaultLegalAct.Id, LegalAct = amendment, Mark = amMark });
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns null on a non-success status and throws when a successful body lacks the
        /// substring "legal". Otherwise the body is parsed as XML, so malformed XML surfaces as an
        /// XmlException from XElement.Parse.
        /// </summary>
        public async Task<XElement> GetMark(int id)
        {
            var client = this.httpClient.GetClient();
            var relativePath = string.Format("{0}/GetMark/{1}/{2}", ControllerName, id, token);
            // ConfigureAwait(false) lets the continuation run off the caller's synchronization
            // context.
            var response = await client.GetAsync(relativePath).ConfigureAwait(false);
            if (response.IsSuccessStatusCode)
            {
                var mark = await response.Content.ReadAsStringAsync();
                if (mark.Contains("legal"))
                {
                    return XElement.Parse(mark);
                }
                else
                {
                    throw new Exception("Nie udało się pobrać metryki aktu z systemu SOLLALOR");
                }
            }
            else
            {
                return null;
            }
        }

        public Solmeren.Common.Responses.ActionResult Delete(string legalActId, string legalActXmlId, bool isProject)
        {
            throw new NotImplementedException();
        }

        public Solmeren.Common.Responses.ActionResult Exist(LegalActExistFilter filter)
        {
            throw new NotImplementedException();
        }

        public Solmeren.Common.Responses.ActionResult Exist(LegalActExistFilter filter, bool isProject)
        {
            throw new NotImplementedException();
        }

        public Solmeren.Common.Responses.ActionResult Exist(string id, string xmlId)
        {
            throw new NotImplementedException();
        }

        public Solmeren.Common.Responses.ActionResult Exist(string id, string xmlId, bool isProject)
        {
            throw new NotImplementedException();
        }

        public ActionResult<ReadOnlyCollection<LegalActRelationPreview>> GetAllLegalActRelationsForInstitution()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns null rather than an empty collection on a non-success status, which is why
        /// GetPreviewInfosAsync checks for null before reading Count.
        /// </summary>
        public async Task<ReadOnlyCollection<LegalActPreview>> GetAmendments(int legalActId)
        {
            var client = this.httpClient.GetClient();
            var relativePath = string.Format("{0}/GetAmendments/{1}/{2}", ControllerName, token, legalActId);
            var response = await client.GetAsync(relativePath).ConfigureAwait(false);
            if (response.IsSuccessStatusCode)
            {
                var content = await response.Content.ReadAsStringAsync();
                var lstResult = content.FromJson<List<LegalActPreview>>();
                return lstResult.AsReadOnly();
            }
            else
            {
                return null;
            }
        }

        public ActionResult<LegalActPreview> GetLegalAct(int? institutionId, int id)
        {
            throw new NotImplementedException();
        }

        public ActionResult GetLegalActHtml(int legalActId, string destinationFilePath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Attaches the relay handler before the download starts and detaches it in finally, so
        /// progress events reach ProgressChanged only during this call, even if GetLegalActZipx
        /// throws.
        /// </summary>
        public ActionResult GetLegalActLapx(int legalActId, string destinationFilePath)
        {
            try
            {
                var fileTransferProxy = ServicesProvider.Instance.FileTransferService;
                fileTransferProxy.ProgressChanged += fileTransferProxy_ProgressChanged;

                return fileTransferProxy.GetLegalActZipx(legalActId, destinationFilePath);
            }
            finally
            {

                // Fetches FileTransferService again to remove the handler that the try block
                // added.
                var fileTransferProxy = ServicesProvider.Instance.FileTransferService;
                fileTransferProxy.ProgressChanged -= fileTransferProxy_ProgressChanged;
            }
        }

        public ActionResult<ReadOnlyCollection<LegalActPreview>> GetLegalActsByKeyword(Guid keywordGuid)
        {
            throw new NotImplementedException();
        }

        public LegalActPreview GetLegalBase(LegalBaseSearchFilter filter)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Forwards the transfer service's sender and arguments unchanged; when nothing is
        /// subscribed the event is dropped.
        /// </summary>
        void fileTransferProxy_ProgressChanged(object sender, Solmeren.CommonClasses.EventArgs<string, long, long> e)
        {
            if (ProgressChanged != null)
                ProgressChanged(sender, e);
        }

        /// <summary>
        /// Follows the same subscribe, download, unsubscribe pattern as GetLegalActLapx, but calls
        /// GetUnifiedLegalActZipx.
        /// </summary>
        public ActionResult GetUnifiedLegalActLapx(int legalActId, string destinationFilePath)
        {
            try
            {
                var fileTransferProxy = ServicesProvider.Instance.FileTransferService;
                fileTransferProxy.ProgressChanged += fileTransferProxy_ProgressChanged;

                return fileTransferProxy.GetUnifiedLegalActZipx(legalActId, destinationFilePath);
            }
            finally
            {
                var fileTransferProxy = ServicesProvider.Instance.FileTransferService;
                fileTransferProxy.ProgressChanged -= fileTransferProxy_ProgressChanged;
            }
        }

        public ActionResult InsertLegalActPackage(string filePath, string legalActId)
        {
            throw new NotImplementedException();
        }

        public void RecognizeLegalActsKeywords(int legalActId)
        {
            throw new NotImplementedException();
        }

        public ReadOnlyCollection<LegalActPreviewAdvanced> SearchAdvanced(LegalActSearchFilterAdvanced filter)
        {
            throw new NotImplementedException();
        }

        public ActionResult Update(XElement xml)
        {
            throw new NotImplementedException();

        }

        public ActionResult UpdateLegalActPackage(string filePath, string legalActId)
        {
            throw new NotImplementedException();
        }
    }
}
