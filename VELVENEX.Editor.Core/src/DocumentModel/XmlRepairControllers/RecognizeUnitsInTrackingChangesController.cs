/*
 * Rebuilds tracked-change fragments, meaning those with a "tekst-dodany" or "tekst-skreslony"
 * attribute that also contain an "nl" element, so that text following a line break which names a
 * known logic element becomes that element's XML. The nodes of each fragment are rebuilt into a
 * temporary container, passed through XmlStructuringController, given the fragment's attributes
 * and then spliced in place of the fragment. The fragments are collected into an array before
 * repair because RepairFragment replaces them in the tree.
 */
using Solmeren.Zipx.Package.RootElements.Common;
using VELVENEX.Editor.Core.DocumentModel.LogicElements;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class RecognizeUnitsInTrackingChangesController : BaseXmlRepairController
    {
        public RecognizeUnitsInTrackingChangesController(Action<string, object[]> onXmlGenerateProgressChanged) : base(onXmlGenerateProgressChanged) { }

        #region BaseXmlRepairController Members

        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            XElement[] fragments = xml.Descendants(NamespaceHelper.N("fragment"))
                                      .Where(x => x.HasAnyAttribute(new string[2] { "tekst-dodany", "tekst-skreslony" })
                                               && x.HasElement(new string[] { "nl" })).ToArray();

            foreach (XElement fragment in fragments)
            {
                RepairFragment(fragment);
            }

            return xml;
        }

        private void RepairFragment(XElement fragment)
        {
            XElement temp = new XElement(NamespaceHelper.N("temp"));
            // Each node either becomes logic-element XML or is wrapped in its own "fragment"; the
            // temporary container collects the results in order.
            foreach (XNode node in fragment.Nodes())
            {
                //Jeżeli wystąpi istniejąca jednostka redakcyjna po elemencie newline to rozpoznajemy ją jako jednostkę redakcyjną
                if (node is XText && node.PreviousNode.IsNotNull() && node.PreviousNode is XElement && (node.PreviousNode as XElement).Name.LocalName == "nl")
                {
                    // The whole text value is used as the tag; a null type means the text names no
                    // logic element, so the node falls through to be wrapped.
                    string tag = (node as XText).Value;
                    Type elementType = ModelDocument.GetLogicElementClassType(tag);
                    if (elementType.IsNotNull())
                    {
                        DummyDocumentElement e = new DummyDocumentElement(tag);
                        object o = Activator.CreateInstance(elementType, new object[] { e });
                        if (o.IsNotNull())
                        {
                            ILogicElement logicElement = o as ILogicElement;
                            // An element whose CommandId is AppendParagraphEditorCommandId is not
                            // taken as a unit, and its text is wrapped as plain content instead.
                            if (logicElement.IsNotNull() && logicElement.CommandId != VELVENEX.Editor.Common.Commands.EditorCommandId.AppendParagraphEditorCommandId)
                            {
                                // The line break that introduced the unit is dropped, in either
                                // form: a bare "nl", or a whitespace-only fragment whose first
                                // element is "nl", which is the shape the fallback below gives an
                                // "nl" node.
                                if (temp.LastNode is XElement)
                                {
                                    XElement lastElement = temp.LastNode as XElement;
                                    if (lastElement.Name.LocalName == "nl")
                                    {
                                        //Usuń występujący przed newline element newline
                                        lastElement.Remove();
                                    }
                                    else if (lastElement.Name.LocalName == "fragment" && lastElement.Value.IsNullOrWhiteSpace() && lastElement.HasElements && lastElement.FirstElement().Name.LocalName == "nl")
                                    {
                                        //Usuń występujący przed newline element newline
                                        lastElement.Remove();
                                    }
                                }


                                temp.Add(logicElement.GetXml());
                                // Skips the fallback so the recognized text is not added a second
                                // time as a fragment.
                                continue;
                            }
                        }
                    }
                }

                // For example, the nodes [text, nl, text naming a unit] give temp [fragment(text),
                // unit XML], because the fragment that wrapped the nl is removed when the unit is
                // added.
                temp.Add(new XElement(NamespaceHelper.N("fragment"), node));

            }

            using (XmlStructuringController c = new XmlStructuringController(OnXmlGenerateProgressChanged, false, true, true))
            {
                // temp is replaced by the structuring controller's result, and the controller is
                // disposed when the using block ends.
                temp = c.GetRepairedXml(temp);
            }

            // Every descendant except "nl", "nbsp" and "tab" gets each attribute of the fragment
            // that it lacks, so the tracked-change marking carries over to the new units;
            // attributes that are already present keep their own values.
            temp.Descendants().Where(x => !x.Name.LocalName.ContainsInTable(true, new string[] { "nl", "nbsp", "tab" })).ToList().ForEach(x => { foreach (XAttribute attr in fragment.Attributes()) { if (!x.HasAttribute(attr.Name.LocalName)) x.Add(new XAttribute(attr.Name, attr.Value)); } });

            // The children of temp, not temp itself, take the fragment's place; ToArray takes them
            // all before they are moved.
            fragment.ReplaceWith(temp.Nodes().ToArray());
        }

        #endregion BaseXmlRepairController Members
    }
}
