/*
 * Handles "link" elements without starting a new paragraph. A hyperlink-type link is written as
 * hyperlink text with spacing fixed around it. An attachment-type link adds the image named in
 * "cel" through ImageLinkHelper. In every case the style is reported afterwards.
 */
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.ReferencesUnits
{
    [ElementName("link")]
    internal class LinkElement : DocumentElement
    {
        private InlineElementHelper inlineHelper;

        public LinkElement(XElement xmlElement, DocumentElementBuilder builder) : base("link", xmlElement, builder)
        {
            inlineHelper = new InlineElementHelper(builder);
        }

        public override JaltavelStyles GetStyle()
        {
            return JaltavelStyles.NONE;
        }

        private string GetLinkValue()
        {
            // The "cel" attribute is the hyperlink target for hyperlinks and the image file name
            // for attachments.
            return XmlElement.Attribute("cel").Value();
        }

        /// <summary>
        /// Types that match neither value write nothing, but NotifyStyle is still called.
        /// </summary>
        public override DocumentElement Execute()
        {
            var type = XmlElement.Attribute("typ").Value();

            if (type == TypeAttribute.GetValue(LinkTypeValues.Hyperlink))
            {
                WriteHiperLinkText();
            }

            if (type == TypeAttribute.GetValue(LinkTypeValues.Attachment))
            {
                AddImageToDocument();
            }

            Builder.NotifyStyle(ElementName, GetStyle(), Id);

            return this;
        }

        private void AddImageToDocument()
        {
            ImageLinkHelper helper = new ImageLinkHelper(Builder);

            string img_file_name = GetLinkValue();
            string defaultSize = "0";

            // The "px" unit is removed before conversion: "320px" becomes 320. A missing attribute
            // gives "0", which ImageLinkHelper takes to mean the image's own size.
            double width = XmlElement.Attribute("szerokosc").Value(defaultSize).Remove("px").ToDouble();
            double height = XmlElement.Attribute("wysokosc").Value(defaultSize).Remove("px").ToDouble();

            helper.AddImage(img_file_name, width, height);
        }

        public override bool AddNewParagraph()
        {
            return false; //oznacza nie dodanie nowego paragrafu
        }

        /// <summary>
        /// Adds a hard space before the link unless a space is already there. An existing space
        /// right after "(" is removed instead. PushFont and PopFont restore the font after the
        /// Hyperlink style is applied. A hard space follows unless the next text starts with ")".
        /// </summary>
        private void WriteHiperLinkText()
        {
            if (!inlineHelper.PrevoiusRunIsSpace())
            {
                Builder.WriteSpace();
            }
            else
            {
                //jesli poprzedni run jest spacja to sprawdzamy czy przed spacja nie ma nawiasu jesli tak to usuwamy spacje
                inlineHelper.RemoveSpaceIfPreviousIsBracket();
            }

            Builder.PushFont();

            Builder.Font.StyleIdentifier = Aspose.Words.StyleIdentifier.Hyperlink;

            string href = GetLinkValue();

            bool isUrl = false;

            // In Aspose.Words the third argument means isBookmark, so false makes href a URL
            // address and not a bookmark name.
            Builder.InsertHyperlink(XmlElement.Value, href, isUrl);
            Builder.PopFont();

            if (!inlineHelper.NextNodeStartWithBracket(XmlElement))
            {
                Builder.WriteSpace();
            }
        }
    }
}
