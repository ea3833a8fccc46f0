/*
 * Result of an upload call, either built locally or deserialized from the server's reply.
 */
namespace VELVENEX.Editor.Services.RestApi.FileUpload.Models
{
   public class SendFileResponsStatus
    {
        public bool IsSucces { get; set; }
        public string Message { get; set; }
        public FileDataInBytesUploadModel UpladModel { get; set; }
    }
}
