// Stand-in for DevExpress XtraRichEdit (commands run by RichEditCommandId and the command classes the editor derives from), written for this project.
using System;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.API.Native.Implementation;

namespace DevExpress.XtraRichEdit
{
    /// <summary>What a command needs of the control it runs on.</summary>
    public interface IRichEditControl
    {
        Document Document { get; }
        void ExecuteCommand(DevExpress.XtraRichEdit.Commands.RichEditCommandId id);
    }
}

namespace DevExpress.XtraRichEdit.Commands
{
    public enum RichEditCommandId
    {
        None, BackSpaceKey, CheckSpelling, ClearFormatting, CopySelection, CutSelection, PasteSelection, EditHyperlink, InsertPageBreak,
        InsertParagraph, InsertTableColumnToTheRight, InsertTableRowBelow, MergeTableCells, ShowFontForm, ShowHyperlinkForm, ShowParagraphForm,
        ToggleFontBold, ToggleFontItalic, ToggleFontUnderline, ToggleTableAutoFitWindow, ToggleTableFixedColumnWidth, ViewComments,
        Undo, Redo, SelectAll, DeleteForward
    }

    public interface ICommandUIState
    {
        bool Enabled { get; set; }
        bool Visible { get; set; }
        bool Checked { get; set; }
    }

    public class DefaultCommandUIState : ICommandUIState
    {
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool Checked { get; set; }
    }

    /// <summary>A command on an editor; Execute runs it when it can run.</summary>
    public abstract class RichEditCommand
    {
        protected RichEditCommand(IRichEditControl control) { Control = control; }
        public IRichEditControl Control { get; private set; }
        protected Document Document { get { return Control.Document; } }
        public virtual string Description { get { return GetType().Name; } }
        public virtual ICommandUIState CreateDefaultCommandUIState() { return new DefaultCommandUIState(); }
        public virtual void UpdateUIState(ICommandUIState state) { }
        public virtual bool CanExecute()
        {
            var state = CreateDefaultCommandUIState();
            UpdateUIState(state);
            return state.Enabled && state.Visible;
        }
        public virtual void Execute()
        {
            var state = CreateDefaultCommandUIState();
            UpdateUIState(state);
            if (state.Enabled) ForceExecute(state);
        }
        public abstract void ForceExecute(ICommandUIState state);
    }

    /// <summary>Runs one of the built-in actions named by a RichEditCommandId.</summary>
    public class RichEditIdCommand : RichEditCommand
    {
        public RichEditIdCommand(IRichEditControl control, RichEditCommandId id) : base(control) { Id = id; }
        public RichEditCommandId Id { get; private set; }
        public override void ForceExecute(ICommandUIState state) { Control.ExecuteCommand(Id); }
    }

    public class CreateTableParameters
    {
        public CreateTableParameters(int rowCount, int columnCount) { RowCount = rowCount; ColumnCount = columnCount; }
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }
    }

    /// <summary>Inserts a table at the caret; the size comes from the form callback.</summary>
    public class InsertTableCommand : RichEditCommand
    {
        public InsertTableCommand(IRichEditControl control) : base(control) { }

        public override void ForceExecute(ICommandUIState state) { ShowInsertTableFormCallback(new CreateTableParameters(2, 2), state); }

        protected internal virtual void ShowInsertTableFormCallback(CreateTableParameters parameters, ICommandUIState state)
        {
            if (parameters.RowCount <= 0 || parameters.ColumnCount <= 0) return;
            var table = Document.Tables.Create(Document.CaretPosition, parameters.RowCount, parameters.ColumnCount, AutoFitBehaviorType.AutoFitToWindow);
            Document.CaretPosition = table.FirstRow.FirstCell.Range.Start;
        }
    }
}
