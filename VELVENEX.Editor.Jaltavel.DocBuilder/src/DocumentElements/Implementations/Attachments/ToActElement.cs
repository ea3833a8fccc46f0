/*
 * Renders a "do-aktu" element by running its child nodes in the Style_042 attachment text style,
 * without starting a paragraph of its own.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Attachments
{
	[ElementName("do-aktu")]
	internal class ToActElement : DocumentElement
	{
		public ToActElement(XElement xmlElement, DocumentElementBuilder builder)
			: base("do-aktu", xmlElement, builder)
		{
		}

		public override JaltavelStyles GetStyle()
		{
			return JaltavelStyles.Style_042_Tekst_Zalacznik_Do;
		}

		public override DocumentElement Execute()
		{
			this.ExecuteNodes();
			return this;
		}
		public override bool AddNewParagraph()
		{
			return false;
		}
	}
}
