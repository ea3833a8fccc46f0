/*
 * Removes trailing "nl" elements from every "tytul" and "srodtytul" that has child elements. It
 * then turns every tab character in the serialized XML into an empty "tab" element by reparsing
 * the text, and drops any "tab" that ends up as a direct child of the root. Unlike the other
 * steps, GetRepairedXml returns a new element built from the text, not the one passed in. A null
 * input is returned as it is.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    /// <summary>
    /// Reperuje XML pod kątem brakujących danych dla tabulacji.
    /// </summary>
    internal class CreateTabsController : BaseXmlRepairController
    {
        #region Constructors
        public CreateTabsController(Action<string, object[]> onXmlGenerateProgressChanged)
            : base(onXmlGenerateProgressChanged)
        {
        }
        #endregion Constructors

        #region Implementations of BaseXmlRepairController
        /// <summary>
        /// Reperuje xml dla tabulacji.
        /// </summary>
        /// <param name="xml">Xml do reperowania</param>
        /// <returns>Zreperowany xml</returns>
        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            SetProgressText("Ustawianie znaków tabulacji", progressText);
            if (xml == null)
                return xml;

            var titles = xml.Descendants().Where(xe => (xe.Name.LocalName == "tytul" || xe.Name.LocalName == "srodtytul") && xe.HasElements);

            foreach (var title in titles)
            {
                // Removes the last "nl" repeatedly, so several trailing line breaks, including
                // ones before page breaks or blank text, are all dropped; the loop stops once the
                // last content is anything else.
                while (true)
                {
                    var titleLastNl = GetTitleLastNl(title);
                    if (titleLastNl== null)
                    {
                        break;
                    }

                    titleLastNl.Remove();
                }
            }

            // A tab inside text becomes a "tab" element between two text nodes, so "a\tb" turns
            // into "a<tab />b"; the reparse preserves whitespace so those text nodes keep their
            // spaces.
            var xmlText = xml.ToString();

            XElement withTab = XElement.Parse(xmlText
                .Replace("\t", string.Format("<{0} />", "tab"))
                .Trim(), LoadOptions.PreserveWhitespace);


            var wrongTab = withTab.Elements().Where(xe => xe.Name.LocalName == "tab");
            if (wrongTab.Count() > 0)
            {
                wrongTab.Remove();
            }

            return withTab;
        }
        #endregion Implementations of BaseXmlRepairController

        #region Private methods
        private XNode GetTitleLastNl(XElement title)
        {
            var titleLastNode = GetTitleLastNode(title.LastNode);
            if (titleLastNode != null && titleLastNode is XElement && (titleLastNode as XElement).Name.LocalName == "nl")
            {
                return titleLastNode;
            }
            return null;
        }

        /// <summary>
        /// Zwraca ostatni element tytułu, pomijając podziały strony.
        /// </summary>
        /// <param name="node">Ostatni węzeł tytułu.</param>
        /// <returns>Ostatni element tytułu, pomijając podziały strony.</returns>
        private XNode GetTitleLastNode(XNode node)
        {
            // Skips trailing "podzial-strony" elements and whitespace-only text; whitespace that
            // directly follows an "nl" returns that "nl", and a null node comes back as null.
            if (node != null && node is XElement && (node as XElement).Name.LocalName == "podzial-strony")
                return GetTitleLastNode(node.PreviousNode);
            if (node != null && node is XText && (node as XText).Value().Trim() == string.Empty)
            {
                var prevNode = node.PreviousNode;
                if (prevNode != null && prevNode is XElement && (prevNode as XElement).Name.LocalName == "nl")
                {
                    return prevNode;
                }
                else if (prevNode != null)
                {
                    return GetTitleLastNode(prevNode);
                }
            }
            return node;
        }
        #endregion Private methods
    }
}
