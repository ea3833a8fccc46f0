/*
 * Base for objects that map to one XML element with child elements and attributes. GetXml
 * validates, builds this element with ToXml and appends each child's own GetXml output. SetXml
 * copies text and attributes with FromXml, then lets the subclass read children. Subclasses supply
 * the name and namespace and fill Elements and Attributes in the SetElements and SetAttributes
 * hooks.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.Infrastructure.Xml
{
    public abstract class XmlElementBase : IXmlElementBase
    {
        public virtual string Value { get; set; }
        public abstract string Name { get; }
        public abstract string Namespace { get; }

        protected List<IXmlElementBase> Elements { get; set; }
        protected List<IXmlAttributeBase> Attributes { get; set; }

        public XmlElementBase()
        {
            Elements = new List<IXmlElementBase>();
            Attributes = new List<IXmlAttributeBase>();
        }

        public XmlElementBase(string value) : this()
        {
            Value = value;
        }

        public virtual void Validate()
        {
        }

        protected virtual void SetElements()
        {
        }

        protected virtual void SetElements(XElement xml)
        {
        }

        protected virtual void SetAttributes()
        {
        }

        protected virtual void SetAttributes(XElement xml)
        {

        }

        /// <summary>
        /// Validate runs before anything is built, and SetElements runs after ToXml, so the child
        /// list is filled just before it is walked; null children are skipped.
        /// </summary>
        public XElement GetXml()
        {
            XElement returnElement;
            try
            {
                this.Validate();
                returnElement = this.ToXml();
                this.SetElements();
                foreach (IXmlElementBase element in Elements)
                {
                    if (element != null)
                    {
                        returnElement.Add(element.GetXml());
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return returnElement;
        }

        /// <summary>
        /// Null input, or an element whose local name differs from Name, is ignored; the namespace
        /// is not compared.
        /// </summary>
        public void SetXml(XElement xml)
        {
            if (xml != null && xml.Name.LocalName == Name)
            {
                FromXml(xml);
                SetElements(xml);
            }
        }

        /// <summary>
        /// An empty or null Namespace yields an unqualified name, and a null Value leaves the
        /// element without text.
        /// </summary>
        public virtual XElement ToXml()
        {
            SetAttributes();
            XElement element = string.IsNullOrEmpty(Namespace) ? new XElement(Name) : new XElement(XName.Get(Name, Namespace));
            if (Value != null)
            {
                element.Value = Value;
            }

            foreach (IXmlAttributeBase attribute in Attributes)
            {
                element.Add(attribute.ToAttribute());
            }

            return element;
        }

        /// <summary>
        /// Value receives the element's concatenated text, including the text of any child
        /// elements.
        /// </summary>
        public void FromXml(XElement xml)
        {
            this.Value = xml.Value;
            SetAttributes(xml);
        }
    }
}
