/*
 * Provides the editor command that inserts a pauza unit, marked with the fixed number format of
 * RedactionalUnit.Pauza. There is no FormatParagraph override, so only the base formatting
 * applies.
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
    public sealed class AppendEnDashUnit : AppendUnit
    {
        public override EditorCommandId Id => EditorCommandId.AppendEnDashUnitEditorCommandId;

        public override UnitAlignment UnitAlign => UnitAlignment.Left;

        public override string UnitName => Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Pauza.GetDescription();

        public AppendEnDashUnit(EditorControl control)
            : base(control)
        {

        }

        public override string GetNewNumber()
        {
            return RedactionalUnit.Pauza.GetNumberFormat().Value;
        }

        /// <summary>
        /// Calls ExecuteUnit with an empty prefix and postfix and no bold, and makes no
        /// base.Execute call before it.
        /// </summary>
        public override void Execute(params EditorCommandParameter[] parameters)
        {
            ExecuteUnit(string.Empty, string.Empty, false);
        }
    }
}
