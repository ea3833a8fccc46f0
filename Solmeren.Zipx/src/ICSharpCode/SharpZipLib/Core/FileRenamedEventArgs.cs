using System;

namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// Arguments used when a file is renamed.
	/// </summary>
	public class FileRenamedEventArgs : EventArgs
	{
		/// <summary>
		/// Initialise a new instance of <see cref="FileRenamedEventArgs">FileRenamedEventArgs</see>
		/// </summary>
		/// <param name="orginalFileName">The original name for the file.</param>
		/// <param name="newFileName">The new name for the file.</param>
		public FileRenamedEventArgs(string orginalFileName, string newFileName)
		{
			// Both names are stored as given, with no check for null or equal names.
			OrginalFileName = orginalFileName;
			NewFileName = newFileName;
		}

		#region Properties
		/// <summary>
		/// Gets the previously applied file name.
		/// </summary>
		public string OrginalFileName { get; private set; }
		
		/// <summary>
		/// Gets the current file name.
		/// </summary>
		public string NewFileName { get; private set; }
		#endregion
	}
}
