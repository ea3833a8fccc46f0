/*
 * Renders a "podwojne-tiret" unit through RedactionUnitElement.Execute. Outside a citation it uses
 * Style_017_PodwojneTiret. Inside one, TiretCitationStyleManager picks the style from the tiret
 * nesting level and the citation type.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common.Enums;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits.CitationManager;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits
{
    [ElementName("podwojne-tiret")]
    class PodwojneTiretElement : RedactionUnitElement
    {
        /// <summary>
        /// The base name is passed as "tiret", so ElementName checks in the base class treat this
        /// element as a tiret. Either name puts a tab after the number there.
        /// </summary>
        public PodwojneTiretElement(XElement xmlElement, DocumentElementBuilder builder) : base("tiret", xmlElement, builder)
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
                return new TiretCitationStyleManager().GetStyle(level, citationType);
            }

            return JaltavelStyles.Style_017_PodwojneTiret;
        }

        /// <summary>
        /// An empty postfix means the number is followed directly by the tab.
        /// </summary>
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
