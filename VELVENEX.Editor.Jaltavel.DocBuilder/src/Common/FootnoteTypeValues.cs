using System.ComponentModel;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
	/// <summary>
	/// Typ przypisu
	/// </summary>
	public enum FootnoteTypeValues
	{
		/// <summary>
		/// Przypisy na stronie
		/// </summary>
		[Description("na-stronie")]
		Footnote,

		/// <summary>
		/// Przypisy końcowe
		/// </summary>
		[Description("koncowy")]
		Endnote
	}
}
