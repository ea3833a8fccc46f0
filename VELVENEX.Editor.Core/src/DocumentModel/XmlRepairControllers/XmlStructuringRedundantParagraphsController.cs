/*
 * Works in two passes over the tree. The first deletes empty akapit elements. The second visits
 * the remaining akapit elements in document order and, where the applicable setting forbids
 * paragraphs, appends each one's content to the editorial unit directly before it, after an nl
 * element.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    /// <summary>
    /// Drops empty paragraphs (akapit) and, where the settings allow no paragraphs (in the act or in
    /// its attachments), joins a paragraph that follows an editorial unit to that unit's text on a
    /// new line.
    /// </summary>
    internal class XmlStructuringRedundantParagraphsController : BaseXmlRepairController
    {
        /// <summary>
        /// Local names of the elements that may take in a following paragraph; they are compared
        /// without the namespace.
        /// </summary>
        private static readonly string[] EditorialUnits = { "artykul", "paragraf", "ustep", "punkt", "litera", "tiret", "pauza", "wielka-litera", "cyfra-rzymska" };

        public bool AllowAttachmentsParagraphs { get; private set; }

        public bool AllowParagraphs { get; private set; }

        public XmlStructuringRedundantParagraphsController(Action<string, object[]> onXmlGenerateProgressChanged, bool allowAttachmentsParagraphs, bool allowParagraphs)
            : base(onXmlGenerateProgressChanged)
        {
            AllowAttachmentsParagraphs = allowAttachmentsParagraphs;
            AllowParagraphs = allowParagraphs;
        }

        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            SetProgressText("Usuwanie zbędnych akapitów", progressText);
            // An akapit that holds any child element survives this pass, even an empty child. Only
            // akapit elements with no elements and whitespace-only text are removed.
            xml.Descendants().Where(x => x.Name.LocalName == "akapit" && !x.HasElements && x.Value.Trim().Length == 0).Remove();

            bool inAttachment = xml.Name.LocalName == "zalacznik";
            foreach (var paragraph in xml.Descendants().Where(x => x.Name.LocalName == "akapit").ToArray())
            {
                // || binds tighter than ?:, so paragraphs under any zalacznik, or anywhere when
                // the root is one, use AllowAttachmentsParagraphs. All other paragraphs use
                // AllowParagraphs.
                bool allowed = inAttachment || paragraph.Ancestors().Any(a => a.Name.LocalName == "zalacznik") ? AllowAttachmentsParagraphs : AllowParagraphs;
                if (allowed)
                {
                    continue;
                }
                // The akapit stays where it is in three cases: its previous sibling is not an
                // element, that element is not in EditorialUnits, or the akapit itself is centred.
                var unit = paragraph.PreviousNode as XElement;
                if (unit == null || !EditorialUnits.Contains(unit.Name.LocalName)
                    || paragraph.Attribute("wyrownanie")?.Value == HorizontalJustificationValues.Center.GetDescription())
                {
                    continue;
                }
                paragraph.Remove();
                // Consecutive paragraphs after one unit all join it in order. After each removal,
                // the next akapit's PreviousNode is the unit again. Example: artykul "A", akapit
                // "B", akapit "C" becomes artykul "A", nl, "B", nl, "C".
                unit.Add(new XElement(XName.Get("nl", unit.Name.NamespaceName)), paragraph.Nodes());
            }
            return xml;
        }
    }
}
