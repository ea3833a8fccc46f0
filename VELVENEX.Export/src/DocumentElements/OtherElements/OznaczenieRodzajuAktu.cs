/*
 * Formats the "oznaczenie-rodzaju-aktu" element as centered, bold, all-caps text with single
 * spacing, no indents, and spacing of 6 before and after.
 */
using System;
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
	[ElementName("oznaczenie-rodzaju-aktu")]
	public sealed class OznaczenieRodzajuAktu : SectionElement
	{
		public OznaczenieRodzajuAktu(XElement element, LegalActBuilder builder) : base("oznaczenie-rodzaju-aktu", element, builder)
		{
		}

		public override void SetElementFormatting()
		{
			// This is the same layout as Data except that both bold and caps are switched on.
			Format = new ElementFormatting
			{
				Alignment = TextAlignment.Center, FirstLineIndent = 0, ForceAlign = false, IsBold = true,
				IsCaps = true, 
#pragma warning disable CS0618
				KeepTogether = false,
#pragma warning restore CS0618
				KeepWithNext = false, LeftIndent = 0, LeftIndentWithPrior = false,
				LineSpacing = LineSpacingValue.Single, RightIndent = 0, SpaceAfter = 6, SpaceBefore = 6
			};

			// Format must be assigned before this call.
			ApplyElementFormatting();
		}
	}
}
