/*
 * Renders an "uzasadnienie" element. It closes the current paragraph and starts a new page
 * section, then writes the heading "Uzasadnienie" in the title-subject style. It applies that
 * style to the current paragraph again and then runs all child elements.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Attachments
{
	[ElementName("uzasadnienie")]
	class JustificationElement : AttachementBase
	{
		public JustificationElement(XElement xmlElement, DocumentElementBuilder builder)
			: base("uzasadnienie", xmlElement, builder)
		{
		}

		public override JaltavelStyles GetStyle()
		{
			return JaltavelStyles.Style_010_TYT_DZ__PRZEDM_przedmiot_regulacji_tytulu_lub_dzialu;
		}

		public override DocumentElement Execute()
		{
			this.Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
			this.Builder.InsertBreak(Aspose.Words.BreakType.SectionBreakNewPage);
			this.SetStyleToParagraph();
			this.Builder.Write("Uzasadnienie");
			this.SetStyleToParagraph();
			this.ExecuteElements();
			return this;
		}

		private void SetStyleToParagraph()
		{
			var contentStyle = JaltavelStyles.Style_010_TYT_DZ__PRZEDM_przedmiot_regulacji_tytulu_lub_dzialu.GetStyle(this.Builder.Document);
			// GetStyle can return null when the style is not in the document. In that case the
			// paragraph keeps its current style.
			if (contentStyle.IsNotNull())
			{
				this.Builder.CurrentParagraph.ParagraphFormat.Style = contentStyle;
			}
		}

		public override bool AddNewParagraph()
		{
			return false;
		}
	}
}
