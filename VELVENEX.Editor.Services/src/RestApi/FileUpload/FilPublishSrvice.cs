/*
 * Uploads a file to the server in parts and then asks the server to join them. The caller sends
 * each PackagePart with SendFilePartToSollalor, which posts it as multipart form data and retries
 * on non-success status codes. Afterwards the caller calls OnUploadCompleteMergeFile once with the
 * PackageInfo, whose UploadTempFolder names the parts on the server. Progress and exception texts
 * go out through the notifyProgress event. Both calls block until their request finishes, and
 * exceptions are reported through the event and then rethrown.
 */
using Solmeren.Common.Responses;
using VELVENEX.Editor.Services.RestApi.FileUpload.Models;
using ServiceStack;
using ServiceStack.Text;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace VELVENEX.Editor.Services.RestApi.FileUpload
{
    public class FilPublishSrvice
    {
        /// <summary>
        /// Both requests go through this provider's own PostAsync.
        /// </summary>
        private IHttpClientProvider _client;
        private const string UploadPartAddress = "api/FileUpload/Upload/"; //{virtualFolder}api/FileUpload/Upload/{institutionId}
        private const string UploadCompleteAddress = "api/FileUpload/UploadComplete";

        public delegate void NotifyProgres(string tekst);

        public event NotifyProgres notifyProgress;

        /// <summary>
        /// Raises notifyProgress only when at least one handler is attached.
        /// </summary>
        public  void onNotifityProgress(string tekst)
        {
            notifyProgress?.Invoke(tekst);
        }
        public FilPublishSrvice(IHttpClientProvider httpClientProvider)
        {
            _client = httpClientProvider;
        }

        /// <summary>
        /// Posts one part and returns the server's deserialized SendFileResponsStatus as soon as a
        /// success response gives a non-null body. A non-success status is retried, up to four
        /// attempts in all; if all fail, the returned status has IsSucces false. A success whose
        /// body deserializes to null ends the loop with IsSucces true and no Message. An exception
        /// is not retried: it is reported when notifyProgressOn is true and then rethrown.
        /// </summary>
        public SendFileResponsStatus SendFilePartToSollalor(PackagePart packagePart, int institutionId, bool notifyProgressOn = true)
        {
            var result = new SendFileResponsStatus();

            MultipartFormDataContent multiContent = new MultipartFormDataContent();
            var maxIterationsRound = 4;
            var iterations = 0;
            Task<HttpResponseMessage> task;
            do
            {
                try
                {
                    if (notifyProgressOn)
                        onNotifityProgress($"Wysyłanie części pliku, {packagePart.PartNr}/{packagePart.NrOFAllParts}");
                    var relativeUrl = RequestEndPointUrlForPart(institutionId, string.Empty);
                    // A new content is built for every attempt, so a retry never reuses content
                    // that an earlier attempt already sent.
                    multiContent = null;
                    multiContent = CreateHttpContentForFilePart(packagePart);
                    task = _client.PostAsync(relativeUrl, multiContent);
                    task.Wait();
                    if (task.Result.IsSuccessStatusCode)
                    {
                        var responseTask = task.Result.Content.ReadAsStringAsync();
                        var responseString = responseTask.Result;
                        var dataFronPart = responseString.FromJson<SendFileResponsStatus>();
                        if (dataFronPart != null)
                            return dataFronPart;
                    }
                    // Reached after a non-success status or a null body; with a limit of four,
                    // attempts run while iterations goes from 0 to 3.
                    iterations++;
                }
                catch (Exception ex)
                {
                    if (notifyProgressOn)
                        onNotifityProgress(ex.Message);

                    throw;
                }
            } while (!task.Result.IsSuccessStatusCode && iterations < maxIterationsRound);

            if (task.Result.IsSuccessStatusCode)
                result.IsSucces = true;
            else
            {
                result.IsSucces = false;
            }

            return result;
        }

        /// <summary>
        /// Builds the form: each pair from SetFilePartUploadModel becomes a string field, and the
        /// part bytes become a file field named by UploadTempFolder with FileName as its file name.
        /// </summary>
        private MultipartFormDataContent CreateHttpContentForFilePart(PackagePart packagePart)
        {
            MultipartFormDataContent multiContent = new MultipartFormDataContent();

            var UploadModelAsKeyValue = SetFilePartUploadModel(packagePart);

            foreach (var modelProperty in UploadModelAsKeyValue)
                multiContent.Add(new StringContent(modelProperty.Value), $"\"{modelProperty.Key}\"");

            var streamContent = new StreamContent(new System.IO.MemoryStream(packagePart.FilePartContent));
            multiContent.Add(streamContent, packagePart.UploadTempFolder, packagePart.FileName);
            return multiContent;
        }

        /// <summary>
        /// Sends the single last request after all parts are up, asking the server to join the
        /// parts stored under packageInfo.UploadTempFolder into FileName for institutionId. The
        /// returned status carries the posted model, the same FileDataInBytesUploadModel type that
        /// PublishDocumentApiService takes. FlowChunkTotalNumber is never set here and goes out as
        /// 0.
        /// </summary>
        public SendFileResponsStatus OnUploadCompleteMergeFile(int institutionId, PackageInfo packageInfo, bool notifyProgressOn = true)
        {
            var result = new SendFileResponsStatus();
            //If i send package sucesfuly just one last request to merge uploaded chunks into one complet file on the server
            var uploadModel = new FileDataInBytesUploadModel();
            uploadModel.FileIdentifier = packageInfo.UploadTempFolder;
            uploadModel.FileName = packageInfo.FileName;
            uploadModel.InstitutionId = institutionId;
            string json = uploadModel.ToJson<FileDataInBytesUploadModel>();

            var CompleteUploadContent = new StringContent(json, Encoding.UTF8, "application/json");
            result.UpladModel = uploadModel;
            try
            {
                var Task = _client.PostAsync(UploadCompleteAddress, CompleteUploadContent);
                Task.Wait();
                if (Task.Result.IsSuccessStatusCode)
                {
                    result.IsSucces = true;
                    // This message is raised whether or not notifyProgressOn is set; the flag
                    // gates only the exception message below.
                    onNotifityProgress("Zakończono wysyłanie pliku sukcesem");
                }
                else
                {
                    result.IsSucces = false;
                }

                return result;
            }
            catch (Exception ex)
            {
                if (notifyProgressOn)
                    onNotifityProgress(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// virtualFolder is prepended as it stands; the only call passes an empty string, so for
        /// institution 5 the path is api/FileUpload/Upload/5.
        /// </summary>
        private string RequestEndPointUrlForPart(int institutionId, string virtualFolder)
        {
            return $"{virtualFolder}{UploadPartAddress}{institutionId}";
        }

        /// <summary>
        /// flowIdentifier carries the UploadTempFolder shared by every part of one file, and the
        /// merge request later sends the same value as FileIdentifier; flowChunkNumber is PartNr as
        /// text.
        /// </summary>
        private KeyValuePair<string, string>[] SetFilePartUploadModel(PackagePart packagePart)
        {
            return new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>("flowFilename", packagePart.FileName),
                new KeyValuePair<string, string>("flowIdentifier", packagePart.UploadTempFolder),
                new KeyValuePair<string, string>("flowChunkNumber", packagePart.PartNr.ToString()),
            };
        }
    }
}
