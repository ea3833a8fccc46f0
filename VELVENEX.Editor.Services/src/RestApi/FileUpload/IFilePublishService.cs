/*
 * Uploads a file from a path for an institution, returning a send status.
 */
using VELVENEX.Editor.Services.RestApi.FileUpload.Models;

namespace VELVENEX.Editor.Services.RestApi.FileUpload
{
    public interface IFilePublishService
    {
        SendFileResponsStatus UploadDocumentFile(int institutionId, string filePath);
    }
}
