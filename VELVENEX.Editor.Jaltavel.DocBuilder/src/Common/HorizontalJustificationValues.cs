using System.ComponentModel;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
	/// <summary>
	/// HorizontalJustificationValues.
	/// </summary>
	public enum HorizontalJustificationValues
	{

		/// <summary>
		/// Left.
		/// </summary>
		[Description("do-lewej")]
		[Category("left")]
		Left,

		/// <summary>
		/// Right.
		/// </summary>
		[Description("do-prawej")]
		[Category("right")]
		Right,

		/// <summary>
		/// Justify.
		/// </summary>
		[Description("wyjustowane")]
		[Category("justify")]
		Justify,

		/// <summary>
		/// Center.
		/// </summary>
		[Description("wysrodkowane")]
		[Category("center")]
		Center,

		/// <summary>
		/// None.
		/// </summary>
		[Description("")]
		[Category("")]
		None
	}
}
