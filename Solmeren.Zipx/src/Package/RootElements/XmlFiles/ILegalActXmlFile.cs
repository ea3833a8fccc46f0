using System.Collections.Generic;
using System.Xml.Linq;
using Solmeren.Zipx.Common;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
    /// <summary>
    /// The legal act XML of a package (akt.xml) with its mark and attachments; LegalActXmlFile
    /// implements it.
    /// </summary>
    public interface ILegalActXmlFile
    {
        XElement XmlDocument { get; }

        XElement XmlDocumentWithNamespace { get; }

        LegalActMark Mark { get; }

        EditorVersion EditorVersion { get; }

        string Id { get; }

        LegalActXmlAttachment[] BinaryAttachments { get; }

        LegalActXmlAttachment[] InternalAttachments { get; }

        LegalActXmlAttachment[] AllAttachments { get; }

        bool HasAttachments { get; }

        bool IsSigned { get; }

        IEnumerable<XElement> GetElements(string baseElement, params string[] children);

        void SetElement(string elementName, params XObject[] content);

        void RemoveSingnatures();
    }
}
