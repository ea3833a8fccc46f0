using System;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using Solmeren.Common;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared;
using CommonShared.Extensions;
using CommonShared.Enumerations;

namespace VELVENEX.Editor.Core.Commands.Units.Other
{
    /// <summary>
    /// Polecenie dopisania podtytułu
    /// </summary>
    public sealed class AppendSubtitleUnit : AppendUnit
    {
        /// <summary>
        /// Wyrównanie podtytułu
        /// </summary>
        public override UnitAlignment UnitAlign
        {
            get { return UnitAlignment.CenterWithTitle; }
        }

        /// <summary>
        /// Nazwa podtytułu
        /// </summary>
        public override string UnitName
        {
            get { return RedactionalUnit.Subtitle.GetDescription(); }
        }

        /// <summary>
        /// Identyfikator polecenia
        /// </summary>
        public override EditorCommandId Id
        {
            get { return EditorCommandId.AppendSubtitleUnitCommandId; }
        }

        /// <summary>
        /// Tworzy instancję polecenia dopisania podtytułu
        /// </summary>
        /// <param name="control">Instancja kontroli tekstu</param>
        public AppendSubtitleUnit(EditorControl control)
            : base(control)
        {
        }

        /// <summary>
        /// Wstawienie podtytułu w zależności od ustawień w parametrach
        /// </summary>
        /// <param name="parameters">Parametry</param>
        public override void Execute(params EditorCommandParameter[] parameters)
        {
            // The base command runs first with the given parameters, then the subtitle is added
            // with empty text and number.
            base.Execute(parameters);

            // The final true argument and empty strings depend on ExecuteUnit in the base class.
            ExecuteUnit(string.Empty, string.Empty, true);
        }

        /// <summary>
        /// Ustalenie nowego numeru podtytułu
        /// </summary>
        /// <returns>Numer podtytułu</returns>
        public override string GetNewNumber()
        {
            // Subtitles are never numbered, so the number is always empty.
            return string.Empty;
        }
    }
}
