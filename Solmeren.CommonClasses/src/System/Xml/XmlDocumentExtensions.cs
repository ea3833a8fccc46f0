using System.Xml;


namespace System.Xml {
    /// <summary>
    /// Klasa ułatwiająca obsługę kolekcji dokumnetu xml
    /// </summary>
    public static class XmlDocumentExtensions {

        /// <summary>
        /// Gets the first element.
        /// </summary>
        /// <param name="doc">The doc.</param>
        public static XmlNode FirstElement(this XmlDocument doc) {
            // Skips the XML declaration, comments and processing instructions, and returns the
            // root element. Null or empty documents give null.
            if (doc != null && doc.HasChildNodes) {
                foreach (XmlNode item in doc.ChildNodes) {
                    if (item.NodeType == XmlNodeType.Element) {
                        return item;
                    }
                }
            }
            return null;
        }
    }
}
