/*
 * Applies a repeal amendment to one unit of a unified legal-act XML document by editing that unit
 * in place. Execute acts only on Repeal items and routes them by the unit's kind. A higher-order
 * unit keeps its "tytul" and gets one "akapit" summarising its paragraphs. A ZIPX or binary
 * attachment gets a "do-aktu" header marked with the repeal category, and its file and internal
 * relation are removed from the unified package. Any other unit has its content replaced by the
 * category text, and every branch adds a footnote through the shared UnifiedFootnotesController.
 */
namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
    using Solmeren.Common;
    using Solmeren.Common.Attributes;
    using Solmeren.Common.Enumerations.LegalAct;
    using Solmeren.Common.Extensions;
    using Solmeren.Common.LegalActXml;
    using Solmeren.Common.LegalActXml.Enumerations;
    using Solmeren.Common.Responses;
    using Solmeren.CommonClasses.Extensions;
    using Solmeren.Zipx;
    using Solmeren.Zipx.Package;
    using Solmeren.Zipx.Package.Properties;
    using Solmeren.Zipx.Package.Properties.AmendmentElements;
    using Solmeren.Zipx.Package.Properties.RelationsElements;
    using Solmeren.Zipx.Package.RootElements.Common;
    using CommonShared.Extensions;
    using Legislator.Configuration.Controllers;
    using Legislator.DependencyInjection;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    public class RepealController : System.IDisposable
    {
        #region Public Properties

        /// <summary>
        /// Resolved once in the constructor from the dependency-injection container, and read only
        /// by CreateAttachmentHeader for its letter-case formatting option.
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; }

        /// <summary>
        /// One footnote controller per instance, shared by every repeal branch.
        /// </summary>
        public UnifiedFootnotesController FootnotesController { get; }

        #endregion Public Properties

        #region Public Constructors

        public RepealController()
        {
            ConfigFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            FootnotesController = new UnifiedFootnotesController();
        }

        /// <summary>
        /// Every path returns the same unifiedXml it received, and items of any other amendment
        /// type leave everything untouched. The repeal itself works by mutating itemXml, which sits
        /// inside that tree, and through side effects on unifiedFile and unifiedZipxConf.
        /// </summary>
        public XElement Execute(AmendmentsItem amendmentItem, XElement itemXml, XElement unifiedXml, IZipxFileController unifiedFile, IZipxConfiguration unifiedZipxConf, IZipxConfiguration amendmentZipxConf)
        {
            if (amendmentItem.AmendmentType == AmendmentsItemType.Repeal)
            {
                // The checks run in this order, so a unit that matches several predicates takes
                // the first matching branch.
                if (itemXml.IsHigherOrderUnit())
                {
                    //Jeżeli uchylana jednostka redakacyjna jest wyższego poziomu np. dział, tytuł, księga ... 
                    unifiedXml = RepealHigherOrderUnit(amendmentItem, itemXml, unifiedXml, amendmentZipxConf);
                }
                else if (itemXml.IsAttachment())
                {
                    //Załączniki zapisane w formacie ZIPX 
                    unifiedXml = RepealAttachment(amendmentItem, itemXml, unifiedXml, unifiedFile, unifiedZipxConf, amendmentZipxConf);
                }
                else if (itemXml.IsBinaryAttachment())
                {
                    //Załączniki zapisane w formacie binarnym 
                    unifiedXml = RepealBinaryAttachment(amendmentItem, itemXml, unifiedXml, unifiedFile, unifiedZipxConf, amendmentZipxConf);
                }
                else
                {
                    // All child nodes are dropped, both text and elements, but the element and its
                    // attributes stay. The unit therefore keeps its number and its place in the
                    // tree, with only the category text as content.
                    itemXml.RemoveNodes();
                    itemXml.Add(new XText($"{AmendmentsItemType.Repeal.GetCategory()}"));
                    // The same element is passed as both the footnote anchor and the unit, with
                    // the trailing flag set to true as in the binary-attachment branch.
                    FootnotesController.AddFootnote(amendmentZipxConf, itemXml, itemXml, amendmentItem.Parent, amendmentItem.AmendmentType, true);
                }
            }

            return unifiedXml;
        }

        #endregion Public Methods

        #region Private Methods

        private XElement RepealAttachment(AmendmentsItem amendmentItem,
                XElement itemXml,
                XElement unifiedXml,
                IZipxFileController unifiedFile,
                IZipxConfiguration unifiedZipxConf,
                IZipxConfiguration amendmentZipxConf)
        {
            // The relation is matched by the attachment's "id" attribute. If that attribute is
            // missing, the comparison is against null, so only a relation whose Id is null could
            // match.
            InternalRelation internalRelation = unifiedZipxConf.InternalRelations.Where(x => x.Id == itemXml.Attribute("id")?.Value).FirstOrDefault();
            // The throw happens before any change to the XML, the package or the relations, so a
            // missing relation leaves everything as it was.
            if (internalRelation.IsNull())
                throw new Exception("Nie znaleziono metadanych załącznika!");

            // Jeśli załącznik ma strukturę wyspy typu materiał źródłowy
            if (IsIsland(itemXml, IslandTypeValues.MaterialZrodlowy))
            {
                //Opis zmian
                XElement fromActHeader = itemXml.Descendants().Where(x => x.Name.LocalName == "do-aktu").FirstOrDefault();

                // The first "do-aktu" anywhere below the attachment is reused, including one
                // nested inside a "wyspa". A new header is built only when none exists.
                if (fromActHeader.IsNull())
                    fromActHeader = CreateAttachmentHeader(itemXml, unifiedZipxConf, internalRelation);

                // A line-break "nl" element and then the category text are appended after whatever
                // text the header already holds.
                fromActHeader.Add(new XElement(NamespaceHelper.N("nl")), new XText($"{AmendmentsItemType.Repeal.GetCategory()}"));

                XElement island = itemXml.Descendants().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();

                // A header found inside the island is moved to be the first child of the
                // attachment, outside the island. A header built by CreateAttachmentHeader already
                // has itemXml as its parent, so it is not moved.
                if (fromActHeader.Parent.Name.LocalName == "wyspa")
                {
                    fromActHeader.Remove();
                    itemXml.AddFirst(fromActHeader);
                }

                // The footnote is anchored at the header, not at the attachment element.
                FootnotesController.AddFootnote(amendmentZipxConf, fromActHeader, itemXml, amendmentItem.Parent, amendmentItem.AmendmentType);

                // The package path is derived from the relation's FileName through
                // ZipxFiles.GetContentFilePath.
                unifiedFile.FileDelete(ZipxFiles.GetContentFilePath(internalRelation.FileName), true);
            }
            else if (IsIsland(itemXml, IslandTypeValues.TablicaKolorow))
            {
                //Opis zmian
                XElement fromActHeader = itemXml.Descendants().Where(x => x.Name.LocalName == "do-aktu").FirstOrDefault();

                if (fromActHeader.IsNull())
                    fromActHeader = CreateAttachmentHeader(itemXml, unifiedZipxConf, internalRelation);

                fromActHeader.Add(new XElement(NamespaceHelper.N("nl")), new XText($"{AmendmentsItemType.Repeal.GetCategory()}"));

                XElement island = itemXml.Descendants().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();

                if (fromActHeader.Parent.Name.LocalName == "wyspa")
                {
                    fromActHeader.Remove();
                    itemXml.AddFirst(fromActHeader);
                }

                FootnotesController.AddFootnote(amendmentZipxConf, fromActHeader, itemXml, amendmentItem.Parent, amendmentItem.AmendmentType);

                unifiedFile.FileDelete(internalRelation.FileName, true);
            }
            else
            {
                //Opis zmian
                XElement fromActHeader = itemXml.Descendants().Where(x => x.Name.LocalName == "do-aktu").FirstOrDefault();

                if (fromActHeader.IsNull())
                    fromActHeader = CreateAttachmentHeader(itemXml, unifiedZipxConf, internalRelation);

                fromActHeader.Add(new XElement(NamespaceHelper.N("nl")), new XText($"{AmendmentsItemType.Repeal.GetCategory()}"));

                if (fromActHeader.Parent.Name.LocalName == "wyspa")
                {
                    fromActHeader.Remove();
                    itemXml.AddFirst(fromActHeader);
                }

                FootnotesController.AddFootnote(amendmentZipxConf, fromActHeader, itemXml, amendmentItem.Parent, amendmentItem.AmendmentType);

                //Usunięcie załącznika z pakietu 
                unifiedFile.FileDelete(ZipxFiles.GetContentFilePath(internalRelation.FileName), true);
            }

            //Usunięcie załącznika z aktu 
            itemXml.RemoveWithout("do-aktu", "tresc-przypisow");
            // The relation is removed only after the header is built, because
            // CreateAttachmentHeader reads unifiedZipxConf.InternalRelations for parent
            // attachments.
            unifiedZipxConf.InternalRelations.Remove(internalRelation);

            return unifiedXml;
        }

        /// <summary>
        /// The element is renamed to "zalacznik" in the NamespaceHelper namespace and given the
        /// "naglowek" attribute from HeaderAttribute.GetValue(true). Unlike RepealAttachment, this
        /// method does not strip the element's other children.
        /// </summary>
        private XElement RepealBinaryAttachment(AmendmentsItem amendmentItem, XElement itemXml, XElement unifiedXml, IZipxFileController unifiedFile, IZipxConfiguration unifiedZipxConf, IZipxConfiguration amendmentZipxConf)
        {
            InternalRelation internalRelation = unifiedZipxConf.InternalRelations.Where(x => x.Id == itemXml.Attribute("id")?.Value).FirstOrDefault();
            if (internalRelation.IsNull())
                throw new Exception("Nie znaleziono metadanych załącznika!");

            //Opis zmian
            itemXml.Name = NamespaceHelper.N("zalacznik");
            itemXml.AddOrUpdateAttribute("naglowek", HeaderAttribute.GetValue(true));
            // Only direct children are searched for an existing header, unlike the Descendants
            // search in RepealAttachment.
            XElement fromActHeader = itemXml.Elements().Where(x => x.Name.LocalName == "do-aktu").FirstOrDefault();

            if (fromActHeader.IsNull())
                fromActHeader = CreateAttachmentHeader(itemXml, unifiedZipxConf, internalRelation);

            fromActHeader.Add(new XElement(NamespaceHelper.N("nl")), new XText($"{AmendmentsItemType.Repeal.GetCategory()}"));
            FootnotesController.AddFootnote(amendmentZipxConf, fromActHeader, itemXml, amendmentItem.Parent, amendmentItem.AmendmentType, true);

            //Usunięcie załącznika z pakietu 
            unifiedFile.FileDelete(itemXml.Attribute("nazwa")?.Value, true);

            // The package file is named by the element's "nazwa" attribute rather than by the
            // relation's FileName. The relation is removed after the file is deleted.
            unifiedZipxConf.InternalRelations.Remove(internalRelation);

            return unifiedXml;
        }

        /// <summary>
        /// Only "tytul" survives. The direct "paragraf" children are collapsed into one text line
        /// naming their numbers, and the title gets the repeal marker and the footnote.
        /// </summary>
        private XElement RepealHigherOrderUnit(AmendmentsItem amendmentItem, XElement itemXml, XElement unifiedXml, IZipxConfiguration amendmentZipxConf)
        {
            //Usunięcie tytułu jednostki 
            var titleXml = itemXml.Elements().Where(x => x.Name.LocalName == "tytul").FirstOrDefault();
            // With no title, the unit gets no repeal marker and no footnote.
            if (titleXml.IsNotNull())
            {
                titleXml.Add(new XElement(NamespaceHelper.N("nl")), new XText($"{AmendmentsItemType.Repeal.GetCategory()}"));
                FootnotesController.AddFootnote(amendmentZipxConf, titleXml, itemXml, amendmentItem.Parent, amendmentItem.AmendmentType);
            }

            //Przygotowanie nowego wiersza w tabeli 
            string description = string.Empty;
            // Paragraphs come in document order, so First and Last give the range as written. For
            // example, three paragraphs with nr 3, 4 and 5 produce Prefix + "3–" + Prefix + "5" +
            // Postfix + " (uchylone)".
            var paragraphXml = itemXml.Elements().Where(x => x.Name.LocalName == "paragraf").ToList();
            if (paragraphXml.Count > 0)
            {
                NumberFormatAttribute nfa = RedactionalUnit.Paragraph.GetNumberFormat();
                if (paragraphXml.Count > 1)
                {
                    description = $"{nfa.Prefix}{paragraphXml.First().Attribute("nr")?.Value}–{nfa.Prefix}{paragraphXml.Last().Attribute("nr")?.Value}{nfa.Postfix} (uchylone)";
                }
                else
                {
                    description = $"{nfa.Prefix}{paragraphXml.First().Attribute("nr")?.Value}{nfa.Postfix} {AmendmentsItemType.Repeal.GetCategory()}{nfa.Postfix}";
                }
            }

            //Usunięcie elementów jednostki 
            itemXml.RemoveWithout("tytul");//保留tytuł

            // With no paragraphs the description stays empty, no "akapit" is added, and the unit
            // is left holding its title only.
            if (description.IsNotNullOrEmpty())
            {
                itemXml.Add(new XElement(NamespaceHelper.N("akapit"), new XText(description)));
            }

            return unifiedXml;
        }

        /// <summary>
        /// Builds the header text: "Załącznik", an optional " Nr" with the attachment number, then
        /// " do " and its owner. The owner is either the act, with type name, number, legislative
        /// body and date, or a parent attachment. The header is inserted as the attachment's first
        /// child and returned.
        /// </summary>
        private XElement CreateAttachmentHeader(XElement itemXml, IZipxConfiguration unifiedZipxConf, InternalRelation internalRelation)
        {
            //Budowa wartości atrybutu 
            string attachmentNumber = "Załącznik";

            if (itemXml.Attribute("nr")?.Value.IsNotNullOrEmpty() == true)
            {
                attachmentNumber += $" Nr {itemXml.Attribute("nr")?.Value}";
            }

            string legislativeBodyBody = string.Empty;
            string day = string.Empty;
            // A null or empty Parent means the attachment belongs directly to the act rather than
            // to another attachment.
            if (internalRelation.Parent.IsNullOrEmpty())
            {
                // The configuration flag UpperFirstLetterLegalActType decides whether the genitive
                // act-type name starts with a capital letter.
                attachmentNumber += $" do {(ConfigFileController.ConfigFile.Formatting.Zalacznik.UpperFirstLetterLegalActType ? unifiedZipxConf.Mark.FullTitle.Type.GetAmendmentGenitiveName().UppercaseFirst() : unifiedZipxConf.Mark.FullTitle.Type.GetAmendmentGenitiveName())}";

                if (unifiedZipxConf.Mark.FullTitle.Numbers.Default.Number.IsNotNullOrEmpty())
                {
                    attachmentNumber += $" Nr {unifiedZipxConf.Mark.FullTitle.Numbers.Default.Number}";
                }

                // The genitive of the first legislative body becomes the header's second line.
                legislativeBodyBody = unifiedZipxConf.Mark.FullTitle.LegislativeBodies.First.Genetive;

                if (!unifiedZipxConf.Mark.FullTitle.Date.IsEmpty())
                    day += unifiedZipxConf.Mark.FullTitle.Date.GetDateName("z dnia");
            }
            else
            {
                // If the parent relation is not found or has no Number, the text ends with "do
                // załącznika " and no number.
                InternalRelation parentInternalRelation = unifiedZipxConf.InternalRelations.Where(x => x.Id == internalRelation.Parent).FirstOrDefault();
                attachmentNumber += $" do {(ConfigFileController.ConfigFile.Formatting.Zalacznik.UpperFirstLetterLegalActType ? "Załącznika " : "załącznika ")}";

                if (parentInternalRelation.IsNotNull() && parentInternalRelation.Number.IsNotNullOrEmpty())
                    attachmentNumber += $"Nr {parentInternalRelation.Number}";
            }

            //Przygotowanie elementu nagłówka załącznika
            XElement fromActHeader = new XElement(NamespaceHelper.N("do-aktu"), new XText(attachmentNumber));

            // Each optional line is preceded by its own "nl" element, and an empty line is skipped
            // entirely.
            if (legislativeBodyBody.IsNotNullOrEmpty())
                fromActHeader.Add(new XElement(NamespaceHelper.N("nl")), new XText(legislativeBodyBody));
            if (day.IsNotNullOrEmpty())
                fromActHeader.Add(new XElement(NamespaceHelper.N("nl")), new XText(day));

            itemXml.AddFirst(fromActHeader);
            return fromActHeader;
        }

        /// <summary>
        /// Looks only at the first child that is not "przypis", "do-aktu" or "tytul", and the loop
        /// stops at that child either way. It returns true only when that child is a "wyspa" whose
        /// "typ" maps to the requested type. A non-"zalacznik" element, or one holding only skipped
        /// children, gives false.
        /// </summary>
        private bool IsIsland(XElement e, IslandTypeValues type)
        {
            if (e.Name.LocalName == "zalacznik")
            {
                foreach (XElement element in e.Elements())
                {
                    if (element.Name.LocalName != "przypis" &&
                        element.Name.LocalName != "do-aktu" &&
                        element.Name.LocalName != "tytul")
                    {
                        if (element.Name.LocalName == "wyspa" && element.Attribute("typ").Value.GetEnumByXmlEnum<IslandTypeValues>() == type)
                        {
                            return true;
                        }

                        break;
                    }
                }
            }

            return false;
        }

        #endregion Private Methods

        #region Implementation of System.IDisposable

        /// <summary>
        /// Holds nothing of its own to release, so the body is empty and the two controllers are
        /// not disposed here.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion Implementation of System.IDisposable
    }
}
