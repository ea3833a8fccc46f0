namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
	/// <summary>
	/// Atrybut szerokości krawędzi.
	/// </summary>
	public static class EdgeWidthAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "szerokosc-krawedzi";
	}
}
