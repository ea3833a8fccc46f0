/*
 * Renders a "zalacznik_bin" element as an attachment header followed by a hyperlink to the file
 * named in its "nazwa" attribute. The constructor reads the attributes into fields. Execute writes
 * the header, then the link, then closes the paragraph. The header opens a new page section when
 * the element is first in its container; otherwise it starts a new paragraph. Its lines come from
 * AttachentHeaderFromActMetadata, so the builder's ActMetadata must be set before Execute runs.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

using System.Xml.Linq;
using System;

using Aspose.Words;
using System.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Attachments
{
	[ElementName("zalacznik_bin")]
	public class BinaryAttachment : AttachementBase
	{
		public const string attributeName = "nazwa";
		public const string attributeHeader = "naglowek";

		private bool generateHeader;
		public string FileName
		{
			get
			{
				return this.fileName;
			}
			set
			{
				this.fileName = value;
			}
		}
		private string fileName = string.Empty;

		public BinaryAttachment(XElement xmlElement, DocumentElementBuilder builder)
			: base("zalacznik_bin", xmlElement, builder)
		{
			// Parses straight into the backing fields, so FileName is set before any call to
			// Execute. A missing "nazwa" attribute leaves it empty.
			this.ParseXmlAttributes(out this.generateHeader, out this.fileName);
		}

		public override DocumentElement Execute()
		{
			this.ExecuteHeader();
			this.InsertFileLink(this.fileName);
			if (this.XmlElement.HasElement("tytul"))
			{
				this.Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
			}
			else
			{
				this.Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
			}

			// The header set KeepWithNext so that it stays on the same page as the link. It is
			// cleared here so that it does not carry over to the paragraphs that follow.
			this.Builder.CurrentParagraph.ParagraphFormat.KeepWithNext = false;

			return this;
		}

		private void ExecuteHeader()
		{
			if (this.IsFirstElementInContainer())
			{
				this.Builder.InsertBreak(BreakType.SectionBreakNewPage);
			}
			else
			{
				this.Builder.InsertBreak(BreakType.ParagraphBreak);
				// Clears the formatting taken over from the previous paragraph before the
				// attachment style is applied.
				this.Builder.CurrentParagraph.ParagraphFormat.ClearFormatting();
			}
			this.Builder.CurrentParagraph.ParagraphFormat.KeepWithNext = true;

			var style = JaltavelStyles.Style_042_Tekst_Zalacznik_Do;
			this.Builder.CurrentParagraph.ParagraphFormat.Style = style.GetStyle(this.Builder.Document);
			// A single attachment gets no " Nr" part in its header line.
			bool hasOnlyOneAttachment = this.HasOnlyOneAttachment();
			IAttachmentHeaderHelper attachmentHeaderHelper = new AttachentHeaderFromActMetadata(this.Builder.ActMetadata, hasOnlyOneAttachment, this.ElementNumber);
			this.Builder.Write(attachmentHeaderHelper.GetAttachmentNumberActType());
			this.Builder.InsertBreak(BreakType.LineBreak);

			if (attachmentHeaderHelper.HasLegislativeBody)
			{
				this.Builder.Write(attachmentHeaderHelper.GetLegislativeBodyText());
				this.Builder.InsertBreak(BreakType.LineBreak);
			}

			if (attachmentHeaderHelper.HasActDate)
			{
				this.Builder.Write(attachmentHeaderHelper.GetDateText());
				this.Builder.InsertBreak(BreakType.LineBreak);
			}
		}

		private void InsertFileLink(string fileName)
		{
			this.Builder.PushFont();
			// PushFont and PopFont keep the hyperlink character style from leaking into text
			// written after the link.
			this.Builder.Font.StyleIdentifier = StyleIdentifier.Hyperlink;
			// The file name is used both as the shown text and as the link address.
			this.Builder.InsertHyperlink(fileName, fileName, false);
			this.Builder.PopFont();
		}

		private void ParseXmlAttributes(out bool generateHeader, out string fileName)
		{
			generateHeader = false;
			fileName = string.Empty;
			if (this.XmlElement.HasAttribute(attributeName))
			{
				fileName = this.XmlElement.Attribute(attributeName).Value;
			}

			// The header flag is true only when the attribute exactly equals the description of
			// BooleanValues.True. Any other value, or no attribute, leaves it false.
			if (this.XmlElement.HasAttribute(attributeHeader)
				&& this.XmlElement.Attribute(attributeHeader).Value == Common.BooleanValues.True.GetDescription())
			{
				generateHeader = true;
			}
		}

		private bool HasOnlyOneAttachment()
		{
			// Counts every child element of the parent, of any name. A sibling of another kind
			// therefore makes this false, and so does an element with no parent.
			if (this.XmlElement.Parent != null && this.XmlElement.Parent.Elements().Count() == 1)
			{
				return true;
			}
			return false;
		}
	}
}
