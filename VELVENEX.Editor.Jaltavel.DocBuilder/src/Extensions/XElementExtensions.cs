/*
 * Extension helpers that look up child elements, descendants and attributes by name, read text
 * with fallback values, and copy or convert an XElement into an XmlDocument, a byte array or a
 * detached clone. Most lookups return null instead of throwing when nothing matches.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

internal static class XElementExtensions
{
    /// <summary>
    /// 取第一個子元素
    /// </summary>
    public static XElement FirstElement(this XElement e)
    {
        // Only element nodes are returned; leading text, comment or processing-instruction nodes
        // are skipped, so for <a>text<!--c--><b/></a> the result is <b/>.
        if (e.IsNotNull() && e.HasElements)
        {
            foreach (var item in e.Nodes())
            {
                if (item is XElement)
                {
                    return item as XElement;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 針對指定元素判斷其子元素中是否具有指定元素名稱的元素
    /// </summary>
    /// <param name="element">指定的元素</param>
    /// <param name="name">要尋找其是否為此元素的子元素的元素名稱</param>
    public static bool HasElement(this XElement element, string name)
    {
        // Compares local names only, so a child in any namespace counts as a match.
        return element.Elements().Where(n => n.Name.LocalName == name).Count() > 0;
    }

    /// <summary>
    /// 取第一個符合指定集合中的名稱的子元素(與父元素同命名空間)
    /// </summary>
    public static XElement VELVENEX_GetElement(this XElement element, params string[] names)
    {
        if (!element.HasElements)
        {
            return null;
        }
        if (names == null)
        {
            return null;
        }
        // Names are tried in the order given, not document order: with names ("b", "a") and
        // children <a/><b/>, the result is <b/>.
        foreach (string name in names)
        {
            // Children must share the parent's namespace; a child with the right local name in
            // another namespace is not found.
            if (element.Elements(XName.Get(name, element.Name.NamespaceName)).Count() > 0)
            {
                return element.Elements(XName.Get(name, element.Name.NamespaceName)).First();
            }
        }
        return null;
    }

    /// <summary>
    /// 取第一個符合指定集合中的名稱的元素屬性
    /// </summary>
    public static XAttribute Attribute(this XElement e, params string[] names)
    {
        if (e != null)
        {
            // As with the element lookup, the order of the names decides which attribute wins, and
            // namespaces are ignored.
            foreach (string name in names)
            {
                foreach (var item in e.Attributes())
                {
                    if (item.Name.LocalName == name)
                    {
                        return item;
                    }
                }
            }
        }
        return null;
    }

    public static string Value(this XElement e)
    {
        if (e == null)
        {
            return string.Empty;
        }
        // The null check above is repeated in the overload, which would also return an empty
        // string for a null element.
        return Value(e, string.Empty);
    }

    public static string Value(this XElement e, string defaultValue)
    {
        if (e != null)
        {
            // XElement.Value joins the text of all descendants, so an element holding only empty
            // children falls back to the default.
            if (!string.IsNullOrEmpty(e.Value))
            {
                return e.Value;
            }
            else
            {
                return defaultValue;
            }
        }
        else if (defaultValue != null)
        {
            return defaultValue;
        }
        // Reached only when both the element and the default are null; a non-null element with
        // empty text and a null default returns null instead.
        return string.Empty;
    }

    public static XmlElement ToXmlElement(this XElement e)
    {
        // Each call builds a new XmlDocument, so the returned element belongs to that document.
        return e.ToXmlDocument().DocumentElement;
    }

    public static XmlDocument ToXmlDocument(this XElement e)
    {
        XmlDocument document = new XmlDocument();
        // Round-trips through the serialized string, so the XmlDocument holds no link to the
        // source XElement.
        document.LoadXml(e.ToString());
        return document;
    }

    public static string Value(this XText e)
    {
        return Value(e, string.Empty);
    }

    public static string Value(this XText e, string defaultValue)
    {
        if (e != null)
        {
            if (!string.IsNullOrEmpty(e.Value))
            {
                return e.Value;
            }
            else
            {
                return defaultValue;
            }
        }
        // Unlike the XElement overload, a null node gives an empty string even when a default is
        // supplied.
        return string.Empty;
    }

    public static bool HasAttributeTrue(this XElement xml, string attributeName)
    {
        return xml.Attribute(attributeName).Value() == BooleanValues.True.GetDescription();
    }

    public static XElement GetChildElement(this XElement element, params string[] names)
    {
        if (element.IsNotNull())
        {
            return GetElement(element, false, names);
        }
        return null;
    }

    public static XElement GetAnyElement(this XElement element, params string[] names)
    {
        if (element.IsNotNull())
        {
            return GetElement(element, true, names);
        }
        return null;
    }

    public static XElement GetElement(this XElement element, bool descendants, params string[] names)
    {
        if (element.IsNotNull())
        {
            // With descendants set, the element itself is tested first, so it can be its own
            // result; otherwise only direct children are searched.
            var result = from xe in (descendants ? element.DescendantsAndSelf() : element.Elements())
                         where xe.Name.LocalName.ContainsInTable(true, names)
                         select xe;

            if (result.Count() > 0)
            {
                return result.First();
            }
        }
        return null;
    }

    public static XElement Clone(this XElement x)
    {
        if (x != null)
        {
            try
            {
                // Parsing the serialized text gives a deep copy with no parent.
                var res = XElement.Parse(x.ToString().Trim());
                return res;
            }
            catch
            {
                try
                {
                    // When parsing fails, a save and reload through a temporary file is tried; if
                    // that fails too, null is returned.
                    return clone(x);
                }
                catch
                {

                }
            }

        }
        return null;
    }

    private static XElement clone(XElement x)
    {
        string Folder = System.IO.Path.GetTempFileName();
        try
        {
            x.Save(Folder);
            return XElement.Load(Folder);
        }
        finally
        {
            try
            {
                // Deletion errors are swallowed so that cleanup never hides the loaded result.
                System.IO.File.Delete(Folder);
            }
            catch
            {

            }
        }

    }



    public static XElement GetDescendantWhereAttributeValue(this XElement element, string name, string value)
    {
        // Matches the attribute name exactly and compares values case-sensitively; the element
        // itself is included, and the first match in document order wins.
        var result = from xe in element.DescendantsAndSelf()
                     where xe.Attribute(name) != null &&
                     xe.Attribute(name).Value == value
                     select xe;
        if (result.Count() > 0)
        {
            return result.First();
        }
        return null;
    }

    public static XElement GetDescendantWhereAttributeValue(this XElement element, string elementName, string name, string value)
    {
        var result = from xe in element.DescendantsAndSelf()
                     where xe.Name.LocalName == elementName &&
                     xe.Attribute(name).Value() == value
                     select xe;

        if (result.Count() > 0)
        {
            return result.First();
        }
        return null;
    }

    public static byte[] ToByteArray(this XElement e)
    {
        using (var ms = new MemoryStream())
        {
            // Serializes the whole element into an in-memory stream and returns a copy of its
            // bytes.
            e.Save(ms);
            return ms.ToArray();
        }
    }
}
