/*
 * Moves superscript numbers, held as leading child elements, into "nr-indeks-gorny" attributes of
 * "paragraf", "artykul" and "ustep" elements, and strips the leftover leading dot and blank
 * content. GetRepairedXml runs the "paragraf" pass, then the "artykul" pass, then the "ustep"
 * pass, each editing the tree in place. The first two passes use PopulateSubNumber followed by
 * CleanUp. The "ustep" pass also copies the main number from the first child into "nr" when that
 * attribute is empty.
 */
using Solmeren.Zipx.Package.RootElements.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class CreatePrimNumbersController : BaseXmlRepairController
    {
        #region Constructors
        public CreatePrimNumbersController(Action<string, object[]> onXmlGenerateProgressChanged)
            : base(onXmlGenerateProgressChanged)
        {
        }
        #endregion Constructors

        #region Implementations of IXmlRepairController
        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            xml = _GetRepairedXml(xml, "paragraf");
            xml = _GetRepairedXml(xml, "artykul");
            xml = RepairEmptySubParagraphs(xml);
            return xml;
        }
        #endregion Implementations of IXmlRepairController

        #region Private methods
        /// <summary>
        /// Strips leading content from x until real content is reached: blank elements (unless they
        /// hold a child other than "nbsp"), "nbsp" elements and whitespace-only text are removed
        /// one at a time. With redundant set, the first non-blank element is cleaned the same way
        /// one level down, without redundant, and the loop then ends.
        /// </summary>
        private XElement CleanUp(XElement x, bool redundant = false)
        {
            while (true)
            {
                var firstNode = x.FirstNode;
                if (firstNode is XElement)
                {
                    var firstElement = firstNode as XElement;
                    if (firstElement.Value().IsNullOrWhiteSpace())
                    {
                        if (firstElement.HasElements)
                        {
                            if (firstElement.Elements().Where(_x => _x.Name.LocalName != "nbsp").Count() > 0)
                                break;
                        }
                        firstNode.Remove();
                    }
                    else if (firstElement.Name.LocalName == "nbsp")
                    {
                        firstNode.Remove();
                    }
                    else if (redundant)
                    {
                        CleanUp(firstElement);
                        break;
                    }
                    else break;
                }
                else if (firstNode is XText && (firstNode as XText).Value().IsNullOrWhiteSpace())
                {
                    firstNode.Remove();
                }
                else break;
            }
            return x;
        }

        private XElement RepairEmptySubParagraphs(XElement xml)
        {
            var subParagraphs = xml.Descendants().Where(x => x.Name.LocalName == "ustep" && x.HasElements &&
                x.Attribute("nr").Value().IsNullOrEmpty());
            if (subParagraphs.Count() > 0)
            {
                foreach (var subParagraph in subParagraphs)
                {
                    var firstElement = subParagraph.Elements().FirstOrDefault();
                    if (firstElement.IsNotNull())
                    {
                        var nextElement = firstElement.ElementsAfterSelf().FirstOrDefault();
                        // Example: for an "ustep" whose children are an element with text "2" and
                        // then an element with an "indeks-gorny" attribute and text "a", the
                        // "ustep" gets nr "2" and nr-indeks-gorny "a", and both children are
                        // removed.
                        var number = firstElement.Value();
                        if (number.IsNotNullOrEmpty())
                        {
                            subParagraph.AddOrUpdateAttribute("nr", number);
                            firstElement.Remove();
                        }
                        if (nextElement.IsNotNull() && nextElement.Attribute("indeks-gorny").IsNotNull())
                        {
                            var nextNextElement = nextElement.ElementsAfterSelf().FirstOrDefault();

                            if (nextNextElement.IsNotNull())
                            {
                                XNode nextNextNode = nextNextElement.FirstNode;

                                // Drops the dot and the whitespace after it from the text that
                                // opens the element after the superscript, so ". text" becomes
                                // "text".
                                if (nextNextNode is XText && (nextNextNode as XText).Value.Trim().StartsWith("."))
                                {
                                    string value = (nextNextNode as XText).Value;
                                    try
                                    {
                                        (nextNextNode as XText).Value = value.Substring(value.IndexOf('.') + 1).TrimStart();
                                    }
                                    catch
                                    { }
                                }
                            }
                            subParagraph.AddOrUpdateAttribute("nr-indeks-gorny", nextElement.Value());
                            nextElement.Remove();
                        }
                    }
                }
            }
            return xml;
        }

        private XElement _GetRepairedXml(XElement xml, string localName)
        {
            // Only elements whose first child element has "indeks-gorny" equal to
            // BooleanValues.True's description are changed; ToList fixes the set before
            // PopulateSubNumber and CleanUp remove children.
            xml.Descendants(N(localName)).
                Where(x => x.HasElements && x.FirstElement().Attribute("indeks-gorny").Value() == BooleanValues.True.GetDescription()).
                ToList().
                ForEach(x =>
                {
                    PopulateSubNumber(x);
                    CleanUp(x, true);
                });

            return xml;
        }

        private XElement PopulateSubNumber(XElement x)
        {
            // The first child's text becomes the superscript number and that child is removed; a
            // "paragraf" starting with a superscript "a" element gets nr-indeks-gorny="a".
            x.Add(new XAttribute("nr-indeks-gorny", x.FirstElement().Value()));
            x.FirstElement().Remove();
            // After the superscript, a following element holding only "." is dropped. Otherwise a
            // leading dot is cut from the first text node, or from the first text of the first
            // child element. Only the part after the first dot is kept, and the whitespace after
            // it is left in place.
            if (x.FirstElement().Value().Trim() == ".")
            {
                x.FirstElement().Remove();
            }
            if (x.FirstNode is XText && x.FirstNode.Value("").Trim().StartsWith("."))
            {
                (x.FirstNode as XText).Value =
                    (x.FirstNode as XText).Value.Substring((x.FirstNode as XText).Value.IndexOf(".") + 1);
            }
            if (x.FirstElement().IsNotNull() && x.FirstElement().FirstNode is XText && x.FirstElement().Value().Trim().StartsWith("."))
            {
                (x.FirstElement().FirstNode as XText).Value =
                    (x.FirstElement().FirstNode as XText).Value.Substring((x.FirstElement().FirstNode as XText).Value.IndexOf(".") + 1);
            }
            return x;
        }
        #endregion Private methods
    }
}
