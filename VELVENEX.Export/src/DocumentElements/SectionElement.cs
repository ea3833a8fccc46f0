/*
 * Base for paragraph-level section elements. Execute obtains the paragraph, bookmarks it, clears
 * its paragraph format, lets the subclass apply formatting, then renders the child nodes.
 * Subclasses pass their configured ElementFormatting to ApplyElementFormatting, which goes through
 * prepareFormatting to store the format and work out the alignment this element reports. That
 * alignment falls back to the act-wide alignment when the format leaves it as Default. Whether
 * text columns are reset after rendering depends on whether the preceding sibling is a hidden
 * metryczka or metryka. FirstSubElementIsHigherOrderUnit lets subclasses ask whether the content
 * starts with a structural unit.
 */
using System;
using System.Xml.Linq;
using Aspose.Words;
using CommonShared.Extensions;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Enumerations;
using Solmeren.Common.LegalActXml.Enumerations;

namespace VELVENEX.Export.DocumentElements
{
    using System.Linq;

    public abstract class SectionElement : BlockElement
    {
        public override ElementFormatting Format { get; protected set; }

        public SectionElement(string elementName, XElement element, LegalActBuilder builder)
            : base(elementName, element, builder)
        {
        }

        public override DocumentElement Execute()
        {
            if (Element.IsNotNull())
            {
                // Defaults to true. Only a directly preceding metryczka or metryka element can
                // change it, to the truth of its widoczny attribute, so a hidden one leaves
                // in_new_line false.
                bool in_new_line = true;
                if (Element.PreviousNode.IsNotNull())
                {
                    if (Element.PreviousNode is XElement)
                    {
                        XElement previousElement = Element.PreviousNode as XElement;
                        if (previousElement.IsNotNull())
                        {
                            if (previousElement.Name.LocalName == "metryczka" || previousElement.Name.LocalName == "metryka")
                            {
                                in_new_line = previousElement.Attribute("widoczny").Value() == BooleanValues.True.GetDescription();
                            }
                        }
                    }
                }

                Paragraph paragraph = GetParagraph();
                if (paragraph.IsNotNull())
                {
                    InsertBookmark();
                    // Clearing first keeps paragraph settings from the previous element from
                    // leaking into this one before SetElementFormatting applies its own.
                    Builder.ParagraphFormat.ClearFormatting();

                    SetElementFormatting();
                    // Inside a table cell, the odstep-przed and odstep-po attributes, when
                    // present, override the spacing before and after the paragraph.
                    if (paragraph.IsInCell)
                    {
                        if (Element.Attribute("odstep-przed").IsNotNull())
                        {
                            paragraph.ParagraphFormat.SpaceBefore = Element.Attribute("odstep-przed").Value().ToInt();
                        }

                        if (Element.Attribute("odstep-po").IsNotNull())
                        {
                            paragraph.ParagraphFormat.SpaceAfter = Element.Attribute("odstep-po").Value().ToInt();
                        }
                    }

                    ExecuteNodes();
                    // must be executed here because of limitation of SectionBreak only on new line 
                    if (!in_new_line)
                    {
                        SetTextColumns();
                    }
                }
            }

            return this;
        }

        /// <summary>
        /// Empty here, so subclasses override it to choose their formatting. A subclass that does
        /// not override it leaves the cleared paragraph format as it is.
        /// </summary>
        public override void SetElementFormatting()
        {

        }

        /// <summary>
        /// Null until prepareFormatting runs; until then Alignment falls back to the base value.
        /// </summary>
        private TextAlignment? preparedAlignment;

        /// <summary>
        /// The alignment prepareFormatting worked out for this element, when there is one.
        /// </summary>
        public override TextAlignment Alignment => preparedAlignment ?? base.Alignment;

        /// <summary>
        /// prepareFormatting stores the format in Format first, so both branches apply that stored
        /// format. A null paragraph selects the parameterless base overload; otherwise the
        /// paragraph overload is used.
        /// </summary>
        protected void ApplyElementFormatting(ElementFormatting format, Paragraph p)
        {
            format = prepareFormatting(format);
            if (p.IsNull())
            {
                ApplyElementFormatting();
            }
            else
            {
                base.ApplyElementFormatting(p);
            }
        }

        protected void ApplyElementFormatting(ElementFormatting format)
        {
            ApplyElementFormatting(format, null);
        }

        private ElementFormatting prepareFormatting(ElementFormatting format)
        {
            if (format.IsNull())
            {
                // A null format falls back to ElementFormatting.Default.
                format = ElementFormatting.Default;
            }

            Format = format;

            // The alignment is kept on this element; Format, which all elements of one kind share,
            // is left as it is.
            preparedAlignment = Format.Alignment;
            // Precedence: an explicit element alignment wins. Otherwise Default in the format
            // means the act-wide alignment, and an akapit element also takes the act-wide
            // alignment whatever its format says. In any other case the format's own alignment
            // stays. Example: format Center, no element alignment and name akapit give the
            // act-wide alignment.
            if (ElementAlignment != TextAlignment.None)
            {
                preparedAlignment = ElementAlignment;
            }
            else if (Format.Alignment == TextAlignment.Default)
            {
                preparedAlignment = Builder.Options.LegalActFormatting.Alignment;
            }
            else if (ElementName == "akapit")
            {
                preparedAlignment = Builder.Options.LegalActFormatting.Alignment;
            }
            return format;
        }

        /// <summary>
        /// Sprawdza czy pierwszym subelementem jest jednostka hierarchiczna i zwraca prawde/fałsz
        /// </summary>
        /// <returns>Zwraca wartość logiczną true - jest jednostką hierarchiczną, false - nie jest. </returns>
        protected bool FirstSubElementIsHigherOrderUnit()
        {
            // Only the first child is inspected. For dodaj and zastap it is the first child of the
            // first element or elementem wrapper, so
            // <zastap><elementem><rozdzial/></elementem></zastap> yields true.
            string elementName = string.Empty;
            if (Element.HasElements)
            {
                if (Element.Name.LocalName == "dodaj")
                {
                    var elementsElements = Element.Elements().Where(xe => (xe.Name.LocalName == "element"));

                    if (elementsElements.Count() > 0)
                    {
                        var elementsElement = elementsElements.First();
                        if (elementsElement.HasElements)
                        {
                            elementName = elementsElement.Elements().First().Name.LocalName;
                        }
                    }
                }
                else if (Element.Name.LocalName == "zastap")
                {
                    var elementemElements = Element.Elements().Where(xe => (xe.Name.LocalName == "elementem"));

                    if (elementemElements.Count() > 0)
                    {
                        var elementemElement = elementemElements.First();
                        if (elementemElement.HasElements)
                        {
                            elementName = elementemElement.Elements().First().Name.LocalName;
                        }
                    }
                }
                else
                {
                    elementName = Element.Elements().First().Name.LocalName;
                }

                // Names outside this list give false, as does the empty name left when no
                // inspected child exists.
                if (elementName == "czesc" || elementName == "ksiega" || elementName == "tyt" ||
                    elementName == "dzial" || elementName == "rozdzial" || elementName == "oddzial")
                {
                    return true;
                }
            }

            return false;
        }
    }
}
