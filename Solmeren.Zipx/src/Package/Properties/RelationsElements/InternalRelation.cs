/*
 * Describes one entry of a package's internal relations: a relation type, file name, number, title
 * and an optional Parent holding another entry's Id. Nesting is resolved only against an
 * InternalRelations collection passed in, which GetFullNumber walks to put the parents' numbers
 * first; GetDefaultFileName and GetTabName(relations) build on that full number. File-type checks
 * go by the extension of FileName, with a null name treated as empty. The many flags are plain
 * properties with no logic here.
 */
using System;
using System.Xml.Linq;
using System.ComponentModel;
using System.IO;
using Solmeren.Common.Attributes;
using Solmeren.Common.Enumerations;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    [IdPropertyVisibility(true)]
    public class InternalRelation : ZipxXmlBase
    {
        /// <summary>
        /// Extension for the generated names of Attachment and AttachmentDescriptive data files in
        /// GetDefaultFileName.
        /// </summary>
        public const string DEFAULT_EXTENSION = ".dat";

        public SuperiorityType Type { get; set; }
        public string FileName { get; set; }
        public InternalRelationType RelationType { get; set; }
        public string Number { get; set; }
        public string AmendmentNumber { get; set; }
        public string Title { get; set; }
        public string BinaryAttachmentName { get; set; }
        public string Parent { get; set; }
        public bool IsFormatted { get; set; }

        public bool GenerateSimpleXml { get; set; }

        public bool DrawBinaryHeader { get; set; }

        public bool DrawBinaryTitle { get; set; }

        /// <summary>
        /// DefaultValue does not set the property by itself; the constructor sets it to true to
        /// match.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowReplaceHeaderWhenMarkChanged { get; set; }

        public bool IsConsolidation { get; set; }
        public bool IsJustificationBinary { get; set; }

        /// <summary>
        /// A binary attachment drawn as a link to its file instead of its pages (VELVENEX.Export).
        /// </summary>
        public bool DrawBinaryAsLink { get; set; }

        /// <summary>
        /// A binary attachment that holds the regulatory impact assessment (OSR).
        /// </summary>
        public bool IsOsrBinary { get; set; }

        /// <summary>
        /// Tracking-changes state of an attachment (VELVENEX.Editor.UI's DocumentTabsHelper,
        /// VELVENEX.Editor.Core's BinaryAttachmentControl, VELVENEX.Editor.ZALNOLIO's unified text).
        /// </summary>
        public bool AddedInTrackingChangesMode { get; set; }
        public bool DeleteInTrackingChangesMode { get; set; }
        public bool AcceptedOrRejected { get; set; }
        public string UserWhoAddAnAttachment { get; set; }


        public InternalRelation()
        {
            // Number, Title, BinaryAttachmentName and AmendmentNumber start empty rather than
            // null, while FileName and Parent stay null until set.
            Number = string.Empty;
            Title = string.Empty;
            this.BinaryAttachmentName = string.Empty;
            this.AmendmentNumber = string.Empty;
            AllowReplaceHeaderWhenMarkChanged = true;
            this.IsConsolidation = false;
            this.IsJustificationBinary = false;
        }
        protected override XName N(string localName)
        {
            return Get(localName, "internal");
        }

        /// <summary>
        /// True for a spreadsheet file (*.xlsx, *.xls), by the extension of FileName.
        /// </summary>
        public bool IsWorksheet()
        {
            // A null FileName becomes empty and yields no extension; ToLower lets Report.XLSX
            // match.
            var ext = Path.GetExtension(this.FileName ?? string.Empty).ToLower();
            return ext == ".xlsx" || ext == ".xls";
        }

        /// <summary>
        /// True for a PDF, XML, GML or ZIPX (a nested package) file, by the extension of FileName.
        /// </summary>
        public bool IsPdf() { return HasExtension(".pdf"); }

        public bool IsXml() { return HasExtension(".xml"); }

        public bool IsGml() { return HasExtension(".gml"); }

        public bool IsZipx() { return (FileName ?? string.Empty).IsZipx(); }

        private bool HasExtension(string extension)
        {
            return Path.GetExtension(this.FileName ?? string.Empty).ToLower() == extension;
        }

        /// <summary>
        /// Only four relation types get a name and any other type returns an empty string. The full
        /// number is used, so Attachment 2 under a parent numbered 1 gives AttachmentData1.2.dat,
        /// whereas the defaults in InternalRelations.Add use only the entry's own number.
        /// </summary>
        public string GetDefaultFileName(InternalRelations relations)
        {
            string rv = string.Empty;
            switch (this.RelationType)
            {
                case InternalRelationType.Attachment:
                    rv = "AttachmentData" + this.GetFullNumber(relations) + DEFAULT_EXTENSION;
                    break;

                case InternalRelationType.AttachmentBinary:
                    // Keeps the extension of the current FileName: number 3 with FileName
                    // scan.docx gives Zalacznik3.docx, and a null FileName adds no extension.
                    rv = "Zalacznik" + this.GetFullNumber(relations) + Path.GetExtension(this.FileName);
                    break;
                case InternalRelationType.Justification:
                    rv = "JustificationData.dat";
                    break;
                case InternalRelationType.AttachmentDescriptive:
                    rv = "AttachmentDescData" + this.GetFullNumber(relations) + DEFAULT_EXTENSION;
                    break;
            }

            return rv;
        }

        /// <summary>
        /// Starts from the type's GetDescription text, appends Nr and the number except for
        /// Justification, and puts ' :: ' in front for an entry with a Parent, so a child
        /// Attachment numbered 2 reads as ' :: ' plus the description plus ' Nr 2'.
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;

            result = this.RelationType.GetDescription();
            
            if (!string.IsNullOrEmpty(this.Number) && this.RelationType != InternalRelationType.Justification)
            {
                result = result + " Nr " + this.Number;
            }
            if (this.Parent.IsNotNullOrEmpty())
            {
                result = " :: " + result;
            }

            return result;
        }

        /// <summary>
        /// Recurses up the Parent chain joining numbers with dots: root 1, child 2, grandchild 3
        /// gives 1.2.3. A Parent with no matching Id in relations ends the chain at the own number,
        /// and the Parent links must not loop, or the recursion never ends.
        /// </summary>
        public string GetFullNumber(InternalRelations relations)
        {
            if (!string.IsNullOrEmpty(this.Parent))
            {
                foreach (InternalRelation relation in relations)
                {
                    if (relation.Id == this.Parent)
                    {
                        return relation.GetFullNumber(relations) + "." + this.Number;
                    }
                }
            }
            return this.Number;
        }

        /// <summary>
        /// A justification binary always gets the fixed name Uzasadnienie; any other entry gets the
        /// type's description and its own number, trimmed.
        /// </summary>
        public string GetTabName()
        {
            if (this.IsJustificationBinary)
                return "Uzasadnienie";

            string result = this.RelationType.GetDescription();

            if (this.Number.IsNotNullOrEmpty())
                result = result + " " + this.Number;

            return result.Trim();
        }

        /// <summary>
        /// GetTabName with the full number (parents' numbers first, as GetFullNumber builds it);
        /// without relations only the own number is shown.
        /// </summary>
        public string GetTabName(InternalRelations relations)
        {
            // A justification binary skips the number lookup as well and keeps its fixed tab name.
            if (relations == null || this.IsJustificationBinary)
                return GetTabName();

            string result = this.RelationType.GetDescription();
            string number = this.GetFullNumber(relations);

            if (number.IsNotNullOrEmpty())
                result = result + " " + number;

            return result.Trim();
        }
    }
}
