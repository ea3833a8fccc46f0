/*
 * Builds a sync archive by staging files in a fresh temporary folder, made per instance under the
 * entry assembly's title, and then archiving that folder to the destination path. Callers add
 * legal act folders or mark XML, then call Create or Close(true) to write the archive. Dispose or
 * Close deletes the staging folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Responses;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.CommonClasses;
using Ionic.Zip;

namespace DALDADOR.Common
{
	public class SyncPackage : IDisposable
	{
		private FileInfo destinationPath;
		private DirectoryInfo tmpDirectory;

		public SyncPackage(string destinationPath)
		{
			this.destinationPath = new FileInfo(destinationPath);
			tmpDirectory = new DirectoryInfo(Path.Combine(Path.Combine(Path.GetTempPath(), new AssemblyInformation(Assembly.GetEntryAssembly()).Title), Guid.NewGuid().ToString()));
			if (!tmpDirectory.Exists)
			{
				tmpDirectory.Create();
			}
		}

		public void Create()
		{
			ArchiveHelper.CreateArchive(destinationPath.FullName, tmpDirectory.FullName, true);
		}

		public static ActionResult Extract(string sourceFilePath, string destination)
		{
			try
			{
				ArchiveHelper.ExtractArchive(sourceFilePath, destination);

				return ActionResult.CreateSuccess();
			}
			catch(Exception ex)
			{
				// Failures are logged and returned as an error result instead of being thrown.
				SolmerenLogger.Log(ErrorLevels.Error, ex);

				return ActionResult.CreateError(ex);
			}
		}

		public void AppendLegalAct(string sourceDir)
		{
			DirectoryInfo source = new DirectoryInfo(sourceDir);
			DirectoryInfo dest = new DirectoryInfo(Path.Combine(tmpDirectory.FullName, source.Name));

			source.Copy(dest);
		}

		public void AppendLegalActMark(int legalActId, XElement xml)
		{
			// Create does nothing if the act folder already exists, and Save overwrites an earlier
			// Mark.xml for the same id.
			DirectoryInfo actDir = new DirectoryInfo(Path.Combine(tmpDirectory.FullName, legalActId.ToString()));
			actDir.Create();

			string markPath = Path.Combine(actDir.FullName, "Mark.xml");

			xml.Save(markPath);
		}

		public void Close(bool save)
		{
			if (save)
			{
				ArchiveHelper.CreateArchive(destinationPath.FullName, tmpDirectory.FullName, true);
			}

			Dispose();
		}

		public virtual void Dispose()
		{
			try
			{
				// Errors while deleting are swallowed, so this cleanup never throws.
				tmpDirectory.Delete(true);
			}
			catch
			{
			}
		}
	}
}
