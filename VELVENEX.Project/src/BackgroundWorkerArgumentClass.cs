/*
 * Bundles a text body, assembly information and a file name into one carrier object.
 */
using Solmeren.CommonClasses;

namespace VELVENEX.Project
{
	class BackgroundWorkerArgumentClass
	{
		public string Body { get; set; }
		public AssemblyInformation AppInfo { get; set; }
		public string FileName { get; set; }
	}
}
