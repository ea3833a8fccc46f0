/*
 * Downloads a legal act file to a local path piece by piece, as an override of
 * FileTransferRestBaseService's GetLegalActFile. It validates the path and creates or empties the
 * target file. It then keeps asking the attachments client for the bytes at the current offset and
 * writes them at that position until the length in fileInfo is reached. Failures are returned as
 * an error ActionResult rather than thrown.
 */
using Solmeren.Common.Responses;
using System;
using System.IO;
using CommonShared.Extensions;

namespace VELVENEX.Editor.Services.RestApi.FileTransfer
{
    public class BufferedFileTransferRestService : FileTransferRestBaseService
    {
        #region Construtcor

        public BufferedFileTransferRestService(IAttachmentsRestApiClient attachmentRestClient, Guid token) : base(attachmentRestClient, token)
        {
        }

        #endregion

        #region Override Methodes

        protected override ActionResult GetLegalActFile(int legalActId, string destinationFilePath, FileDescriptionResult fileInfo)
        {
            var validationResult = ValidateDestinationPath(destinationFilePath);

            if (!validationResult.Success)
                return validationResult;

            int offset = 0;
            // File.Create empties any existing file at the path, so old bytes do not remain past
            // the new length; the handle is closed at once because each chunk reopens the file.
            File.Create(destinationFilePath).Close(); // Create empty file
            try
            {
                // Offset advances by the length actually received, so the chunk size is whatever
                // the server sends. For a 2500-byte file served in 1000-byte chunks the offsets
                // are 0, 1000 and 2000, and the loop ends at 2500. A FileLength of zero or less
                // writes nothing and leaves an empty file.
                while (offset < fileInfo.FileLength)
                {
                    var attachmentActionResult = attachmentRestClient.GetFileChank(fileInfo.AttachmentId, offset);

                    // An empty chunk is treated as an error; without this check offset would not
                    // move and the loop would never end.
                    if (attachmentActionResult.IsNull() || attachmentActionResult.Value.Length == 0)
                        return ActionResult.CreateError("Metoda odpowiedzialna za pobieranie pliku nie zwróciła wyniku!");

                    if (!attachmentActionResult.Success)
                        return attachmentActionResult;

                    // The file is reopened and disposed for each chunk, and FileShare.Read lets
                    // readers open it meanwhile. After an early return or an exception, the partly
                    // written file stays on disk.
                    using (FileStream fs = new FileStream(destinationFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
                    {
                        fs.Seek(offset, SeekOrigin.Begin);
                        fs.Write(attachmentActionResult.Value, 0, attachmentActionResult.Value.Length);
                    }
                    offset += attachmentActionResult.Value.Length;
                }
            }
            catch (Exception ex)
            {
                return ActionResult.CreateError(ex.Message);
            }

            return ActionResult.CreateSuccess();
        }

        #endregion
    }
}
