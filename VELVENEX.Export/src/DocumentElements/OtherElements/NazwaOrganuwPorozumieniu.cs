/*
 * Formats the "nazwa-organu-w-porozumieniu" element as a justified, bold, all-caps paragraph with
 * single spacing, no indents, spacing of 6 after and nothing before.
 */
using System;
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
	[ElementName("nazwa-organu-w-porozumieniu")]
	public sealed class NazwaOrganuwPorozumieniu : SectionElement
	{
		public NazwaOrganuwPorozumieniu(XElement element, LegalActBuilder builder) : base("nazwa-organu-w-porozumieniu",
			element, builder)
		{
		}

		public override void SetElementFormatting()
		{
			// These values are the same as NazwaOrganuWydajacego except for the left indent, which
			// is 0 here instead of 8.5.
			Format = new ElementFormatting
			{
				Alignment = TextAlignment.Justify, FirstLineIndent = 0, ForceAlign = false, IsBold = true,
				IsCaps = true,
#pragma warning disable CS0618
				KeepTogether = false,
#pragma warning restore CS0618
				KeepWithNext = false, LeftIndent = 0, LeftIndentWithPrior = false,
				LineSpacing = LineSpacingValue.Single, RightIndent = 0, SpaceAfter = 6, SpaceBefore = 0
			};

			// Format must be assigned before this call.
			ApplyElementFormatting();
		}
	}
}
