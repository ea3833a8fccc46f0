/*
 * Describes a whole file split for upload; internal setters mean only this assembly fills it, and
 * OnUploadCompleteMergeFile reads FileName and UploadTempFolder.
 */
using System.Collections.Generic;

namespace VELVENEX.Editor.Services.RestApi.FileUpload.Models
{
    public class PackageInfo
    {
        public string FileName { get; internal set; }
        public string UploadTempFolder { get; internal set; }
        public List<PackagePart> Parts { get; internal set; }
        public int PartSize { get; internal set; }
        public int TotalSize { get; internal set; }
    }
}
