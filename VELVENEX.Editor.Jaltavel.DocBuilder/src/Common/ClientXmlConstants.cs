namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
	/// <summary>
	/// Atrybut.
	/// </summary>
	public static class IdAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "id";
	}

	/// <summary>
	/// Atrybut "scal-poziomo".
	/// </summary>
	public static class MergeHorizontalAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "scal-poziomo";
	}
}
