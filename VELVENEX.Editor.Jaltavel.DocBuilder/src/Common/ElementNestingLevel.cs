using System;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
	/// <summary>
	/// Enum określający aktualne zagnieżdzenie elementu.
	/// </summary>
	public enum ElementNestingLevel
	{
		/// <summary>
		/// Inne
		/// </summary>
		Other,

		/// <summary>
		/// Litera
		/// </summary>
		Letter,

		/// <summary>
		/// Punkt
		/// </summary>
		Point,
	}
}
