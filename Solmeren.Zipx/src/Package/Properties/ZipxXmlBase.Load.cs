/*
 * Restores an object from its XML by reflection. Id and ModifiedDate come from attributes. Each
 * public property with a setter of any access is then filled in one of three ways: from a child
 * element with the same local name, from a foreign-namespace child when its type is XElement, or
 * from an attribute when the object is a collection. Nested ZipxXmlBase values and list items are
 * created through their parameterless constructors, including non-public ones, and are loaded
 * recursively. A value that is missing or fails to parse leaves its property unchanged.
 */
namespace Solmeren.Zipx.Package.Properties
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// Reading half of ZipxXmlBase: LoadXml fills an object from what GetXml wrote. XML that is
    /// not in a zipx.org.pl namespace is an older format and goes to ImportPreviousVersionXml.
    /// </summary>
    public abstract partial class ZipxXmlBase
    {
        /// <summary>
        /// A null element does nothing, so the object keeps its current values.
        /// </summary>
        public void LoadXml(XElement xml)
        {
            if (xml == null)
                return;

            // Any namespace that begins with NAMESPACE_ROOT counts as the current format.
            if (!xml.Name.NamespaceName.StartsWith(NAMESPACE_ROOT))
            {
                ImportPreviousVersionXml(xml);
                return;
            }

            // Id is read only from this attribute; the property loop below skips Id.
            var id = xml.Attribute("Id");
            if (id != null)
                this.Id = id.Value;
            // RoundtripKind keeps the UTC, local or unspecified kind that was written.
            var modified = xml.Attribute("ModifiedDate");
            if (modified != null)
                this.ModifiedDate = XmlConvert.ToDateTime(modified.Value, XmlDateTimeSerializationMode.RoundtripKind);

            var isIZipxList = this is IZipxList;
            // isIZipxList is computed once, because it decides for every property whether its
            // value sits in an attribute or in a child element.
            foreach (var property in GetType().GetProperties())
            {
                var setter = property.GetSetMethod(true);
                // Read-only properties and indexers, such as a collection's this[int], are
                // skipped.
                if (setter == null || property.GetIndexParameters().Length > 0 || property.Name == "Id")
                    continue;

                var atrPV = property.GetCustomAttributes(typeof(Solmeren.Common.Attributes.PropertyVisibilityAttribute), false);
                // Properties marked invisible with PropertyVisibility are never loaded.
                if (atrPV.Length > 0 && !((Solmeren.Common.Attributes.PropertyVisibilityAttribute)atrPV[0]).Visible)
                    continue;

                var type = property.PropertyType;
                if (typeof(ZipxXmlBase).IsAssignableFrom(type))
                {
                    // Matched by local name, whatever the namespace; with no such child the
                    // property keeps its value.
                    var child = xml.Elements().FirstOrDefault(e => e.Name.LocalName == property.Name);
                    if (child != null)
                    {
                        // The true argument allows a non-public parameterless constructor; a type
                        // with no parameterless constructor throws here.
                        var value = (ZipxXmlBase)Activator.CreateInstance(type, true);
                        value.LoadXml(child);
                        setter.Invoke(this, new object[] { value });
                    }
                }
                else if (type == typeof(XElement))
                {
                    // An XElement value is written as is, so it is the child in a foreign
                    // namespace.
                    var ns = N("x").NamespaceName;
                    // Takes the first child outside this class's own namespace and stores a deep
                    // copy, so the object holds no node of the source tree.
                    var child = xml.Elements().FirstOrDefault(e => e.Name.NamespaceName != ns);
                    if (child != null)
                        setter.Invoke(this, new object[] { new XElement(child) });
                }
                else
                {
                    string text = null;
                    // A collection's child elements are its items, so its plain values are stored
                    // as attributes.
                    if (isIZipxList)
                    {
                        var attribute = xml.Attribute(property.Name);
                        if (attribute != null)
                            text = attribute.Value;
                    }
                    else
                    {
                        var child = xml.Elements().FirstOrDefault(e => e.Name.LocalName == property.Name);
                        if (child != null)
                            text = GetText(child);
                    }

                    if (text != null)
                    {
                        object value;
                        // A value that fails to parse is skipped quietly and the property keeps
                        // its value.
                        if (TryParse(type, text, out value))
                            setter.Invoke(this, new object[] { value });
                    }
                }
            }

            var list = this as IZipxList;
            if (list != null)
            {
                // Each Item child becomes an instance of the collection's item type and is
                // appended; items already in the list stay.
                foreach (var itemXml in xml.Elements().Where(e => e.Name.LocalName == "Item"))
                    list.Add(LoadItem(list.GetItemType(), itemXml));
            }
        }

        /// <summary>
        /// The item type needs a parameterless constructor of any access.
        /// </summary>
        private static ZipxXmlBase LoadItem(Type itemType, XElement itemXml)
        {
            var item = (ZipxXmlBase)Activator.CreateInstance(itemType, true);
            item.LoadXml(itemXml);
            return item;
        }

        /// <summary>
        /// Text of an element, with the nl elements that GetXml puts between lines turned back into
        /// line breaks.
        /// </summary>
        private static string GetText(XElement element)
        {
            // Without child elements the plain element value is the text.
            if (!element.Elements().Any())
                return element.Value;

            var builder = new StringBuilder();
            // Text nodes are joined and each nl becomes "\r\n"; other child elements are dropped,
            // e.g. a<nl/>b<x>c</x> gives "a\r\nb".
            foreach (var node in element.Nodes())
            {
                var text = node as XText;
                if (text != null)
                    builder.Append(text.Value);
                else if (node is XElement && ((XElement)node).Name.LocalName == "nl")
                    builder.Append("\r\n");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Returns false for types it can't convert and for text they reject; any other exception
        /// from a conversion propagates.
        /// </summary>
        private static bool TryParse(Type type, string text, out object value)
        {
            value = null;
            try
            {
                // Nullable types parse as their underlying type. Enums are matched
                // case-insensitively. Booleans are lower-cased first, so "True" is accepted.
                // TimeSpan takes ISO 8601 durations such as "PT1H30M". Numbers use the invariant
                // culture, so "1.5" parses and "1,5" fails.
                var underlying = Nullable.GetUnderlyingType(type) ?? type;
                if (underlying == typeof(string))
                    value = text;
                else if (underlying.IsEnum)
                    value = Enum.Parse(underlying, text, true);
                else if (underlying == typeof(DateTime))
                    value = XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
                else if (underlying == typeof(bool))
                    value = XmlConvert.ToBoolean(text.ToLowerInvariant());
                else if (underlying == typeof(Guid))
                    value = new Guid(text);
                else if (underlying == typeof(TimeSpan))
                    value = XmlConvert.ToTimeSpan(text);
                else if (typeof(IConvertible).IsAssignableFrom(underlying))
                    value = Convert.ChangeType(text, underlying, CultureInfo.InvariantCulture);
                else
                    return false;
                return true;
            }
            catch (FormatException)
            {
                // Format, argument and overflow failures, e.g. "300" for a byte, count as "not
                // parsed" rather than as an error.
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }
    }
}
