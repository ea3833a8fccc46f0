/*
 * Drops the second top-level child when the first is a "metryka" and the second an "akapit" whose
 * value contains the non-empty value of the metryka's "tytul" child. For example, a title "Act"
 * and a paragraph "The Act" cause the paragraph to be removed.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class RepairWhenFirstIsLeftAlignedParagraphElementAfterMetricController : BaseXmlRepairController
    {
        public RepairWhenFirstIsLeftAlignedParagraphElementAfterMetricController(Action<string, object[]> onXmlGenerateProgressChanged) : base(onXmlGenerateProgressChanged) { }
        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            // At least two child elements are needed, so that the second child can be taken.
            if (xml.Elements().Count() > 1)
            {
                XElement first = xml.Elements().First();
                XElement second = first.ElementsAfterSelf().First();
                if (first.Name.LocalName == "metryka" && second.Name.LocalName == "akapit")
                {
                    XElement title = first.GetChildElement("tytul");
                    if (title.IsNotNull() && title.Value().IsNotNullOrEmpty() && second.Value().IsNotNullOrEmpty() && second.Value().Contains(title.Value()))
                    {
                        second.Remove();
                    }
                }
            }

            return xml;
        }
    }
}
