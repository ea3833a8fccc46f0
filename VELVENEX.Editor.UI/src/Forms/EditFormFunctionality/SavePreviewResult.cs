using Solmeren.Common.Enumerations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
	/// <summary>
	/// Result of one export. Multi-page image formats produce several files, so FileNames can hold
	/// more than one.
	/// </summary>
	public class SavePreviewResult
	{
		/// <summary>
		/// Gdy istnieje więcej niż jednen plik do wyeksportowania (np. format graficzny na stronę to ExportSaveFormat.TIFF)
		/// </summary>
		public IEnumerable<string> FileNames
		{
			get;set;
		}

		/// <summary>
		/// Ścieżka pliku - pierwszy z elementu FileNames, tak własciwosc dla kompatybilności bez dużej zmiany kodu
		/// </summary>

		public string FileName
		{
			get
			{
				// Null when FileNames is null, and also null when FileNames is empty.
				return FileNames.IsNotNull() ? FileNames.FirstOrDefault() : null;
			}
		}

		public ExportSaveFormat Type { get; set; }
	}
}
