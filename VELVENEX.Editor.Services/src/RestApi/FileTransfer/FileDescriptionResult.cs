/*
 * Describes one downloadable attachment: its id, size, name and owning legal act.
 */
using System.ComponentModel.DataAnnotations;

namespace VELVENEX.Editor.Services.RestApi.FileTransfer
{
    public class FileDescriptionResult
    {
        /// <summary>
        /// The setter is internal, so code outside this assembly can read the attachment id but not
        /// assign it.
        /// </summary>
        public int AttachmentId { get; internal set; }

        public long FileLength { get; set; }

        public string Name { get; set; }

        public int LegalActId { get; set; }
    }
}
