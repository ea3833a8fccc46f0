/*
 * Hands the tree to the base RenumerateChildren, naming "popiatne-tiret" as the elements to work
 * on.
 */
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    /// <summary>
    /// Renumbers "popiatne-tiret" units.
    /// </summary>
    internal class RenumerateDash5Controller : BaseXmlRepairController
    {
		public override XElement GetRepairedXml(XElement xml, string progressText = null)
		{
			// RenumerateDashesController runs this last, after the four lower dash levels have
			// each been passed through.
			return RenumerateChildren(xml, "popiatne-tiret");
		}
	}
}
