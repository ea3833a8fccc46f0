/*
 * Provides the editor command that inserts a double tiret unit, marked with the fixed number
 * format of RedactionalUnit.PodwojneTiret instead of a counted number. After base.Execute it calls
 * ExecuteUnit with an empty prefix and postfix and no bold. FormatParagraph applies the
 * PodwojneTiret options on top of the base formatting.
 */
using System;
using Solmeren.Common.Attributes;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Extensions;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using DevExpress.XtraRichEdit.API.Native;

namespace VELVENEX.Editor.Core.Commands.Units.EditorialUnits
{
    public sealed class AppendDoubleDashUnit : AppendUnit
    {
        public override EditorCommandId Id  => EditorCommandId.AppendDoubleDashUnitEditorCommandId;

        public override UnitAlignment UnitAlign => UnitAlignment.Left;

        public override string UnitName => Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.PodwojneTiret.GetDescription();


        public AppendDoubleDashUnit(EditorControl control)
            : base(control)
        {

        }

        protected override void FormatParagraph(Paragraph paragraph)
        {
            base.FormatParagraph(paragraph);
            // If the configured options throw, the fallback sets single spacing, a 0.3 hanging
            // first line and a left indent of 1.
            try
            {
                FormatParagraph(paragraph, Control.ZipxConf.DocumentOptions.PodwojneTiret);
            }
            catch
            {
                paragraph.LineSpacingType = ParagraphLineSpacing.Single;
                paragraph.FirstLineIndentType = ParagraphFirstLineIndent.Hanging;
                paragraph.FirstLineIndent = 0.3f;
                paragraph.LeftIndent = 1f;
            }
        }

        /// <summary>
        /// The marker does not depend on the document: neither the base number nor any earlier unit
        /// is read.
        /// </summary>
        public override string GetNewNumber()
        {
            return RedactionalUnit.PodwojneTiret.GetNumberFormat().Value;
        }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            base.Execute(parameters);
            ExecuteUnit(string.Empty, string.Empty, false);
        }
    }
}
