/*
 * Keeps the package's InternalRelation entries and creates them through a chain of Add overloads,
 * each shorter one passing fixed defaults to the next until the fullest one fills in a missing
 * file name and appends the entry. Queries find entries by relation type, file name or Id in the
 * base class's list. No check rejects a repeated Id or file name, so the Id indexer returns the
 * first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using Solmeren.Common.Enumerations;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class InternalRelations : ZipxXmlBaseCollection<InternalRelation>
    {
        [PropertyVisibility(false)]
        protected override bool IsMainElement
        {
            get
            {
                return true;
            }
        }

        public InternalRelations()
        {
        }

        public InternalRelation Add(SuperiorityType type, InternalRelationType relationType, string id, string filename, string number, string title, string parent, string binaryAttachmentName)
        {
            // Passes null as amendmentNumber, so entries made here get a null AmendmentNumber
            // rather than the empty string the InternalRelation constructor sets.
            return this.Add(type, relationType, id, filename, number, title, parent, binaryAttachmentName, false, false, null, false);
        }
        public InternalRelation Add(SuperiorityType type, InternalRelationType relationType, string id, string filename, string number, string title, string parent, string binaryAttachmentName, bool generateSimpleXml, bool drawBinaryHeader, string amendmentNumber, bool allowReplaceHeaderWhenMarkChanged)
        {
            // This overload and the next both pass isConsolidation as false; only the two fullest
            // overloads take it from the caller.
            return this.Add(type, relationType, id, filename, number, title, parent, binaryAttachmentName, generateSimpleXml, drawBinaryHeader, amendmentNumber, allowReplaceHeaderWhenMarkChanged, false, false);
        }
        public InternalRelation Add(SuperiorityType type, InternalRelationType relationType, string id, string filename, string number, string title, string parent, string binaryAttachmentName, bool generateSimpleXml, bool drawBinaryHeader, string amendmentNumber, bool allowReplaceHeaderWhenMarkChanged, bool isBinaryJustification)
        {
            return this.Add(type, relationType, id, filename, number, title, parent, binaryAttachmentName,
                generateSimpleXml, drawBinaryHeader, amendmentNumber, allowReplaceHeaderWhenMarkChanged, false, isBinaryJustification);
        }
        public InternalRelation Add(SuperiorityType type, InternalRelationType relationType, string id, string filename, string number, string title, string parent, string binaryAttachmentName, bool generateSimpleXml, bool drawBinaryHeader, string amendmentNumber, bool allowReplaceHeaderWhenMarkChanged,bool isConsolidation, bool isBinaryJustification)
        {
            return this.Add(type, relationType, id, filename, number, title, parent, binaryAttachmentName, generateSimpleXml, drawBinaryHeader, amendmentNumber, allowReplaceHeaderWhenMarkChanged, isConsolidation, isBinaryJustification, null);
        }
        public InternalRelation Add(SuperiorityType type, InternalRelationType relationType, string id, string filename, string number, string title, string parent, string binaryAttachmentName, bool generateSimpleXml, bool drawBinaryHeader, string amendmentNumber, bool allowReplaceHeaderWhenMarkChanged, bool isConsolidation, bool isBinaryJustification, string binaryExtension)
        {
            // Defaults apply only to a null or empty filename and use the plain number, not the
            // parent-prefixed full number; relation types not listed keep the name as passed.
            if (String.IsNullOrEmpty(filename))
            {
                if (relationType == InternalRelationType.Attachment)
                {
                    filename = "AttachmentData" + number + ".dat";
                }
                else if (relationType == InternalRelationType.AttachmentDescriptive)
                {
                    filename = "AttachmentDescData" + number + ".dat";
                }
                else if (relationType == InternalRelationType.Justification)
                {
                    filename = "JustificationData.dat";
                }
                else if (relationType == InternalRelationType.AttachmentBinary)
                {
                    // Number and binaryExtension are ignored here, so every binary justification
                    // gets the same name.
                    if (isBinaryJustification)
                    {
                        filename = "Justification.pdf";
                    }
                    else
                    {
                        // A null binaryExtension means PDF, and a missing leading dot is added:
                        // number 4 with docx gives Zalacznik4.docx.
                        if (binaryExtension.IsNull())
                        {
                            binaryExtension = ".pdf";
                        }

                        if (!binaryExtension.StartsWith("."))
                        {
                            binaryExtension = "." + binaryExtension;
                        }

                        filename = "Zalacznik" + number + binaryExtension;
                    }
                }
            }
            // isBinaryJustification affects the default file name and sets IsJustificationBinary on
            // the new entry.
            InternalRelation rv = new InternalRelation { Id = id, FileName = filename, Type = type, RelationType = relationType, Title = title, Number = number, Parent = parent, BinaryAttachmentName = binaryAttachmentName, GenerateSimpleXml = generateSimpleXml, DrawBinaryHeader = drawBinaryHeader, AmendmentNumber = amendmentNumber, AllowReplaceHeaderWhenMarkChanged = allowReplaceHeaderWhenMarkChanged, IsConsolidation = isConsolidation, IsJustificationBinary = isBinaryJustification };
            // Appended without checking for an existing Id; the returned object is the stored one,
            // so later changes to it show in the collection.
            this.list.Add(rv);
            return rv;
        }

        protected override XName N(string localName)
        {
            return Get(localName, "internal");
        }

        public bool HasBinaryAttachments()
        {
            if (this.list.Count > 0)
            {
                return this.list.Where(xe => xe.RelationType == InternalRelationType.AttachmentBinary).Count() > 0;
            }
            return false;
        }

        /// <summary>
        /// Returns a deferred query that is evaluated on enumeration and so reflects entries added
        /// later; for an empty collection the underlying list itself is returned.
        /// </summary>
        public IEnumerable<InternalRelation> GetBinaryAttachments()
        {
            if (this.list.Count > 0)
            {
                return this.list.Where(xe => xe.RelationType == InternalRelationType.AttachmentBinary);
            }

            return this.list;
        }

        /// <summary>
        /// Compares lower-cased names, so A.PDF matches a.pdf; fileName and every stored FileName
        /// must be non-null, since ToLower is called on both.
        /// </summary>
        public bool ExistsByFileName(string fileName)
        {
            if (this.list != null && this.list.Count > 0)
            {
                return this.list.Where(xe => xe.FileName.ToLower() == fileName.ToLower()).Count() > 0;
            }
            return false;
        }

        /// <summary>
        /// The relation with the given Id; setting one replaces the relation of that Id in place.
        /// </summary>
        public InternalRelation this[string id]
        {
            // Returns the first entry with that Id, or null when none has it.
            get { return this.list.FirstOrDefault(xe => xe.Id == id); }
            // Setting requires an existing Id: FindIndex returns -1 when none matches, and
            // indexing with -1 throws. The new value takes the old one's position even if its own
            // Id differs.
            set { this.list[this.list.FindIndex(xe => xe.Id == id)] = value; }
        }

        public bool ExistsByType(InternalRelationType type)
        {
            if (this.list != null && this.list.Count > 0)
            {
                return this.list.Where(xe => xe.RelationType == type).Count() > 0;
            }
            return false;
        }
    }
}
