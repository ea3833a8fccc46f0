/*
 * Describes the layout of the "data" element: centered, not bold, no caps, single line spacing, no
 * indents, with spacing of 6 before and after.
 */
using System;
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
	[ElementName("data")]
	public sealed class Data : SectionElement
	{
		public Data(XElement element, LegalActBuilder builder) : base("data", element, builder)
		{
		}

		public override void SetElementFormatting()
		{
			// KeepTogether is an obsolete member, so warning CS0618 is switched off around that
			// one assignment.
			Format = new ElementFormatting
			{
				Alignment = TextAlignment.Center, FirstLineIndent = 0, ForceAlign = false, IsBold = false,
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
