namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
	/// <summary>
	/// Atrybut wysokośći wiersza.
	/// </summary>
	public static class HeightAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "wysokosc";
	}
}
