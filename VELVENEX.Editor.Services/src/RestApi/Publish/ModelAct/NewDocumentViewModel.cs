/*
 * Request body for saving a new document; CreateNewDocumentModel fills InstitutionId,
 * DocumentMetric and one FileModels entry.
 */
using VELVENEX.Editor.Services.RestApi.FileUpload.ModelAct;
using System.Collections.Generic;


namespace VELVENEX.Editor.Services.RestApi.Publish.ModelAct
{
    public class NewDocumentViewModel
    {
        /// <summary>
        /// FileModels is a public field, not a property; PublishDocumentMetric serializes this
        /// model with JavaScriptSerializer, which writes public fields as well as properties.
        /// </summary>
        public List<FileUploadInfoModel> FileModels;

        public NewDocumentViewModel()
        {
            FileModels = new List<FileUploadInfoModel>();
        }

        public int InstitutionId { get; set; }

        public bool IsFromMigration { get; set; }

        public bool IsAddedAutomatically { get; set; }
        public LegalActTitleViewModel DocumentMetric { get; set; }
    }
}
