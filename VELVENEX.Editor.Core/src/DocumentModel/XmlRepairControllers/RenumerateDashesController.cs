/*
 * Runs the five dash-renumbering controllers one after another on the same tree, each getting the
 * previous result and the shared progress text, and disposes each one after its pass.
 */
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class RenumerateDashesController : BaseXmlRepairController
    {
		/// <summary>
		/// Each controller sees the changes made by the controllers before it, so the order of the
		/// passes matters.
		/// </summary>
		public override XElement GetRepairedXml(XElement xml, string progressText = null)
		{
			using (RenumerateDashController c = new RenumerateDashController())
			{
				xml = c.GetRepairedXml(xml, progressText);
			}

			using (RenumerateDash2Controller c = new RenumerateDash2Controller())
			{
                xml = c.GetRepairedXml(xml, progressText);
            }

			using (RenumerateDash3Controller c = new RenumerateDash3Controller())
			{
                xml = c.GetRepairedXml(xml, progressText);
            }

			using (RenumerateDash4Controller c = new RenumerateDash4Controller())
			{
                xml = c.GetRepairedXml(xml, progressText);
            }

			using (RenumerateDash5Controller c = new RenumerateDash5Controller())
			{
                xml = c.GetRepairedXml(xml, progressText);
            }

			return xml;
		}
	}
}
