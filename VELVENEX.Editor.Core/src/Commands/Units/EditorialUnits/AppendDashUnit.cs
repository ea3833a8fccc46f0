/*
 * Provides the editor command that inserts a tiret (dash) unit. Its marker is the fixed number
 * format of RedactionalUnit.Tiret rather than a counted number. Execute runs the base step and
 * then ExecuteUnit with no prefix, no postfix and no bold. FormatParagraph applies the Tiret
 * options over the base formatting.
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
    public sealed class AppendDashUnit : AppendUnit
    {
        public override EditorCommandId Id
        {
            get
            {
                return EditorCommandId.AppendDashUnitEditorCommandId;
            }
        }

        public override UnitAlignment UnitAlign => UnitAlignment.Left;

        public override string UnitName => Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Tiret.GetDescription();

        public AppendDashUnit(EditorControl control)
            : base(control)
        {

        }

        protected override void FormatParagraph(Paragraph paragraph)
        {
            base.FormatParagraph(paragraph);
            // When the Tiret options throw, the fallback sets single spacing and a 0.2 hanging
            // first line with a 0.76 left indent.
            try
            {
                FormatParagraph(paragraph, Control.ZipxConf.DocumentOptions.Tiret);
            }
            catch
            {
                paragraph.LineSpacingType = ParagraphLineSpacing.Single;
                paragraph.FirstLineIndentType = ParagraphFirstLineIndent.Hanging;
                paragraph.FirstLineIndent = 0.2f;
                paragraph.LeftIndent = 0.76f;
            }
        }

        /// <summary>
        /// Returns the same marker on every call. No earlier dash is looked up, and neither
        /// GetCurrentParagraph nor the base number is used.
        /// </summary>
        public override string GetNewNumber()
        {
            return RedactionalUnit.Tiret.GetNumberFormat().Value;
        }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            base.Execute(parameters);
            ExecuteUnit(string.Empty, string.Empty, false);
        }
    }
}
