/*
 * Connection data for EZD: system, token, file id, person details and download and upload
 * addresses.
 */
namespace VELVENEX.Editor.Plugins.Core.API.Models
{
    public class EzdModel
    {
        public string SystemName { get; set; }

        public string Token { get; set; }

        public string FileId { get; set; }

        public string PersonName { get; set; }

        public string JobTitle { get; set; }

        public string DepartmentName { get; set; }

        public string DownloadApiUrl { get; set; }

        public string UploadApiUrl { get; set; }
    }

    /// <summary>
    /// Adds TokenName to every EzdModel field.
    /// </summary>
    public class EzdModelWithTokenName : EzdModel
    {
        public string TokenName { get; set; }
    }
}
