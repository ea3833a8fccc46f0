/*
 * Moves a "tiret" element that carries the end-tag-of-amending-provision type value out of its
 * enclosing "cytowanie", placing it directly after that citation.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class RepairAmendmentEndTagsInCitationController : BaseXmlRepairController
    {
        public RepairAmendmentEndTagsInCitationController(Action<string, object[]> onXmlGenerateProgressChanged) : base(onXmlGenerateProgressChanged) { }
        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            SetProgressText("Strukturalizacja", progressText);
            // Only the first matching tiret in document order is handled; any others stay where
            // they are.
            XElement tire = xml.Descendants().Where(xe => xe.Name.LocalName == "tiret"
                                && xe.VELVENEX_GetElementWhereAttributeValue("typ", TypeAttribute.GetValue(LinkTypeValues.EndtagOfAmendingProvision)).IsNotNull()
                                ).FirstOrDefault();
            if (tire.IsNotNull())
            {
                //Gdy element jest w cytowaniu, wycięty i dolepiony za nie
                var citation = tire.VELVENEX_GetParentByName("cytowanie");
                if (citation.IsNotNull())
                {
                    // Detaching the tiret before AddAfterSelf makes this a move; a tiret with no
                    // citation found around it stays in place.
                    tire.Remove();
                    citation.AddAfterSelf(tire);
                }
            }

            return xml;
        }
    }
}
