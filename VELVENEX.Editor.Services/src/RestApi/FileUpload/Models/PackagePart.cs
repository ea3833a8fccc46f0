/*
 * One piece of a file for upload: SendFilePartToSollalor posts FilePartContent and sends FileName,
 * UploadTempFolder and PartNr as form fields.
 */
namespace VELVENEX.Editor.Services.RestApi.FileUpload.Models
{
    public class PackagePart
    {
        public string FileName { get; internal set; }
        public byte[] FilePartContent  { get; internal set; }
        public string UploadTempFolder { get; internal set; }
        public int PartNr { get; internal set; }
        public int NrOFAllParts { get; internal set; }
        public int Size { get; internal set; }
    }
}
