/*
 * Provides the shared download flow for a legal act's ZIPX package through a REST attachments
 * client. The public methods ask the client for file metadata, then hand it to the subclass's
 * GetLegalActFile, which writes the file to a local path. Both lookups turn a missing file or any
 * exception into an error ActionResult instead of throwing. Subclasses can reuse the path
 * validators before writing and raise ProgressChanged through the OnProgress helpers.
 */
using Solmeren.Common.Enumerations;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Responses;
using Solmeren.Zipx;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;

namespace VELVENEX.Editor.Services.RestApi.FileTransfer
{
    /// <summary>
    /// Subclasses must implement GetLegalActFile; the shared lookup and validation logic lives
    /// here.
    /// </summary>
    public abstract class FileTransferRestBaseService : VELVENEX.Editor.Services.Proxies.IFileTransferServiceProxy
    {
        /// <summary>
        /// The same client serves the metadata lookups here and, in
        /// StreamedFileTransferRestService, the byte download.
        /// </summary>
        protected IAttachmentsRestApiClient attachmentRestClient;
        protected Guid token;

        public FileTransferRestBaseService(IAttachmentsRestApiClient attachmentRestClient, Guid token)
        {
            this.attachmentRestClient = attachmentRestClient;
            this.token = token;
        }

        public event EventHandler<Solmeren.CommonClasses.EventArgs<string, long, long>> ProgressChanged;

        /// <summary>
        /// This is the step each subclass supplies. It receives non-null metadata from either
        /// lookup and must produce the file at destinationFilePath. The caller passes its
        /// ActionResult back unchanged, and anything it throws is caught there and returned as an
        /// error holding the message.
        /// </summary>
        protected abstract ActionResult GetLegalActFile(int legalActId, string destinationFilePath, FileDescriptionResult fileInfo);

        /// <summary>
        /// Looks up metadata only; StreamedFileTransferRestService then fetches the bytes using the
        /// AttachmentId that the metadata carries.
        /// </summary>
        public ActionResult GetLegalActZipx(int legalActId, string destinationFilePath)
        {
            try
            {
                var file = attachmentRestClient.GetZipxInfo(legalActId);

                // A null result means no package exists for the act and produces an error result
                // without calling the subclass.
                if (file != null)
                    return GetLegalActFile(legalActId, destinationFilePath, file);

                return ActionResult.CreateError("Nie znaleziono pliku ZIPX w SOLLALOR!");
            }
            catch(Exception e)
            {
                return ActionResult.CreateError(e.Message);
            }
        }

        /// <summary>
        /// Follows the same flow as GetLegalActZipx but asks the client for the unified package
        /// metadata.
        /// </summary>
        public ActionResult GetUnifiedLegalActZipx(int legalActId, string destinationFilePath)
        {
            try
            {
                var file = attachmentRestClient.GetUnifiedZipxInfo(legalActId);

                if (file.IsNotNull())
                    return GetLegalActFile(legalActId, destinationFilePath, file);

                return ActionResult.CreateError("Nie znaleziono pliku ZIPX w SOLLALOR!");
            }
            catch(Exception e)
            {
                return ActionResult.CreateError(e.Message);
            }
        }

        public ActionResult GetLegalActHtml(int legalActId, string destinationFilePath)
        {
            throw new NotImplementedException();
        }

        public ActionResult SaveLegalActPackage(string legalActId, string filePath)
        {
            throw new NotImplementedException();
        }

        public ActionResult UpdateLegalActPackage(string legalActId, string filePath)
        {
            throw new NotImplementedException();
        }

        public ActionResult SaveSessionFile(int sessionId, int termId, FileInfo file)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Does nothing when no handler is subscribed; the value and max parameters are reported as
        /// progress and total.
        /// </summary>
        protected void OnProgress(string message, long value, long max)
        {
            if (ProgressChanged != null)
                ProgressChanged(this, new Solmeren.CommonClasses.EventArgs<string, long, long>(message, value, max));
        }

        /// <summary>
        /// The int overload lets callers pass int counters without a cast; both values are widened
        /// to long in the event arguments.
        /// </summary>
        protected void OnProgress(string message, int value, int max)
        {
            if (ProgressChanged != null)
                ProgressChanged.Invoke(this, new Solmeren.CommonClasses.EventArgs<string, long, long>(message, value, max));
        }

        /// <summary>
        /// Rejects an empty path and refuses to overwrite: an existing file at the destination is
        /// an error, so a repeated download needs the old file removed first.
        /// </summary>
        protected ActionResult ValidateDestinationPath(string destinationFilePath)
        {
            if (string.IsNullOrEmpty(destinationFilePath))
                return ActionResult.CreateError("Brak ścieżki docelowej dla aktu prawnego!");

            if (File.Exists(destinationFilePath))
                return ActionResult.CreateError("W podanej ścieżce docelowej jest już plik!");

            return ActionResult.CreateSuccess();
        }

        /// <summary>
        /// This is the reverse check for sources, which must name an existing file.
        /// </summary>
        protected ActionResult ValidateSourcePath(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return ActionResult.CreateError("Brak ścieżki do pliku!");

            if (!File.Exists(filePath))
                return ActionResult.CreateError($"Brak pliku w podanej lokalizacji {filePath}!");

            return ActionResult.CreateSuccess();
        }
    }
}
