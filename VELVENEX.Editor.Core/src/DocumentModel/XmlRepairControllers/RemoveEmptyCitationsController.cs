/*
 * Deletes "cytowanie" and "end-citation" descendants that have no child elements and an empty
 * value, then deletes "akapit" children of a "cytowanie" that have no child elements and only
 * whitespace text.
 */
using System;
using System.Xml.Linq;
using System.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class RemoveEmptyCitationsController : BaseXmlRepairController
    {
        public RemoveEmptyCitationsController(Action<string, object[]> onXmlGenerateProgressChanged) : base(onXmlGenerateProgressChanged) { }

        /// <summary>
        /// Usuwa puste cytowania, które nie są korzeniem
        /// </summary>
        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            SetProgressText("Usuwanie pustych cytowań", progressText);
            xml.Descendants(new string[] { "cytowanie", "end-citation" }).Where(e => !e.HasElements && e.Value.IsNullOrEmpty()).Remove();
            // Runs after the first query, so a citation emptied by this step is left in place.
            xml.Descendants().Where(a => a.Name.LocalName == "akapit" && a.Parent.IsNotNull() && a.Parent.Name.LocalName == "cytowanie" && !a.HasElements && a.Value.Trim().IsNullOrEmpty()).Remove();
            return xml;
        }
    }
}
