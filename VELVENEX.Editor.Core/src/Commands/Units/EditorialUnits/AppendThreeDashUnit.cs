using System;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using Solmeren.Common;
using CommonShared.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.Extensions;

namespace VELVENEX.Editor.Core.Commands.Units.EditorialUnits
{
    /// <summary>
    /// Klasa obsługująca polecenie dodawania nowego potrójnego tiret
    /// </summary>
    public sealed class AppendThreeDashUnit : AppendUnit
    {
        #region Konstruktor

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="AppendThreeDashUnit"/>.
        /// </summary>
        /// <param name="control">Kontrolka edytora dokumentów.</param>
        public AppendThreeDashUnit(EditorControl control) : base(control) { }

        #endregion

        #region Przesłonięte metody

        /// <summary>
        /// Pobiera identyfikator polecenia
        /// </summary>
        /// <value>
        /// Identyfikator polecenia
        /// </value>
        public override EditorCommandId Id
        {
            get { return EditorCommandId.AppendThreeDashUnitEditorCommandId; }
        }

        /// <summary>
        /// Triple dashes are laid out from the left margin.
        /// </summary>
        public override UnitAlignment UnitAlign => UnitAlignment.Left;

        public override string UnitName
        {
            get { return (RedactionalUnit.PotrojneTiret).GetDescription(); }
        }

        /// <summary>
        /// Applies the configured triple-dash options on top of the base formatting; if they cannot
        /// be applied, a fixed fallback layout is used.
        /// </summary>
        protected override void FormatParagraph(Paragraph paragraph)
        {
            base.FormatParagraph(paragraph);
            try
            {
                FormatParagraph(paragraph, Control.ZipxConf.DocumentOptions.PotrojneTiret);
            }
            catch
            {
                paragraph.LineSpacingType = ParagraphLineSpacing.Single;
                // Fallback layout: a hanging indent of 0.3 inside a left indent of 1, so wrapped
                // lines line up after the dashes.
                paragraph.FirstLineIndentType = ParagraphFirstLineIndent.Hanging;
                paragraph.FirstLineIndent = 0.3f;
                paragraph.LeftIndent = 1f;
            }
        }

        /// <summary>
        /// Pobierz numer nowej jednostki
        /// </summary>
        /// <returns>Numer kolejny jednostki redakcyjnej</returns>
        public override string GetNewNumber()
        {
            // A triple dash has no sequence number, so every new unit receives the same fixed
            // marker from the enumeration.
            return RedactionalUnit.PotrojneTiret.GetNumberFormat().Value;
        }

        /// <summary>
        /// Wykonanie logiki polecenia
        /// </summary>
        /// <param name="parameters">Opcjonalne parametry polecenia</param>
        public override void Execute(params EditorCommandParameter[] parameters)
        {
            base.Execute(parameters);
            // No prefix, postfix or bold, because the marker itself is the whole label.
            ExecuteUnit(string.Empty, string.Empty, false);
        }
        #endregion
    }
}
