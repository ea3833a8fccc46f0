using System.ComponentModel;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
	/// <summary>
	/// BooleanValues.
	/// </summary>
	public enum BooleanValues
	{
		/// <summary>
		/// True.
		/// </summary>
		[Description("tak")]
		True,

		/// <summary>
		/// False.
		/// </summary>
		[Description("nie")]
		False,

		/// <summary>
		/// None.
		/// </summary>
		None
	}
}
