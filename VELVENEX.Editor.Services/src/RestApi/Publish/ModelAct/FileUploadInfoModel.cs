/*
 * Describes one file in a document publish request, and through Children and Files it can hold
 * nested file entries of the same type. CreateNewDocumentModel in PublishDocumentApiService fills
 * only Name, LanguageVersion, FileIdentiefier and IsZipxAttachment, so every other property keeps
 * its default when a document is saved from an upload.
 */
using System;
using CommonShared.Enumerations;
using System.Collections.Generic;


namespace VELVENEX.Editor.Services.RestApi.Publish.ModelAct
{
    public class FileUploadInfoModel
    {
        /// <summary>
        /// Both lists start empty, so a new instance serializes them as empty arrays rather than
        /// null.
        /// </summary>
        public FileUploadInfoModel()
        {
            Children = new List<FileUploadInfoModel>();
            Files = new List<FileUploadInfoModel>();
        }

        public string FileIdentiefier { get; set; } //UploadTempFolder

        //Krotka nazwa pliku
        public string Name { get; set; }

        public FileRepositoryLinkType Type { get; set; }

        public int DocumentId { get; set; }

        public int Id { get; set; }

        public string AttachmentToFileIdentiefier { get; set; }

        public string AttachmentNumber { get; set; }

        public string ParentFileIdentiefier { get; set; }

        public bool IsSaved { get; set; }

        public bool isFromMigration { get; set; }

        public bool IsZipxAttachment { get; set; }

        public bool ThatFileChangeExistingFileInThisRequest { get; set; }

        public int? ChangedFileId { get; set; }

        public int SortingIndex { get; set; }

        public int UserId { get; set; }

        public DateTime? UpdateDate { get; set; }

        public string GuidName { get; set; }

        public LanguageVersion LanguageVersion { get; set; }

        public DateTime? AttachmentValidFrom { get; set; }
        public DateTime? AttachmentValidTo { get; set; }

        public bool ShouldBeConvertedToPdf { get; set; }

        //Jeżeli to jest plik konwertowany z worda to true
        public bool IsConvertedFromWord { get; set; }

        public bool IsRelated { get; set; }

        public string OriginalWordFileName { get; set; }

        public List<FileUploadInfoModel> Children { get; set; }

        public List<FileUploadInfoModel> Files { get; set; }

        /// <summary>
        /// This property has no setter and always yields false.
        /// </summary>
        public bool? OpenRelatedAttachments => false;

        public Guid UniqueSharedIdentifier { get; set; }
        public string Subject { get; set; }
       /// <summary>
       /// DocumentType is not nullable, so when it is not set it holds the enum's zero value.
       /// </summary>
       public LegalActType DocumentType { get; set; }
        public DateTime? DocumentDate { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentLegislativeBody { get; set; }
    }
}
