/*
 * Gives a nr to each ustep that lacks one, in a single pass in document order, reading the nr of
 * the element directly before it among its siblings.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    /// <summary>
    /// Numbers the sub-paragraphs (ustep) whose text gave no number: each gets the number after the
    /// sub-paragraph before it, the first one 1.
    /// </summary>
    internal class XmlStructuringSubParagraphsController : BaseXmlRepairController
    {
        public XmlStructuringSubParagraphsController(Action<string, object[]> onXmlGenerateProgressChanged) : base(onXmlGenerateProgressChanged)
        {
        }

        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            SetProgressText("Ustawianie ustępów", progressText);
            // Because the list is in document order, a run of unnumbered ustep siblings is
            // numbered 1, 2, 3. Each one reads the nr just written on the one before it.
            foreach (var subParagraph in xml.Descendants().Where(x => x.Name.LocalName == "ustep" && x.Attribute("nr") == null).ToArray())
            {
                var previous = subParagraph.ElementsBeforeSelf().LastOrDefault();
                int number;
                // A preceding ustep whose nr is not an integer (for example "2a") matches neither
                // branch. This ustep then stays without nr, and so does every unnumbered ustep
                // after it.
                if (previous != null && previous.Name.LocalName == "ustep" && int.TryParse((string)previous.Attribute("nr"), out number))
                {
                    subParagraph.SetAttributeValue("nr", number + 1);
                }
                else if (previous == null || previous.Name.LocalName != "ustep")
                {
                    subParagraph.SetAttributeValue("nr", 1);
                }
            }
            return xml;
        }
    }
}
