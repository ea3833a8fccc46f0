/*
 * Merges a base legal-act XML tree with a list of amending acts into one document. Each amending
 * act's XML holds dodaj, zastap and uchyl instructions, and their sciezka paths are resolved by
 * XPath against the base tree and applied there. TransformToUnifiedXml first stamps id-aktu on
 * elements, then builds an akt-zmieniajacy list in the header and applies the acts in list order.
 * Last, it numbers every przypis-nowelizacyjny note and collects their texts at the end of the
 * root. The view type decides whether repealed or replaced content is overwritten and removed, or
 * kept beside the new text with status attributes. Each change sets the act's Regulation and
 * RegulationId before AddAmendment copies them into the note.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using System.Xml.XPath;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.RootElements;
using Solmeren.Common;
using AmendmentsItemType = Solmeren.Zipx.Package.Properties.AmendmentElements.AmendmentsItemType;

namespace Solmeren.ProjectsCommon.Sute
{
    /// <summary>
    /// All members are static and carry their state only through the XElement trees and
    /// SuteLegalAct objects passed in.
    /// </summary>
    class SuteEngine
    {
        public static void TransformToUnifiedXml(XElement root, List<SuteLegalAct> list)
        {
            TransformToUnifiedXml(root, list, SuteViewType.Unified);
        }

        public static void TransformToUnifiedXml(XElement root, List<SuteLegalAct> list, SuteViewType viewType)
        {
            // The footer pass numbers the notes that UnifiedLegalAct inserted, so it must run
            // after all acts are applied.
            UnifiedLegalAct(root, list, viewType);
            CreateAmendingLegalActsFooter(root);
        }

        static void CreateAmendingLegalActsFooter(XElement root)
        {
            // Matching by local name counts notes in any namespace; the query is lazy, but adding
            // attributes in the loop does not change which elements it yields.
            var footers = root.Descendants().Where(node => node.Name.LocalName == "przypis-nowelizacyjny");
            int nr = 1;

            var tekstykry = new XElement("tresc-przypisow-nowelizacyjnych");

            foreach (var footer in footers)
            {
                // Numbers follow document order, e.g. the third note found gets nr=3, and the same
                // number links the note to its tresc-przypisu entry.
                footer.Add(new XAttribute("nr", nr));

                var tekstkry = new XElement("tresc-przypisu");
                AddAttribute(tekstkry, "nr", nr);
                // Each note must carry cel, status, przypis, przypis-id and nazwa, as AddAmendment
                // writes them; historyczny is not copied.
                AddAttribute(tekstkry, "cel", footer.Attribute("cel").Value);
                AddAttribute(tekstkry, "status", footer.Attribute("status").Value);
                AddAttribute(tekstkry, "przypis", footer.Attribute("przypis").Value);
                AddAttribute(tekstkry, "przypis-id", footer.Attribute("przypis-id").Value);
                tekstkry.Value = footer.Attribute("nazwa").Value;
                tekstykry.Add(tekstkry);

                nr++;
            }

            // Signature elements in the XML-DSig namespace are removed before the collected list
            // is appended as the root's last child.
            root.VELVENEX_RemoveAnyElement("http://www.w3.org/2000/09/xmldsig#", "Signature");
            root.Add(tekstykry);
        }

        static void UnifiedLegalAct(XElement root, List<SuteLegalAct> list, SuteViewType viewType)
        {
            // Ids are stamped before any change, so elements moved in from an amending act keep
            // the id of the document they came from.
            SetupLegalActsId(root, list);

            var acts = new XElement("lista-aktow-zmieniajacych");
            // The list goes right after the first descendant of metryczka, or else of metryka;
            // with neither, it stays detached and is filled but never output.
            AddLegalActToHeader(root, acts);

            if (list != null && list.Count > 0)
            {
                // Comparative applies every act but the last as Unified and the last as Historic,
                // so only the newest amendment shows old and new text side by side.
                if (viewType == SuteViewType.Comparative)
                    CreateView(root, list, SuteViewType.Unified, SuteViewType.Historic, acts);
                else
                    CreateView(root, list, viewType, viewType, acts);
            }
        }

        static void AddLegalActToHeader(XElement root, XElement acts)
        {
            if (root.VELVENEX_HasElement("metryczka"))
                root.Elements("metryczka").Descendants().FirstOrDefault().AddAfterSelf(acts);
            else if (root.VELVENEX_HasElement("metryka"))
                root.Elements("metryka").Descendants().FirstOrDefault().AddAfterSelf(acts);
        }

        static void CreateView(XElement root, List<SuteLegalAct> list, SuteViewType pastViewType, SuteViewType viewType, XElement acts)
        {
            // Acts are applied in list order, each against the tree as the earlier acts left it;
            // the last act is handled after the loop because it may use a different view type.
            for (int i = 0; i < list.Count - 1; i++)
            {
                var legalAct = new XElement("akt-zmieniajacy");
                legalAct.Add(new XAttribute("cel", "ID_AKTU_" + list[i].Oid));

                // With a Mark, the label is built from its parts: type description, " Nr " plus
                // the number, the genitive body name, the date with " z dnia" and the title,
                // leaving out empty parts.
                if (list[i].Mark != null)
                    legalAct.Value = string.Concat(list[i].Mark.Type.GetDescription(),
                        (!string.IsNullOrEmpty(list[i].Mark.Number)) ? " Nr " + list[i].Mark.Number : string.Empty,
                        (!string.IsNullOrEmpty(list[i].Mark.LegislativeBodyGenetive)) ? " " + list[i].Mark.LegislativeBodyGenetive : string.Empty,
                        (list[i].Mark.Date != DateTime.MinValue) ? list[i].Mark.Date.GetDateName(" z dnia") : string.Empty,
                        (!string.IsNullOrEmpty(list[i].Mark.Title)) ? " " + list[i].Mark.Title : string.Empty);
                else
                    legalAct.Value = list[i].Name;

                acts.Add(legalAct);
                // Each kind of change finds its targets by XPath in the current tree, so additions
                // run first, then replacements, then repeals, and an earlier change can alter what
                // a later path matches.
                ModifyNode(root, list[i], "dodaj", pastViewType);
                ModifyNode(root, list[i], "zastap", pastViewType);
                ModifyNode(root, list[i], "uchyl", pastViewType);
            }

            int last = list.Count - 1;

            var legalActliste = new XElement("akt-zmieniajacy");
            legalActliste.Add(new XAttribute("cel", "ID_AKTU_" + list[last].Oid));
            // The last act's label is always its Name, even when a Mark is present.
            legalActliste.Value = list[last].Name;
            acts.Add(legalActliste);
            ModifyNode(root, list[last], "dodaj", viewType);
            ModifyNode(root, list[last], "zastap", viewType);
            ModifyNode(root, list[last], "uchyl", viewType);
        }

        static void SetupLegalActsId(XElement root, List<SuteLegalAct> list)
        {
            // The base tree and each amending act are stamped with the id of their own root
            // element.
            SetId(root);

            if (list == null)
                return;

            foreach (var act in list)
            {
                if (act.Xml != null)
                    SetId(act.Xml);
            }
        }

        static void SetId(XElement xml)
        {
            string id = GetXmlId(xml);
            SetId(xml, id);
        }

        static void SetId(XElement xml, string id)
        {
            foreach (var item in xml.Elements())
            {
                // Inline formatting elements get no id-aktu but are still walked, so elements
                // nested inside them are stamped.
                if (item.Name.LocalName != "wytluszczenie" &&
                    item.Name.LocalName != "kursywa" &&
                    item.Name.LocalName != "podkreslenie" &&
                    item.Name.LocalName != "indeks-dolny" &&
                    item.Name.LocalName != "indeks-gorny" &&
                    item.Name.LocalName != "link" &&
                    item.Name.LocalName != "nl" &&
                    item.Name.LocalName != "podzial-strony")
                {
                    XAttribute att = item.Attribute("id-aktu");
                    // An existing id-aktu is kept, so stamping a tree twice changes nothing.
                    if (att == null)
                    {
                        att = new XAttribute("id-aktu", id);
                        item.Add(att);
                    }
                }

                SetId(item, id);
            }
        }

        static void ModifyNode(XElement org, SuteLegalAct act, string type, SuteViewType viewType)
        {
            // An act without XML contributes only its entry in the header list.
            if (act.Xml == null)
                return;

            // Matches the exact name with no namespace, including the act's root element itself.
            var notes = FindNodes(act.Xml, type);
            XElement mod;

            foreach (var node in notes)
            {
                mod = FindNode(org, node);

                // Instructions whose path matches nothing in the base tree are skipped without
                // notice.
                if (mod != null)
                {
                    // Regulation is set here for every handler, while each handler sets
                    // RegulationId itself before it adds its note.
                    act.Regulation = GetPath(node);

                    switch (type)
                    {
                        case "uchyl":
                            DeleteXElement(mod, node, act, viewType);
                            break;
                        case "dodaj":
                            AddXElement(mod, node, act, viewType);
                            break;
                        case "zastap":
                            ReplaceXElement(mod, node, act, viewType);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a space-separated list of the short names of the element's ancestors, outermost
        /// first, leaving out the topmost one; an element with zero or one ancestor gives an empty
        /// string.
        /// </summary>
        public static string GetPath(XElement el)
        {
            var tmp = el.Ancestors().ToList();

            if (tmp.Count() > 1)
            {
                tmp.RemoveAt(tmp.Count - 1);

                // Aggregate runs from nearest to farthest and prepends each name, e.g. ancestors
                // [ust, art, root] lose root and give short(art) then short(ust); Trim drops the
                // trailing space left by the empty seed.
                return tmp.Aggregate("", (seed, i) => string.Format("{0} {1}", XElementName.ToShortString(i), seed)).Trim();
            }

            return string.Empty;
        }

        static void DeleteXElement(XElement elem, XElement newElement, SuteLegalAct act, SuteViewType viewType)
        {
            // przypis-id comes from the parent of the uchyl instruction.
            act.RegulationId = newElement.Parent.Attribute("oid", "id").Value;

            // Unified view overwrites the element: setting Value drops all its children, and the
            // note is then added as the first child.
            if (viewType == SuteViewType.Unified)
            {
                elem.Value = AmendmentsItemType.Repeal.GetCategory() + ";";
                AddAmendment(elem, act, "uchyl");
                return;
            }

            // Other views keep the original, marked with status uchyl and historyczny False, and
            // insert a hidden repealed copy right after it with the same nr and a fresh GUID id.
            EditElement(elem, act, "uchyl");

            var elementDelete = new XElement(elem.Name);
            AddAttribute(elementDelete, "nr", elem.Attribute("nr").Value);
            AddAttribute(elementDelete, "id", Guid.NewGuid());
            AddAttribute(elementDelete, "uchylony", AnnulledAttribute.GetValue(BooleanValues.True));
            AddAttribute(elementDelete, "widoczny", VisibilityAttribute.GetValue(BooleanValues.False));
            elementDelete.Value = AmendmentsItemType.Repeal.GetCategory() + ";";
            AddAmendment(elementDelete, act, "uchyl", viewType);
            elem.AddAfterSelf(elementDelete);
        }

        static void AddXElement(XElement baseElement, XElement newElement, SuteLegalAct act, SuteViewType viewType)
        {
            var descendants = new List<XElement>();

            // Descendants are collected in reverse document order because each is inserted
            // directly after the same anchor; e.g. [u1, u2] becomes [u2, u1], which yields anchor,
            // u1, u2.
            foreach (var item in newElement.Element("element").Descendants())
            {
                descendants.Insert(0, item);
            }

            // po-elemencie inserts after the target, do-elementu appends inside it; with neither,
            // nothing is added.
            if (newElement.Element("po-elemencie") != null)
            {
                AddAfterXElement(baseElement, act, viewType, descendants);
            }
            else if (newElement.Element("do-elementu") != null)
            {
                AddToXElement(baseElement, act, viewType, descendants);
            }
        }

        static void AddToXElement(XElement baseElement, SuteLegalAct act, SuteViewType viewType, List<XElement> list)
        {
            // New items go after the target's last child, and only if they share its name; if the
            // last node is text or there is none, nothing is added.
            var baseLastElement = baseElement.LastNode as XElement;

            foreach (var item in list)
            {
                // Descendants with other names, such as children nested inside a matched item, are
                // not inserted on their own.
                if (baseLastElement != null && item.Name == baseLastElement.Name)
                {
                    act.RegulationId = item.Attribute("oid", "id").Value;

                    if (viewType == SuteViewType.Unified)
                        AddAmendment(item, act, "dodaj");
                    else
                        AddAmendment(item, act, "dodaj", viewType);

                    baseLastElement.AddAfterSelf(item);
                }
            }
        }

        static void AddAfterXElement(XElement baseElement, SuteLegalAct act, SuteViewType viewType, List<XElement> list)
        {
            foreach (var item in list)
            {
                // Only descendants with the same name as the target become its following siblings.
                if (item.Name == baseElement.Name)
                {
                    act.RegulationId = item.Attribute("oid", "id").Value;

                    if (viewType == SuteViewType.Unified)
                        AddAmendment(item, act, "dodaj");
                    else
                        AddAmendment(item, act, "dodaj", viewType);

                    baseElement.AddAfterSelf(item);
                }
            }
        }

        static void ReplaceXElement(XElement oldElement, XElement newElement, SuteLegalAct act, SuteViewType viewType)
        {
            var baseLastElement = oldElement;

            // The anchor is the last following sibling with the same name and nr, such as a copy
            // left by an earlier repeal or replacement, so the newest version lands after all
            // older ones; each such sibling needs an nr attribute.
            var tmpElement = oldElement.ElementsAfterSelf(oldElement.Name).Where(n => n.Attribute("nr").Value == oldElement.Attribute("nr").Value).LastOrDefault();
            if (tmpElement != null)
                baseLastElement = tmpElement;

            XElement item;

            // A zalacznik replacement sits under an extra zalaczniki wrapper inside elementem.
            if (oldElement.Name != "zalacznik")
                item = newElement.Element("elementem").Element(oldElement.Name);
            else
                item = newElement.Element("elementem").Element("zalaczniki").Element(oldElement.Name);

            if (item != null)
            {
                XAttribute att = item.Attribute("oid", "id");
                // The new element takes the oid/id value of its elementem wrapper.
                att.Value = newElement.Element("elementem").Attribute("oid", "id").Value;

                act.RegulationId = newElement.Parent.Attribute("oid", "id").Value;

                AddAmendment(item, act, "zastap", viewType);
                baseLastElement.AddAfterSelf(item);
            }

            // Unified removes only the original element, even when the anchor was a later sibling,
            // while other views mark the anchor as replaced; this step runs even when no
            // replacement element was found.
            if (viewType == SuteViewType.Unified)
            {
                oldElement.Remove();
            }
            else
            {
                EditElement(baseLastElement, act, "zastap");
            }
        }

        static XElement FindNode(XElement org, XElement node)
        {
            string path = string.Empty;

            if (node.Name.LocalName == "dodaj")
            {
                if (node.Element("po-elemencie") != null)
                    path = node.Element("po-elemencie").Attribute("sciezka").Value;
                else if (node.Element("do-elementu") != null)
                    path = node.Element("do-elementu").Attribute("sciezka").Value;
            }
            else if (node.Name.LocalName == "zastap" || node.Name.LocalName == "uchyl")
            {
                path = node.Element("element").Attribute("sciezka").Value;
            }

            if (string.IsNullOrEmpty(path))
                return null;

            // The path must contain a '/', and text before the first one is dropped, e.g. "x/a/b"
            // becomes "/a/b".
            path = path.Substring(path.IndexOf('/'));
            // XPathSelectElement returns the first matching element, or null when none matches.
            return org.XPathSelectElement(path);
        }

        static IEnumerable<XElement> FindNodes(XElement element, string type)
        {
            return element.DescendantsAndSelf().Where(c => c.Name == type);
        }

        static void AddAmendment(XElement element, SuteLegalAct act, string status)
        {
            AddAmendment(element, act, status, SuteViewType.Unified);
        }

        static void AddAmendment(XElement element, SuteLegalAct act, string status, SuteViewType viewType)
        {
            // The note becomes the element's first child, so the act's Regulation and RegulationId
            // must be set before this call.
            var legalAct = new XElement("przypis-nowelizacyjny",
                        new XAttribute("cel", "ID_AKTU_" + act.Oid));

            if (act.Mark != null)
                legalAct.Add(new XAttribute("nazwa", (string.Concat(act.Mark.Type.GetDescription(),
                        (!string.IsNullOrEmpty(act.Mark.Number)) ? " Nr " + act.Mark.Number : string.Empty,
                        (!string.IsNullOrEmpty(act.Mark.LegislativeBodyGenetive)) ? " " + act.Mark.LegislativeBodyGenetive : string.Empty,
                        (act.Mark.Date != DateTime.MinValue) ? act.Mark.Date.GetDateName(" z dnia") : string.Empty,
                        (!string.IsNullOrEmpty(act.Mark.Title)) ? " " + act.Mark.Title : string.Empty))));
            else
                legalAct.Add(new XAttribute("nazwa", act.Name));

            legalAct.Add(new XAttribute("status", status));
            legalAct.Add(new XAttribute("data", act.Date));
            legalAct.Add(new XAttribute("przypis", act.Regulation));
            legalAct.Add(new XAttribute("przypis-id", act.RegulationId));
            // "historyczny" is True only for the unified view and False otherwise, matching the value
            // EditElement sets on elements it keeps.
            legalAct.Add(new XAttribute("historyczny", (viewType == SuteViewType.Unified) ?
                HistoricAttribute.GetValue(BooleanValues.True) : HistoricAttribute.GetValue(BooleanValues.False)));
            element.AddFirst(legalAct);
        }

        static void EditElement(XElement element, SuteLegalAct act, string status)
        {
            // Existing values are overwritten, so a later edit replaces the status, data and
            // przypis of an earlier one.
            AddAttribute(element, "status", status);
            AddAttribute(element, "data", act.Date);
            AddAttribute(element, "przypis", act.Regulation);
            AddAttribute(element, "historyczny",
                HistoricAttribute.GetValue(BooleanValues.False));
        }

        static void AddAttribute(XElement element, string name, object value)
        {
            // Adds the attribute if absent; otherwise overwrites its text with value.ToString().
            if (element.Attribute(name) == null)
                element.Add(new XAttribute(name, value));
            else
                element.Attribute(name).Value = value.ToString();
        }

        static string GetXmlId(XElement xml)
        {
            if (xml != null)
            {
                // Only an unqualified id attribute counts; without one, or for a null element, the
                // result is an empty string.
                var idx = xml.Attributes().Where(x => x.Name == "id").FirstOrDefault();

                if (idx != null)
                {
                    return idx.Value.ToString();
                }
            }
            return string.Empty;
        }
    }
}
