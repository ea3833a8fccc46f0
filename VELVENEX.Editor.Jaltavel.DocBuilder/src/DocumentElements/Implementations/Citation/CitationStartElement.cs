/*
 * Runs child nodes with no style of its own and, unlike the other elements here, returns true from
 * AddNewParagraph.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Citation
{
	[ElementName("CitationStartElement")]
	class CitationStartElement : DocumentElement
	{
		public CitationStartElement(XElement element, DocumentElementBuilder builder)
			: base("CitationStartElement", element, builder)
		{
		}

		public override JaltavelStyles GetStyle()
		{
			return JaltavelStyles.NONE;
		}

		public override DocumentElement Execute()
		{
			this.ExecuteNodes();
			return this;
		}
		public override bool AddNewParagraph()
		{
			return true;
		}
	}
}
