/*
 * Hands the tree to the base RenumerateChildren, naming "podwojne-tiret" as the elements to work
 * on.
 */
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    /// <summary>
    /// Renumbers "podwojne-tiret" units.
    /// </summary>
    internal class RenumerateDash2Controller : BaseXmlRepairController
    {
		public override XElement GetRepairedXml(XElement xml, string progressText = null)
		{
			// RenumerateDashesController runs this second, on the output of the single-dash pass.
			return RenumerateChildren(xml, "podwojne-tiret");
		}
	}
}
