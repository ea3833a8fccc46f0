/*
 * Formats the "przedmiot-regulacji" element as centered bold text without caps, with single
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
	[ElementName("przedmiot-regulacji")]
	public sealed class PrzedmiotRegulacji : SectionElement
	{
		public PrzedmiotRegulacji(XElement element, LegalActBuilder builder) : base("data", element, builder)
		{
		}

		public override void SetElementFormatting()
		{
			// Only IsCaps differs from OznaczenieRodzajuAktu's values; here capitals stay off.
			Format = new ElementFormatting
			{
				Alignment = TextAlignment.Center, FirstLineIndent = 0, ForceAlign = false, IsBold = true,
				IsCaps = false,
#pragma warning disable CS0618
				KeepTogether = false,
#pragma warning restore CS0618
				KeepWithNext = false, LeftIndent = 0, LeftIndentWithPrior = false,
				LineSpacing = LineSpacingValue.Single, RightIndent = 0, SpaceAfter = 6, SpaceBefore = 6
			};

			// This call comes only after Format holds the new values.
			ApplyElementFormatting();
		}
	}
}
