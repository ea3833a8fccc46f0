/*
 * Holds a version number as a string in Nr.
 */
namespace VELVENEX.Editor.Services.RestApi.FileTransfer.Model
{
    public class VersionModel
    {
        public string Nr { get; set; }
    }
}
