/*
 * Runs a structural pass over the root of a legal-act XML document, changing it in place and
 * returning it. Unless the root is itself an attachment, binary attachment or justification, each
 * direct-child justification is handed to RepairJustificationRootNodeController, which edits it in
 * place. The pass then finds the first metadata element and removes a page break sitting directly
 * after it. When MarkIsVisible is false, it also turns the titles and part headings that follow
 * the metadata among the root's direct children into centred, bold paragraphs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class RepairStructureController : BaseXmlRepairController
    {
        /// <summary>
        /// Set once by the constructor. When true, the elements after the metadata keep their
        /// original names and formatting.
        /// </summary>
        public bool MarkIsVisible { get; private set; }

        public RepairStructureController(System.Action<string, object[]> onXmlGenerateProgressChanged, bool markIsVisible) : base(onXmlGenerateProgressChanged)
        {
            this.MarkIsVisible = markIsVisible;
        }

        public override System.Xml.Linq.XElement GetRepairedXml(System.Xml.Linq.XElement xml, string progressText = null)
        {
            SetProgressText("Budowanie struktury logicznej dokumentu XML", progressText);

            // zakładam, że uzasadnienie ma zawsze podział strony
            if (xml.Name.LocalName != Solmeren.Common.LegalActXml.CommonNodeNames.AttachmentCommonNode &&
                xml.Name.LocalName != Solmeren.Common.LegalActXml.CommonNodeNames.BinaryAttachmentCommonNode &&
                xml.Name.LocalName != Solmeren.Common.LegalActXml.CommonNodeNames.UzasadnienieCommonNode)
            {
                // Only direct children are considered; a justification nested deeper is not
                // repaired by this loop.
                var uzasadnienia = xml.Elements().Where(xe => xe.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.UzasadnienieCommonNode).ToArray();
                if (uzasadnienia.Length > 0)
                {
                    for (int i = 0; i < uzasadnienia.Length; i++)
                    {
                        var uzasadnienie = uzasadnienia[i];
                        // A new controller is created and disposed for each justification. Because
                        // GetRepairedXml edits and returns the same element, the change takes
                        // effect without using the reassigned local.
                        using (var jViewController = new RepairJustificationRootNodeController(OnXmlGenerateProgressChanged))
                        {
                            uzasadnienie = jViewController.GetRepairedXml(uzasadnienie);
                        }
                    }
                }

                //PAMIETAC, ZE TEN KOD JEST TYLKO DLA NOWELIZACJI, ABY NIE USUWAC METRYKI ZE STANDARDOWEGO AKTU KTORY MA MIEC MARKE WIDOCZNA, ABY DALO SIE USTAWIĆ COKOLWIEK W KOLEJNOSCI AKTOW
                //		<zapoznaj-sie>
                //		  <tabela>
                //		<metryka>
                //		  <tytul>
                var metryka = xml.DescendantsAndSelf().Where(e => e.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.MetadataCommonNode).FirstOrDefault();
                // The metadata is the first element with that local name in document order,
                // searched at any depth and including the root itself.
                if (metryka.IsNotNull())
                {
                    // Only the immediate next node is examined; if it is a text node, whitespace
                    // included, nothing is removed.
                    var nextNode = metryka.NextNode as XElement;
                    if (nextNode != null)
                    {
                        // Only the single element right after the metadata is removed, and only
                        // when it is a page break; a title there is kept.
                        if (nextNode.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.PageBreakCommonNode)
                        {
                            // <podzial-strony> już na pewno usuwam
                            nextNode.Remove();
                        }
                    }

                    if (!MarkIsVisible)
                    {
                        // The flag turns true at the first direct child named metadata, and every
                        // later direct child is then collected until a structural element ends the
                        // scan. If the metadata found above is not a direct child of the root,
                        // nothing is collected.
                        var isMetadataNode = false;
                        // w przypadku schematu 3.0 ogłoszenie zostaje oznaczone podziałem poziomym (marker skończył miejsce zastrzeżone temu podziałowi), dlatego musimy wytłumaczyć parserowi, aby nie oznaczał całego tekstu jako metryki
                        var mechanicalNodeParagraphs = new List<XElement>();
                        foreach (var descendant in xml.Elements())
                        {
                            // jeżeli node to Metadata to kontynuujemy szukanie elementów do zamiany stylu na zwykły
                            if (descendant.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.MetadataCommonNode)
                            {
                                isMetadataNode = true;
                            }
                            else if (isMetadataNode)
                            {
                                // jeżeli trafiliśmy na styl tekstu jednolitego to szukanie przerywamy
                                if (descendant.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.LegalBasisCommonNode
                                    || descendant.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.PreambleCommonNode
                                    || descendant.Name.LocalName == "paragraf"
                                    || descendant.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.ArticleCommonNode
                                    || descendant.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.PartCommonNode
                                    || descendant.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.BookCommonNode
                                    || descendant.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.PartPlaceholderCommonNode
                                    || descendant.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.SectionPlaceholderCommonNode
                                    || descendant.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.ChapterPlaceholderCommonNode)
                                {
                                    // A legal basis, preamble, "paragraf", article, part, book or
                                    // any of the placeholders ends collection, so everything from
                                    // there on keeps its styling.
                                    break;
                                }
                                else if (descendant.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.PartPlaceholderInArticleCommonNode)
                                {
                                    break;
                                }

                                // The metadata element itself is never collected. Example: direct
                                // children metadata, title, paragraph and article give the list
                                // title, paragraph.
                                mechanicalNodeParagraphs.Add(descendant);
                            }
                        }

                        if (mechanicalNodeParagraphs.Count > 0)
                        {
                            foreach (var paragraph in mechanicalNodeParagraphs)
                            {
                                // Among the collected elements, only part headings and titles are
                                // rewritten. Others, such as the plain paragraph in the example,
                                // are left untouched.
                                if (paragraph.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.HeadingOfPartCommonNode ||
                                    paragraph.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.TitleCommonNode)
                                {
                                    paragraph.Name = N(Solmeren.Common.LegalActXml.CommonNodeNames.ParagraphCommonNode);

                                    // An existing alignment is kept; only a missing one is set to
                                    // centre.
                                    if (paragraph.Attribute("wyrownanie") == null)
                                    {
                                        paragraph.Add(
                                           new XAttribute("wyrownanie",
                                           Solmeren.Common.LegalActXml.HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Center)));
                                    }

                                    // Child nodes are copied to an array first because text nodes
                                    // are replaced while looping. Fragments without a bold
                                    // attribute get it set to true, and every direct text node,
                                    // whitespace included, is wrapped in a new bold fragment.
                                    // Other child elements are left as they are.
                                    foreach (var node in paragraph.Nodes().ToArray())
                                    {
                                        var fragment = node as XElement;
                                        if (fragment.IsNotNull() && fragment.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.FragmentCommonNode)
                                        {
                                            if (fragment.IsNull() || fragment.Attribute("wytluszczenie").IsNull())
                                                fragment.Add(new XAttribute("wytluszczenie", Solmeren.Common.LegalActXml.Enumerations.BooleanValues.True.GetDescription()));
                                        }
                                        else if (node is XText)
                                        {
                                            node.ReplaceWith(new XElement(N(Solmeren.Common.LegalActXml.CommonNodeNames.FragmentCommonNode), new XAttribute("wytluszczenie", Solmeren.Common.LegalActXml.Enumerations.BooleanValues.True.GetDescription()), node));
                                        }
                                    }
                                    // Runs after all text has been wrapped, so the successive
                                    // fragments, now all marked bold, are passed to the merge
                                    // together.
                                    paragraph.MergeSameSuccessiveElements(Solmeren.Common.LegalActXml.CommonNodeNames.FragmentCommonNode, true, false);
                                }
                            }
                        }
                    }
                }
            }

            return xml;
        }
    }
}
