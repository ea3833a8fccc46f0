/*
 * Turns object models into LINQ to XML trees by reflection. Each subclass supplies N to place
 * names in its own namespace, and GetXml walks the public readable properties in name order,
 * writing scalars as child elements (or as attributes on list types), nested ZipxXmlBase values as
 * renamed subtrees and list contents as Item elements. Root objects and drilled-down list items
 * carry Id and ModifiedDate attributes; other objects carry Id only when their class has a visible
 * IdPropertyVisibilityAttribute. Properties marked PropertyVisibilityAttribute(false) are left
 * out.
 */
namespace Solmeren.Zipx.Package.Properties
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Linq;

    public abstract partial class ZipxXmlBase
    {
        protected const String NAMESPACE_ROOT = "http://zipx.org.pl/";

        /// <summary>
        /// Maps a type or property name to an XName in the subclass's namespace; each subclass
        /// shown routes it through Get.
        /// </summary>
        protected abstract XName N(String localName);

        protected virtual void ImportPreviousVersionXml(XElement xml) { }
        
        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        public String Id { get; set; }

        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        protected DateTime ModifiedDate { get; private set; }

        /// <summary>
        /// When true, GetXml adds Id and ModifiedDate attributes to the element and, for IZipxList
        /// types, serializes the contained items.
        /// </summary>
        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        protected virtual bool IsMainElement
        {
            get { return false; }
        }

        public ZipxXmlBase()
        {
            this.Id = String.Empty.GenerateId();
            // ModifiedDate records construction time; its setter is private and nothing in this
            // class changes it afterwards.
            this.ModifiedDate = DateTime.Now;
        }

        /// <summary>
        /// With drillDownItems false, only IsMainElement or the class's
        /// IdPropertyVisibilityAttribute decide which identity attributes appear.
        /// </summary>
        public XElement GetXml() { return GetXml(false); }

        private XElement GetXml(bool drillDownItems)
        {
            var safeId = false;
            // The class-level attribute is read without inheritance, so each subclass must carry
            // it itself for the bare Id attribute to be written.
            var atrId = GetType().GetCustomAttributes(typeof(Solmeren.Common.Attributes.IdPropertyVisibilityAttribute), false);
            if (atrId != null && atrId.Length > 0 && ((Solmeren.Common.Attributes.IdPropertyVisibilityAttribute)atrId[0]).Visible)
            {
                safeId = true;
            }

            // Types exposing IZipxList are treated as lists: their items become Item children and
            // their own scalar properties become attributes instead of elements.
            var isIZipxList = GetType().GetInterface("IZipxList") != null;
            var properties = this.GetType().GetProperties();
            // Sorting by name gives a fixed element order, since GetProperties guarantees none; a
            // Note, for example, writes Author, ComputerName, Date, Text, UserName.
            Array.Sort(properties, delegate(PropertyInfo propertyInfo1, PropertyInfo propertyInfo2) { return propertyInfo1.Name.CompareTo(propertyInfo2.Name); });

            // The element is named after the runtime type, so a Note becomes a Note element in the
            // namespace ending in notes.xsd.
            var xElement = new XElement(N(GetType().Name));
            if (IsMainElement || drillDownItems)
            {
                xElement.Add(new XAttribute("Id", Id), new XAttribute("ModifiedDate", ModifiedDate));
                    
                if (isIZipxList)
                {
                    var enumberable = this as System.Collections.IEnumerable;
                    if (enumberable != null)
                    {
                        foreach (var item in enumberable)
                        {
                            var zipxItem = item as ZipxXmlBase;
                            if (zipxItem != null)
                            {
                                // Items are serialized with drillDownItems true so each carries
                                // its own Id and ModifiedDate, then renamed to Item in the
                                // parent's namespace, hiding the item's type name.
                                var element = zipxItem.GetXml(true);
                                element.Name = XName.Get("Item", xElement.Name.NamespaceName);
                                xElement.Add(element);
                            }
                        }
                    }
                }
            }
            else if (safeId)
            {
                xElement.Add(new XAttribute("Id", Id));
            }

            foreach (var property in properties)
            {
                if (property.CanRead)
                {
                    // These are the indexer and collection members of a list; reading the indexer
                    // with GetValue(this, null) would throw because it needs an index argument.
                    if (isIZipxList == true && (property.Name == "Item" || property.Name == "Count" || property.Name == "IsReadOnly"))
                        continue;

                    var atrPV = property.GetCustomAttributes(typeof(Solmeren.Common.Attributes.PropertyVisibilityAttribute), false);
                    // A property is written unless its first PropertyVisibilityAttribute has
                    // Visible false; unmarked properties are always written.
                    if (atrPV == null || atrPV.Length <= 0 || ((Solmeren.Common.Attributes.PropertyVisibilityAttribute)atrPV[0]).Visible == true)
                    {
                        var value = property.GetValue(this, null);
                        // Null values produce nothing, so unset references and null strings are
                        // simply absent from the XML.
                        if (value != null)
                        {
                            if (property.PropertyType.GetInterface("IZipxList") != null)
                            {
                                var valueList = value as System.Collections.IEnumerable;
                                // A list-valued property is serialized through its own GetXml,
                                // renamed to the property name, and then gets each enumerated item
                                // appended as an Item element.
                                var xEl = (value as ZipxXmlBase).GetXml();
                                xEl.Name = XName.Get(property.Name, xEl.Name.NamespaceName);
                                if (valueList != null)
                                {
                                    foreach (var item in valueList)
                                    {
                                        var zipxItem = item as ZipxXmlBase;
                                        if (zipxItem != null)
                                        {
                                            var element = zipxItem.GetXml();
                                            element.Name = XName.Get("Item", xEl.Name.NamespaceName);
                                            xEl.Add(element);
                                        }
                                    }
                                }
                                xElement.Add(xEl);
                            }
                            else if (property.PropertyType.BaseType.Name == typeof(ZipxXmlBase).Name)
                            {
                                // Only types whose direct base class is named ZipxXmlBase take
                                // this branch; a PublicationAddress value, for example, becomes a
                                // PublicationAddress element holding that object's own properties.
                                var xEl = (value as ZipxXmlBase).GetXml();
                                xEl.Name = XName.Get(property.Name, xEl.Name.NamespaceName);
                                xElement.Add(xEl);
                            }
                            else if (property.PropertyType == typeof(XElement))
                            {
                                // The XElement is inserted under its own name and namespace, not
                                // wrapped in a property-named element.
                                xElement.Add((value as XElement));
                            }
                            else if (property.PropertyType.IsEnum)
                            {
                                // Enums are written by member name, as an attribute on list types
                                // or as a child element otherwise.
                                var enumValue = ((Enum)value).ToString();
                                if (isIZipxList)
                                    xElement.Add(new XAttribute(property.Name, enumValue));
                                else
                                    xElement.Add(new XElement(N(property.Name), enumValue));
                            }
                            else if (property.PropertyType == typeof(String))
                            {
                                if (isIZipxList)
                                {
                                    xElement.Add(new XAttribute(property.Name, value));
                                }
                                else if(value.ToString().Contains("\r\n"))
                                {
                                    var xel = new XElement(N(property.Name));
                                    // Text containing CRLF is split on CRLF, vertical tab and LF
                                    // and rejoined with empty nl elements, so "a\r\nb\vc" yields
                                    // a, nl, b, nl, c; text with only LF or vertical tabs skips
                                    // this branch and is written unsplit.
                                    var tables = value.ToString().Split(new String[] { "\r\n", "\v", "\n" }, StringSplitOptions.None);
                                    for (int i = 0; i < tables.Length; i++)
                                    {
                                        var part = tables[i];
                                        xel.Add(new XText(part));
                                        if (i != tables.Length - 1)
                                        {
                                            xel.Add(new XElement(XName.Get("nl", xel.Name.NamespaceName)));
                                        }
                                    }

                                    xElement.Add(xel);
                                }
                                else
                                {
                                    xElement.Add(new XElement(N(property.Name), (String)value));
                                }
                            }
                            else if (isIZipxList)
                            {
                                xElement.Add(new XAttribute(property.Name, value));
                            }
                            else
                            {
                                // Other types such as Int32, Boolean and DateTime are converted to
                                // text by LINQ to XML.
                                xElement.Add(new XElement(N(property.Name), value));
                            }
                        }
                    }
                }
            }
            return xElement;
        }

        protected XName Get(String localName, String xsdName)
        {
            // The namespace is NAMESPACE_ROOT plus the lowercased, trimmed xsd name and ".xsd";
            // Get("Text", " Amendments ") gives Text in the namespace ending in amendments.xsd.
            var ns = NAMESPACE_ROOT + xsdName.ToLower().Trim() + ".xsd";
            return XName.Get(localName, ns);
        }
    }
}
