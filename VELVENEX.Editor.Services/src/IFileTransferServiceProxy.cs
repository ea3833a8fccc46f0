/*
 * Declares an internal contract for moving legal act files: uploads read from a local path,
 * downloads write to a destination path, and each returns an ActionResult.
 */
using System;
using Solmeren.Common;
using Solmeren.CommonClasses;


namespace VELVENEX.Editor.Services
{
	internal interface IFileTransferServiceProxy
	{
		event EventHandler<EventArgs<string, long, long>> ProgressChanged;

		#region NPA

		/// <summary>
		/// Upload methods take the act id as a string, while the download methods below take it as
		/// an int.
		/// </summary>
		ActionResult SaveLegalActPackage(string legalActId, string filePath);

		ActionResult UpdateLegalActPackage(string legalActId, string filePath);

		ActionResult GetUnifiedLegalActZipx(int legalActId, string destinationFilePath);

		ActionResult GetLegalActZipx(int legalActId, string destinationFilePath);

		ActionResult GetLegalActHtml(int legalActId, string destinationFilePath);

		#endregion
	}
}
