/*
 * Adapts an InternalRelation read from a zipx configuration to the IXmlInfo shape, copying its id,
 * number, type, title and binary drawing flags. Objects built this way start with no parent and no
 * XML, so their full number is just their own number until a caller sets Parent.
 */
using System.Collections.Generic;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Common;

using System.Drawing.Printing;
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties;

using CommonShared.Enumerations;

using Solmeren.Common;
using System;

namespace VELVENEX.Export.Controllers
{
    public class InternalRelationXmlInfo : IXmlInfo
    {
        public string FileName { get; set; }

        public string Id { get; set; }

        public string Number { get; set; }

        public InternalRelationType RelationType { get; set; }

        public string Title { get; set; }

        public bool DrawBinaryHeader { get; set; }

        public bool DrawBinaryTitle { get; set; }

        public bool DrawBinaryAsLink { get; set; }

        public XElement Xml { get; set; }

        public IXmlInfo Parent { get; set; }

        public bool IsNumberExtractedFromAttachmentName { get; set; }

        public PaperKind? Kind { get; set; }

        public PageOrientationOptions? Orientation { get; set; }

        public bool IsJustification { get; set; }

        public bool IsOsr { get; set; }

        /// <summary>
        /// Private, so every instance is built from an InternalRelation through the public
        /// constructor.
        /// </summary>
        private InternalRelationXmlInfo()
        {

        }

        public InternalRelationXmlInfo(InternalRelation internalRelation)
            : this()
        {
            this.Id = internalRelation.Id;
            this.IsNumberExtractedFromAttachmentName = false;
            this.Number = internalRelation.Number;
            this.Parent = null;
            this.RelationType = internalRelation.RelationType;
            this.Title = internalRelation.Title;
            this.Xml = null;

            this.DrawBinaryAsLink = internalRelation.DrawBinaryAsLink;
            this.DrawBinaryHeader = internalRelation.DrawBinaryHeader;
            this.DrawBinaryTitle = internalRelation.DrawBinaryTitle;
            // An entry counts as OSR when its relation type is OsrDocument or the relation itself
            // is flagged as an OSR binary; either one is enough.
            this.IsOsr = (internalRelation.RelationType == InternalRelationType.OsrDocument) || (internalRelation.IsOsrBinary);
        }

        /// <summary>
        /// Builds the dotted number by walking up the Parent chain. With numbers "1", "2" and "3"
        /// from the root down to this entry, the result is "1.2.3".
        /// </summary>
        public string GetFullNumber()
        {
            if (Parent.IsNotNull())
            {
                return Parent.GetFullNumber() + "." + Number;
            }

            return Number;
        }

        public IEnumerable<IXmlInfo> GetAllParts(string xmlText, InternalRelations relations, bool generateJustificationWithMainDocument)
        {
            // Delegates to a fresh XmlInfo, so the result depends only on the arguments and not on
            // this instance's fields.
            return new XmlInfo().GetAllParts(xmlText, relations, generateJustificationWithMainDocument);
        }

        public string GetFullNumberFileName()
        {
            return null;
        }
    }
}
