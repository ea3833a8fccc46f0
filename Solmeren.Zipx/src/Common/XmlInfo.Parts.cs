/*
 * Builds the list of parts that one act XML yields. The root comes first as the main part. Each
 * recognised descendant then follows in document order, with its relation type and the file name
 * it is stored under. Every part keeps its own element, id, nr and title and points to the main
 * part as Parent. Elements are matched by local name only, so the act's namespace does not matter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.RelationsElements;

namespace Solmeren.Zipx.Common
{
    /// <summary>
    /// Splitting an act XML into its parts: the main document, the attachments (zalacznik), the
    /// binary attachments (zalacznik-bin), the islands (wyspa) and the justification
    /// (uzasadnienie). File names follow InternalRelations.Add.
    /// </summary>
    public partial class XmlInfo
    {
        public string FileName { get; private set; }

        public string Id { get; private set; }

        public string Title { get; private set; }

        /// <summary>
        /// Explicit interface member that returns the number field instead of a separate value.
        /// </summary>
        string IXmlInfo.Number
        {
            get { return number; }
        }

        private static IEnumerable<XmlInfo> getInfos(XElement x, bool generateJustificationWithMainDocument)
        {
            var infos = new List<XmlInfo>();
            // A null root gives an empty list, not null.
            if (x == null)
                return infos;

            // The main title is the first tytul element anywhere in the document, so it can come
            // from a nested unit when the root has none.
            var main = new XmlInfo
            {
                RelationType = InternalRelationType.Main,
                Xml = x,
                Id = Attr(x, "id"),
                FileName = ZipxFiles.XML.FileName,
                Title = x.Descendants().Where(e => e.Name.LocalName == "tytul").Select(e => e.Value.Trim()).FirstOrDefault()
            };
            infos.Add(main);

            // Descendants walks every depth, so attachments inside other units become parts too,
            // all with the main part as Parent.
            foreach (var e in x.Descendants())
            {
                var info = new XmlInfo { Xml = e, Id = Attr(e, "id"), Number = Attr(e, "nr"), Parent = main };
                // A tytul attribute wins over a tytul child, and only direct children are
                // searched.
                info.Title = Attr(e, "tytul") ?? e.Elements().Where(t => t.Name.LocalName == "tytul").Select(t => t.Value.Trim()).FirstOrDefault();
                switch (e.Name.LocalName)
                {
                    case "zalacznik":
                        info.RelationType = InternalRelationType.Attachment;
                        // The name is built from the part's number and DEFAULT_EXTENSION.
                        info.FileName = "AttachmentData" + info.number + InternalRelation.DEFAULT_EXTENSION;
                        break;
                    case "zalacznik-bin":
                    case "zalacznik_bin":
                        info.RelationType = InternalRelationType.AttachmentBinary;
                        // Both spellings give the same type, and the name is taken as written in
                        // nazwa, so it is null when that attribute is absent.
                        info.FileName = Attr(e, "nazwa");
                        break;
                    case "wyspa":
                        info.RelationType = InternalRelationType.AttachmentDescriptive;
                        // An island keeps its nazwa when it has one and otherwise gets a numbered
                        // name.
                        info.FileName = Attr(e, "nazwa") ?? "AttachmentDescData" + info.number + InternalRelation.DEFAULT_EXTENSION;
                        break;
                    case "uzasadnienie":
                        // With the justification generated together with the main document it
                        // stays a part of the main one.
                        if (generateJustificationWithMainDocument)
                            continue;
                        info.RelationType = InternalRelationType.Justification;
                        info.FileName = "JustificationData" + InternalRelation.DEFAULT_EXTENSION;
                        break;
                    default:
                        // Elements of any other name are not parts and are not added.
                        continue;
                }
                infos.Add(info);
            }
            return infos;
        }

        private static string Attr(XElement e, string name)
        {
            var a = e.Attribute(name);
            return a == null ? null : a.Value;
        }
    }
}
