using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Plugins.Actions
{
    /// <summary>
    /// Lists the package files the act XML points at: attached images ("link" of the attachment
    /// type, by "cel") and islands ("wyspa" by "nazwa"; type "lws" are Excel islands).
    /// </summary>
    internal class LapxDocFileExtracterHelper
    {
        public IEnumerable<string> ExtractImagesNames(XElement xml)
        {
            string attachment = TypeAttribute.GetValue(LinkTypeValues.Attachment);
            return xml.DescendantsAndSelf().Where(x => x.Name.LocalName == "link" && (string)x.Attribute("typ") == attachment && !string.IsNullOrEmpty((string)x.Attribute("cel")))
                .Select(x => (string)x.Attribute("cel")).Distinct().ToList();
        }

        public IEnumerable<string> GetIslandFileNames(XElement xml)
        {
            return GetIslands(xml).Where(x => (string)x.Attribute("typ") != "lws").Select(x => (string)x.Attribute("nazwa")).Distinct().ToList();
        }

        public IEnumerable<string> GetExcelIslandFileNames(XElement xml)
        {
            return GetIslands(xml).Where(x => (string)x.Attribute("typ") == "lws").Select(x => (string)x.Attribute("nazwa")).Distinct().ToList();
        }

        private static IEnumerable<XElement> GetIslands(XElement xml)
        {
            return xml.DescendantsAndSelf().Where(x => x.Name.LocalName == XElementName.WYSPA && !string.IsNullOrEmpty((string)x.Attribute("nazwa")));
        }
    }
}
