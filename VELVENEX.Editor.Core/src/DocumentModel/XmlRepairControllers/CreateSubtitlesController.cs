/*
 * Normalises title elements in the document XML in place. Empty leaf "tytul" elements are removed
 * first. Each remaining "tytul" that is not inside "metryka" and does not follow a "do-aktu" or
 * "przypis" element is renamed "srodtytul" when ElementPrevious finds an element before it. Its
 * "wytluszczenie" wrappers are then unwrapped and a leading "przypis" is moved before it.
 * Following centred "akapit" siblings are merged in, and blank lines are trimmed by
 * RemoveNewLinesFromBeginningAndEndOfTitles. Finally, elements flagged with a centred-symbol
 * attribute also become "srodtytul" and are lifted out of parents that are not higher-order units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Zipx.Package.RootElements.Common;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared;
using CommonShared.Extensions;
using Solmeren.Common.Extensions;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    /// <summary>
    /// Reperuje XML pod kątem brakujących danych dla tytułów i śródtytułów.
    /// </summary>
    internal class CreateSubtitlesController : BaseXmlRepairController
    {
        #region Constructors
        public CreateSubtitlesController(Action<string, object[]> onXmlGenerateProgressChanged)
            : base(onXmlGenerateProgressChanged)
        {
        }
        #endregion Constructors

        #region Implementations of BaseXmlRepairController
        /// <summary>
        /// Reperuje XML dla tytułów i śródtytułów. Usuwa puste tytuły, ustawia śródtytuł dla niektórych tytułów, scala tytuły zostawiając tkzw warianty.
        /// </summary>
        /// <param name="xml">Xml do reperowania.</param>
        /// <returns>Zreperowany xml</returns>
        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            SetProgressText("Ustawianie tytułów i śródtytułów", progressText);
            xml.Descendants().
                Where(e => e.Name.LocalName == "tytul" && !e.HasElements && e.Value().IsNullOrEmpty()).
                Remove();

            // ToList takes the titles before any rename or move, so a title renamed to "srodtytul"
            // is still handled in this loop.
            var titles = xml.DescendantsAndSelf().Where(e => e.Name.LocalName == "tytul").ToList();
            foreach (var title in titles)
            {
                var previousTitle = title.ElementPrevious();
                string previousTitleName = string.Empty;
                if (previousTitle.IsNotNull())
                {
                    previousTitleName = previousTitle.Name.LocalName;
                }

                string parentTitleName = string.Empty;
                if(title.Parent != null)
                {
                    parentTitleName = title.Parent.Name.LocalName;
                }

                if(!(parentTitleName== "metryka"
                    || previousTitleName == "do-aktu"
                    || previousTitleName == "przypis"))
                {
                    // A title with a previous element becomes "srodtytul" in its own namespace; a
                    // title that is the first element in its parent keeps the name "tytul".
                    if (previousTitleName.IsNotNullOrEmpty())
                    {
                        title.Name = XName.Get("srodtytul", title.Name.NamespaceName);
                    }

                    var descendantBolds = title.Elements().Where(x => x.Name.LocalName == "wytluszczenie").ToArray();
                    foreach (var bold in descendantBolds)
                    {
                        // The bold's children are spliced in at its position, after its previous
                        // node or at the start of the title when the bold comes first, so the text
                        // order stays the same.
                        if (bold.PreviousNode.IsNotNull())
                        {
                            bold.PreviousNode.AddAfterSelf(bold.Nodes());
                        }
                        else
                        {
                            title.AddFirst(bold.Nodes());
                        }
                        bold.Remove();
                    }

                    var titleFirstNode = title.FirstNonEmptyNode() as XElement;
                    if (titleFirstNode.IsNotNull() && titleFirstNode.Name.LocalName == "przypis")
                    {
                        titleFirstNode.Remove();
                        title.AddBeforeSelf(titleFirstNode);
                    }

                    var nextElement = title.NextNode as XElement;
                    while (nextElement != null && nextElement.Name.LocalName == "akapit")
                    {
                        // Merging stops at the first "akapit" that has no "wyrownanie" attribute
                        // or has an alignment other than centre.
                        if (nextElement.Attribute("wyrownanie") == null ||
                            nextElement.Attribute("wyrownanie").Value != HorizontalJustificationValues.Center.GetDescription())
                        {
                            break;
                        }
                        // The next sibling is read before nextElement is removed, because a
                        // removed node no longer has siblings; a text node between siblings also
                        // ends the merge.
                        var newNextElement = nextElement.NextNode as XElement;

                        // An "nl" separator is added only when the title already has text, so
                        // merging into an empty title adds no leading line break.
                        if (title.Value().IsNotNullOrWhiteSpace())
                        {
                            title.Add(new XElement(XName.Get("nl", title.Name.NamespaceName)));
                        }
              
                        title.Add(nextElement.Nodes());

                        nextElement.Remove();
                        nextElement = newNextElement;
                    }

                    // usuwanie początkowych i końcowych pustych linii wewnątrz tytułu
                    using (var controller = new RemoveNewLinesFromBeginningAndEndOfTitles(OnXmlGenerateProgressChanged))
                    {
                        controller.GetRepairedXml(title, progressText);
                    }
                }
            }

            // The matches are collected into a list before any element is renamed or moved, so
            // moving an element does not affect which elements are visited.
            var secondaryTitles = xml.Descendants().Where(x => x.Name.LocalName != "paragraf" && x.Name.LocalName != "artykul"
                && x.Name.LocalName != "uzasadnienie"
                && x.Attribute("symbol-wysrodkowany").IsNotNull() &&
                x.Attribute("symbol-wysrodkowany").Value() == NumberAlignmentAttribute.GetValue(true)
                ).ToList();
            if (secondaryTitles.Count() > 0)
            {
                secondaryTitles.Each(e =>
                {
                    e.Name = XName.Get("srodtytul", e.Name.NamespaceName);
                    e.RemoveAttribute("nr");
                    e.RemoveAttribute("symbol-wysrodkowany");
                    XElement e1 = e.Parent;
                    // Lifting out needs a grandparent; the element is placed right after its
                    // former parent, so inside an "ustep" it becomes the next sibling of that
                    // "ustep".
                    if (e1.IsNotNull() && e1.Parent.IsNotNull() && !e1.IsHigherOrderUnit())
                    {
                        e.Remove();
                        e1.AddAfterSelf(e);
                    }
                });
            }

            return xml;
        }
        #endregion Implementations of BaseXmlRepairController
    }
}
