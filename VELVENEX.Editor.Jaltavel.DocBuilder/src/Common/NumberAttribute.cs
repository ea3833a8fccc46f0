namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
	/// <summary>
	/// Atrybut.
	/// </summary>
	public static class NumberAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "nr";

		/// <summary>
		/// Name.
		/// </summary>
		public const string LongName = "numer";
	}
}
