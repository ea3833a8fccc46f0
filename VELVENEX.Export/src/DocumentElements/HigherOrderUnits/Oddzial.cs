/*
 * Maps the "oddzial" XML element to a higher-order unit. SetElementFormatting takes the builder's
 * Oddzial options, or DefaultFormatting when those are null, and applies the choice through the
 * base class's ApplyElementFormatting. A new default object is built on every read, so changing
 * one never affects another.
 */
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;
using PropCommonShared = CommonShared;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using System;

namespace VELVENEX.Export.DocumentElements.HigherOrderUnits
{
    [ElementName("oddzial")]
    public sealed class Oddzial : HigherOrderElement
    {
       #region Constructor

        public Oddzial(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("oddzial", element, builder)
        {
        }

        #endregion

        public override void SetElementFormatting()
        {
            // A non-null options entry replaces the default entirely. Nothing in this method fills
            // its unset fields from the default.
            HigherOrderElementFormatting format = Builder.Options.Oddzial;
            if (format.IsNull())
                format = this.DefaultFormatting;

            ApplyElementFormatting(format);
        }

        public override HigherOrderElementFormatting DefaultFormatting
        {
            get
            {
                // Unlike the caps Roman defaults of the other higher-order units in this folder,
                // this number uses the Number visual type and is not caps. It is bold, with the
                // prefix "Oddział " and the postfix ".". The title is centred and bold on a new
                // line, with one-and-a-half spacing and no extra space.
                return new HigherOrderElementFormatting()
                {
                    NumberOptions = new HigherOrderNumberOptions()
                        {
                            IsBold = true,
                            IsCaps = false,
                            VisualType = NumberVisualType.Number,
                            Prefix = "Oddział ",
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
