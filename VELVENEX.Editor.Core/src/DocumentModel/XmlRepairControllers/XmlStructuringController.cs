/*
 * Turns a flat run of act-unit elements into a nested tree, and runs helper repair controllers
 * before and after that step. GetRepairedXml passes one XElement through a fixed chain: citations
 * (skipped for some root names), centered paragraphs, higher-order unit titles, redundant
 * paragraphs and subparagraphs, then one structuring pass per unit in UnitOrder, and last the
 * removal of empty citations. Each step works on the result of the one before, so the order
 * decides what each controller sees. The three flags are set at construction and only handed on to
 * helper controllers, and the event is passed on from the citations controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    /// <summary>
    /// Each helper controller is created and disposed within one call, so nothing but the flags and
    /// event subscribers carries over between calls to GetRepairedXml.
    /// </summary>
    internal class XmlStructuringController : BaseXmlRepairController
    {
        /// <summary>
        /// Used only by being passed to the citations controller.
        /// </summary>
        public bool DisablePostfixLogic { get; private set; }

        /// <summary>
        /// Passed, with AllowParagraphs, to the redundant paragraphs controller, the only place
        /// this class uses either flag.
        /// </summary>
        public bool AllowAttachmentsParagraphs { get; private set; }

        public bool AllowParagraphs { get; private set; }

        /// <summary>
        /// Raised whenever the citations controller raises its own event of this name, with that
        /// controller's sender and arguments.
        /// </summary>
        public event EventHandler LocateUnclosedCitationNeeded;

        public XmlStructuringController(
            Action<string, object[]> onXmlGenerateProgressChanged,
            bool disablePostfixLogic,
            bool allowAttachmentsParagraphs,
            bool allowParagraphs)
            : base(onXmlGenerateProgressChanged)
        {
            DisablePostfixLogic = disablePostfixLogic;
            AllowAttachmentsParagraphs = allowAttachmentsParagraphs;
            AllowParagraphs = allowParagraphs;
        }

        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            SetProgressText("Ustawianie jednostek zmieniających", progressText);
            // Roots named uzasadnienie or zalacznik skip the citations step and go straight to the
            // paragraph controllers.
            if (xml.Name.LocalName != "uzasadnienie" && xml.Name.LocalName != "zalacznik")
            {
                using (XmlStructuringCitationsController citationsController = new XmlStructuringCitationsController(OnXmlGenerateProgressChanged, DisablePostfixLogic))
                {
                    citationsController.LocateUnclosedCitationNeeded += (o, a) =>
                    {
                        // The subscriber list is read when the inner event fires, so with no
                        // subscribers at that moment the inner event is simply dropped.
                        if (LocateUnclosedCitationNeeded.IsNotNull())
                            LocateUnclosedCitationNeeded(o, a);
                    };

                    xml = citationsController.GetRepairedXml(xml);
                }
            }
            
            SetProgressText("Ustawianie akapitów", progressText);
            using (XmlStructuringCenteredParagraphsController controller = new XmlStructuringCenteredParagraphsController(OnXmlGenerateProgressChanged))
            {
                xml = controller.GetRepairedXml(xml);
            }

            using (XmlStructuringHigherOrderUnitsTitlesController controller = new XmlStructuringHigherOrderUnitsTitlesController(OnXmlGenerateProgressChanged))
            {
                xml = controller.GetRepairedXml(xml);
            }

            using (XmlStructuringRedundantParagraphsController controller = new XmlStructuringRedundantParagraphsController(OnXmlGenerateProgressChanged, AllowAttachmentsParagraphs, AllowParagraphs))
            {
                xml = controller.GetRepairedXml(xml);
            }

            using (XmlStructuringSubParagraphsController controller = new XmlStructuringSubParagraphsController(OnXmlGenerateProgressChanged))
            {
                xml = controller.GetRepairedXml(xml);
            }
            
            SetProgressText("Tworzenie struktury dokumentu XML", progressText);

            // One pass per unit type, from the deepest tiret up to the book (a part has nothing
            // above it). A pass moves each element of that type into the sibling element just before
            // it when that one is of a higher type, and on down into its last child of a higher type;
            // the lower units are already inside theirs, so the one before is the right parent.
            // Changing the order of the calls changes the nesting that results.
            for (int i = UnitOrder.Length - 1; i > 0; i--)
            {
                // With 16 units the loop runs for i = 15 down to 1: first PopiatneTiret, last
                // Ksiega, each pass seeing the nesting left by the passes before it.
                xml = XmlStructuring(xml, UnitOrder[i]);
            }

            // Runs on the nested tree, after every unit has been moved into its parent.
            using (RemoveEmptyCitationsController controller = new RemoveEmptyCitationsController(OnXmlGenerateProgressChanged))
            {
                xml = controller.GetRepairedXml(xml);
            }
            
            return xml;
        }

        /// <summary>
        /// The units of an act from the highest to the lowest. Article and paragraph (§) stand at the
        /// same level, so neither goes into the other.
        /// </summary>
        private static readonly RedactionalUnit[] UnitOrder =
        {
            RedactionalUnit.Czesc, RedactionalUnit.Ksiega, RedactionalUnit.Tytul, RedactionalUnit.Dzial,
            RedactionalUnit.Rozdzial, RedactionalUnit.Oddzial, RedactionalUnit.Artykul, RedactionalUnit.Paragraf,
            RedactionalUnit.Ustep, RedactionalUnit.Punkt, RedactionalUnit.Litera, RedactionalUnit.Tiret,
            RedactionalUnit.PodwojneTiret, RedactionalUnit.PotrojneTiret, RedactionalUnit.PoczworneTiret, RedactionalUnit.PopiatneTiret
        };

        /// <summary>
        /// Maps a unit to the element types it may be moved into: every unit above it in UnitOrder
        /// (for the paragraph, every unit above the article).
        /// </summary>
        private XElement XmlStructuring(XElement xml, RedactionalUnit unit)
        {
            int index = Array.IndexOf(UnitOrder, unit);
            // For Punkt (index 9) the parents are the nine units from Czesc to Ustep; for Paragraf
            // (index 7) they are Czesc to Oddzial, as Artykul is filtered out.
            var parents = UnitOrder.Take(index).Where(x => !(unit == RedactionalUnit.Paragraf && x == RedactionalUnit.Artykul)).ToArray();
            return XmlStructuring(xml, unit, parents);
        }

        private XElement XmlStructuring(XElement xml, RedactionalUnit unit, params RedactionalUnit[] parents)
        {
            // Matches on local name only; the query is lazy and is run again by both Count and
            // ToArray.
            IEnumerable<XElement> nodes = xml.Descendants().Where(xe => xe.Name.LocalName == unit.GetElementName());

            if (nodes.Count() > 0)
            {
                // ToArray takes a snapshot first, because the loop removes and re-adds the very
                // elements the query walks.
                foreach (var node in nodes.ToArray())
                {
                    // Only an element directly before the node can become its parent; text or
                    // nothing before it leaves the node where it is.
                    XElement parentElement = node.PreviousNode as XElement;
                    XElement parentElementLetterAligment = null;

                    if (parentElement.IsNotNull())
                    {
                        // A formatting area between a parent and the node is stepped over: it is
                        // kept to be moved along, and the element before it is tested instead.
                        if (parentElement.Name.LocalName == RedactionalUnit.FormattingArea.GetElementName())
                        {
                            parentElementLetterAligment = node.PreviousNode as XElement;
                            parentElement = parentElement.PreviousNode as XElement;
                        }

                        if (parentElement.IsNotNull())
                        {
                            bool moved = true;
                            // Each round moves the node into parentElement and, when the element
                            // before the node there is itself of a parent type, goes on into that
                            // one. Example: ust already sits last inside art and pkt follows art;
                            // the first round puts pkt into art, the second into that ust.
                            while (moved)
                            {
                                moved = false;
                                foreach (var parent in parents)
                                {
                                    if (parentElement.Name.LocalName == parent.GetElementName())
                                    {                                        
                                        // Looked up before the move, while the node still has its
                                        // original next sibling.
                                        XElement enDash = GetNextEnDash(node);
                                        
                                        // The parent check keeps the formatting area from being
                                        // moved again once it already sits in this parent.
                                        if (parentElementLetterAligment.IsNotNull() && parentElement != parentElementLetterAligment.Parent)
                                        {
                                            parentElementLetterAligment.Remove();
                                            parentElement.Add(parentElementLetterAligment);
                                        }

                                        node.Remove();
                                        // Add appends, so the node becomes the last child, after
                                        // the formatting area if one was moved in.
                                        parentElement.Add(node);

                                        if (enDash.IsNotNull())
                                        {                                            
                                            enDash.Remove();
                                            // The pauza element follows the node into the same
                                            // parent and stays right after it.
                                            parentElement.Add(enDash);
                                        }

                                        XElement previousNode= node.ElementPrevious();

                                        if(!previousNode.IsNotNull())
                                            break;

                                        // Names are compared case-insensitively here, unlike the
                                        // exact match used for parentElement above.
                                        if (!parents.Any(x => string.Equals(x.GetElementName(), previousNode.Name.LocalName, StringComparison.OrdinalIgnoreCase)))
                                            break;

                                        parentElement = previousNode;
                                        moved = true;
                                        // Leaves the foreach so the while loop starts a new round
                                        // against the new parentElement.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return xml;
        }

        private XElement GetNextEnDash(XElement e)
        {
            // Returns the next sibling only when it is an element named pauza; any other next
            // node, or none, gives null.
            if (e.NextNode.IsNotNull() && e.NextNode is XElement)
            {
                XElement node = e.NextNode as XElement;
                if (node.Name.LocalName == "pauza")
                    return node;
            }

            return null;
        }
    }
}
