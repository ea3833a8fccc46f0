/*
 * Lifts "wyspa" elements whose "w-tresci" attribute equals IslandAttribute.GetValue(true) out of
 * their parent to stand just before it. The islands are collected into an array first. An island
 * whose parent is the root, or which has no parent, is left in place.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class RepairInlineIslandsController : BaseXmlRepairController
    {
        public RepairInlineIslandsController(Action<string, object[]> onXmlGenerateProgressChanged) : base(onXmlGenerateProgressChanged) { }

        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            SetProgressText("Ustawianie załączników wyspa w treści dokumentu", progressText);
            XElement[] xes = xml.Descendants(N("wyspa")).Where(x => x.Attribute("w-tresci").Value() == Solmeren.Common.LegalActXml.IslandAttribute.GetValue(true)).ToArray();
            if (xes.IsNotNull() && xes.Length > 0)
            {
                for (int i = 0; i < xes.Length; i++)
                {
                    XElement xe = xes[i];
                    if (xe.Parent.IsNotNull() && xe.Parent.Parent.IsNotNull())
                    {
                        XElement parent = xe.Parent;

                        // The island takes its parent's place and the parent is then deleted
                        // together with all its other content, once no island is left in it.
                        parent.AddBeforeSelf(xe);
                        // AddBeforeSelf adds a copy, because xe still has a parent; removing xe
                        // then deletes the original, so the copy stays in the tree.
                        xe.Remove();
                        // Intersect compares by reference against the collected islands, so a
                        // parent that holds two islands survives the first move and is deleted
                        // after the second.
                        if (!parent.Elements().Intersect(xes).Any())
                        {
                            parent.Remove();
                        }
                    }
                }
            }

            return xml;
        }
    }
}
