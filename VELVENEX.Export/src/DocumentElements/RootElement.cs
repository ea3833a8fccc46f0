/*
 * Handles the document root: runs macros, normalises the XML tree in place and then renders the
 * child elements, in that order, so children see the adjusted tree.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using CommonShared;
using CommonShared.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using VELVENEX.Export.DocumentElements.RedactionUnits;
using VELVENEX.Export.DocumentElements.AmendmentsUnits;
using Aspose.Words;
using System.Collections.Generic;

namespace VELVENEX.Export.DocumentElements
{
	public sealed class RootElement : DocumentElement
	{
		public RootElement (string elementName, XElement element,
		                    LegalActBuilder builder) :
		base (elementName, element, builder)
		{
		}

		public override DocumentElement Execute ()
		{
			this.ExecuteMacros ();
			this.RepairXml ();
			this.ExecuteElements ();
			return this;
		}

		private void RepairXml()
		{
			try
			{
			// Each pauza element without an nr attribute gets the PointWithBracket number format.
			// Each line feed in a text node becomes a space. An exception is swallowed, so
			// rendering continues with whatever changes were already made.
			this.Element.Descendants().Where(x => x.Name.LocalName == "pauza" && x.Attribute("nr").IsNull())
               .Each(y => y.Add(new XAttribute("nr", RedactionalUnit.PointWithBracket.GetNumberFormat().Value)));

			string rn = "\n";
			this.Element.DescendantNodes().Where(x => x is XText && ((XText)x).Value.IsNotNullOrEmpty() && ((XText)x).Value.Contains(rn))
               .Each(y => ((XText)y).Value = ((XText)y).Value.Replace(rn,  " "));
			}
			catch
			{

			}
		}
	}
}
