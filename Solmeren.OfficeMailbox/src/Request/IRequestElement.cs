namespace Solmeren.OfficeMailbox.Request
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Implemented by request parts that can be written to and read from XML. GetXml may return
    /// several sibling elements.
    /// </summary>
    public interface IRequestElement
    {
        /// <summary>
        /// Gets the XML representation of the element
        /// </summary>
        /// <returns>Returns the XML elements</returns>
        IEnumerable<XElement> GetXml();

        /// <summary>
        /// Loads the element from XML
        /// </summary>
        /// <param name="e">Specifies the element holding the details</param>
        BaseElement SetXml(XElement e);
    }
}
