/*
 * Renders a "tiret" unit. Outside a citation it uses Style_017_Tiret. Inside one,
 * TiretCitationStyleManager picks the style from this element's tiret nesting level and the
 * builder's citation type. Empty prefix and postfix mean the base Execute writes just the number
 * and a tab.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common.Enums;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits.CitationManager;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits
{
    [ElementName("tiret")]
    class TiretElement : RedactionUnitElement
    {
        public TiretElement(XElement xmlElement, DocumentElementBuilder builder) : base("tiret", xmlElement, builder)
        {
        }

        public override DocumentElement Execute()
        {
            return base.Execute();
        }

        public override JaltavelStyles GetStyle()
        {
            if (Builder.IsExecutingCitation)
            {
                var citationType = Builder.GetCitationChangeType();
                var level = NestingStyleHelper.GetTiretElementNesting(XmlElement);
                // TiretCitationStyleManager.GetStyle takes the nesting level first and the
                // citation type second.
                return new TiretCitationStyleManager().GetStyle(level, citationType);
            }

            return JaltavelStyles.Style_017_Tiret;
        }

        public override string NrPostfix()
        {
            return string.Empty;
        }

        public override string NrPrefix()
        {
            return base.NrPrefix();
        }
    }
}
