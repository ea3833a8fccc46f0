/*
 * Builds and copies footnotes for a unified legal-act document assembled from amendments.
 * AddFootnote writes a generic footnote saying which amending act added, changed or repealed a
 * unit: it puts a numbered marker into the amendment unit and a matching content element into a
 * footnote container of the unified document. The two copy methods carry existing footnotes from
 * an amendment, either from its citations or from a source element, into the unified
 * configuration's footnote list and into the destination's container. Every container is found or
 * created by GetFootnotesContainer. A content element belongs to the marker whose id equals the
 * content's ref attribute.
 */
using Solmeren.Zipx.Package.Properties;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using XElement = System.Xml.Linq.XElement;
using DescriptionAttributeExtensions = System.EnumExtensions;
using CommonShared.Extensions;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.Extensions;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Zipx.Package.RootElements.Common;

namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
    /// <summary>
    /// Holds no state of its own besides the configuration controller, so one instance can serve
    /// repeated calls.
    /// </summary>
    public class UnifiedFootnotesController
    {
        /// <summary>
        /// Resolved once from the dependency-injection container. AddFootnote reads the
        /// short-footnotes editor setting through it.
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; }

        public UnifiedFootnotesController()
        {
            ConfigFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
        }

        /// <summary>
        /// Dodaje generyczny przypis dla danej jednostki w Zmianie
        /// </summary>
        /// <param name="amendmentZipxConf"></param>
        /// <param name="amendmentUnitXml"></param>
        /// <param name="amendmentUnit"></param>
        /// <param name="amendmentsItemType"></param>
        /// <param name="addFirst">Jeżeli inny to dodaj na koncu</param>
        public void AddFootnote(IZipxConfiguration amendmentZipxConf, XElement amendmentUnitXml, XElement unifiedUnitXml,
            AmendmentUnitText amendmentUnit, AmendmentsItemType amendmentsItemType, bool addFirst = true)
        {
            // One id per call: the marker carries it as id and the content element as ref, which
            // is what ties the two together.
            string newFootnoteIdForAmendmentUnit = string.Empty.GenerateId();

            // The marker's number and text are fixed at 1 and "1)" here.
            var footnoteElement = new XElement(NamespaceHelper.N("przypis"),
                new XAttribute("id", newFootnoteIdForAmendmentUnit),
                new XAttribute("nr", "1"),
                new XText("1)"));

            bool isTechnicalAmendment = amendmentZipxConf.WorkingFolder.IsTechnicalAmendment;
            var mark = amendmentZipxConf.Mark;
            string genericFootnoteText = string.Empty;

            // When a unit is given, its text names the amending provision and goes between the
            // verb phrase and the act description.
            if (amendmentUnit != null)
            {
                string amendingActTitle = amendmentUnit.Text;
                // Drops a leading preposition, e.g. "  w art. 5 ustawy" trims to "w art. 5
                // ustawy", Substring(1) gives " art. 5 ustawy", and the final trim gives "art. 5
                // ustawy".
                if (amendingActTitle.TrimStart().StartsWith("w "))
                {
                    amendingActTitle = amendingActTitle.TrimStart().Substring(1).TrimStart();
                }
                // Every inner " w " also collapses to one space, e.g. "art. 5 w ust. 2" becomes
                // "art. 5 ust. 2".
                amendingActTitle = amendingActTitle.Replace(" w ", " ");
                // Any other item type adds nothing, so the footnote then begins directly with the
                // act type.
                switch (amendmentsItemType)
                {
                    case AmendmentsItemType.Adding:
                        genericFootnoteText += "Dodany przez " + amendingActTitle + " ";
                        break;
                    case AmendmentsItemType.Change:
                        genericFootnoteText += "W brzmieniu ustalonym przez " + amendingActTitle + " ";
                        break;

                    case AmendmentsItemType.Repeal:
                        genericFootnoteText += "Uchylony przez " + amendingActTitle + " ";
                        break;
                }
            }
            else
            {
                // Without a unit only the verb phrase is written, ending in a space before the act
                // type.
                switch (amendmentsItemType)
                {
                    case AmendmentsItemType.Adding:
                        genericFootnoteText += "Dodany przez ";
                        break;

                    case AmendmentsItemType.Change:
                        genericFootnoteText += "W brzmieniu ustalonym przez ";
                        break;

                    case AmendmentsItemType.Repeal:
                        genericFootnoteText += "Uchylony przez ";
                        break;
                }
            }

            string legalActDescriptorLocalText = string.Empty;
            string amendingLegalActType;
            // Technical amendments name the act type by its plain description; others use its
            // genitive amendment form.
            if (isTechnicalAmendment)
            {
                amendingLegalActType = mark.FullTitle.Type.GetDescription();
                genericFootnoteText += amendingLegalActType;

                legalActDescriptorLocalText += amendingLegalActType;
            }
            else
            {
                amendingLegalActType = mark.FullTitle.Type.GetAmendmentGenitiveName();
                genericFootnoteText += amendingLegalActType;

                legalActDescriptorLocalText += amendingLegalActType;
            }
            // Snapshot of the text so far (verb phrase plus act type), kept for the "wprowadzenie"
            // attribute before number, body, date and title are added.
            string introducesTextFootnoteText = genericFootnoteText.Clone().ToString();
            // Each optional part below is appended to both the footnote text and the descriptor so
            // the two stay aligned.
            if (mark.FullTitle.GetDefaultNumber().IsNotNullOrEmpty())
            {
                genericFootnoteText += " Nr " + mark.FullTitle.GetDefaultNumber();
                legalActDescriptorLocalText += " Nr " + mark.FullTitle.GetDefaultNumber();
            }

            if (mark.FullTitle.GetLegislativeBodyNameGenetive().IsNotNullOrEmpty())
            {
                genericFootnoteText += " " + mark.FullTitle.GetLegislativeBodyNameGenetive();
                legalActDescriptorLocalText += " " + mark.FullTitle.GetLegislativeBodyNameGenetive();
            }

            // DateTime.MinValue stands for an unset date, and then no date is written.
            if (mark.FullTitle.Date != DateTime.MinValue)
            {
                genericFootnoteText += " " + mark.FullTitle.Date.GetDateName("z");
                legalActDescriptorLocalText += " " + mark.FullTitle.Date.GetDateName("z");
            }

            // With short footnotes switched on, the act title is left out of both texts.
            if (mark.FullTitle.Title.IsNotNullOrEmpty() &&
                !ConfigFileController.ConfigFile.EditorSettings.ShortFootnotesInConsolidationAndUnified)
            {
                genericFootnoteText += " " + mark.FullTitle.Title;
                legalActDescriptorLocalText += " " + mark.FullTitle.Title;
            }
            genericFootnoteText += ".";
            // Escaping comes before wrapping in a span, so characters such as "&" become "&amp;"
            // and XElement.Parse reads the text as content, not markup.
            genericFootnoteText = System.Security.SecurityElement.Escape(genericFootnoteText);

            // Each non-breaking space becomes the markup of an nbsp element, which the later parse
            // turns into a real child element.
            genericFootnoteText = genericFootnoteText.Replace('\u00A0'.ToString(),
                new XElement(NamespaceHelper.N("nbsp")).ToString());

            // The span gives XElement.Parse a single root; only its child nodes are copied into
            // the content element.
            genericFootnoteText = "<span>" + genericFootnoteText + "</span>";

            // Besides the text, the content records the introduction, the full act descriptor, the
            // amending mark's id and the act type as attributes.
            var footnoteContentElement = new XElement(NamespaceHelper.N("tresc-przypisu"),
                new XAttribute("id", "".GenerateId()),
                new XAttribute("nr", "1"),
                new XAttribute("typ", TypeAttribute.GetValue(FootnoteContentType.Generic)),
                new XAttribute("ref", newFootnoteIdForAmendmentUnit),
                new XAttribute("wprowadzenie", introducesTextFootnoteText),
                new XAttribute("wprowadzony-zmiana", legalActDescriptorLocalText),
                new XAttribute("zmiana-id", mark.Id),
                new XAttribute("zmiana-typ", amendingLegalActType),
                XElement.Parse(genericFootnoteText).Nodes());

            // The content goes into the container found from the unified unit, while the marker
            // goes into the amendment unit.
            XElement footnotesContainer = GetFootnotesContainer(unifiedUnitXml);

            footnotesContainer.Add(footnoteContentElement);

            // addFirst makes the marker the unit's first child; otherwise it becomes the last.
            if (addFirst)
            {
                amendmentUnitXml.AddFirst(footnoteElement);
            }
            else
            {
                amendmentUnitXml.Add(footnoteElement);
            }
        }

        /// <summary>
        /// Przepisuje istniejące, ale przypisane do cytatu w nowelizacji, przypisy z niej do wynikowego unifikacji.
        /// </summary>
        /// <param name="unifiedXml"></param>
        /// <param name="amendmentXML"></param>
        /// <param name="amendmentZipxConf"></param>
        /// <param name="unifiedZipxConf"></param>
        /// <param name="folderId"></param>
        /// <returns></returns>
        public XElement CopyFootnotesInCitationElements(XElement unifiedXml, XElement amendmentXML,
            IZipxConfiguration amendmentZipxConf, IZipxConfiguration unifiedZipxConf, string folderId)
        {
            // The folder id is compared without regard to case. If no folder matches, there are no
            // citations to copy from.
            var amendmentSubfolder = amendmentZipxConf.WorkingFolder.FirstOrDefault(x => x.Id.ToLower() == folderId.ToLower());
            // The unified XML comes back unchanged.
            if (amendmentSubfolder.IsNull())
            {
                return unifiedXml;
            }
            foreach (AmendmentsItem item in amendmentSubfolder)
            {
                if (!item.CitationElement.IsNull())
                {
                    // Marker ids are lowercased so the later matches ignore case. The query is
                    // lazy and runs again each time it is used.
                    var footnotesIds = item.CitationElement
                        .Descendants(NamespaceHelper.N("przypis"))
                        .Select(x => x.Attribute("id").Value.ToLower());

                    if (footnotesIds.Count() > 0)
                    {
                        // Footnotes with an empty id are skipped.
                        var footnotes = amendmentZipxConf.Footnotes.Where(x => x.Id.IsNotNullOrEmpty() && footnotesIds.Contains(x.Id.ToLower()));
                        if (footnotes.Count() > 0)
                        {
                            unifiedZipxConf.Footnotes.AddRange(footnotes);
                        }

                        // Content is looked up in the whole amendment XML by its ref attribute,
                        // matched against the citation's marker ids.
                        var footnotesContent = amendmentXML.Descendants(NamespaceHelper.N("tresc-przypisu")).Where(x => footnotesIds.Contains(x.Attribute("ref").Value.ToLower()));
                        if (footnotesContent.Count() > 0)
                        {
                            // The target unit is the first unified element whose id equals the
                            // item's source element id, compared with case.
                            var unifiedUnit = unifiedXml.Descendants().Where(x => x.Attribute("id").Value.Equals(item.SourceElementId)).FirstOrDefault();

                            // When no unit matches, the container is null and the content is not
                            // copied.
                            var footnotesContainer = GetFootnotesContainer(unifiedUnit);
                            if (footnotesContainer.IsNotNull())
                            {
                                // LINQ to XML clones elements that already have a parent, so the
                                // amendment XML keeps its own copies.
                                footnotesContainer.Add(footnotesContent);
                            }
                        }
                    }
                }
            }

            // The same instance that was passed in, now modified in place.
            return unifiedXml;
        }


        public void CopyFootnotesFromAmendment(XElement source, XElement destination, IZipxConfiguration amendmentZipxConf, IZipxConfiguration unifiedZipxConf)
        {
            // Marker ids are taken from the "przypis" elements found through source.
            var footnotesIds = source.GetElements("przypis").Select(x => x.Attribute("id").Value);
            var footnotes = amendmentZipxConf.Footnotes.Where(x => x.Id.ContainsInTable(true, footnotesIds));
            foreach (var footnote in footnotes)
            {
                // A footnote already in the unified list, by id, is not added again, but its
                // content below is still written or refreshed.
                if (!unifiedZipxConf.Footnotes.Exists(footnote.Id))
                {
                    unifiedZipxConf.Footnotes.Add(footnote);
                }

                var footnotesContainer = GetFootnotesContainer(destination);
                if (footnotesContainer.IsNotNull())
                {
                    // Existing content is matched case-insensitively on its ref attribute against
                    // the footnote id.
                    var footnoteContent = footnotesContainer.Elements().Where(x => x.Attribute("ref").Value.ToLower() == footnote.Id.ToLower()).FirstOrDefault();
                    if (footnoteContent.IsNull())
                    {
                        // New content carries the footnote's plain text, with no introduction or
                        // amending-act attributes.
                        var footnoteContentElement = new XElement(NamespaceHelper.N("tresc-przypisu"),
                            new XAttribute("id", "".GenerateId()),
                            new XAttribute("nr", "1"),
                            new XAttribute("typ", TypeAttribute.GetValue(FootnoteContentType.Generic)),
                            new XAttribute("ref", footnote.Id),
                            new XText(footnote.Text));

                        footnotesContainer.Add(footnoteContentElement);
                    }
                    else
                    {
                        // Setting Value replaces all child nodes of the existing content with the
                        // footnote's text.
                        footnoteContent.Value = footnote.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the footnote container owning e, creating it when absent. Returns null only when e
        /// is null, which callers check.
        /// </summary>
        private XElement GetFootnotesContainer(XElement e)
        {
            if (e.IsNotNull())
            {
                XElement parent = null;
                // An annex element, plain or binary, keeps its own footnotes.
                if (e.Name.LocalName == "zalacznik" || e.Name.LocalName == "zalacznik_bin")
                {
                    parent = e;
                }
                else
                {
                    // Otherwise the nearest enclosing annex is used, falling back to the document
                    // root.
                    parent = e.GetParent("zalacznik");
                    if (parent.IsNull())
                    {
                        parent = e.GetRoot();
                    }                    
                }
                
                // Matched on local name only, so a container in any namespace is reused.
                var container = parent.Elements().Where(x => x.Name.LocalName == "tresc-przypisow").FirstOrDefault();
                if (container.IsNull())
                {
                    // A new container gets a fresh id.
                    container = new XElement(NamespaceHelper.N("tresc-przypisow"), new XAttribute("id", string.Empty.GenerateId()));
                    var attach = parent.Elements().Where(x => x.Name.LocalName == "zalaczniki").FirstOrDefault();
                    if (attach.IsNotNull())
                    {
                        // It goes just before the attachments list, so footnotes come ahead of the
                        // annexes.
                        attach.AddBeforeSelf(container);
                    }
                    else
                    {
                        parent.Add(container);
                    }
                    
                }
                return container;
            }

            return null;
        }
    }
}
