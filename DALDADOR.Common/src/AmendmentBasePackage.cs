/*
 * Packs loose files into a zip package and reads parts back out of one, with the constructor
 * choosing the mode. The path constructor opens an existing archive, decoding entry names with
 * code page 852, for use by Extract and GetFile. The parameterless constructor starts empty file
 * lists, which AddRootFiles and AddFolderFiles fill and Create writes out. Each constructor sets
 * up only its own state, so a builder has no archive to read and a reader has no lists to add to.
 * Dispose releases the opened archive.
 */
namespace DALDADOR.Common
{
    using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
    using System.Text;
    using Ionic.Zip;
    using Ionic.Zlib;
    using Solmeren.Common;
    using Solmeren.Common.Responses;

    public class AmendmentBasePackage: IDisposable
	{
		/// <summary>
		/// Archive opened by the path constructor; it stays null on a builder.
		/// </summary>
		private ZipFile zip;
		/// <summary>
		/// Files placed at the archive root.
		/// </summary>
		private List<string> rootFilesPath;
		/// <summary>
		/// Keyed by archive folder name; each list holds the files stored under that folder.
		/// </summary>
		private Dictionary<string, List<string>> folderFilesPath;

        // Konstruktory

        public AmendmentBasePackage(string filePath)
        {
            // The extension test is a substring check against the package format description, and
            // the file must also exist; anything else throws instead of giving an empty reader.
            if (!string.IsNullOrEmpty(filePath) && Path.GetExtension(filePath).ToLower().Contains(FileFormats.AmendmentBasePackage.GetDescription()) && File.Exists(filePath))
            {
                zip = ZipFile.Read(filePath, Encoding.GetEncoding(852));
            }
            else
            {
                throw new Exception(string.Format("Brak pliku w podanej lokacji {0}!", filePath));
            }
        }

		public AmendmentBasePackage()
		{
			rootFilesPath = new List<string>();
			folderFilesPath = new Dictionary<string, List<string>>();
		}

        // Metody

        public ActionResult Create(string destinationFilePath)
        {
            // An empty path returns an error result instead of throwing; any failure below is
            // logged as critical and its message returned.
            if (string.IsNullOrEmpty(destinationFilePath))
            {
				return ActionResult.CreateError("Brak ścieżki docelowej pliku!");
            }

            ActionResult result;
            try
            {
				using (var zipFile = new ZipFile())
				{
					zipFile.CompressionLevel = CompressionLevel.Level9;

					// An empty directory path puts these files at the archive root; each folder
					// key below becomes the directory its files are stored in.
					zipFile.AddFiles(rootFilesPath, string.Empty);

					foreach (var pair in folderFilesPath)
					{
						zipFile.AddFiles(pair.Value, pair.Key);
					}

					zipFile.Save(destinationFilePath);
				}

				result = ActionResult.CreateSuccess();
            }
            catch (Exception e)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, e);
                result = ActionResult.CreateError(e.Message);
            }

            return result;
        }

        public ActionResult Extract(string directoryPath, string partName)
        {
			// The target directory is created first, so it exists even when no archive is open and
			// the method returns success with nothing written.
			if (!Directory.Exists(directoryPath))
			{
				Directory.CreateDirectory(directoryPath);
			}

			if (zip != null)
			{
				// Only entries under the partName folder are taken; for partName "a", entry
				// "a/b.xml" matches and is written as b.xml directly in the target directory.
				var files = zip.Entries.Where(f => f.FileName.StartsWith(partName + "/"));
				var baseFullPath = Path.GetFullPath(directoryPath);
				// The trailing separator stops a sibling such as C:\out2 from passing the prefix
				// test for C:\out.
				if (!baseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					baseFullPath += Path.DirectorySeparatorChar;
				}

				foreach (var file in files)
				{
					if (file != null)
					{
						var name = file.FileName.Split('/');
						var filePath = Path.GetFullPath(Path.Combine(directoryPath, name[1]));
						// Entries whose resolved path falls outside the target directory are
						// skipped; the comparison ignores case.
						if (!filePath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
						{
							continue;
						}

						using (var ms = new MemoryStream())
						{
							file.Extract(ms);
							var data = ms.ToArray();

							// FileMode.Create overwrites any file already at that path.
							using (var writer = new BinaryWriter(File.Open(filePath, FileMode.Create)))
							{
								writer.Write(data);
							}
						}
					}
				}
            }

            return ActionResult.CreateSuccess();
        }

		public void AddRootFiles(params string[] files)
		{
			// Duplicates are dropped by exact, case-sensitive string comparison, so the same file
			// written with different case or path form is added twice.
			foreach (var file in files)
			{
				if (!rootFilesPath.Contains(file))
				{
					rootFilesPath.Add(file);
				}
			}
        }

		public void AddFolderFiles(string folderName, params string[] files)
		{
			foreach (var file in files)
			{
				// The folder entry is created with its first file, so a call with no files adds no
				// folder; one file may still sit under several folders.
				if (!this.folderFilesPath.ContainsKey(folderName))
				{
					this.folderFilesPath.Add(folderName, new List<string>());
				}

				if (!this.folderFilesPath[folderName].Contains(file))
				{
					this.folderFilesPath[folderName].Add(file);
				}
			}
		}

		public void Dispose()
		{
			if (zip != null)
			{
				zip.Dispose();
			}
        }

	    public ZipEntry GetFile(string fileName)
	    {
            // The entry name must match exactly, including any folder prefix; a missing entry
            // yields null.
            var file = zip.Entries.Where(f => f.FileName == fileName).FirstOrDefault();

            if (file != null)
            {
                return zip[fileName];
            }

            return null;
	    }
	}
}
