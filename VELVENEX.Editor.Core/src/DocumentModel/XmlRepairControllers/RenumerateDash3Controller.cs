/*
 * Hands the tree to the base RenumerateChildren, naming "potrojne-tiret" as the elements to work
 * on.
 */
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    /// <summary>
    /// Renumbers "potrojne-tiret" units.
    /// </summary>
    internal class RenumerateDash3Controller : BaseXmlRepairController
    {
		public override XElement GetRepairedXml(XElement xml, string progressText = null)
		{
			// RenumerateDashesController runs this third, after the single and double dash passes.
			return RenumerateChildren(xml, "potrojne-tiret");
		}
	}
}
