/*
 * Applies a fragment element's formatting attributes to the builder font that all elements share,
 * runs its child nodes under that formatting, and then puts the font back. Execute calls each Set*
 * helper first, keeping the value the helper returns. It then asks DoExecuteNodes whether the
 * children should be written. Last, it writes the kept values back so that formatting does not
 * leak into later siblings. Nested fragments unwind in reverse order because each one restores
 * only what it captured.
 */
namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    using Solmeren.Common.Extensions;
    using Solmeren.Common.LegalActXml;
    using Solmeren.Common.LegalActXml.Enumerations;
    using Aspose.Words;
    using CommonShared.Attributes;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Xml.Linq;
    using ColorX = System.Drawing.Color;

    /// <summary>
    /// Inline run whose attributes switch bold, italic, capitals, sub/superscript, font and size
    /// for its content.
    /// </summary>
    [ElementName("fragment", CommonShared.Enumerations.TextAlignment.None)]
    public sealed class Fragment : InlineTextElement
    {
        /// <summary>
        /// The base class is given the name "fragment" together with the source element and the
        /// shared builder.
        /// </summary>
        public Fragment(XElement element, LegalActBuilder builder) : base("fragment", element, builder)
        {
        }

        public override DocumentElement Execute()
        {
            // Each setter returns the builder's prior value so it can be restored after child
            // nodes run.
            this.SetFontColor();
            bool fontBold = this.SetFontBold();
            bool fontItalic = this.SetFontItalic();
            Aspose.Words.Underline fontUnderline = this.SetFontUnderline();
            bool fontSuperScript = this.SetFontSuperScript();
            bool fontSubScript = this.SetFontSubScript();
            bool fontAllCaps = this.SetFontAllCaps();
            string fontName = this.SetFontName();
            double fontSize = this.SetFontSize();
            // Whatever this returns is written back into StrikeThrough once the children have run.
            bool strikeThrough = this.SetFormattingToTextDeletedAndAdded();
            this.SetFontUnderlineColor();
            // Only the child output is skipped here; the formatting is still set and restored
            // either way.
            if (this.DoExecuteNodes())
            {
                this.ExecuteNodes();
            }
            // Colour and underline colour are reset to black rather than to their previous values.
            base.Builder.Font.Color = ColorX.Black;
            // Example: an outer fragment marked "wytluszczenie" captures Bold false and sets it
            // true. An inner fragment captures true and leaves it alone. The inner restore writes
            // true and the outer restore writes false.
            base.Builder.Font.Bold = fontBold;
            base.Builder.Font.Italic = fontItalic;
            base.Builder.Font.Underline = fontUnderline;
            base.Builder.Font.Superscript = fontSuperScript;
            base.Builder.Font.Subscript = fontSubScript;
            base.Builder.Font.AllCaps = fontAllCaps;
            base.Builder.Font.Name = fontName;
            base.Builder.Font.Size = fontSize;
            base.Builder.Font.StrikeThrough = strikeThrough;
            base.Builder.Font.UnderlineColor = ColorX.Black;
            return this;
        }

        /// <summary>
        /// Skips a superscript ")" that closes a footnote reference or opens footnote content, so
        /// no extra bracket is printed.
        /// </summary>
        private bool DoExecuteNodes()
        {
            // Children run by default; only the two footnote bracket cases below turn this off.
            bool executeNodes = true;
            // A footnote counts only when its "odsylacz" attribute is not true, checked on the
            // previous element, the parent, or the last child of the parent's previous sibling.
            if (((base.Element.Value().Trim() == ")") && base.Element.Attribute("indeks-gorny").Value().ToBool()) && ((base.PreviousElementLocalName == "przypis") || ((base.Parent != null) && (base.Parent.ElementName == "przypis") && !base.Parent.Element.Attribute("odsylacz").Value().Equals(FootnoteReferenceAttribute.GetValue(BooleanValues.True))) || ((base.Parent != null) && (base.Parent.Previous != null) && (base.Parent.Previous.ChildNodes != null) && base.Parent.Previous.ChildNodes.LastOrDefault<DocumentElement>().IsNotNull() && (base.Parent.Previous.ChildNodes.LastOrDefault<DocumentElement>().ElementName == "przypis") && !base.Parent.Previous.ChildNodes.LastOrDefault<DocumentElement>().Element.Attribute("odsylacz").Value().Equals(FootnoteReferenceAttribute.GetValue(BooleanValues.True)))))
            {
                // First case: a superscript ")" that follows a footnote reference.
                executeNodes = false;
            }
            else if (((((base.Element.Value().Trim() == ")") && base.Element.Attribute("indeks-gorny").Value().ToBool()) && (((base.Element.Parent != null) && base.Element.Parent.FirstElement().Equals(base.Element)) && base.Element.Parent.Name.LocalName.Equals("tresc-przypisu")))))
            {
                // Second case: a superscript ")" that is the first element inside
                // "tresc-przypisu".
                executeNodes = false;
            }
            return executeNodes;
        }

        private string SetFontName()
        {
            // The name is captured before any change, so the restore in Execute sees the inherited
            // font.
            string name = base.Builder.Font.Name;
            string fontName = base.Element.Attribute("rodzaj-czcionki").Value();
            // A missing or empty "rodzaj-czcionki" leaves the inherited font name in place.
            if (fontName.IsNotNullOrEmpty())
            {
                base.Builder.Font.Name = fontName;
            }
            return name;
        }

        private double SetFontSize()
        {
            double size = base.Builder.Font.Size;
            // The parsed value falls back to 0.0 when the attribute gives none.
            double toDefault = base.Element.Attribute("rozmiar-czcionki").Value().ToDouble(0.0);
            // Zero means "unset", so "12" sets 12 pt while an absent attribute keeps the inherited
            // size.
            if (toDefault != 0.0)
            {
                base.Builder.Font.Size = toDefault;
            }
            return size;
        }

        private bool SetFontAllCaps()
        {
            bool allCaps = base.Builder.Font.AllCaps;
            // Boolean attributes only switch formatting on; an inherited true is never turned off
            // by a child.
            if (!allCaps)
            {
                // Assigned only while the flag is off, so a false attribute just writes false over
                // false.
                base.Builder.Font.AllCaps = base.Element.Attribute("wszystkie-wersaliki").Value().ToBool();
            }
            return allCaps;
        }

        private bool SetFontSubScript()
        {
            bool subscript = base.Builder.Font.Subscript;
            if (!subscript)
            {
                // Subscript and superscript are checked separately, so a fragment carrying both
                // attributes turns both on.
                base.Builder.Font.Subscript = base.Element.Attribute("indeks-dolny").Value().ToBool();
            }
            return subscript;
        }

        private bool SetFontSuperScript()
        {
            bool superscript = base.Builder.Font.Superscript;
            if (!superscript)
            {
                base.Builder.Font.Superscript = base.Element.Attribute("indeks-gorny").Value().ToBool();
            }
            return superscript;
        }

        private Aspose.Words.Underline SetFontUnderline()
        {
            Aspose.Words.Underline underline = base.Builder.Font.Underline;
            // Underline is replaced outright, so a child without "podkreslenie" removes inherited
            // underline.
            Aspose.Words.Underline underline2 = base.Element.Attribute("podkreslenie").Value().ToBool() ? Aspose.Words.Underline.Single : Aspose.Words.Underline.None;
            // The font is written only when the value changes; the inherited underline is still
            // returned for the restore.
            if (underline != underline2)
            {
                base.Builder.Font.Underline = underline2;
            }
            return underline;
        }

        private bool SetFontItalic()
        {
            bool italic = base.Builder.Font.Italic;
            if (!italic)
            {
                // As with capitals, a false "kursywa" cannot clear italic inherited from an
                // enclosing fragment.
                base.Builder.Font.Italic = base.Element.Attribute("kursywa").Value().ToBool();
            }
            return italic;
        }

        private bool SetFontBold()
        {
            bool bold = base.Builder.Font.Bold;
            if (!bold)
            {
                // As with italic, a false "wytluszczenie" leaves inherited bold on.
                base.Builder.Font.Bold = base.Element.Attribute("wytluszczenie").Value().ToBool();
            }
            return bold;
        }
    }
}
