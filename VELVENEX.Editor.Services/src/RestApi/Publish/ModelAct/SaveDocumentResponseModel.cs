/*
 * Reply body of the save request; PublishDocumentMetric returns its DocumentId.
 */
namespace VELVENEX.Editor.Services.RestApi.Publish.ModelAct
{
    public class SaveDocumentResponseModel
    {
        public int DocumentId { get; set; }
    }
}
