using System.ComponentModel;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
	/// <summary>
	/// Typ Linku
	/// </summary>
	public enum LinkTypeValues
	{
		/// <summary>
		/// Link zewnętrzny
		/// </summary>
		[Description("hiperlink")]
		Hyperlink,

		/// <summary>
		/// Link typu załącznika
		/// </summary>
		[Description("zalacznik")]
		Attachment,

		/// <summary>
		/// Odnośnik do definicji
		/// </summary>
		[Description("definicja")]
		Definition,

		/// <summary>
		/// Znacznik dodawania artykułu do tekstu jednolitego
		/// </summary>
		[Description("dodaj")]
		AmendmentAddingTag,

		/// <summary>
		/// Znacznik zmiany artykułu do tekstu jednolitego
		/// </summary>
		[Description("zmien")]
		AmendmentChangeTag,

		/// <summary>
		/// Znacznik uchylenia artykułu do tekstu jednolitego
		/// </summary>
		[Description("uchyl")]
		AmendmentRepealTag,

		/// <summary>
		/// Znacznik końca nowelizacji aktu prawnego
		/// </summary>
		[Description("nowelizacja")]
		AmendmentEndTag,
	}
}
