namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
	/// <summary>
	/// Atrybut określający typ upoważnia.
	/// </summary>
	public static class AuthorizationTypeAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "rodzaj-upowaznienia";
	}
}
