using Solmeren.Common.Responses;
using System.Threading.Tasks;

namespace VELVENEX.Editor.Services.RestApi.FileTransfer
{
    /// <summary>
    /// Reads attachment and package information from the server. A whole file comes back in one
    /// array, or it is read in pieces through GetFileChank with a zero-based offset that the caller
    /// advances. Each piece holds at most the returned number of bytes.
    /// </summary>
    public interface IAttachmentsRestApiClient
    {
        /// <summary>
        /// Pobiera informacje o pliku zip  252
        /// </summary>
        /// <param name="legalActId">id aktu prawnego</param>
        FileDescriptionResult GetZipxInfo(int legalActId);

        /// <summary>
        /// Pobiera informacje o pliku zip  252
        /// </summary>
        /// <param name="legalActId">id aktu prawnego</param>
        FileDescriptionResult GetUnifiedZipxInfo(int legalActId);

        /// <summary>
        /// Pobiera plik z serwera  209
        /// </summary>
        /// <param name="attachmentId">id pliku w zaczniku</param>
        /// <returns>tablica/cały plik lub jego kawałek (200k)</returns>
        Task<byte[]> GetAttachmentStream(int attachmentId);

        /// <summary>
        /// Pobiera porcję danych z serwera w trial mode  255
        /// </summary>
        /// <param name="attachmentId">id pliku w zaczniku</param>
        /// <param name="offset">offset od 0</param>
        /// <returns>tablica/cały plik lub jego kawałek (200k)</returns>
        ActionResult<byte[]> GetFileChank(int attachmentId, int offset);
    }
}
