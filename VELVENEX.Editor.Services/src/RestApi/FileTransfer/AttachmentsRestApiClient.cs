/*
 * Fetches attachment data from the Api/LegislatorFileTransfer controller over HTTP. Each call
 * takes a client from the injected IHttpClientProvider. Every request path is the controller name,
 * an action name, the token given to the constructor and one or two ids. GetZipxInfo and the
 * one-argument GetUnifiedZipxInfo share one overload that differs only in the action segment.
 * GetFileChank returns one piece of a file inside an ActionResult, so
 * BufferedFileTransferRestService can loop over offsets, and GetAttachmentStream reads a whole
 * attachment asynchronously. The synchronous methods block on the HTTP task until it finishes.
 */
using Solmeren.Common.Responses;
using System;
using System.ComponentModel;
using CommonShared.Extensions;
using System.IO;
using System.Threading.Tasks;
using ServiceStack;
using ServiceStack.Text;

namespace VELVENEX.Editor.Services.RestApi.FileTransfer
{
    public class AttachmentsRestApiClient : IAttachmentsRestApiClient
    {
        #region Constituctors

        /// <summary>
        /// The token is placed in every URL these methods build, after the action name, so one
        /// instance serves a single token.
        /// </summary>
        public AttachmentsRestApiClient(IHttpClientProvider httpClientProvider, ServerAddresManager addresManager, Guid _token)
        {
            this.addresManager = addresManager;
            this.httpClientProvider = httpClientProvider;
            this._token = _token;
        }

        #endregion

        #region Interface Methodes

        public FileDescriptionResult GetZipxInfo(int legalActId)
        {
            return GetUnifiedZipxInfo(legalActId, AttachmentsRestApiClient.ActionName.GetZipxInfo);
        }

        public FileDescriptionResult GetUnifiedZipxInfo(int legalActId)
        {
            return GetUnifiedZipxInfo(legalActId, AttachmentsRestApiClient.ActionName.GetUnifiedZipxInfo);
        }

        /// <summary>
        /// Builds the path from the controller name, the text GetDescription yields for methodname,
        /// the token and the id. For legalActId 12 it reads
        /// Api/LegislatorFileTransfer/&lt;action&gt;/&lt;token&gt;/12. The body is read as a string
        /// and deserialized with ServiceStack's FromJson, and a non-success status throws instead
        /// of returning null.
        /// </summary>
        public FileDescriptionResult GetUnifiedZipxInfo(int legalActId, AttachmentsRestApiClient.ActionName methodname)
        {
            var client = httpClientProvider.GetClient();
            var url = $"{ControllerNameAttachment}/{methodname.GetDescription()}/{_token}/{legalActId}";

            // Wait blocks the calling thread until the request finishes; if the request itself
            // fails, Wait throws and the status check below is never reached.
            var Task = client.GetAsync(url);
            Task.Wait();

            if (Task.Result.IsSuccessStatusCode)
            {
                var responseTask = Task.Result.Content.ReadAsStringAsync();
                var responseString = responseTask.Result;
                return responseString.FromJson<FileDescriptionResult>();
            }
            else
            {
                // Only non-success statuses get here; the thrown message is the flattened task
                // exception text when there is one, otherwise a fixed message.
                if (Task.Exception == null)
                    throw new Exception($"Nie uddało się pobrać informacji o pliku");
                var ex = Task.Exception.Flatten();
                throw new Exception(ex.ToString());
            }
        }


        /// <summary>
        /// Unlike the other calls this one awaits instead of blocking, and it returns the entire
        /// body of the GetZipxAsStream action as one byte array; any non-success status throws.
        /// </summary>
        public async Task<byte[]> GetAttachmentStream(int attachmentId)
        {
            var client = httpClientProvider.GetClient();
            var url = $"{ControllerNameAttachment}/GetZipxAsStream/{_token}/{attachmentId}";

            var responseMessage = await client.GetAsync(url);

            if (responseMessage.IsSuccessStatusCode)
            {
                return await responseMessage.Content.ReadAsByteArrayAsync();
            }
            else
                throw new Exception($"Nie uddało się pobrać informacji o pliku");

        }

        /// <summary>
        /// Requests the bytes of the attachment that start at offset, e.g.
        /// Api/LegislatorFileTransfer/GetFileChank/&lt;token&gt;/7/4096 for attachment 7 at offset
        /// 4096; the server decides how many bytes come back. Failures come back as an error
        /// ActionResult rather than an exception, so the caller can stop and pass the result on.
        /// </summary>
        public ActionResult<byte[]> GetFileChank(int attachmentId, int offset)
        {
            var client = httpClientProvider.GetClient();
            var url = $"{ControllerNameAttachment}/{"GetFileChank"}/{_token}/{attachmentId}/{offset}";

            var Task = client.GetAsync(url);
            Task.Wait();

            if (Task.Result.IsSuccessStatusCode)
            {
                var responseTask = Task.Result.Content.ReadAsStreamAsync();
                var responseStream = responseTask.Result;
                // The response stream is copied into a byte array; an empty array is what the
                // buffered download treats as no result.
                var buf = responseStream.ToArray();
                return ActionResult<byte[]>.CreateSuccess(buf);
            }
            else
            {
                if (Task.Exception == null)
                    return ActionResult<byte[]>.CreateError("Nie uddało się pobrać częśći pliku");
                var ex = Task.Exception.Flatten();
                return ActionResult<byte[]>.CreateError(ex.ToString());
            }
        }

        #endregion

        #region Constants

        private ServerAddresManager addresManager;

        private IHttpClientProvider httpClientProvider;
        private Guid _token;

        private const string ControllerNameAttachment = "Api/LegislatorFileTransfer";

        /// <summary>
        /// Selects the action segment that GetUnifiedZipxInfo puts in the URL.
        /// </summary>
        public enum ActionName
        {
            [Description("GetZipxInfo")] GetZipxInfo = 0,
            [Description("GetUnifiedZipxInfo")] GetUnifiedZipxInfo = 1,
        }

        #endregion
    }
}
