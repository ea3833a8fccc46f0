/*
 * Reads a legal act title model from uploaded document bytes; that model then feeds both the check
 * for an existing act in an institution and the publish call, which returns an integer.
 */
using VELVENEX.Editor.Services.RestApi.FileUpload.ModelAct;
using VELVENEX.Editor.Services.RestApi.FileUpload.Models;

namespace VELVENEX.Editor.Services.RestApi.Publish.ModelAct
{
    public interface IPublishDocumentApiService
    {
        LegalActTitleViewModel GetTitleFromDocument(FileDataInBytesUploadModel upladModel);
        int PublishDocumentMetric(LegalActTitleViewModel legalActTitleViewModel, FileDataInBytesUploadModel upladModel);
        bool IsDocumentExists(LegalActTitleViewModel legalActTitleViewModel, int institutionId);
    }
}
