/*
 * Identifies an uploaded file on the server; OnUploadCompleteMergeFile fills it and
 * PublishDocumentApiService posts it as JSON.
 */
namespace VELVENEX.Editor.Services.RestApi.FileUpload.Models
{
    public class FileDataInBytesUploadModel
    {
        public string FileIdentifier { get; set; }
        public string FileName { get; set; }
        public int InstitutionId { get; set; }
        public int FlowChunkTotalNumber { get; set; }
    }
}
