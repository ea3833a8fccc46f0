/*
 * Rewrites an amendment document so that all amendment links aimed at one source act are regrouped
 * into a single numbered paragraph of Polish amending sentences. GroupAndSortAmendments picks the
 * matching link elements and, through BuildTree and the two AddUnit overloads, places each one in
 * a Unit tree that mirrors the source act's ancestor structure. It then calls SortUnits to order
 * the tree, and GetNewXml, PopulateUnits and RenumerateUnits to turn the tree into new XML. The
 * new paragraph replaces the old one, and the annex and justification sections are removed. The
 * three document fields are filled at the start of each GroupAndSortAmendments call and read by
 * the helpers during that call, so one instance serves one call at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.RootElements.Common;
using CommonShared.Extensions;
using Legislator.Configuration.Controllers;
using R = Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit;

namespace VELVENEX.Editor.ZALNOLIO.GroupAndSort
{
    public class GroupAndSortAmendmentsController : IGroupAndSortAmendmentsController, IDisposable
    {
        /// <summary>
        /// Read only when a Quoting or Reword unit has an AttachmentId, to check
        /// DoNotAppendThisText, so it must be assigned before such input is processed.
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; set; }
        private XElement AmendmentDocument;
        private XElement SourceDocument;
        private IZipxConfiguration ZipxConf;

        public XElement GroupAndSortAmendments(XElement amendmentDocument, XElement sourceDocument, IZipxConfiguration zipxConf, string folderId)
        {
            // These fields are set first because GetNewXml and PopulateUnits read the source and
            // amendment documents through them rather than through parameters.
            this.AmendmentDocument = amendmentDocument;
            this.SourceDocument = sourceDocument;
            this.ZipxConf = zipxConf;

            if (amendmentDocument.IsNotNull() && sourceDocument.IsNotNull())
            {
                // A link qualifies when its cel contains "//" + folderId + "." and its typ is
                // quoting, reword or omit. The query is lazy, so each Count() below runs it again.
                var markElements = amendmentDocument.Descendants(NamespaceHelper.N("link")).Where(x => x.Attribute("cel").Value().Contains($"//{folderId}.") && x.Attribute("typ").IsNotNull() &&
                    x.Attribute("typ").Value.ContainsInTable(true, EnumXmlExtensions.GetXmlEnum(LinkTypeValues.Quoting), EnumXmlExtensions.GetXmlEnum(LinkTypeValues.RewordValue), EnumXmlExtensions.GetXmlEnum(LinkTypeValues.OmittRedactionalUnitValue)));
                if (markElements.Count() > 0)
                {
                    var sourceDocumentRoot = new Unit(sourceDocument);

                    // ToArray takes a snapshot, so the loop walks a fixed set of links even if the
                    // tree building touches the document.
                    foreach (var markElement in markElements.ToArray())
                    {
                        var markUnit = new AmendmentUnit(markElement, sourceDocument, amendmentDocument, zipxConf);
                        this.BuildTree(sourceDocument, sourceDocumentRoot, markUnit);
                    }

                    // Sorting happens after every link is placed, so the output order comes from
                    // UnitComparer and not from the order of links in the amendment document.
                    this.SortUnits(sourceDocumentRoot);

                    #region PREPARE FRAGMENTS OF AREA

                    // GetNewXml returns null when no unit reached the tree. In that case the old
                    // paragraph is kept, but the annex and justification are still removed below.
                    var fragmentOfArea = this.GetNewXml(sourceDocumentRoot);

                    if (fragmentOfArea.IsNotNull())
                    {
                        // This looks for an existing "end of amendment" link for the same folder.
                        // The match here has no trailing dot, unlike the filter above.
                        var areaTurnOffUnit = amendmentDocument.Descendants(NamespaceHelper.N("link")).Where(x => x.Attribute("cel").Value().Contains($"//{folderId}") && x.Attribute("typ").Value() == EnumXmlExtensions.GetXmlEnum(LinkTypeValues.AreaOfNormsTurnOffValue)).FirstOrDefault();

                        // With no existing end marker, a tiret with a fresh end-of-amendment link
                        // is appended so the regenerated paragraph still closes the amendment.
                        if (areaTurnOffUnit.IsNull() && markElements.Count() > 0)
                        {
                            var element = new XElement(NamespaceHelper.N("tiret"),
                                new XElement(NamespaceHelper.N("link"),
                                        new XAttribute("typ", EnumXmlExtensions.GetXmlEnum(LinkTypeValues.AreaOfNormsTurnOffValue)),
                                        new XAttribute("cel", EnumExtensions.GetCategory(LinkTypeValues.AreaOfNormsTurnOffValue) + $"{folderId}"),
                                        new XText("[Zakończenie nowelizacji aktu]")
                                    ));
                            fragmentOfArea.Add(element);
                        }
                        else if (areaTurnOffUnit.IsNotNull())
                        {
                            if (areaTurnOffUnit.Parent.IsNotNull())
                            {
                                // In LINQ to XML, adding an element that already has a parent adds
                                // a copy, so the original marker's parent stays where it was.
                                fragmentOfArea.Add(areaTurnOffUnit.Parent);
                            }
                        }

                        var paragraphs = amendmentDocument.Elements(NamespaceHelper.N("paragraf"));
                        // The paragraph replaced is the first top-level paragraf holding any link
                        // whose cel contains folderId followed by a dot. If there is none, the
                        // fragment is built but discarded.
                        var area = paragraphs.Where(x => x.Descendants(NamespaceHelper.N("link")).Where(y => y.Attribute("cel").Value().Contains($"{folderId}.")).Count() > 0).FirstOrDefault();

                        if (area.IsNotNull())
                        {
                            area.ReplaceWith(fragmentOfArea);
                        }
                    }

                    var appendix = amendmentDocument.Element(NamespaceHelper.N("zalaczniki"));
                    if (appendix.IsNotNull())
                    {
                        appendix.Remove();
                    }
                    var reason = amendmentDocument.Element(NamespaceHelper.N("uzasadnienie"));
                    if (reason.IsNotNull())
                    {
                        reason.Remove();
                    }
                    #endregion
                }
            }
            return amendmentDocument;
        }

        /// <summary>
        /// Builds a Mark from the document's metryka child. It supplies the act type, number,
        /// issuing body, date and title used in the generated sentences.
        /// </summary>
        private global::Solmeren.Zipx.Package.Properties.MarkElements.Mark GetMark(XElement e)
        {
            var mark = new global::Solmeren.Zipx.Package.Properties.MarkElements.Mark();
            mark.SetLegalActMark(e.Element(NamespaceHelper.N("metryka")));
            return mark;
        }

        /// <summary>
        /// Builds the opening paragraf, for example "W ustawie Nr 5 … z dnia … Tytuł, wprowadza się
        /// następujące zmiany:", then fills it from the tree and renumbers it. Returns null for an
        /// empty tree.
        /// </summary>
        private XElement GetNewXml(Unit root)
        {
            if (root.IsNotNull() && root.Units.Count > 0)
            {
                var unit = root;

                #region CREATE FRAGMENT

                var mark = GetMark(this.SourceDocument);
                // The number and the date are added only when present, so the sentence has no
                // empty "Nr" or "z dnia" part.
                var txt = $"W {mark.FullTitle.Type.GetAmendmentElementName()} ";

                if (mark.FullTitle.GetDefaultNumber().IsNotNullOrEmpty())
                {
                    txt += $"Nr {mark.FullTitle.GetDefaultNumber()} ";
                }

                txt += $"{mark.FullTitle.GetLegislativeBodyNameGenetive()} ";

                if (mark.FullTitle.Date.IsNotEmpty())
                {
                    txt += $"{mark.FullTitle.Date.GetDateName("z dnia ")} ";
                }
                txt += $"{mark.FullTitle.Title}, ";

                // When the only top-level unit is the annex container and it holds exactly one
                // annex, generation starts from that annex and the sentence names it. Otherwise
                // the annex container is handled as a transparent group by PopulateUnits.
                if (root.Units.First().Name == "zalaczniki" && root.Units.First().Units.Count == 1)
                {
                    var attachment = root.Units.First().Units.FirstOrDefault();

                    if (attachment.IsNotNull())
                    {
                        unit = attachment;
                        txt += " w załączniku";
                        if (attachment.Number.IsNotNullOrEmpty())
                        {
                            txt += $" {attachment.Number}";
                        }
                        txt += ", ";
                    }
                }
                txt += $"wprowadza się następujące zmiany:";

                // The paragraph always gets nr 1 and a newly generated id, because it replaces the
                // folder's amending paragraph as a single block.
                var element = new XElement(NamespaceHelper.N("paragraf"),
                    new XAttribute("nr", 1), new XAttribute("id", string.Empty.GenerateId()),
                    new XElement(NamespaceHelper.N("fragment"),
                        new XText(txt))
                    );
                #endregion

                PopulateUnits(element, unit);
                element = RenumerateUnits(element);
                return element;
            }
            return null;
        }

        /// <summary>
        /// Gives the element name for the next nesting level of the list: punkt, litera, tiret,
        /// then the multiple tirets. The last level and any other name map to themselves, so deeper
        /// nesting reuses the same name.
        /// </summary>
        private string GetNextUnit(string elementName)
        {
            switch (elementName)
            {
                case "punkt": return "litera";
                case "litera": return "tiret";
                case "tiret": return "podwojne-tiret";
                case "podwojne-tiret": return "potrojne-tiret";
                case "potrojne-tiret": return "poczworne-tiret";
                case "poczworne-tiret": return "popiatne-tiret";
                default: return elementName;
            }
        }

        /// <summary>
        /// Renumbers each list level in turn. Each pass only rewrites the nr attributes of one
        /// child name, so the passes do not disturb each other.
        /// </summary>
        private XElement RenumerateUnits(XElement xml)
        {
            xml = this.RenumerateUnits(xml, "punkt");
            xml = this.RenumerateUnits(xml, "litera");
            xml = this.RenumerateUnits(xml, "tiret");
            xml = this.RenumerateUnits(xml, "podwojne-tiret");
            xml = this.RenumerateUnits(xml, "potrojne-tiret");
            xml = this.RenumerateUnits(xml, "poczworne-tiret");
            xml = this.RenumerateUnits(xml, "popiatne-tiret");
            return xml;
        }

        /// <summary>
        /// For every element, including xml itself, that has children named childName and for which
        /// GetParent("cytowanie") finds nothing, those children are numbered 1, 2, 3 in document
        /// order. Quoted content is therefore left as it is. Siblings with other names do not
        /// advance the counter: punkt, fragment, punkt gives nr 1 and nr 2.
        /// </summary>
        private XElement RenumerateUnits(XElement xml, string childName)
        {
            if (xml.IsNotNull() && xml.HasElements)
            {
                var elements = xml.DescendantsAndSelf().Where(x =>
                x.GetParent("cytowanie").IsNull() && x.HasElements &&
                x.Elements().Where(y => y.Name.LocalName == childName).Count() > 0);

                foreach (var element in elements)
                {
                    if (element.HasElements)
                    {
                        int number = 1;

                        foreach (var e in element.Elements())
                        {
                            if (e.Name.LocalName == childName)
                            {
                                if (childName == "litera")
                                {
                                    // Letters get the letter form from ConvertDecString(true).
                                    // Every other level gets a plain integer.
                                    e.AddOrUpdateAttribute("nr", number.ConvertDecString(true));
                                }
                                else
                                {
                                    e.AddOrUpdateAttribute("nr", number);
                                }
                                number++;
                            }
                        }
                    }
                }
            }
            return xml;
        }

        /// <summary>
        /// Walks the unit tree recursively and appends one XML element per amendment. initialText
        /// carries the address built so far, for example "w art. 5", and elementName is the list
        /// level to create at this depth.
        /// </summary>
        private void PopulateUnits(XElement xml, Unit e, string initialText = null, string elementName = "punkt")
        {
            if (e.IsNotNull())
            {
                foreach (var unit in e.Units)
                {
                    var markUnit = unit as AmendmentUnit;

                    // Structural groups produce no element of their own. The walk goes into them
                    // with the same prefix and level, so their children appear as if they were
                    // direct children. This check comes before the AmendmentUnit check, so an
                    // AmendmentUnit with one of these names is also only walked through.
                    if (unit.Name.Equals("czesc") || unit.Name.Equals("ksiega") ||
                        unit.Name.Equals("tyt") || unit.Name.Equals("dzial") ||
                        unit.Name.Equals("rozdzial") || unit.Name.Equals("oddzial") ||
                        unit.Name.Equals("zalaczniki"))
                    {
                        this.PopulateUnits(xml, unit, initialText, elementName);
                    }
                    else if (markUnit.IsNotNull())
                    {
                        var sourceElementNumber = markUnit.GetNumberName(markUnit.SourceElementName.GetElementName(), markUnit.SourceElementNumber);
                        var amendmentElementNumber = markUnit.GetNumberName(markUnit.AmendmentElementName.GetElementName(), markUnit.AmendmentElementNumber);
                        var amendmentAttachmentElementNumber = markUnit.GetNumberName(markUnit.AmendmentAttachmentElementName.GetElementName(), markUnit.AmendmentAttachmentElementNumber);

                        // A null prefix is turned into an empty string here, and it stays empty
                        // for the rest of this loop's siblings.
                        if (initialText.IsNull())
                        {
                            initialText = string.Empty;
                        }
                        string txt = string.Empty;

                        // Each link type gives its own sentence: insertion after the source unit,
                        // new wording of the source unit, or repeal. The default case leaves the
                        // text empty.
                        switch (markUnit.Type)
                        {
                            case LinkTypeValues.Quoting:
                                #region Quoting
                                txt = $"{initialText} po {markUnit.SourceElementName.GetNumberFormat()?.AmendmentName} {sourceElementNumber} dodaje się {markUnit.AmendmentElementName.GetNumberFormat()?.AmendmentName} {amendmentElementNumber} w brzmieniu";
                                // When the amending text sits in an annex of the amending act, the
                                // sentence points to that annex instead of ending with a colon
                                // that introduces inline text. Punctuation then comes from
                                // GetPunctuationMark.
                                if (markUnit.AttachmentId.IsNotNullOrEmpty())
                                {
                                    var amendmentMark = this.GetMark(this.AmendmentDocument);
                                    string amendmentAttribute = amendmentMark.FullTitle.Type.GetAmendmentAttribute().This + " ";

                                    if (ConfigFileController.ConfigFile.EditorSettings.DoNotAppendThisText)
                                    {
                                        amendmentAttribute = string.Empty;
                                    }
                                    txt += $", jak w {markUnit.AmendmentAttachmentElementName.GetNumberFormat()?.AmendmentShortName} nr {amendmentAttachmentElementNumber} do {amendmentAttribute}{amendmentMark.FullTitle.Type.GetAmendmentGenitiveName()}{this.GetPunctuationMark(unit, e, elementName.GetRedactionalUnit())}";
                                }
                                else
                                {
                                    txt += ":";
                                }
                                #endregion
                                break;
                            case LinkTypeValues.RewordValue:
                                #region Reword
                                txt = $"{initialText} {markUnit.SourceElementName.GetNumberFormat()?.AmendmentName} {sourceElementNumber} otrzymuje brzmienie";
                                if (markUnit.AttachmentId.IsNotNullOrEmpty())
                                {
                                    var amendmentMark = this.GetMark(this.AmendmentDocument);
                                    string amendmentAttribute = amendmentMark.FullTitle.Type.GetAmendmentAttribute().This + " ";

                                    if (ConfigFileController.ConfigFile.EditorSettings.DoNotAppendThisText)
                                    {
                                        amendmentAttribute = string.Empty;
                                    }
                                    txt += $", jak w {markUnit.AmendmentAttachmentElementName.GetNumberFormat()?.AmendmentShortName} nr {amendmentAttachmentElementNumber} do {amendmentAttribute}{amendmentMark.FullTitle.Type.GetAmendmentGenitiveName()}{this.GetPunctuationMark(unit, e, elementName.GetRedactionalUnit())}";
                                }
                                else
                                {
                                    txt += ":";
                                }
                                #endregion
                                break;
                            case LinkTypeValues.OmittRedactionalUnitValue:
                                #region Omitt
                                txt += $"{initialText} uchyla się {markUnit.SourceElementName.GetNumberFormat()?.AmendmentName} {sourceElementNumber}{this.GetPunctuationMark(unit, e, elementName.GetRedactionalUnit())}";
                                #endregion
                                break;
                            default:
                                break;
                        }

                        // Each amendment becomes an element of the current level holding the
                        // sentence, a new link with the unit's type and target (an empty string if
                        // there is no target), and the unit's Citation content.
                        var el = new XElement(NamespaceHelper.N(elementName),
                            new XAttribute("id", string.Empty.GenerateId()),
                            new XElement(NamespaceHelper.N("fragment"), txt.Trim()),
                            new XElement(NamespaceHelper.N("link"),
                                new XAttribute("id", string.Empty.GenerateId()),
                                new XAttribute("typ", markUnit.Type.GetXmlEnum()),
                                new XAttribute("cel", (markUnit.Target ?? "")),
                                new XText("[Znacznik nowelizacyjny]")
                                ),
                            markUnit.Citation);

                        xml.Add(el);
                    }
                    else
                    {
                        // An ordinary unit adds its own designation to the address, starting with
                        // "w" when there is no prefix yet.
                        var redactionalUnit = unit.Name.GetRedactionalUnit();
                        var num = unit.GetNumberName(unit.Name, unit.Number);
                        string txt = string.IsNullOrEmpty(initialText) ? "w" : initialText;
                        txt += $" {redactionalUnit.GetNumberFormat()?.AmendmentName} {num}";

                        // With several children, the unit gets its own list element that
                        // introduces the changes, and its children go one list level deeper with a
                        // fresh prefix. With a single child, the address is passed down and folded
                        // into that child's sentence, for example "w art. 5 ust. 2 otrzymuje
                        // brzmienie:".
                        if (unit.Units.Count > 1)
                        {
                            txt += " wprowadza się następujące zmiany:";
                            XElement el = new XElement(NamespaceHelper.N(elementName),
                                new XAttribute("id", string.Empty.GenerateId()),
                                new XElement(NamespaceHelper.N("fragment"), txt));
                            this.PopulateUnits(el, unit, null, this.GetNextUnit(elementName));
                            xml.Add(el);
                        }
                        else
                        {
                            this.PopulateUnits(xml, unit, txt, elementName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts each child list with UnitComparer, depth first. Lists with one child are left
        /// untouched.
        /// </summary>
        private void SortUnits(Unit root)
        {
            if (root.IsNotNull() && root.Units.IsNotNull() && root.Units.Count > 0)
            {
                if (root.Units.Count > 1)
                {
                    root.Units.Sort(new UnitComparer());
                }

                foreach (var markUnit in root.Units)
                {
                    this.SortUnits(markUnit);
                }
            }
        }

        /// <summary>
        /// Finds the source element whose id equals the unit's SourceId. For a quoting link, the
        /// unit's data comes from the first element inside its citation, which is the new unit
        /// being inserted. For other link types it comes from the source element.
        /// </summary>
        private void BuildTree(XElement sourceDocument, Unit root, AmendmentUnit markUnit)
        {
            var sourceXmlUnit = sourceDocument.Descendants().Where(x => x.Attribute("id").IsNotNull() && x.Attribute("id").Value() == markUnit.SourceId).FirstOrDefault();

            if (sourceXmlUnit.IsNotNull())
            {
                if (markUnit.Type == LinkTypeValues.Quoting)
                {
                    if (markUnit.Citation.IsNotNull())
                    {
                        var unitInCitation = markUnit.Citation.Elements().FirstOrDefault();

                        if (unitInCitation.IsNotNull())
                        {
                            markUnit.LoadXmlData(unitInCitation);
                        }
                    }
                }
                else
                {
                    markUnit.LoadXmlData(sourceXmlUnit);
                }

                // A found element is a descendant of sourceDocument, so its ancestor list is never
                // empty. The list is reversed to run from the outermost ancestor inward, reusing
                // or creating one tree node per ancestor.
                var ancestors = sourceXmlUnit.Ancestors();
                if (ancestors.IsNotNull() && ancestors.Count() > 0)
                {
                    var list = ancestors.Reverse().ToList();
                    Unit item = null;

                    foreach (XElement element in list)
                    {
                        item = this.AddUnit(root, element, item);
                    }

                    // The amendment is attached under the source element's parent, beside the unit
                    // it changes or follows, not beneath it.
                    this.AddUnit(markUnit, item);
                    return;
                }
            }
            else
            {
                // When the source id is not found, the unit is attached directly to the root and
                // LoadXmlData is not called for it.
                this.AddUnit(markUnit, root);
            }
        }

        /// <summary>
        /// Returns the existing tree node with the element's id when there is one, so links that
        /// share ancestors share one path. Otherwise it creates the node under parent, which
        /// defaults to root.
        /// </summary>
        private Unit AddUnit(Unit root, XElement unit, Unit parent = null)
        {
            if (parent.IsNull())
            {
                parent = root;
            }

            var result = root.GetUnitById(unit.Attribute("id").Value()) as Unit;

            if (result.IsNull())
            {
                result = new Unit(unit);

                if (parent.Units.Count == 0)
                {
                    parent.Units.Add(result);
                }
                else
                {
                    Unit prevUnit = null;

                    foreach (var markUnit in parent.Units)
                    {
                        // The new node goes before the first sibling that compares greater, or at
                        // the end when none does. Children therefore stay in ascending order as
                        // they are added.
                        if (markUnit > result)
                        {
                            prevUnit = markUnit as Unit;
                            break;
                        }
                    }

                    if (prevUnit.IsNotNull())
                    {
                        var index = parent.Units.IndexOf(prevUnit);
                        parent.Units.Insert(index, result);
                    }
                    else
                    {
                        parent.Units.Add(result);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Places an amendment unit by the same ordered insertion but without an id lookup, so
        /// several links on the same source unit each get their own entry. A null item adds nothing
        /// and is returned as null.
        /// </summary>
        private AmendmentUnit AddUnit(AmendmentUnit item, Unit parent)
        {
            if (item.IsNotNull())
            {
                if (parent.Units.Count == 0)
                {
                    parent.Units.Add(item);
                }
                else
                {
                    Unit prevUnit = null;

                    foreach (var markUnit in parent.Units)
                    {
                        if (markUnit > item)
                        {
                            prevUnit = markUnit as Unit;
                            break;
                        }
                    }

                    if (prevUnit.IsNotNull())
                    {
                        var index = parent.Units.IndexOf(prevUnit);
                        parent.Units.Insert(index, item);
                    }
                    else
                    {
                        parent.Units.Add(item);
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Chooses the mark that ends an amendment sentence, based on the output list level and not
        /// on the source unit's type. A unit with children ends in ":".
        /// </summary>
        private string GetPunctuationMark(Unit unit, Unit parent, R amendmentUnit)
        {
            if (unit.Units.IsNotNull() && unit.Units.Count > 0)
            {
                return ":";
            }

            // For the last child of its parent: tiret, punkt and podpunkt end in ".", litera ends
            // in ";", and anything else ends in ",". For example, the last of three points ends in
            // ".".
            if (parent.IsNotNull() && ReferenceEquals(parent.Units.Last(), unit))
            {
                if (amendmentUnit == R.Tiret || amendmentUnit == R.Punkt || amendmentUnit == R.podpunkt)
                {
                    return ".";
                }
                else if (amendmentUnit == R.Litera)
                {
                    return ";";
                }
                return ",";
            }
            else
            {
                // For a unit that is not last: litera ends in ";", structural levels end in ",",
                // and all others end in ".".
                switch (amendmentUnit)
                {
                    case R.Litera: return ";";
                    case R.Ksiega:
                    case R.czesc:
                    case R.dzial:
                    case R.rozdzial:
                    case R.oddzial:
                        return ",";
                    default: return ".";
                }
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Empty because the controller holds no resources of its own.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
