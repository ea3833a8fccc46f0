/*
 * Lays out a block-level legal-act element by copying its formatting settings onto an Aspose.Words
 * paragraph. ApplyElementFormatting reads Format for indents, spacing and keep options. It
 * resolves alignment through the Alignment property, then sets bold, caps and, in the two offline
 * views, amendment colours on the builder's font. Left indentation comes straight from Format, or,
 * when Format.LeftIndentWithPrior is set, it is summed up the chain of enclosing block elements by
 * GetParentLeftIndent. Execute returns the element without writing anything, so subclasses decide
 * when formatting is applied.
 */
using Solmeren.Common;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using Aspose.Words.Lists;
using Aspose.Words.Tables;
using CommonShared;
using CommonShared.Extensions;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.ProjectsCommon;
using VELVENEX.Export.DocumentElements.AmendmentsUnits;
using CommonShared.Enumerations;
using System;

namespace VELVENEX.Export.DocumentElements
{
    /// <summary>
    /// Subclasses must implement SetElementFormatting.
    /// </summary>
    public abstract class BlockElement : DocumentElement
    {
        public BlockElement(string elementName, XElement element, LegalActBuilder builder) :
            base(elementName, element, builder)
        {
        }

        #region Interface

        /// <summary>
        /// Ustawia Metody, Parametry i Formatowanie elementu
        /// </summary>
        public abstract void SetElementFormatting();

        /// <summary>
        /// Wykonuje element
        /// </summary>
        public override DocumentElement Execute()
        {
            return this;
        }

        #endregion

        #region Formatting

        /// <summary>
        /// Aplikuje formatowanie do paragrafu
        /// </summary>
        protected virtual void ApplyElementFormatting()
        {
            // Formats the builder's current paragraph, so that paragraph must already exist when
            // this runs.
            ApplyElementFormatting(Builder.CurrentParagraph);
        }

        /// <summary>
        /// Alignment the element is laid out with. The element's own alignment overrides Format's
        /// only when no redaction settings are active; Format, which all elements of one kind
        /// share, is left as it is.
        /// </summary>
        public virtual TextAlignment Alignment
        {
            get
            {
                // The element's own alignment wins only when it is set and RedactionSettings is
                // null. When redaction settings exist, Format.Alignment is used even if the
                // element has its own value.
                if (ElementAlignment != TextAlignment.None
                    && Builder.RedactionSettings.IsNull())
                {
                    // jeśli jest ustalone wyjustowanie dla elementu w Schemacie No to ustawiam je
                    return ElementAlignment;
                }
                return Format.Alignment;
            }
        }

