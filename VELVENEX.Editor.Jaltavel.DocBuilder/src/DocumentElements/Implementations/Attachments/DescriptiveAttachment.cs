/*
 * Renders a "zalacznik-opisowy" element on a new page section, running only its "tytul", "nazwa"
 * and "do-aktu" children.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using System.Xml.Linq;
using Aspose.Words;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Attachments
{
	[ElementName("zalacznik-opisowy")]
	internal class DescriptiveAttachment : AttachementBase
	{
		public DescriptiveAttachment(XElement xmlElement, DocumentElementBuilder builder)
			: base("zalacznik-opisowy", xmlElement, builder)
		{
		}

		public override DocumentElement Execute()
		{
			this.Builder.InsertBreak(BreakType.SectionBreakNewPage);
			this.ExecuteElements(new[] { "tytul", "nazwa", "do-aktu" });
			return this;
		}
	}
}
