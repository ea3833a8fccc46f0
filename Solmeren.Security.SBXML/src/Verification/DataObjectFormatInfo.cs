/*
 * Reads the XAdES DataObjectFormat entry that describes one signed reference and copies its fields
 * into string properties for display. LoadData serializes the DOM document and parses it again
 * with LINQ to XML. It then finds the first DataObjectFormat element whose ObjectReference points
 * at the reference's ID. From that element it reads the ObjectIdentifier block, the MimeType and
 * the MIME-style header lines held in its Description. The DisplayName attributes supply the
 * user-facing labels, and any property that is never found stays null.
 */
namespace Solmeren.Security.SBXML.Verification
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using SBXML;
    using SBXMLCore;
    using SBXMLSec;
    using System.ComponentModel;

    [DisplayName("Format obiektu danych")]
    public sealed class DataObjectFormatInfo
    {
        [DisplayName("Wersja MIME")]
        public string MimeVersion { get; private set; }
        [DisplayName("Typ MIME")]
        public string MimeType { get; private set; }
        [DisplayName("Typ zawartości")]
        public string ContentType { get; private set; }
        [DisplayName("Kodowanie")]
        public string ContentTransferEncoding { get; private set; }
        [DisplayName("Nazwa pliku")]
        public string ContentDisposition { get; private set; }
        [DisplayName("Kwalifikator identyfikatora")]
        public string IdentifierQualifier { get; private set; }
        [DisplayName("Identyfikat")]
        public string Identifier { get; private set; }
        [DisplayName("Opis")]
        public string Description { get; private set; }
        [DisplayName("Dokumentacja")]
        public string DocumentationReference { get; private set; }

        /// <summary>
        /// Fills this instance from the document and returns it, so that creating and loading fit
        /// in one expression. Every exception inside the lookup is swallowed. A malformed or
        /// partial entry therefore leaves only the properties assigned before the failure, and the
        /// caller still gets the object back.
        /// </summary>
        public DataObjectFormatInfo LoadData(TElXMLReference reference, TElXMLDOMDocument document)
        {
            try
            {
                // The queries below work on this XElement copy of the DOM document, so nothing
                // read or assigned here touches the DOM itself.
                var XmlDocument = XElement.Parse(document.DocumentElement.OuterXML.Trim());
                if (XmlDocument != null)
                {
                    // Searches the whole tree, in any namespace, for a DataObjectFormat whose
                    // ObjectReference equals the reference ID prefixed with '#'. For ID "ref-1"
                    // the attribute must be exactly "#ref-1". Only the first match is used.
                    var dataObjectFormat = XmlDocument.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "DataObjectFormat" && xe.Attribute("ObjectReference").Value() == "#" + reference.ID);
                    if (dataObjectFormat.Count() > 0)
                    {
                        var informationNode = dataObjectFormat.First();
                        // Child elements are looked up in the DataObjectFormat element's own
                        // namespace, so children declared in another namespace are not found.
                        var objectIdentifier = informationNode.Element(XName.Get("ObjectIdentifier", informationNode.Name.NamespaceName));
                        if (objectIdentifier != null)
                        {
                            var identifier = objectIdentifier.Element(XName.Get("Identifier", informationNode.Name.NamespaceName));
                            this.Identifier = identifier.Value().Trim();
                            this.IdentifierQualifier = identifier.Attribute("Qualifier").Value();
                            var description = objectIdentifier.Element(XName.Get("Description", informationNode.Name.NamespaceName));
                            if (description != null)
                            {
                                this.Description = description.Value();
                            }
                            var documentationReferences = objectIdentifier.Element(XName.Get("DocumentationReferences", informationNode.Name.NamespaceName));
                            if (documentationReferences != null)
                            {
                                var documentationReference = documentationReferences.Element(XName.Get("DocumentationReference", informationNode.Name.NamespaceName));
                                if (documentationReference != null)
                                {
                                    this.DocumentationReference = documentationReference.Value();
                                }
                            }
                        }
                        // MimeType is read whether or not an ObjectIdentifier was present.
                        var mimeType = informationNode.Element(XName.Get("MimeType", informationNode.Name.NamespaceName));
                        if (mimeType != null)
                        {
                            this.MimeType = mimeType.Value();
                        }
                        // This Description is the direct child of DataObjectFormat, separate from
                        // the one inside ObjectIdentifier read above. Its text is treated as MIME
                        // header lines separated by '\n'.
                        var objectDescription = informationNode.Element(XName.Get("Description", informationNode.Name.NamespaceName));
                        if (objectDescription.Value() != string.Empty)
                        {
                            // Each line is split on ':' and used only when it yields exactly two
                            // parts, so a line whose value contains another colon is ignored. Keys
                            // match case-sensitively and values keep their spacing: "Content-Type:
                            // text/plain" sets ContentType to " text/plain".
                            var properties = objectDescription.Value().Split(new char[] { '\n' });
                            if (properties != null && properties.Length > 0)
                            {
                                foreach (var item in properties)
                                {
                                    var property = item.Split(new char[] { ':' });
                                    if (property != null && property.Length == 2)
                                    {
                                        if (property[0] == "MIME-Version")
                                        {
                                            this.MimeVersion = property[1];
                                        }
                                        if (property[0] == "Content-Type")
                                        {
                                            this.ContentType = property[1];
                                        }
                                        if (property[0] == "Content-Disposition")
                                        {
                                            // The filename= text and double quotes are passed to
                                            // Remove before the value is stored as the file name
                                            // shown under the Nazwa pliku label.
                                            this.ContentDisposition = property[1].Remove("filename=").Remove("\"");
                                        }
                                        if (property[0] == "Content-Transfer-Encoding")
                                        {
                                            this.ContentTransferEncoding = property[1];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // catch silently.
            }
            // Returned even when nothing matched, in which case every property is still null.
            return this;
        }
    }
}
