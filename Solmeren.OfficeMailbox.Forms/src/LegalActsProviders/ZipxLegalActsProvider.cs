/*
 * Turns legal act files into ILegalActInfo objects, taking paths stored by AddLegalActs or, when
 * none are stored, the files picked in a multi-select open dialog. Each path is sorted by
 * extension: .lapx is first converted through ZipxController and the converted file is used if it
 * exists and is non-empty, .zipx becomes a LapxLegalActInfo, .zip becomes a NordariaLegalActInfo,
 * and other paths are skipped. Stored paths are never cleared, so later calls reuse them instead
 * of showing the dialog.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Solmeren.OfficeMailbox.Forms.Properties;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using System.Windows.Forms;
using Solmeren.Common;
using Solmeren.Zipx;


namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders
{
	public class ZipxLegalActsProvider : ILegalActsProvider
	{
		string[] LegalActFullPaths;

		#region ILegalActsProvider Members

		public LegalActsProviderTypes Type
		{
			get { return LegalActsProviderTypes.Zipx; }
		}

		public ZipxLegalActsProvider()
		{
		}

		public IEnumerable<ILegalActInfo> SelectLegalActs()
		{
			var legalActs = new List<ILegalActInfo>();
			var files = new List<string>();
			if (LegalActFullPaths.IsNotNull() && LegalActFullPaths.Length > 0)
			{
				files.AddRange(LegalActFullPaths);
			}
			else
			{
				files.AddRange(GetFiles());
			}
			foreach (string fullPath in files)
			{
				// Extensions are lowercased first, so matching ignores case.
				if (fullPath.ToLower().EndsWith(".lapx"))
				{
					string zipxLapxPath = null;
					// No target path is supplied; the converted file's name is read before the
					// result is disposed.
					using (var zipxFile = ZipxController.ConvertToZipx(fullPath, zipxLapxPath))
					{
						zipxLapxPath = zipxFile.FileName;
					}

					if (zipxLapxPath.FileExistsAndIsNotEmpty())
					{
						var legalAct = new LapxLegalActInfo(zipxLapxPath);
						legalActs.Add(legalAct);
					}
				}

				// A .lapx path ends in neither .zipx nor .zip, so each path feeds at most one
				// branch.
				if (fullPath.ToLower().EndsWith(".zipx"))
				{

					var legalAct = new LapxLegalActInfo(fullPath);
					legalActs.Add(legalAct);
				}
				else if (fullPath.ToLower().EndsWith(".zip"))
				{
					var legalAct = new NordariaLegalActInfo(fullPath);
					legalActs.Add(legalAct);
				}
			}
			return legalActs;
		}

		public void ShowLegalAct(ILegalActInfo legalAct)
		{
		}

		public void AddLegalActs(params string[] legalActFullPaths)
		{
			// A null or empty argument leaves any previously stored paths in place.
			if (legalActFullPaths.IsNotNull() && legalActFullPaths.Length > 0)
			{
				this.LegalActFullPaths = legalActFullPaths;
			}
		}

		#endregion

		List<string> GetFiles()
		{
			var files = new List<string>();
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				// Starts in the user's Personal folder; for a legislator, a non-empty
				// DefaultDirectory from the legislator config replaces it.
				string initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal); ;
				if (Utils.IsLegislator())
				{
					XElement legislatorConfig = Utils.GetLegislatorConfig();
					if (legislatorConfig.IsNotNull())
					{
						string directory = legislatorConfig.GetAnyElement("DefaultDirectory").Value();
						if (!string.IsNullOrEmpty(directory))
						{
							initialDirectory = directory;
						}
					}
				}
				openFileDialog.InitialDirectory = initialDirectory;
				openFileDialog.Multiselect = true;
				openFileDialog.Title = "Otwórz plik aktu prawnego";
				openFileDialog.DefaultExt = "*.zipx";
				openFileDialog.Filter = "Plik VELVENEX Legislator (*.zipx)|*.zipx" + 
											"|Plik VELVENEX XML  (*.lapx)|*.lapx" +
											"|Plik ZIP NORDARIA (*.zip)|*.zip";

				// Cancelling the dialog returns an empty list, so SelectLegalActs then returns no
				// acts.
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					foreach (string fileName in openFileDialog.FileNames)
					{
						files.Add(fileName);
					}
				}
			}
			return files;
		}
	}
}
