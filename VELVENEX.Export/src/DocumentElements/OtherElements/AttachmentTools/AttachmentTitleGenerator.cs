/*
 * Writes an attachment's "tytul" title elements through the builder and picks fonts from the
 * attachment options, falling back to the legal act font. ExecuteTitle handles one element and
 * then calls itself for the next sibling while that sibling is also a "tytul", so consecutive
 * titles are written in order. Each element is rendered by the executeElement callback that the
 * caller supplies. A title made only of child elements may also get header formatting from
 * HeaderFormatingService applied to the given paragraph format.
 */
namespace VELVENEX.Export.DocumentElements.OtherElements.AttachmentTools
{
    using Solmeren.Common.Extensions;
    using Solmeren.Common.LegalActXml;
    using Solmeren.Zipx.Package.Properties.Formatting;
    using Aspose.Words;
    using Aspose.Words.Drawing;
    using CommonShared.Enumerations;
    using VELVENEX.Export.DocumentElements;
    using System;
    using System.Drawing;
    using System.Xml.Linq;

    internal class AttachmentTitleGenerator
    {
        /// <summary>
        /// The attachment supplies the builder and its own XML element, which SetHeaderFormatting
        /// searches for the "do-aktu" header.
        /// </summary>
        private DocumentElement attachment;
        private LegalActBuilder builder;
        private HeaderFormatingService headerFormatingService = new HeaderFormatingService();

        public AttachmentTitleGenerator(DocumentElement attachment)
        {
            this.builder = attachment.Builder;
            this.attachment = attachment;
        }

        public void ExecuteTitle(ParagraphFormat paragraphFormat, XElement titleElement, Action<XElement> executeElement, string attachmentOrientation, AttachmentElementFormatting atFormat)
        {
            // A null titleElement writes nothing and ends the chain. The header font is set before
            // anything else, even when the title has no text.
            if (titleElement.IsNotNull())
            {
                string title = titleElement.Value().Trim();
                this.SetDifferentFont(this.builder.Options.Zalacznik.HeaderFontFamily, this.builder.Options.Zalacznik.HeaderFontSize);
                if (!string.IsNullOrEmpty(title))
                {
                    XElement previousElement = titleElement.ElementPrevious();
                    // A title that follows another title continues the same paragraph after a line
                    // break. The first title of a run instead keeps the current paragraph with the
                    // next one, starts a new paragraph with cleared paragraph formatting and uses
                    // the attachment body font family at header size.
                    if (previousElement.IsNotNull() && previousElement.Name.LocalName.Equals("tytul"))
                    {
                        this.builder.InsertBreak(BreakType.LineBreak);
                        executeElement(titleElement);
                    }
                    else
                    {
                        this.builder.CurrentParagraph.ParagraphFormat.KeepWithNext = true;
                        this.builder.InsertBreak(BreakType.ParagraphBreak);
                        this.builder.ParagraphFormat.ClearFormatting();
                        this.SetDifferentFont(this.builder.Options.Zalacznik.FontFamily, this.builder.Options.Zalacznik.HeaderFontSize);
                        executeElement(titleElement);
                    }
                }
                else if (titleElement.HasElements)
                {
                    executeElement(titleElement);
                    if (((this.builder.ZipxConf.WordFormatting == null) || (this.builder.ZipxConf.WordFormatting.Items == null)) || (this.builder.ZipxConf.WordFormatting.Items.Length == 0))
                    {
                        this.headerFormatingService.SetHeaderFormatting(paragraphFormat, this.builder, this.attachment.Element);
                    }
                }
                // The chain stops at the first sibling that is missing or is not a "tytul".
                XElement nextTitle = titleElement.NextElement();
                if (((nextTitle != null) && nextTitle.IsNotNull()) && nextTitle.Name.LocalName.Equals("tytul"))
                {
                    this.ExecuteTitle(paragraphFormat, nextTitle, executeElement, attachmentOrientation, atFormat);
                }
            }
        }

        /// <summary>
        /// The requested family and size are used only when both are set; otherwise the attachment
        /// body font is used, and if that is incomplete too, the legal act font. For example, an
        /// empty HeaderFontFamily with size 12 drops the 12 as well and takes the attachment
        /// FontFamily and FontSize.
        /// </summary>
        private void SetDifferentFont(string fontFamily, int fontSize)
        {
            if (fontFamily.IsNotNullOrEmpty() && (fontSize != 0))
            {
                this.builder.Font.Name = fontFamily;
                this.builder.Font.Size = fontSize;
            }
            else if (this.builder.Options.Zalacznik.FontFamily.IsNotNullOrEmpty() && (this.builder.Options.Zalacznik.FontSize != 0))
            {
                this.builder.Font.Name = this.builder.Options.Zalacznik.FontFamily;
                this.builder.Font.Size = this.builder.Options.Zalacznik.FontSize;
            }
            else
            {
                this.builder.Font.Name = this.builder.Options.LegalActFormatting.FontFamily;
                this.builder.Font.Size = this.builder.Options.LegalActFormatting.FontSize;
            }
        }
    }
}
