/*
 * Formats the "nazwa-organu-wydajacego" element as a justified, bold, all-caps paragraph with
 * single spacing, a left indent of 8.5, spacing of 6 after and none before.
 */
using System;
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
	[ElementName("nazwa-organu-wydajacego")]
	public sealed class NazwaOrganuWydajacego : SectionElement
	{
		public NazwaOrganuWydajacego(XElement element, LegalActBuilder builder) : base("nazwa-organu-wydajacego",
			element, builder)
		{
		}

		public override void SetElementFormatting()
		{
			// These values match NazwaOrganuwPorozumieniu exactly except for the left indent,
			// which is 8.5 here instead of 0.
			Format = new ElementFormatting
			{
				Alignment = TextAlignment.Justify, FirstLineIndent = 0, ForceAlign = false, IsBold = true,
				IsCaps = true,
#pragma warning disable CS0618
				KeepTogether = false,
#pragma warning restore CS0618
				KeepWithNext = false, LeftIndent = 8.5, LeftIndentWithPrior = false,
				LineSpacing = LineSpacingValue.Single, RightIndent = 0, SpaceAfter = 6, SpaceBefore = 0
			};

			// This call comes only after Format is assigned.
			ApplyElementFormatting();
		}
	}
}
