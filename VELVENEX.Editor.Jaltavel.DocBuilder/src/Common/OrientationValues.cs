using System.ComponentModel;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
	/// <summary>
	/// OrientationValues.
	/// </summary>
	public enum OrientationValues
	{
		/// <summary>
		/// Pionowa.
		/// </summary>
		[Description("pionowa")]
		Portait,

		/// <summary>
		/// Pozioma.
		/// </summary>
		[Description("pozioma")]
		Landscape
	}
}
