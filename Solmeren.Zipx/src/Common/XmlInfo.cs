/*
 * XmlInfo describes the parts of a package read from an XML description: GetInfos turns XML text
 * or an element into XmlInfo objects, and GetAllParts then fills in data taken from the package's
 * InternalRelations, matched by file name. Descriptive attachments get a missing "nr" attribute
 * from their relation, and binary attachments take the header flag when their relation asks for
 * one. Each part's full number is built by following its Parent chain. The XmlInfoEx helpers put
 * that full number into a part's file name and pick the main part out of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.RelationsElements;

namespace Solmeren.Zipx.Common
{
    public partial class XmlInfo : IXmlInfo
    {
        /// <summary>
        /// Backing store written through the Number setter; the value is read back through
        /// IXmlInfo.
        /// </summary>
        private string number;

        public XElement Xml { get; set; }

        public static IEnumerable<XmlInfo> GetInfos(XElement x, bool generateJustificationWithMainDocument)
        {
            return getInfos(x, generateJustificationWithMainDocument);
        }

        public static IEnumerable<XmlInfo> GetInfos(string xmlText, bool generateJustificationWithMainDocument)
        {
            // Null or empty text gives null, not an empty sequence; malformed XML makes
            // XElement.Parse throw.
            if (!string.IsNullOrEmpty(xmlText))
            {
                XElement el = XElement.Parse(xmlText.Trim());
                if (el.IsNotNull())
                {
                    return getInfos(el, generateJustificationWithMainDocument);
                }
                return null;
            }
            return null;
        }

        #region IXmlInfo Members
        public string Number
        {
            set { number = value; }
        }

        public bool DrawBinaryHeader
        {
            get; private set;
        }
        #endregion

        public IXmlInfo Parent
        {
            get; private set;
        }

        public InternalRelationType RelationType
        {
            get; set;
        }

        public bool DrawBinaryTitle
        {
            get { return Xml != null && Xml.Attribute("tytul") != null && Xml.Attribute("tytul").Value == "tak"; }
        }

        /// <summary>
        /// Null means the export has not set a value, so the getter falls back to the "hiperlacze"
        /// attribute.
        /// </summary>
        private bool? drawBinaryAsLink;

        /// <summary>
        /// Read from the "hiperlacze" attribute until the export sets it (an attachment of a type it
        /// cannot render is drawn as a link).
        /// </summary>
        public bool DrawBinaryAsLink
        {
            get { return drawBinaryAsLink ?? (Xml != null && Xml.Attribute("hiperlacze") != null && Xml.Attribute("hiperlacze").Value == "tak"); }
            set { drawBinaryAsLink = value; }
        }

        public bool IsJustification
        {
            get { return RelationType == InternalRelationType.Justification; }
        }

        public bool IsOsr
        {
            get { return RelationType == InternalRelationType.OsrDocument; }
        }

        public System.Drawing.Printing.PaperKind? Kind
        {
            get { return null; }
        }

        public CommonShared.Enumerations.PageOrientationOptions? Orientation
        {
            get { return null; }
        }

        public string GetFullNumber()
        {
            // Number is read through IXmlInfo because this class exposes only a setter for it.
            IXmlInfo self = this;
            // Builds the number recursively from the parent's full number. With parent "2" and own
            // number "3" the result is "2.3". A parent with an empty number stops the chain, so
            // only the own number is returned.
            if (Parent != null && !string.IsNullOrEmpty(Parent.Number))
                return Parent.GetFullNumber() + "." + self.Number;
            return self.Number;
        }

        //Implementacja dla załączników: AttachmentDescriptive
        //Implementacja formularza: AttachmentBinary - DrawBinaryHeader
        public IEnumerable<IXmlInfo> GetAllParts(string xmlText, InternalRelations relations, bool generateJustificationWithMainDocument)
        {
            List<IXmlInfo> allInfos = new List<IXmlInfo>();
            IEnumerable<XmlInfo> specialInfos = GetInfos(xmlText, generateJustificationWithMainDocument);

            // GetInfos returns null for empty text, and in that case an empty list is returned.
            if (specialInfos.IsNotNull())
            {
                foreach (var info in specialInfos)
                {
                    //załączniki
                    if (info.RelationType == InternalRelationType.AttachmentDescriptive)
                    {
                        // The first relation with the same file name supplies the number. An "nr"
                        // attribute already present in the XML is left unchanged.
                        IEnumerable<InternalRelation> ir = relations.Where(xe => xe.FileName == info.FileName);
                        if (ir.Count() > 0)
                        {
                            string attachmentNumber = ir.First().Number;
                            if (!string.IsNullOrEmpty(attachmentNumber) && info.Xml.Attribute("nr").IsNull())
                            {
                                info.Xml.Add(new XAttribute("nr", attachmentNumber));
                            }
                        }
                    }

                    //formularze
                    if (info.RelationType == InternalRelationType.AttachmentBinary && info.DrawBinaryHeader == false)
                    {
                        // The flag is only ever raised here, never cleared. It becomes true when
                        // the matching relation asks for a header.
                        InternalRelation ir = relations.Where(xe => xe.FileName == info.FileName).FirstOrDefault();
                        if (ir.IsNotNull() && ir.DrawBinaryHeader == true)
                        {
                            info.DrawBinaryHeader = true;
                        }
                    }

                    allInfos.Add(info);
                }
            }


            return allInfos;
        }
    }

    public static class XmlInfoEx
    {
        /// <summary>
        /// The file name of the part with its full number (GetFullNumber, the parent numbers before its
        /// own) in place of its own number; the plain file name when the part has no number.
        /// </summary>
        public static string GetFullNumberFileName(this IXmlInfo info)
        {
            string fileName = info.FileName;
            string number = info.Number;
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(number))
            {
                return fileName;
            }
            // Only the last ordinal occurrence of the number is replaced. For file "zal_3.xml",
            // number "3" and full number "2.3", the result is "zal_2.3.xml". If the number does
            // not occur in the name, the name comes back unchanged.
            int index = fileName.LastIndexOf(number, StringComparison.Ordinal);
            if (index < 0)
            {
                return fileName;
            }
            return fileName.Substring(0, index) + info.GetFullNumber() + fileName.Substring(index + number.Length);
        }

        /// <summary>
        /// Pobiera XmlInfo z główną częścią dokumentu tzn.: XmlInfoEx.RelationType = InternalRelationType.Main lub z null (gdy brak takiego przypadku )
        /// </summary>
        public static XmlInfo GetMainInfo(this IEnumerable<XmlInfo> infos)
        {
            if (infos.IsNotNull())
            {
                // When several parts are Main, the first one wins. A null list gives null.
                return infos.Where(x => x.RelationType == InternalRelationType.Main).FirstOrDefault();
            }
            return null;
        }
    }

}
