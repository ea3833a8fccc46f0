/*
 * Repairs page-break placement in two kinds of node of a legal-act XML tree, editing the element
 * passed in and returning that same element. For a justification root, it takes the page break
 * found in the first child. It moves that break into the title directly after it, or out of the
 * justification into the sibling before it. It then drops a direct bold child reading
 * "uzasadnienie". For an attachment, it moves a leading page break into the title after the
 * to-the-act element, creating that title if needed, and then pushes each remaining direct-child
 * page break into the element just before it. Other node names pass through unchanged.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class RepairJustificationRootNodeController : BaseXmlRepairController
    {
        public RepairJustificationRootNodeController(Action<string, object[]> onXmlGenerateProgressChanged) : base(onXmlGenerateProgressChanged)
        {
        }

        /// <summary>
        /// The branch is chosen by local name only, so the namespace of the incoming element plays
        /// no part in the decision.
        /// </summary>
        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            SetProgressText("Utworzenie struktury dokumentu XML", progressText);
            if (xml.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.UzasadnienieCommonNode)
            {
                // Only the first child element is searched, itself and its descendants, so a break
                // inside a later child is not found here.
                var podzialStrony = GetPageBreak(xml);
                if (podzialStrony != null)
                {
                    // w XMLu np. takim:
                    // <uzasadnienie><akapit><wytluszczenie>Uzasadnienie</wytluszczenie></akapit><podzial-strony />
                    //   <tytul>...
                    // przeniesiony podzial strony do tytułu, a nie do akapitu powyżej 
                    var xTitle = podzialStrony.NextNode as XElement;
                    // When the break's next sibling is a title, the break is relocated there. A
                    // title that already holds a direct page-break child keeps only its own, and
                    // the removed break is discarded.
                    if (xTitle != null && xTitle.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.TitleCommonNode)
                    {
                        podzialStrony.Remove();
                        if (xTitle != null && (xTitle.Element(N(Solmeren.Common.LegalActXml.CommonNodeNames.PageBreakCommonNode)) == null))
                        {
                            xTitle.Add(podzialStrony);
                        }
                    }
                    else
                    {
                        // Otherwise the break leaves the justification and goes to the sibling
                        // before the justification element itself. If that sibling is missing or
                        // is not an element, the break is removed and not re-added anywhere.
                        podzialStrony.Remove();
                        // zakładamy, że ostatnim elementem będzie podpisy lub tabela, ale nie na pewno
                        if (xml.PreviousNode.IsNotNull() && xml.PreviousNode is XElement)
                        {
                            var previousElement = xml.PreviousNode as XElement;
                            // A signature or table does not receive the break directly: a new
                            // paragraph holding the break is inserted between it and the
                            // justification. Any other element gets the break appended as its last
                            // child.
                            if (previousElement.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.SignatureCommonNode ||
                                previousElement.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.TableCommonNode)
                            {
                                var newElement = new XElement(N(Solmeren.Common.LegalActXml.CommonNodeNames.ParagraphCommonNode));
                                newElement.Add(podzialStrony);
                                xml.AddBeforeSelf(newElement);
                            }
                            else
                            {
                                (xml.PreviousNode as XElement).Add(podzialStrony);
                            }
                        }
                    }
                }

                // usunięcie powtarzającego się nagłówka tytułu
                var wytluszczenie = xml.Element(XName.Get(Solmeren.Common.LegalActXml.CommonNodeNames.BoldFontCommonNode, xml.Name.NamespaceName));
                // Only the first direct bold child is checked, ignoring case and surrounding
                // whitespace, so a bold heading wrapped inside a paragraph is left in place.
                if (wytluszczenie != null && wytluszczenie.Value.Trim().ToLower() == "uzasadnienie")
                {
                    wytluszczenie.Remove();
                }
            }
            else if (xml.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.AttachmentCommonNode && xml.HasElements)
            {
                // The title sought is the first direct-child title whose immediately preceding
                // node is a to-the-act element. A text node between the two makes the match fail.
                var title = xml.Elements().Where(xe => xe.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.TitleCommonNode
                                                    && xe.PreviousNode is XElement
                                                    && (xe.PreviousNode as XElement).Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.ToTheActCommonNode).FirstOrDefault();
                // usunąć podział strony w załączniku w elemencie <zalącznik><podzial-strony/>, po czym dodać go do tytułu (patrz Ustawa z dnia 1 lutego 1993 r. Prawo geologiczne i górnicze)
                if (xml.Elements().First().Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.PageBreakCommonNode)
                {
                    var podzialStrony = xml.Elements().First();

                    var toTheAct = podzialStrony.NextElement();

                    // Example: children break, to-the-act and body, with no title. A new title
                    // with a generated id is inserted after to-the-act, and it then receives the
                    // break.
                    if (title.IsNull() && toTheAct.IsNotNull() && toTheAct.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.ToTheActCommonNode)
                    {
                        title = new XElement(N(Solmeren.Common.LegalActXml.CommonNodeNames.TitleCommonNode), new XAttribute("id", string.Empty.GenerateId()));
                        toTheAct.AddAfterSelf(title);
                    }

                    // The leading break is removed here in every case; if no title was found or
                    // created, it is simply dropped.
                    podzialStrony.Remove();
                    if (title.IsNotNull())
                    {
                        if (title.Element(N(Solmeren.Common.LegalActXml.CommonNodeNames.PageBreakCommonNode)) == null)
                        {
                            title.Add(podzialStrony);
                        }
                    }
                }

                // The remaining direct-child breaks are copied into an array first, because each
                // one is detached inside the loop.
                var podzialyStron = xml.Elements().Where(xe => xe.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.PageBreakCommonNode).ToArray();

                if (podzialyStron.Length > 0)
                {
                    // Walks from the last break to the first. A break whose previous node is an
                    // element is moved to the end of that element, or dropped if that element
                    // already has a direct break child. A break preceded by text or by nothing
                    // stays where it is.
                    for (int i = (podzialyStron.Length - 1); i > -1; i--)
                    {
                        var podzialStrony = podzialyStron[i];
                        var node = podzialStrony.PreviousNode;
                        if (node != null && node is XElement)
                        {
                            podzialStrony.Remove();
                            // zakładam, że ostatnim elementem może być: <zalacznik>(...)<podzial-strony />(...)</zalacznik>
                            // zwykle samo <podzial-strony /> właśnie np. <zalacznik><podzial-strony />
                            if ((node as XElement).Element(N(Solmeren.Common.LegalActXml.CommonNodeNames.PageBreakCommonNode)) == null)
                            {
                                (node as XElement).Add(podzialStrony);
                            }
                        }
                    }
                }
            }

            return xml;
        }

        /// <summary>
        /// Returns null for null or childless input; otherwise returns the first page break in
        /// document order within the first child element.
        /// </summary>
        private XElement GetPageBreak(XElement xml)
        {
            // sprawdzić czy jest podzial-strony
            if (xml.IsNotNull() && xml.HasElements)
            {
                // podzial strony nie musi być pierwszym elementem w uzasadnieniu
                return xml.Elements().First().DescendantsAndSelf(N(Solmeren.Common.LegalActXml.CommonNodeNames.PageBreakCommonNode)).FirstOrDefault();
            }
            return null;
        }
    }
}
