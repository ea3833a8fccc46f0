/*
 * Hands the tree to the base RenumerateChildren, naming "tiret" as the elements to work on.
 */
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    /// <summary>
    /// Renumbers "tiret" units.
    /// </summary>
    internal class RenumerateDashController : BaseXmlRepairController
    {
		public override XElement GetRepairedXml(XElement xml, string progressText = null)
		{
			// RenumerateDashesController runs this first, before any of the four deeper dash
			// levels.
			return RenumerateChildren(xml, "tiret");
		}
	}
}
