namespace System.Xml.Linq
{
    public static class StringXmlExtensions
    {
        /// <summary>
        /// Reads the XML file at the given path; a missing or broken file throws.
        /// </summary>
        public static XElement LoadAndParseXml(this string path)
        {
            return XElement.Load(path);
        }
    }
}
