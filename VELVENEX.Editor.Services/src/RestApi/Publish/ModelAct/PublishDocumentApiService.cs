/*
 * Calls the server's document endpoints with metadata of a legal act. GetTitleFromDocument has the
 * server read the metadata from an uploaded file, IsDocumentExists checks that metadata against
 * existing documents of an institution, and PublishDocumentMetric saves a new document and returns
 * its id. The upload model these calls take is the FileDataInBytesUploadModel type that
 * FilPublishSrvice.OnUploadCompleteMergeFile fills. Each call takes a client from the injected
 * IHttpClientProvider, posts JSON, blocks until the reply arrives and throws on a non-success
 * status.
 */
using VELVENEX.Editor.Services.RestApi.FileUpload.ModelAct;
using VELVENEX.Editor.Services.RestApi.FileUpload.Models;
using System;
using System.Net.Http;
using ServiceStack;
using ServiceStack.Text;
using System.Web.Script.Serialization;
using System.Text;

namespace VELVENEX.Editor.Services.RestApi.Publish.ModelAct
{
    public class PublishDocumentApiService : IPublishDocumentApiService
    {
        #region Constituctors

        public PublishDocumentApiService(IHttpClientProvider httpClient, ServerAddresManager addresManager)
        {
            this.httpClient = httpClient;
            this.addresManager = addresManager;
        }

        #endregion

        #region Interface Methodes

        /// <summary>
        /// Posts the upload model serialized with ServiceStack's ToJson and returns the server's
        /// LegalActTitleViewModel, the type that IsDocumentExists and PublishDocumentMetric take.
        /// </summary>
        public LegalActTitleViewModel GetTitleFromDocument(FileDataInBytesUploadModel upladModel)
        {
            var client = httpClient.GetClient();
            string json = upladModel.ToJson<FileDataInBytesUploadModel>();
            var multiContent = new StringContent(json, Encoding.UTF8, "application/json");
            var Task = client.PostAsync(ControllerNameGetTitleFromDocument, multiContent);
            // Wait blocks the caller until the POST completes; if the request fails outright, Wait
            // throws before the status is checked.
            Task.Wait();
            if (Task.Result.IsSuccessStatusCode)
            {
                var responseTask = Task.Result.Content.ReadAsStringAsync();
                var responseString = responseTask.Result;
                return responseString.FromJson<LegalActTitleViewModel>();
            }
            else
            {
                // Reached on a non-success status; the message is fixed unless the task carries an
                // exception.
                if (Task.Exception == null)
                    throw new Exception(
                        $"Nie uddało się odczytać metadanych dokumentu w systemie SOLLALOR z przesłanego pliku");
                var ex = Task.Exception.Flatten();
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Wraps the metadata and the uploaded file reference in a NewDocumentViewModel, posts it
        /// to SaveNewDocument and returns the DocumentId from the SaveDocumentResponseModel in the
        /// reply.
        /// </summary>
        public int PublishDocumentMetric(LegalActTitleViewModel legalActTitleViewModel,
            FileDataInBytesUploadModel upladModel)
        {
            // 1. Create  model 
            var publishModel = CreateNewDocumentModel(legalActTitleViewModel, upladModel);
            var client = httpClient.GetClient();

            // This body goes through JavaScriptSerializer, which also writes public fields such as
            // NewDocumentViewModel.FileModels; the other two calls use ServiceStack's ToJson.
            var ser = new JavaScriptSerializer();
            string json = ser.Serialize(publishModel);
            var multiContent = new StringContent(json, Encoding.UTF8, "application/json");
            var Task = client.PostAsync(ControllerNamePublishDocumentMetric, multiContent);
            Task.Wait();
            if (Task.Result.IsSuccessStatusCode)
            {
                var responseTask = Task.Result.Content.ReadAsStringAsync();
                var responseString = responseTask.Result;
                var dataFronPart = responseString.FromJson<SaveDocumentResponseModel>();
                // Only DocumentId is read from the reply; a body of {"DocumentId":42} makes the
                // method return 42.
                return dataFronPart.DocumentId;
            }
            else
            {
                if (Task.Exception == null)
                    throw new Exception($"Nie uddało się zapisać dokumentu  w systemie SOLLALOR z przesłanego pliku");
                var ex = Task.Exception.Flatten();
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Posts the metadata to a URL such as /api/Documents/DocumentAlreadyExists/5 for
        /// institution 5 and reads the reply body as a JSON boolean.
        /// </summary>
        public bool IsDocumentExists(LegalActTitleViewModel legalActTitleViewModel, int institutionId)
        {
            var client = httpClient.GetClient();
            string json = legalActTitleViewModel.ToJson<LegalActTitleViewModel>();
            var multiContent = new StringContent(json, Encoding.UTF8, "application/json");
            //set institution id in url
            var url = $"{ControllerDocumentAlreadyExists}/{institutionId}";
            var Task = client.PostAsync(url, multiContent);
            Task.Wait();
            if (Task.Result.IsSuccessStatusCode)
            {
                var responseTask = Task.Result.Content.ReadAsStringAsync();
                var responseString = responseTask.Result;
                return responseString.FromJson<bool>();
            }
            else
            {
                // Both branches throw the same fixed message, so unlike the other two calls no
                // task exception text is passed on.
                if (Task.Exception == null)
                    throw new Exception($"Nie udało się sprawdzić czy dokumentu istnieje już w systemie");
                throw new Exception($"Nie udało się sprawdzić czy dokumentu istnieje już w systemie");
            }
        }

        #endregion

        #region Static Methodes

        /// <summary>
        /// Builds the save request: the institution comes from the upload model, the metadata is
        /// attached unchanged, and one file entry points at the uploaded file by its identifier. An
        /// upload model with FileName act.zipx, FileIdentifier f1 and InstitutionId 5 gives
        /// InstitutionId 5 and one FileModels entry with Name act.zipx, FileIdentiefier f1, Polish
        /// language and IsZipxAttachment true.
        /// </summary>
        private static NewDocumentViewModel CreateNewDocumentModel(LegalActTitleViewModel legalActTitleViewModel,
            FileDataInBytesUploadModel upladModel)
        {
            var result = new NewDocumentViewModel();
            result.InstitutionId = upladModel.InstitutionId; 
            result.DocumentMetric = legalActTitleViewModel;

          
            var fileInfo = new FileUploadInfoModel();
            fileInfo.Name = upladModel.FileName;
            fileInfo.LanguageVersion = LanguageVersion.polish;
            fileInfo.FileIdentiefier = upladModel.FileIdentifier;
            fileInfo.IsZipxAttachment = true;
            result.FileModels.Add(fileInfo);

            return result;
        }

        #endregion
        #region Constants

        private ServerAddresManager addresManager;
        private IHttpClientProvider httpClient;

        private const string ControllerNameGetTitleFromDocument =
            "/api/FileUpload/GetTitleFromDocument";

        private const string ControllerNamePublishDocumentMetric =
            "/api/Documents/SaveNewDocument";

        private const string ControllerDocumentAlreadyExists =
            "/api/Documents/DocumentAlreadyExists";
        #endregion
    }
}
