/*
 * Plain mutable holder for one author's nominative and genitive names and default flag.
 */
using VELVENEX.Editor.Plugins.Core.API;

namespace VELVENEX.UI.Viewer.LegalDocuments.LapxDocument
{
    internal class LegalActAuthor : ILegalActAuthor
	{
		public string NameNominative { get; set; }

		public string NameGenetive { get; set; }

		public bool IsDefault { get; set; }
	}
}
