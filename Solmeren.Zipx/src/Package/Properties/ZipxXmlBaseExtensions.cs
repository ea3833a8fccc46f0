/*
 * Copies a ZipxXmlBase by writing it to XML and loading that into a new T, so only what the XML
 * carries is copied.
 */
namespace Solmeren.Zipx.Package.Properties
{
    public static class ZipxXmlBaseExtensions
    {
        public static T Clone<T>(this T objectToClone) where T : ZipxXmlBase, new()
        {
            System.Xml.Linq.XElement xml = objectToClone.GetXml();

            T result = new T();

            result.LoadXml(xml);

            return result;
        }
    }
}
