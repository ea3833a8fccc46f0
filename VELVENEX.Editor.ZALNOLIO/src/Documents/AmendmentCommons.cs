/*
 * Static helpers for building amendment documents for legal acts. One group reads keyword and
 * collection lists out of the mark XML of source acts. Another turns table-of-contents tree
 * elements or XML elements into Polish locator phrases for amendment wording; the tree-based
 * variants recurse up through parent units and put the parent's phrase in front of the child's.
 * The rest find or create an act's footnote-content element and build an attachment's header XML
 * from package configuration. The class has no fields besides constants, so each method works only
 * on its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Data;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using VELVENEX.Editor.ZALNOLIO.Common;
using DALDADOR.Common.LegalActs;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Solmeren.Common.Extensions;
using Solmeren.Common.Attributes;
using Solmeren.Zipx.Package.Properties.MarkElements;
using CommonShared.Extensions;

namespace VELVENEX.Editor.ZALNOLIO.Documents
{
    internal static class AmendmentCommons
    {
        #region Constants

        public const string LEGAL_BASIS = "Na podstawie";
        public const string END_LEGAL_BASIS = " się, co następuje:";
        public const string END_LEGAL_BASIS2 = " , co następuje:";
        public const string SIGNATURE = "Signature";
        public const string UNIFIED_LABEL = "(tekst ujednolicony)";
        public const string END_OF_AMENDMENTS = "[Zakończenie nowelizacji aktu]";
        public const string AMENDMENT_TAG = "[Znacznik nowelizacyjny]";
        public const string FN_INTRO = "wprowadzenie";
        public const string FN_AMENDMENT = "wprowadzony-zmiana";
        public const string FN_AMENDMENT_ID = "zmiana-id";
        public const string FN_AMENDMENT_TYPE = "zmiana-typ";

        #endregion

        #region Get
        /// <summary>
        /// Extensions (with the dot) of the package's JSON configuration files (settings, configuration,
        /// mark, integration): package listings made to copy content between packages leave them out.
        /// </summary>
        public static IEnumerable<string> GetConfigurationJsonFileExtensionsBlackList()
        {
            return new[] { ".json" };
        }

        /// <summary>
        /// Zwraca listę słów kluczowych.
        /// </summary>
        /// <param name="documents"></param>
        /// <returns></returns>
        public static MarkKeywords GetDocumentsKeywords(IEnumerable<SourceLegalActInfo> documents)
        {
            var list = new MarkKeywords();
            // Documents whose SollalorMark or its Xml is null are skipped; a null documents
            // sequence throws in the foreach.
            foreach (var document in documents)
            {
                if (document.SollalorMark.IsNotNull())
                {
                    var sollalor = document.SollalorMark.Xml;
                    if (sollalor.IsNotNull())
                    {
                        // Only the element returned by GetAnyElement is read; each of its direct
                        // children becomes one top-level keyword, and AddDocumentKeywords builds
                        // the deeper levels.
                        var parent = sollalor.GetAnyElement("keywords");
                        if (parent.IsNotNull())
                            foreach (var keyword in parent.Elements())
                            {

                                var k = AddDocumentKeywords(keyword);
                                // Keywords from every document go into one list in document order;
                                // whether a repeated guid is kept twice is up to MarkKeywords.Add.
                                list.Add(k.Guid, k.Text, k.Keywords);

                            }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Recursively converts one keyword element and all its nested children into a MarkKeyword
        /// tree, one level per XML nesting level.
        /// </summary>
        public static MarkKeyword AddDocumentKeywords(XElement keyword)
        {
            // Every keyword element needs a guid attribute: without it Attribute returns null and
            // reading Value throws NullReferenceException.
            var obj = new MarkKeyword
            {
                Guid = keyword.Attribute("guid").Value.ToGuid(),
                Text = keyword.InnerText()
            };

            // Keywords is assigned only for elements with children, so a leaf keeps whatever
            // MarkKeyword holds by default. Example: an element with guid A that contains one
            // element with guid B yields A with a single child B.
            if (keyword.HasElements)
            {
                obj.Keywords = new MarkKeywords();
                foreach (var key in keyword.Elements())
                {
                    obj.Keywords.Add(AddDocumentKeywords(key));
                }

            }

            return obj;

        }

        /// <summary>
        /// Merges the collection entries from every document's mark XML into one list with no
        /// repeated id.
        /// </summary>
        public static MarkCollections GetDocumentsCollections(IEnumerable<SourceLegalActInfo> documents)
        {
            var list = new MarkCollections();
            foreach (var document in documents)
            {
                if (document.SollalorMark.IsNotNull())
                {
                    var sollalor = document.SollalorMark.Xml;
                    if (sollalor.IsNotNull())
                    {
                        var parent = sollalor.GetAnyElement("collections");
                        if (parent.IsNotNull())
                            foreach (var collection in parent.Elements())
                            {
                                // The first entry seen for an id wins: if document A lists id 7
                                // named X and document B lists id 7 named Y, only X is kept. Name
                                // is XElement.Value, the joined text of all descendants. A missing
                                // id attribute throws NullReferenceException.
                                var coll = list.Where(x => x.Id == collection.Attribute("id").Value);
                                if (coll.Count() == 0)
                                    list.Add(new MarkCollection { Id = collection.Attribute("id").Value, Name = collection.Value });
                            }
                    }
                }
            }
            return list;
        }
        #endregion

        /// <summary>
        /// Builds a Polish fragment that locates e among its ancestors and states the action done
        /// to it, where action is uchyl, dodaj or zmien.
        /// </summary>
        public static string GetAncestorPathText(XElement e, string action)
        {
            string text = string.Empty;
            // Entries are processed in reversed order; each listed unit reached before e adds its
            // name and number, and e adds its own clause when it is reached.
            var result = e.AncestorsAndSelfInfo().Reverse();
            foreach (var r in result)
            {
                // e is matched by reference. uchyl adds "uchyla się" before and a full stop after;
                // dodaj adds "dodaje się" and "w brzmieniu:"; zmien adds only "otrzymuje
                // brzmienie:"; any other action leaves just the unit name and number.
                if (r.Element == e)
                {
                    if (action == "uchyl")
                    {
                        text += "uchyla się ";
                    }
                    else if (action == "dodaj")
                    {
                        text += "dodaje się ";
                    }
                    text += r.LocalName.GetRedactionalUnit().GetNumberFormat().AmendmentName + " " + (r.Number ?? "") + " ";
                    if (action == "uchyl")
                    {
                        text += ".";
                    }
                    else if (action == "dodaj")
                    {
                        text += "w brzmieniu: ";
                    }
                    else if (action == "zmien")
                    {
                        text += "otrzymuje brzmienie: ";
                    }
                }
                else if (r.LocalName == "artykul" || r.LocalName == "paragraf" || r.LocalName == "ustep"
                    || r.LocalName == "punkt" || r.LocalName == "litera" || r.LocalName == "tiret" || r.LocalName == "podwojne-tiret"
                    || r.LocalName == "potrojne-tiret" || r.LocalName == "poczworne-tiret" || r.LocalName == "popiatne-tiret")
                {
                    // Only the first listed unit gets the leading "W", because text is empty only
                    // then; units outside the list, such as rozdzial, add nothing. Example with
                    // zmien, artykul 5 > ustep 2 > punkt 3 as e: "W {artykul name} 5 {ustep name}
                    // 2 {punkt name} 3 otrzymuje brzmienie: ". A null Number leaves the separating
                    // spaces in place.
                    if (text == string.Empty)
                        text += "W ";

                    text += r.LocalName.GetRedactionalUnit().GetNumberFormat().AmendmentName + " " + (r.Number ?? "") + " ";
                }
            }

            return text;
        }

        /// <summary>
        /// Builds the locator phrase for a tree element, following parents no higher than
        /// rootElement. childElement is set on recursive calls and marks the phrase as a prefix for
        /// a deeper unit.
        /// </summary>
        public static AmendmentUnitText GetAmendmentUnitPathText(AmendmentWorkingFolderItem folderItem, TableOfContentTreeElement treeElement, TableOfContentTreeElement rootElement,
            AmendmentsItemType itemType, TableOfContentTreeElement childElement = null)
        {
            var addedSubunitText = false;
            var text = string.Empty;
            var subunitText = string.Empty;
            // A unit without a number format yields null; when a child calls for its parent, that
            // null ends the climb.
            NumberFormatAttribute numberFormat = treeElement.Unit.GetNumberFormat();
            if (numberFormat.IsNotNull())
            {

                if (numberFormat.HasAmendmentName)
                {
                    text = numberFormat.AmendmentName;
                }
                else
                {
                    text = System.EnumExtensions.GetDescription(treeElement.Unit);
                }

                if (!string.IsNullOrEmpty(treeElement.UnitNumber))
                {
                    // The non-breaking space keeps the unit name and its number together when the
                    // text wraps.
                    text += string.Format("{0}{1}", '\u00A0', treeElement.UnitNumber);
                }

                //Załączniki
                if (treeElement.Unit == RedactionalUnit.Zalacznik ||
                    treeElement.Unit == RedactionalUnit.ZalacznikBinarny ||
                    treeElement.Unit == RedactionalUnit.ZalacznikWyspa ||
                    treeElement.Unit == RedactionalUnit.appendix2)
                {
                    // When called as the parent of a deeper unit, an attachment becomes "w
                    // załączniku", with "nr" and the number added only when there is a number.
                    if (childElement.IsNotNull())
                    {
                        text = "w załączniku ";
                        if (treeElement.UnitNumber.IsNotNullOrEmpty())
                            text = text + "nr " + treeElement.UnitNumber;
                    }
                }



                // Only these five structural units climb further. Any other unit, attachments
                // included, ends the chain, so the phrase covers an unbroken run of these units
                // plus the first other unit above them.
                if (treeElement.Unit == RedactionalUnit.Ksiega ||
                    treeElement.Unit == RedactionalUnit.Czesc ||
                    treeElement.Unit == RedactionalUnit.Tytul ||
                    treeElement.Unit == RedactionalUnit.Dzial ||
                    treeElement.Unit == RedactionalUnit.Rozdzial

                )
                {
                    // Stopping at rootElement keeps the act's top element out of the phrase. A
                    // parent phrase that is null or empty leaves the unit's own label, with
                    // addedSubunitText false.
                    if (treeElement.GetParent.IsNotNull() && treeElement.GetParent != rootElement)
                    {
                        AmendmentUnitText parentPath = GetAmendmentUnitPathText(folderItem, treeElement.GetParent, rootElement, itemType, treeElement);
                        if (parentPath.IsNotNull() && !string.IsNullOrEmpty(parentPath.Text))
                        {
                            // SubunitText keeps the bare label, before any "po", "uchyla się" or
                            // "w" prefix is added.
                            subunitText = text.Clone().ToString();
                            if (!parentPath.Text.StartsWith("w "))
                            {
                                parentPath.Text = "w " + parentPath.Text;
                            }

                            // Only the outermost call, which has no childElement, gets "po" for
                            // Adding or "uchyla się" for Repeal; a Change call adds nothing, and
                            // nested calls get "w". Example: Adding for rozdzial 3 inside
                            // zalacznik 2 gives "w załączniku nr 2 po {rozdzial name}", a
                            // non-breaking space, then 3.
                            if (itemType == AmendmentsItemType.Adding && childElement.IsNull())
                            {
                                text = "po " + text;
                            }
                            else if (itemType == AmendmentsItemType.Repeal && childElement.IsNull())
                            {
                                text = "uchyla się " + text;
                            }
                            else if (childElement.IsNotNull() && !text.StartsWith("w "))
                            {
                                text = "w " + text;
                            }
                            // Parent and own phrase are joined with one space. parentPath is a new
                            // object built by the recursive call, so rewriting its Text changes
                            // nothing else.
                            text = parentPath.Text + " " + text;
                            addedSubunitText = true;
                        }
                    }
                }

                return new AmendmentUnitText(addedSubunitText, text, subunitText)
                {
                    Unit = treeElement.Unit,
                    UnitNumber = treeElement.UnitNumber
                };
            }
            return null;
        }

        /// <summary>
        /// Change phrase for a lone element, with no folder item, no child and no root limit.
        /// </summary>
        public static AmendmentUnitText GetAmendmentUnitPathText(TableOfContentTreeElement treeElement)
        {
            return GetAmendmentUnitPathText(null, treeElement, AmendmentsItemType.Change, null);
        }

        /// <summary>
        /// Same steps as the overload with rootElement, but with no root to stop at: parents are
        /// followed until one has no number format or is not a structural unit.
        /// </summary>
        public static AmendmentUnitText GetAmendmentUnitPathText(AmendmentWorkingFolderItem folderItem, TableOfContentTreeElement treeElement,
            AmendmentsItemType itemType, TableOfContentTreeElement childElement = null)
        {
            var addedSubunitText = false;
            var text = string.Empty;
            var subunitText = string.Empty;
            NumberFormatAttribute numberFormat = treeElement.Unit.GetNumberFormat();
            if (numberFormat.IsNotNull())
            {

                if (numberFormat.HasAmendmentName)
                {
                    text = numberFormat.AmendmentName;
                }
                else
                {
                    text = System.EnumExtensions.GetDescription(treeElement.Unit);
                }

                if (treeElement.UnitNumber.IsNotNullOrEmpty())
                {
                    text += string.Format("{0}{1}", '\u00A0', treeElement.UnitNumber);
                }

                //Załączniki
                if (treeElement.Unit == RedactionalUnit.Zalacznik ||
                    treeElement.Unit == RedactionalUnit.ZalacznikBinarny ||
                    treeElement.Unit == RedactionalUnit.ZalacznikWyspa ||
                    treeElement.Unit == RedactionalUnit.appendix2)
                {
                    if (childElement.IsNotNull())
                    {
                        text = "w załączniku ";
                        if (treeElement.UnitNumber.IsNotNullOrEmpty())
                            text = text + "nr " + treeElement.UnitNumber;
                    }
                }



                if (treeElement.Unit == RedactionalUnit.Ksiega ||
                    treeElement.Unit == RedactionalUnit.Czesc ||
                    treeElement.Unit == RedactionalUnit.Tytul ||
                    treeElement.Unit == RedactionalUnit.Dzial ||
                    treeElement.Unit == RedactionalUnit.Rozdzial

                )
                {
                    // Because no parent is excluded, the tree's top element joins the phrase
                    // whenever its unit has a number format.
                    if (treeElement.GetParent.IsNotNull())
                    {
                        AmendmentUnitText parentPath = GetAmendmentUnitPathText(folderItem, treeElement.GetParent, itemType, treeElement);
                        if (parentPath.IsNotNull() && !string.IsNullOrEmpty(parentPath.Text))
                        {
                            subunitText = text.Clone().ToString();
                            if (!parentPath.Text.StartsWith("w "))
                            {
                                parentPath.Text = "w " + parentPath.Text;
                            }

                            if (itemType == AmendmentsItemType.Adding && childElement.IsNull())
                            {
                                text = "po " + text;
                            }
                            else if (itemType == AmendmentsItemType.Repeal && childElement.IsNull())
                            {
                                text = "uchyla się " + text;
                            }
                            else if (childElement.IsNotNull() && !text.StartsWith("w "))
                            {
                                text = "w " + text;
                            }
                            text = parentPath.Text + " " + text;
                            addedSubunitText = true;
                        }
                    }
                }

                return new AmendmentUnitText(addedSubunitText, text, subunitText)
                {
                    Unit = treeElement.Unit,
                    UnitNumber = treeElement.UnitNumber
                };
            }
            return null;
        }


        /// <summary>
        /// Returns e and those siblings that share its Unit, in the parent's child order. A root
        /// element yields only itself; a null element, or a parent without a child list, yields an
        /// empty list.
        /// </summary>
        private static IEnumerable<TableOfContentTreeElement> GetSameElements(TableOfContentTreeElement e)
        {
            var list = new List<TableOfContentTreeElement>();

            if (e.IsNotNull())
            {
                if (e.GetParent.IsNull())
                {
                    list.Add(e);
                }
                else
                {
                    if (e.GetParent.GetChildren.IsNotNull())
                    {
                        foreach (var x in e.GetParent.GetChildren)
                        {
                            if (x.Unit == e.Unit)
                            {
                                list.Add(x);
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Finds the nearest ancestor of type Zalacznik by searching upward; returns null when
        /// there is none. e itself is not checked.
        /// </summary>
        public static TableOfContentTreeElement GetAmendmentUnitParentAttachment(TableOfContentTreeElement e)
        {
            var parent = e.GetParent;
            if (parent.IsNotNull())
            {
                // Only RedactionalUnit.Zalacznik matches; ancestors of the binary, island and
                // appendix2 attachment kinds are passed over.
                if (parent.Unit == RedactionalUnit.Zalacznik)
                {
                    return parent;
                }
                return GetAmendmentUnitParentAttachment(parent);
            }
            return null;
        }

        public static XElement GetFootnotesContentElement(XElement xml)
        {
            //sprawdz czy na poziomie załączników istnieje element tresc-przypisow
            //tak: zwróc element tresc-przypisow
            //nie: utworz element tresc-przypisow i zwróc

            var xelements = xml.Elements().Where(xe => xe.Name.LocalName == "tresc-przypisow");
            // Matching is by local name among direct children only, so an element in another
            // namespace still counts; the first match is used. Repeated calls return the same
            // element.
            if (xelements.Count() > 0)
            {
                return xelements.First();
            }

            // The new element takes xml's namespace and a generated id.
            var xel = new XElement(XName.Get("tresc-przypisow", xml.Name.NamespaceName),
                new XAttribute("id", string.Empty.GenerateId()));

            var xelements2 = xml.Elements().Where(xe => xe.Name.LocalName == "zalaczniki");
            // The new element goes before the first zalaczniki child, so footnote contents come
            // ahead of the attachments; if there is no zalaczniki, it is appended last.
            if (xelements2.Count() > 0)
            {
                var z = xelements2.First();
                z.AddBeforeSelf(xel);
            }
            else
            {
                xml.Add(xel);
            }
            return xel;
        }

        /// <summary>
        /// Resolves an amendment's parent XML element to its table-of-contents entry by id and
        /// returns that entry's Change phrase. Returns null when there is no parent, the id is
        /// empty or no entry is found.
        /// </summary>
        public static AmendmentUnitText GetAmendmentParentInfo(XmlAmendmentInfo a, TableOfContentControl toc)
        {
            if (a.Parent.IsNotNull())
            {
                // A parent without an id attribute throws NullReferenceException here, since
                // Attribute returns null.
                var parentId = a.Parent.Attribute("id").Value;
                if (!string.IsNullOrEmpty(parentId))
                {
                    var e = toc.GetTableOfContentTreeElement(parentId);
                    if (e.IsNotNull())
                    {
                        return GetAmendmentUnitPathText(e);
                    }
                }
            }
            return null;
        }



        /// <summary>
        /// Builds an attachment's do-aktu header as three lines separated by nl elements: the
        /// attachment number and act type (plus the act's default number), the first legislative
        /// body in genitive form, then the act date.
        /// </summary>
        public static XElement GetAttachmentHeaderXml(XElement attachment, IZipxConfiguration conf)
        {
            try
            {

                var ns = attachment.Name.NamespaceName;

                // A missing nr attribute, or a null part of the configuration, throws; the catch
                // logs it and the method returns null, so callers must handle null. Example: nr 2
                // with default number 15 gives "Zalacznik Nr 2 do {type} Nr 15".
                var number = "Zalacznik Nr " + attachment.Attribute("nr").Value + " do " +
                                             (conf.DocumentOptions.Zalacznik.UpperFirstLetterLegalActType
                                                 ? conf.Mark.FullTitle.Type.GetCategory()
                                                 : conf.Mark.FullTitle.Type.GetGenitiveName());

                var date = string.Empty;
                // DateTime.MinValue means no date, which leaves the third line empty while its nl
                // break stays.
                if (conf.Mark.FullTitle.Date != DateTime.MinValue)
                    date = conf.Mark.FullTitle.Date.GetDateName("z dnia");



                if (conf.Mark.FullTitle.Numbers.Default.IsNotNull() && conf.Mark.FullTitle.Numbers.Default.Number.IsNotNullOrEmpty())
                {
                    number = number + " Nr " + conf.Mark.FullTitle.Numbers.Default.Number;
                }

                var result = new XElement(XName.Get("do-aktu", ns), new XAttribute("id", string.Empty.GenerateId()),
                    new XText(number),
                    new XElement(XName.Get("nl", ns)), new XText(conf.Mark.FullTitle.LegislativeBodies.First.Genetive),
                    new XElement(XName.Get("nl", ns)), new XText(date));

                return result;
            }
            catch (Exception ex)
            {
                DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>().LogException(ex);
            }
            return null;
        }

    }
}
