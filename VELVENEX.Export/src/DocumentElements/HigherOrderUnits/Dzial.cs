/*
 * Maps the "dzial" XML element to a higher-order unit. SetElementFormatting reads the builder's
 * Dzial options and falls back to DefaultFormatting when they are null, then passes the chosen
 * formatting to the base class's ApplyElementFormatting. DefaultFormatting returns a new object on
 * every read, so a caller can change it without side effects.
 */
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;
using PropCommonShared = CommonShared;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using System;

namespace VELVENEX.Export.DocumentElements.HigherOrderUnits
{
    [ElementName("dzial")]
    public sealed class Dzial : HigherOrderElement
    {
        #region Constructor

        public Dzial(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("dzial", element, builder)
        {
        }

        #endregion

        public override void SetElementFormatting()
        {
            // This is the only fallback. A non-null options object is used as a whole and is not
            // combined with the default values below.
            HigherOrderElementFormatting format = Builder.Options.Dzial;
            if (format.IsNull())
                format = this.DefaultFormatting;

            ApplyElementFormatting(format);
        }

        public override HigherOrderElementFormatting DefaultFormatting
        {
            get
            {
                // The number is bold, caps and Roman-style, with the prefix "Dział " and the
                // postfix ".". The title is on its own line, centred, bold and not caps, with
                // one-and-a-half spacing and zero space before and after.
                return new HigherOrderElementFormatting()
                {
                    NumberOptions = new HigherOrderNumberOptions()
                    {
                        IsBold = true,
                        IsCaps = true,
                        VisualType = NumberVisualType.Roman,
                        Prefix = "Dział ",
                        Postfix = ".",
                        LineSpacing = LineSpacingValue.OneAndHalf
                    },
                    TitleOptions = new TitleOptions()
                    {
                        IsInNewLine = true,
                        Alignment = TextAlignment.Center,
                        IsBold = true,
                        IsCaps = false,
                        LineSpacing = LineSpacingValue.OneAndHalf,
                        SpaceAfter = 0,
                        SpaceBefore = 0
                    }
                };
            }
        }
    }
}
