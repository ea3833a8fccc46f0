using System;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.Common.Xml
{
    /// <summary>
    /// XML helpers of the legal-act packages.
    /// </summary>
    public static class XElementExtensions
    {
        /// <summary>
        /// Marker value: every matched attribute gets its own newly generated id.
        /// </summary>
        public const string GENERATE_ID = "GenerateId()";

        /// <summary>
        /// Sets attributeName to attributeValue on the element and its descendants, except on
        /// elements whose name or class is one of skipElements. The value GenerateId() gives each
        /// attribute a fresh id.
        /// </summary>
        public static void RenameAttributeValue(this XElement x, string attributeName, string attributeValue, params string[] skipElements)
        {
            foreach (XElement el in x.DescendantsAndSelf().ToList())
            {
                if (!el.Name.LocalName.ContainsInTable(true, skipElements) &&
                    !el.Attribute("class").Value().ContainsInTable(true, skipElements))
                {
                    var attribute = el.Attribute(attributeName);
                    if (attribute != null)
                    {
                        attribute.Value = attributeValue == GENERATE_ID ? string.Empty.GenerateId() : attributeValue;
                    }
                }
            }
        }
    }
}
