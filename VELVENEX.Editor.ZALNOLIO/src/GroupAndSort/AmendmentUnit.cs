/*
 * Builds a grouping unit from one link element of an amendment document and resolves what that
 * link points at. The constructor splits the link's cel target into folder, source and attachment
 * ids. It looks the source element up by id in the source document, and for an attachment id it
 * finds the matching internal relation and element in the amendment document. It also removes the
 * parent of a brakDokumentuDocelowego link found under the link's parent, which changes the
 * document passed in, and takes a sibling cytowanie as the citation. The derived properties read
 * names and numbers from whichever elements were resolved.
 */
namespace VELVENEX.Editor.ZALNOLIO.GroupAndSort
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    using Solmeren.Common.LegalActXml.Enumerations;
    using Solmeren.Zipx.Package.Properties;
    using Solmeren.Zipx.Package.Properties.RelationsElements;
    using CommonShared.Extensions;

    internal class AmendmentUnit : Unit
    {
        public XElement ParentElement { get; }

        public XElement LinkElement { get; }

        /// <summary>
        /// The citation's first child element is preferred; the attachment element resolved in the
        /// constructor is used only when there is no citation, so this is null when neither exists.
        /// </summary>
        public XElement AmendmentElement => this.Citation.IsNotNull()
                                                ? this.Citation.Elements().FirstOrDefault()
                                                : this.AmendmentAttachmentElement;

        /// <summary>
        /// Inny is returned when no amendment element exists, and Inny is also the default passed
        /// to GetEnumByElementName for the element's local name.
        /// </summary>
        public RedactionalUnit AmendmentElementName => this.AmendmentElement.IsNotNull()
                                                           ? this.AmendmentElement.Name.LocalName
                                                                 .GetEnumByElementName(RedactionalUnit.Inny)
                                                           : RedactionalUnit.Inny;

        /// <summary>
        /// Passing true lets a non-empty AmendmentNumber on the attachment's internal relation win
        /// over any nr read from the element, even when the element comes from a citation.
        /// </summary>
        public string AmendmentElementNumber => this.GetNumber(this.AmendmentElement, true);

        public XElement SourceElement { get; }

        public RedactionalUnit SourceElementName => this.SourceElement.IsNotNull()
                                                        ? this.SourceElement.Name.LocalName
                                                              .GetEnumByElementName(RedactionalUnit.Inny)
                                                        : RedactionalUnit.Inny;

        public string SourceElementNumber => this.GetNumber(this.SourceElement);

        public XElement AmendmentAttachmentElement { get; }

        public RedactionalUnit AmendmentAttachmentElementName => this.AmendmentAttachmentElement.IsNotNull()
                                                                     ? this.AmendmentAttachmentElement.Name.LocalName
                                                                           .GetEnumByElementName(
                                                                               RedactionalUnit.Inny)
                                                                     : RedactionalUnit.Inny;

        public string AmendmentAttachmentElementNumber => this.GetNumber(this.AmendmentAttachmentElement);

        /// <summary>
        /// Found by matching Id against AttachmentId; it stays null when the target has no third
        /// segment, when the cel check fails, or when no relation matches.
        /// </summary>
        public InternalRelation AmendmentAttachmentInternalRelation { get; }

        public string FolderId { get; set; }

        public string SourceId { get; set; }

        public string AttachmentId { get; set; }

        public string Target { get; set; }

        public LinkTypeValues Type { get; set; }

        /// <summary>
        /// Set from the first cytowanie child of the link's parent; once set, AmendmentElement
        /// reads from it instead of the attachment element.
        /// </summary>
        public XElement Citation { get; set; }

        public AmendmentUnit()
        {
        }

        public AmendmentUnit(
            XElement e,
            XElement sourceDocument,
            XElement amendmentDocument,
            IZipxConfiguration zipxConf)
            : base(e)
        {
            this.LinkElement = e;
            this.Target = this.LinkElement.Attribute("cel").Value();
            if (this.Target.IsNotNullOrEmpty())
            {
                var split = this.Target.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

                if (split.Length > 1)
                {
                    this.FolderId = split[0];
                    this.SourceId = split[1];
                }

                if (split.Length > 2)
                {
                    this.AttachmentId = split[2];
                }
            }

            // Lookups run only for link elements whose cel ContainsInTable matches against the
            // three prefixes; otherwise SourceElement, the relation and the attachment element
            // stay null.
            if (e.Name.LocalName == "link" && e.Attribute("cel").Value().ContainsInTable(false, "ac://", "ar://", "aa://"))
            {
                // Takes the first descendant in document order whose id equals SourceId, or null
                // when none matches.
                this.SourceElement = sourceDocument.Descendants().Where(x => x.Attribute("id").Value() == this.SourceId)
                                                   .FirstOrDefault();

                if (this.AttachmentId.IsNotNullOrEmpty())
                {
                    this.AmendmentAttachmentInternalRelation = zipxConf.InternalRelations
                                                                       .Where(x => x.Id == this.AttachmentId)
                                                                       .FirstOrDefault();

                    // The attachment element is searched in the amendment document, not the source
                    // document, with the same first-match-by-id rule.
                    this.AmendmentAttachmentElement = amendmentDocument.Descendants().Where(x => x.Attribute("id")
                                                                                                  .Value() == this
                                                                                                  .AttachmentId)
                                                                       .FirstOrDefault();
                }
            }

            this.ParentElement = this.LinkElement.Parent;

            if (this.ParentElement.IsNotNull())
            {
                // Every descendant of the link's parent is searched, so a marker link nested at
                // any depth is found, but only the first one is handled.
                var element = this.ParentElement.Descendants().Where(
                                          x => x.Name.LocalName == "link" && x.Attribute("typ").Value()
                                               == LinkTypeValues.brakDokumentuDocelowego.GetDescription())
                                     .FirstOrDefault();

                if (element.IsNotNull())
                {
                    // Removes the marker link's parent from the tree passed in, so callers holding
                    // that document see the change.
                    element.Parent.Remove();
                }
            }

            this.Type = this.LinkElement.Attribute("typ").Value().GetEnumByXmlEnum<LinkTypeValues>();

            // Only direct children of the link's parent are searched, so a cytowanie nested deeper
            // is not taken as the citation.
            var cytowanie = this.LinkElement.Parent.Elements().Where(x => x.Name.LocalName == "cytowanie")
                                .FirstOrDefault();

            if (cytowanie.IsNotNull())
            {
                this.Citation = cytowanie;
            }
        }

        /// <summary>
        /// Collects the parent's child nodes in order, text nodes included, up to and including the
        /// first link whose cel matches the prefixes, so content after that link is left out; with
        /// no parent the array is empty.
        /// </summary>
        public XNode[] GetParentElementNodes()
        {
            var nodes = new List<XNode>();

            if (this.ParentElement.IsNotNull())
            {
                foreach (var node in this.ParentElement.Nodes())
                {
                    nodes.Add(node);
                    var element = node as XElement;

                    if (element.IsNotNull() && element.Name.LocalName == "link" && element.Attribute("cel").Value()
                                                      .ContainsInTable(false, "ac://", "ar://", "aa://"))
                    {
                        break;
                    }
                }
            }

            return nodes.ToArray();
        }

        /// <summary>
        /// Number lookup order: the relation's AmendmentNumber when asked for and present, then the
        /// element's nr, then the nr of its first direct wyspa child; a null element gives an empty
        /// string.
        /// </summary>
        private string GetNumber(XElement e, bool findAmendmentNumber = false)
        {
            if (findAmendmentNumber && this.AmendmentAttachmentInternalRelation.IsNotNull()
                                    && this.AmendmentAttachmentInternalRelation.AmendmentNumber.IsNotNullOrEmpty())
            {
                return this.AmendmentAttachmentInternalRelation.AmendmentNumber;
            }

            if (e.IsNotNull())
            {
                var attribute = e.Attribute("nr").Value();

                if (attribute.IsNullOrEmpty())
                {
                    var wyspa = e.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();
                    if (wyspa.IsNotNull())
                    {
                        attribute = wyspa.Attribute("nr").Value();
                    }
                }

                return attribute;
            }

            return string.Empty;
        }

    }
}
