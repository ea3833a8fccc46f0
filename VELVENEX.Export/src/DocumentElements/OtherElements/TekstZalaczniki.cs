/*
 * Lays out the "tekst-zalaczniki" element as justified, non-bold text indented 10 on the left with
 * spacing of 12 after, and adds one more paragraph once the base rendering has run.
 */
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
	[ElementName("tekst-zalaczniki")]
	public sealed class TekstZalaczniki : SectionElement
	{
		public TekstZalaczniki(XElement element, LegalActBuilder builder) : base("tekst-zalaczniki", element, builder)
		{
		}

		public override void SetElementFormatting()
		{
			// LineSpacing is None here, while every other element in this group uses Single.
			Format = new ElementFormatting
			{
				Alignment = TextAlignment.Justify, FirstLineIndent = 0, ForceAlign = false, IsBold = false,
				IsCaps = false,
#pragma warning disable CS0618
				KeepTogether = false,
#pragma warning restore CS0618
				KeepWithNext = false, LeftIndent = 10, LeftIndentWithPrior = false,
				LineSpacing = LineSpacingValue.None, RightIndent = 0, SpaceAfter = 12, SpaceBefore = 0
			};

			ApplyElementFormatting();
		}

		public override DocumentElement Execute()
		{
			// The base rendering runs first so that the paragraph inserted next lands after this
			// element's content.
			base.Execute();

			Builder.InsertParagraph();

			return this;
		}
	}
}
