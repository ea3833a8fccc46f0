/*
 * Response shapes made of a code, a message and data, which is either one file record or a string
 * array.
 */
namespace VELVENEX.Editor.Plugins.Core.API.Models
{
    public class EzdResponseModel
    {
        public int code { get; set; }

        public string message { get; set; }

        public EzdResponseDataModel data { get; set; }

    }

    /// <summary>
    /// Same code and message fields as EzdResponseModel, but data is a plain array of strings.
    /// </summary>
    public class EzdResponseSimpleModel
    {
        public int code { get; set; }

        public string[] data { get; set; }

        public string message { get; set; }
    }

    /// <summary>
    /// File record: name, MIME type, integer size, hash and content, the content carried as a
    /// string.
    /// </summary>
    public class EzdResponseDataModel
    {
        public string file_name { get; set; }

        public string file_mime { get; set; }

        public int file_size { get; set; }

        public string file_hash { get; set; }

        public string file_content { get; set; }
    }
}
