/*
 * Fixes articles and "paragraf" elements that are empty while their content sits in the following
 * paragraph sibling. Each empty one directly followed by a paragraph element is examined. A
 * centred paragraph starting with a bold element is renamed to a part heading and stays a sibling.
 * Any other following paragraph is dissolved, and its child nodes are moved inside the empty
 * element.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class XmlStructuringCenteredParagraphsController : BaseXmlRepairController
    {
        public XmlStructuringCenteredParagraphsController(Action<string, object[]> onXmlGenerateProgressChanged) : base(onXmlGenerateProgressChanged)
        {
        }
        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            SetProgressText("Tytuły artykułów i paragrafów", progressText);

            // nazwa, numer, tytul
            var articles = xml.Descendants().Where(xe =>
            {
                // A match must have no child elements and an empty string value, so one holding
                // whitespace text is skipped. Its next node must itself be a paragraph element,
                // not text.
                if (xe.Name.LocalName == "paragraf"
                    || xe.Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.ArticleCommonNode)
                {
                    if (xe.HasElements == false && string.IsNullOrEmpty(xe.Value) && xe.NextNode is XElement)
                    {
                        return (xe.NextNode as XElement).Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.ParagraphCommonNode;
                    }
                }
                return false;
            });

            foreach (var article in articles)
            {
                var aParagraph = article.NextElement();
                // Both conditions must hold: centre alignment and a bold element as the first
                // child element. Example: an empty article followed by a centred paragraph whose
                // first element is bold gets that paragraph renamed to a part heading in the
                // article's namespace.
                if (aParagraph.Attribute("wyrownanie").Value() == Solmeren.Common.LegalActXml.HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Center) && aParagraph.HasElements && aParagraph.FirstElement().Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.BoldFontCommonNode)
                {
                    //  <paragraf> ,<akapit wyrownanie="wysrodkuj"><wytluszczenie>Zakres uprawnień</wytluszczenie></akapit>,
                    aParagraph.Name = XName.Get(Solmeren.Common.LegalActXml.CommonNodeNames.HeadingOfPartCommonNode, article.Name.NamespaceName);
                }
                else
                {
                    // <paragraf><akapit wyrownanie="wysrodkuj"><wytluszczenie>Zakres uprawnień</wytluszczenie></akapit>Interpretator powiatowy</paragraf>
                    // <paragraf></paragraf>\r\n<akapit wyrownanie="wysrodkuj" >Referent ds. zaopatrzenia</akapit><akapit />\r\n
                    // <akapit><akapit wyrownanie="wysrodkuj" >Interpretator powiatowy</akapit><akapit />\r\n
                    // <paragraf><akapit wyrownanie="wysrodkuj">Interpretator powiatowy</akapit>

                    // <paragraf>\r\n<akapit wyrownanie="wysrodkuj">\r\ninterpretator\r\n</akapit>\r\n</paragraf>

                    var paragraphToRemove = article.NextNode as XElement;
                    // The nodes are captured before the paragraph is removed. The paragraph's own
                    // attributes, including its alignment, are not carried over into the article.
                    var nodes = paragraphToRemove.Nodes().ToArray();
                    paragraphToRemove.Remove();
                    article.Add(nodes);
                }
            }

            return xml;
        }
    }
}
