/*
 * Hands the tree to the base RenumerateChildren, naming "poczworne-tiret" as the elements to work
 * on.
 */
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    /// <summary>
    /// Renumbers "poczworne-tiret" units.
    /// </summary>
    internal class RenumerateDash4Controller : BaseXmlRepairController
    {
		public override XElement GetRepairedXml(XElement xml, string progressText = null)
		{
			// RenumerateDashesController runs this fourth, between the triple and fivefold dash
			// passes.
			return RenumerateChildren(xml, "poczworne-tiret");
		}
	}
}
