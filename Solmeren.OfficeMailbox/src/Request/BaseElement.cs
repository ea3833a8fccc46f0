namespace Solmeren.OfficeMailbox.Request
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Base of every request part: the names of the request's XML namespaces and the lookups the parts
    /// use when reading. GetXml of a part starts with InitInternalList and returns L.
    /// </summary>
    public abstract class BaseElement
    {
        public const string W_NAMESPACE = "http://mailbox.example/wzor/wniosek/";
        public const string S_NAMESPACE = "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/";
        public const string M_NAMESPACE = "http://crd.gov.pl/xml/schematy/meta/2009/11/16/";
        public const string A_NAMESPACE = "http://crd.gov.pl/xml/schematy/adres/2009/11/09/";
        public const string I_NAMESPACE = "http://crd.gov.pl/xml/schematy/instytucja/2009/11/16/";
        public const string O_NAMESPACE = "http://crd.gov.pl/xml/schematy/osoba/2009/11/16/";

        /// <summary>
        /// The elements written by GetXml; InitInternalList starts it afresh.
        /// </summary>
        protected List<XElement> L { get; private set; } = new List<XElement>();

        protected void InitInternalList()
        {
            this.L = new List<XElement>();
        }

        /// <summary>Request form (wnio).</summary>
        public static XName W(string name) { return XName.Get(name, W_NAMESPACE); }

        /// <summary>Document structure (str).</summary>
        public static XName S(string name) { return XName.Get(name, S_NAMESPACE); }

        /// <summary>Metadata (meta).</summary>
        public static XName M(string name) { return XName.Get(name, M_NAMESPACE); }

        /// <summary>Address and contact (adr).</summary>
        public static XName A(string name) { return XName.Get(name, A_NAMESPACE); }

        /// <summary>Institution (inst).</summary>
        public static XName I(string name) { return XName.Get(name, I_NAMESPACE); }

        /// <summary>Person (oso).</summary>
        public static XName O(string name) { return XName.Get(name, O_NAMESPACE); }

        protected bool HasElement(XElement e, XName name)
        {
            return e != null && e.Element(name) != null;
        }

        /// <summary>
        /// The first child of that name, or null.
        /// </summary>
        protected XElement GetElement(XElement e, XName name)
        {
            return e != null ? e.Element(name) : null;
        }

        protected bool HasAttribute(XElement e, XName name)
        {
            return e != null && e.Attribute(name) != null;
        }

        protected XAttribute GetAttribute(XElement e, XName name)
        {
            return e != null ? e.Attribute(name) : null;
        }
    }
}
