/*
 * Writes a "fragment" element whose formatting comes entirely from its attributes. It picks one
 * named style from the subscript, superscript, bold and italic flags, then turns each direct text
 * child into a Run that carries that style plus size, all-caps, underline and colours. Nested
 * elements are handed back to ExecuteElement. Text and child elements are processed in document
 * order, so runs and nested output stay interleaved as in the XML.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits
{
    [ElementName("fragment")]
    internal class FragmentElement : InlineElementBase
    {
        public FragmentElement(XElement element, DocumentElementBuilder builder) :
            base("podkreslenie", element, builder)
        {

        }

        public override DocumentElement Execute()
        {
            // Subscript is checked before superscript, so the subscript styles win when both
            // attributes are set. Within each branch, bold with italic comes first, then bold
            // alone, then italic alone. Example: indeks-gorny and wytluszczenie true with kursywa
            // false gives Style_IG_P. With no script flag and neither bold nor italic, style stays
            // NONE and no style is set on the runs.
            JaltavelStyles style = JaltavelStyles.NONE;

            if(GetFontSubScript())
            {
                if(GetFontItalic() && GetFontBold())
                {
                    style =  JaltavelStyles.Style_ID_P_K_indeks_dolny_i_pogrugienie_kursywa;
                }
                else if(GetFontBold())
                {
                    style =  JaltavelStyles.Style_ID_P_indeks_dolny_i_pogrubienie;
                }
                else if (GetFontItalic())
                {
                    style =  JaltavelStyles.Style_ID_K_indeks_dolny_i_kursywa;
                }
                else
                {
                    style =  JaltavelStyles.Style_ID_indeks_dolny;
                }
            }
            else if(GetFontSupScript())
            {
                if (GetFontItalic() && GetFontBold())
                {
                    style =  JaltavelStyles.Style_IG_P_K_indeks_gorny_pogrubienie_kursywa;
                }
                else if (GetFontBold())
                {
                    style =  JaltavelStyles.Style_IG_P_indeks_górny_i_pogrubienie;
                }
                else if (GetFontItalic())
                {
                    style =  JaltavelStyles.Style_IG_K_indeks_górny_i_kursywa;
                }
                else
                {
                    style =  JaltavelStyles.Style_IG_indeks_górny;
                }
            }
            else if(GetFontItalic() && GetFontBold())
            {
                style = JaltavelStyles.Style_P_K_pogrubienie_kursywa;
            }
            else if(GetFontBold())
            {
                style = JaltavelStyles.Style_P_pogrubienie;
            }
            else if (GetFontItalic())
            {
                style = JaltavelStyles.Style_K_kursywa;
            }

            // Only direct children are visited here; deeper nesting is reached through
            // ExecuteElement.
            foreach (XNode node in XmlElement.Nodes())
            {
                if(node is XText)
                {
                    // The run gets its formatting from this element's attributes below, then
                    // Builder.InsertNode inserts it.
                    var run = new Run(Builder.Document, (node as XText).Value);

                    // A size of zero or less leaves the run's size untouched.
                    if (GetFontSize() > 0)
                        run.Font.Size = GetFontSize();
                    if (GetFontAllCaps())
                        run.Font.AllCaps = true;
                    // The underline attribute gives a single underline, whereas UnderlineElement
                    // uses a thick one.
                    if (GetFontUnderline())
                        run.Font.Underline = Underline.Single;
                    // Color.Empty means no colour was given, so the run keeps its own colour.
                    if (GetFontColor() != Color.Empty)
                        run.Font.Color = GetFontColor();
                    if (GetFontUnderlineColor() != Color.Empty)
                        run.Font.UnderlineColor = GetFontUnderlineColor();
                    if (style != JaltavelStyles.NONE)
                        run.Font.Style = style.GetStyle(Builder.Document);
                    
                    Builder.InsertNode(run);
                }
                else if(node is XElement)
                {
                    ExecuteElement(node as XElement);
                }
            }

            return this;
        }

        private double GetFontSize()
        {
            return XmlElement.Attribute("rozmiar-czcionki").Value().ToDouble();
        }

        private bool GetFontAllCaps()
        {
            return XmlElement.Attribute("wszystkie-wersaliki").Value().ToBool();
        }

        private bool GetFontSubScript()
        {
            return XmlElement.Attribute("indeks-dolny").Value().ToBool();
        }

        private bool GetFontSupScript()
        {
            return XmlElement.Attribute("indeks-gorny").Value().ToBool();
        }

        private bool GetFontUnderline()
        {
            return XmlElement.Attribute("podkreslenie").Value().ToBool();
        }

        private bool GetFontBold()
        {
            return XmlElement.Attribute("wytluszczenie").Value().ToBool();
        }

        private bool GetFontItalic()
        {
            return XmlElement.Attribute("kursywa").Value().ToBool();
        }

        private Color GetFontColor()
        {
            return GetColor("kolor"); 
        }

        private Color GetFontUnderlineColor()
        {
            return GetColor("kolor-podkreslenia"); 
        }
    }
}
