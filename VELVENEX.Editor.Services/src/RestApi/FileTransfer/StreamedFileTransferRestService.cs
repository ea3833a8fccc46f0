/*
 * Implements the ZIPX download by fetching the attachment bytes asynchronously, writing them to
 * the destination and checking that the result is a ZIP archive. While this happens, the calling
 * thread waits by polling and pumping Windows Forms messages. The continuation and the waiting
 * loop share the isBusy and error locals, and the loop ends once the continuation clears isBusy.
 */
using Solmeren.Common.Responses;
using Solmeren.Zipx;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System;
using System.IO;
using System.Windows.Forms;

namespace VELVENEX.Editor.Services.RestApi.FileTransfer
{
    public class StreamedFileTransferRestService : FileTransferRestBaseService
    {
        public StreamedFileTransferRestService(IAttachmentsRestApiClient attachmentRestClient, Guid token)
            : base(attachmentRestClient, token)
        {

        }

        /// <summary>
        /// The destination is validated first, so nothing is downloaded when the path is empty or a
        /// file already exists there.
        /// </summary>
        protected override ActionResult GetLegalActFile(int legalActId, string destinationFilePath, FileDescriptionResult fileInfo)
        {
            var validateResult = ValidateDestinationPath(destinationFilePath);
            if (!validateResult.Success)
                return validateResult;
            // These locals are captured by the continuation; isBusy is the only signal the loop
            // below watches, and error carries any failure back.
            Exception error = null;
            bool isBusy = true;
            var getAttachmentStreamResult = attachmentRestClient.GetAttachmentStream(fileInfo.AttachmentId);

            getAttachmentStreamResult.ContinueWith(t =>
            {
              try
              {
                // A faulted task exposes an AggregateException here, which is why the result is
                // later unwrapped through InnerException.
                if (t.Exception.IsNotNull())
                {
                    isBusy = false;
                    error = t.Exception;
                    return;
                }
                // When the task yields null bytes nothing is written, and the method ends up at
                // CreateEmpty.
                if (t.Result.IsNotNull())
                { 
                    var bytesResult = getAttachmentStreamResult.Result;
                    File.WriteAllBytes(destinationFilePath, bytesResult);
                    try
                    {
                        // A file that is not a ZIP is reported as an error, and the written file
                        // stays at the destination either way. If its text contains the gateway
                        // block message, an antivirus-specific error is used instead of the
                        // generic one.
                        if (!ZipxFileController.IsZipFile(destinationFilePath))
                        {
                            if (destinationFilePath.FileReadText().Contains("Blocked by Gateway Anti-Virus"))
                            {
                                error = new Exception("Pobieranie pliku zostało zablokowane przez oprogramowanie antywirusowe!");
                            }
                            else
                            {
                                error = new Exception("Pobrany plik nie jest prawidłowym plikiem ZIP!");
                            }
                        }
                    }
                    catch
                    {

                    }
                }
              }
              catch (Exception ex)
              {
                error = ex;
              }
              finally
              {
                isBusy = false;
              }
            });

            // Polls every 50 ms and calls Application.DoEvents so the UI thread keeps handling
            // messages during the download, which also lets other UI events run before this method
            // returns.
            while (isBusy)
            {
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
            }
            // Reports the innermost of up to two nested inner exceptions. For example, an
            // AggregateException wrapping a request exception that wraps a socket error yields the
            // socket error.
            if (error.IsNotNull())
            {
                if (error.InnerException.IsNotNull())
                {
                    if (error.InnerException.InnerException.IsNotNull())
                    {
                        return ActionResult.CreateError(error.InnerException.InnerException);
                    }
                    return ActionResult.CreateError(error.InnerException);
                }
                return ActionResult.CreateError(error);
            }

            // A success result carries fileInfo.Name only when a non-empty file was actually
            // written.
            if (destinationFilePath.FileExistsAndIsNotEmpty())
            {
                return ActionResult.CreateSuccess(fileInfo.Name);
            }

            // Reached when no error was recorded but no usable file exists, for example when the
            // task returned null bytes.
            return ActionResult.CreateEmpty();
        }
    }
}
