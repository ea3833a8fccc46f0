/*
 * Formats the "tekst-w-porozumieniu" element as justified bold text without caps, with single
 * spacing, no indents, and no spacing before or after.
 */
using System;
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
	[ElementName("tekst-w-porozumieniu")]
	public sealed class TekstwPorozumieniu : SectionElement
	{
		public TekstwPorozumieniu(XElement element, LegalActBuilder builder) : base("tekst-w-porozumieniu", element,
			builder)
		{
		}

		public override void SetElementFormatting()
		{
			// This is the only layout here with both SpaceBefore and SpaceAfter set to 0.
			// Otherwise it matches PrzedmiotRegulacji's bold, non-caps style, but justified.
			Format = new ElementFormatting
			{
				Alignment = TextAlignment.Justify, FirstLineIndent = 0, ForceAlign = false, IsBold = true,
				IsCaps = false,
#pragma warning disable CS0618
				KeepTogether = false,
#pragma warning restore CS0618
				KeepWithNext = false, LeftIndent = 0, LeftIndentWithPrior = false,
				LineSpacing = LineSpacingValue.Single, RightIndent = 0, SpaceAfter = 0, SpaceBefore = 0
			};

			// Format must be assigned before this call.
			ApplyElementFormatting();
		}
	}
}
