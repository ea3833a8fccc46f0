using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using DevExpress.XtraRichEdit.API.Native;
using Solmeren.Common;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.MarkElements;
using CommonShared.Extensions;
using CommonShared.Enumerations;
using System;

namespace VELVENEX.Editor.Core.Commands.Units.Other
{
    /// <summary>
    /// Polecenie dopisania opisu aktu prawnego
    /// </summary>
    public abstract class InsertLegalActMark : EditorCommand
    {

        /// <summary>
        /// Shared by derived commands that draw the mark.
        /// </summary>
        protected const int EMPTY_SPACE_COUNT = 20;

        /// <summary>
        /// Rysuje zawartość aktu prawnego na dokumencie edytora
        /// </summary>
        /// <param name="parameters"></param>
        protected abstract void DrawMark(params EditorCommandParameter[] parameters);

        /// <summary>
        /// Pobranie identyfikatora 
        /// </summary>
        public override EditorCommandId Id
        {
            get { return EditorCommandId.InsertMarkEditorCommandId; }
        }

        /// <summary>
        /// Tworzy instancję polecenia dopisania opisu aktu prawnego
        /// </summary>
        /// <param name="control">Instance kontroli edytora</param>
        public InsertLegalActMark(EditorControl control)
            : base(control)
        {

        }

        /// <summary>
        /// Dopisuje opis aktu prawnego na dokumencie edytora na podstawie poleceń
        /// </summary>
        /// <param name="parameters">Opis polecenia</param>
        public override void Execute(params EditorCommandParameter[] parameters)
        {
            // Every derived command's DrawMark may assume the legal act mark is present, because
            // Execute rejects a missing mark first.
            if (Control.ZipxConf.Mark == null) throw new Exception("Control model controller has empty legal act mark.");
            DrawMark(parameters);
        }

    }
}