        /// <summary>
        /// Aplikuje formatowanie do paragrafu
        /// </summary>
        protected virtual void ApplyElementFormatting(Paragraph p)
        {
            ParagraphFormat pFormat = p.ParagraphFormat;
            if (Format.LeftIndentWithPrior)
            {
                // Takes the parent-summed path, because GetLeftIndent checks the same flag.
                pFormat.LeftIndent = GetLeftIndent();
            }
            else
            {
                pFormat.LeftIndent = Format.LeftIndent.CentimetersToPoints();
            }
            pFormat.FirstLineIndent = Format.FirstLineIndent.CentimetersToPoints();
            pFormat.RightIndent = Format.RightIndent.CentimetersToPoints();
            pFormat.KeepTogether = Format.KeepTogether;
            pFormat.KeepWithNext = Format.KeepWithNext;
            pFormat.LineSpacing = GetLineSpacing(Format.LineSpacing);
            pFormat.SpaceAfter = Format.SpaceAfter;
            pFormat.SpaceBefore = Format.SpaceBefore;


            // Only the four listed values change the paragraph; any other alignment, such as None,
            // leaves the paragraph's current alignment as it was.
            switch (Alignment)
            {
                case TextAlignment.Left:
                    // ForceAlign turns a Left alignment into Justify, so left text with ForceAlign
                    // set comes out justified.
                    if (Format.ForceAlign)
                    {
                        // Justowanie z wymuszeniem
                        pFormat.Alignment = Aspose.Words.ParagraphAlignment.Justify;
                    }
                    else { 
                        pFormat.Alignment = Aspose.Words.ParagraphAlignment.Left;
                    }
                    break;
                case TextAlignment.Center:
                    pFormat.Alignment = Aspose.Words.ParagraphAlignment.Center;
                    break;
                case TextAlignment.Justify:
                    pFormat.Alignment = Aspose.Words.ParagraphAlignment.Justify;
                    break;
                case TextAlignment.Right:
                    pFormat.Alignment = Aspose.Words.ParagraphAlignment.Right;
                    break;
            }

            // ustawia czcionke jak i numerację wg ustawień nadrzędnych
            SetDifferentFont("");

            // pozostałe atrybuty
            Builder.Font.Bold = Format.IsBold;
            // Bold and caps are set on the builder's font, not on p.
            Builder.Font.AllCaps = Format.IsCaps;

            // Colouring happens only in the two offline views, and only while history colours are
            // not disabled in the options.
            if ((Builder.ViewType == SuteViewType.DocumentResorcOfflineComparative || Builder.ViewType == SuteViewType.DocumentResorcOfflineDraft) && !Builder.Options.Historyczny.DisableColors)
            {
                // A historical element is coloured by Status. A status other than Add, Change or
                // Delete leaves the font colour unchanged.
                if (IsHistorical)
                {
                    // Tryb historyczny jest aktywny to kolory zmienn
                    switch (Status)
                    {
                        case AmendmentStatus.Add:
                            Builder.Font.Color = Builder.Options.Historyczny.AddColor;
                            break;
                        case AmendmentStatus.Change:
                            Builder.Font.Color = Builder.Options.Historyczny.ChangeColor;
                            break;
                        case AmendmentStatus.Delete:
                            Builder.Font.Color = Builder.Options.Historyczny.DeleteColor;
                            break;
                    }
                }
                else if (AmendmentFootnoteStatus==AmendmentStatus.Add)
                {
                    // A non-historical element gets the add colour only when its footnote status
                    // is Add.
                    Builder.Font.Color = Builder.Options.Historyczny.AddColor;
                }
            }
        }

        /// <summary>
        /// firstLeftIndent selects the FirstLineIndent chain, but only when LeftIndentWithPrior is
        /// set. Otherwise the element's own LeftIndent is returned whatever the flag says.
        /// </summary>
        protected double GetLeftIndent(bool firstLeftIndent = false)
        {
            if (Format.LeftIndentWithPrior)
            {
                return GetParentLeftIndent(firstLeftIndent);
            }

            return Format.LeftIndent.CentimetersToPoints();
        }
        /// <summary>
        /// Recursively adds this element's indent, first-line or left, to that of the nearest
        /// enclosing BlockElement. A direct BlockElement parent is used as it is; otherwise
        /// FindParent searches upward, and the sum stops when none is found. Example: own 1 cm and
        /// a block parent of 0.5 cm with no block ancestor gives the points for 1 cm plus the
        /// points for 0.5 cm. Parents add their own indents whatever their LeftIndentWithPrior
        /// flag.
        /// </summary>
        public virtual double GetParentLeftIndent(bool firstLeftIndent)
        {
            double leftIndent = 0.0;
            if (firstLeftIndent)
            {
                leftIndent = Format.FirstLineIndent.CentimetersToPoints();
            }
            else
            {
                leftIndent = Format.LeftIndent.CentimetersToPoints();
            }

            if (Parent.IsNotNull())
            {
                if (Parent is BlockElement)
                {
                    leftIndent += (Parent as BlockElement).GetParentLeftIndent(firstLeftIndent);
                }
                else
                {
                    BlockElement parent = this.FindParent<BlockElement>();
                    if (parent.IsNotNull())
                    {
                        leftIndent += parent.GetParentLeftIndent(firstLeftIndent);
                    }
                }
            }

            return leftIndent;
        }

        #endregion
    }
    /// <summary>
    /// Pairs a run's text with the text of its paragraph.
    /// </summary>
    internal class LastRunInfo
    {
        public string Text { get; set; }
        public string ParagraphText { get; set; }
    }
}
