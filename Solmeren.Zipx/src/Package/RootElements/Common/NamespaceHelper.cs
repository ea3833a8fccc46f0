using System.Xml.Linq;

namespace Solmeren.Zipx.Package.RootElements.Common
{
    /// <summary>
    /// Namespaces used by the NORDARIA document formats.
    /// </summary>
    public static class NamespaceHelper
    {
        public const string NORDARIA_NAMESPACE_OLD = "http://www.crd.mswia.gov.pl/repo/";
        public const string NORDARIA_NAMESPACE_2009 = "http://www.crd.gov.pl/xml/schematy/nordaria/2009/01/01";
        public const string NORDARIA_NAMESPACE = "http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02";

        /// <summary>
        /// Ordered newest first. A new array is returned on each access, so callers cannot change
        /// the shared list.
        /// </summary>
        public static string[] NamespaceTable
        {
            get
            {
                return new string[] { NORDARIA_NAMESPACE, NORDARIA_NAMESPACE_2009, NORDARIA_NAMESPACE_OLD };
            }
        }

        /// <summary>
        /// Builds names in the XHTML namespace.
        /// </summary>
        internal static System.Xml.Linq.XName H(string localName)
        {
            return System.Xml.Linq.XName.Get(localName, "http://www.w3.org/1999/xhtml");
        }

        /// <summary>
        /// Builds names in the current NORDARIA namespace only. Older namespaces are listed in
        /// NamespaceTable.
        /// </summary>
        public static System.Xml.Linq.XName N(string localName)
        {
            return XName.Get(localName, NORDARIA_NAMESPACE);
        }

        public const string GENERATE_ID = "GenerateId()";
    }
}
