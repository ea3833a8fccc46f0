/*
 * Declares a document upload that returns a send status, plus a progress notification event for
 * subscribers.
 */
using VELVENEX.Editor.Services.RestApi.FileUpload.Models;

namespace VELVENEX.Editor.Services.RestApi.FileUpload
{
    public interface IFileUploadSrvice
    {
        event FileUploadSrvice.NotifyProgres  notifyProgress;
        SendFileResponsStatus UploadDocumentFile(int institutionId, string filePath);
    }
}
