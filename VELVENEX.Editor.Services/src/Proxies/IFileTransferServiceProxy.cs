using System;
using System.IO;
using Solmeren.CommonClasses;
using Solmeren.Common.Responses;

namespace VELVENEX.Editor.Services.Proxies
{
    /// <summary>
    /// File transfer operations for legal acts and session files; every call reports its outcome as
    /// an ActionResult rather than throwing or returning a stream.
    /// </summary>
    public interface IFileTransferServiceProxy
    {
        /// <summary>
        /// Each notification carries a string and two long values.
        /// </summary>
        event EventHandler<EventArgs<string, long, long>> ProgressChanged;
        ActionResult GetLegalActHtml(int legalActId,  string destinationFilePath);
        ActionResult GetLegalActZipx(int legalActId,  string destinationFilePath);
        ActionResult GetUnifiedLegalActZipx(int legalActId, string destinationFilePath);
        /// <summary>
        /// Here the legal act id is a string, unlike the int id taken by the download calls.
        /// </summary>
        ActionResult SaveLegalActPackage(string legalActId, string filePath);
        ActionResult UpdateLegalActPackage(string legalActId, string filePath);
        /// <summary>Zapisuje w serwisie plik sesji</summary>
        /// <param name="sessionId">Id sesji do której przypina się plik</param>
        /// <param name="termId">Id kadencji w której jest sesja</param>
        /// <param name="file">Plik do wysłania do serwisu</param>
        ActionResult SaveSessionFile(int sessionId, int termId, FileInfo file);
    }
}
