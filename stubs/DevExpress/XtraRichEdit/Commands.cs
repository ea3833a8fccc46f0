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
    /// <summary>Names a built-in command by number; callers also make one from a stored number.</summary>
    public struct RichEditCommandId : IEquatable<RichEditCommandId>
    {
        readonly int value;
        public RichEditCommandId(int value) { this.value = value; }
        public static readonly RichEditCommandId None = new RichEditCommandId(0);
        public static readonly RichEditCommandId BackSpaceKey = new RichEditCommandId(1);
        public static readonly RichEditCommandId CheckSpelling = new RichEditCommandId(2);
        public static readonly RichEditCommandId ClearFormatting = new RichEditCommandId(3);
        public static readonly RichEditCommandId CopySelection = new RichEditCommandId(4);
        public static readonly RichEditCommandId CutSelection = new RichEditCommandId(5);
        public static readonly RichEditCommandId PasteSelection = new RichEditCommandId(6);
        public static readonly RichEditCommandId EditHyperlink = new RichEditCommandId(7);
        public static readonly RichEditCommandId InsertPageBreak = new RichEditCommandId(8);
        public static readonly RichEditCommandId InsertParagraph = new RichEditCommandId(9);
        public static readonly RichEditCommandId InsertTableColumnToTheRight = new RichEditCommandId(10);
        public static readonly RichEditCommandId InsertTableRowBelow = new RichEditCommandId(11);
        public static readonly RichEditCommandId MergeTableCells = new RichEditCommandId(12);
        public static readonly RichEditCommandId ShowFontForm = new RichEditCommandId(13);
        public static readonly RichEditCommandId ShowHyperlinkForm = new RichEditCommandId(14);
        public static readonly RichEditCommandId ShowParagraphForm = new RichEditCommandId(15);
        public static readonly RichEditCommandId ToggleFontBold = new RichEditCommandId(16);
        public static readonly RichEditCommandId ToggleFontItalic = new RichEditCommandId(17);
        public static readonly RichEditCommandId ToggleFontUnderline = new RichEditCommandId(18);
        public static readonly RichEditCommandId ToggleTableAutoFitWindow = new RichEditCommandId(19);
        public static readonly RichEditCommandId ToggleTableFixedColumnWidth = new RichEditCommandId(20);
        public static readonly RichEditCommandId ViewComments = new RichEditCommandId(21);
        public static readonly RichEditCommandId Undo = new RichEditCommandId(22);
        public static readonly RichEditCommandId Redo = new RichEditCommandId(23);
        public static readonly RichEditCommandId SelectAll = new RichEditCommandId(24);
        public static readonly RichEditCommandId DeleteForward = new RichEditCommandId(25);
        public int ToInt() { return value; }
        public bool Equals(RichEditCommandId other) { return value == other.value; }
        public override bool Equals(object obj) { return obj is RichEditCommandId && Equals((RichEditCommandId)obj); }
        public override int GetHashCode() { return value; }
        public override string ToString() { return value.ToString(); }
        public static bool operator ==(RichEditCommandId a, RichEditCommandId b) { return a.value == b.value; }
        public static bool operator !=(RichEditCommandId a, RichEditCommandId b) { return a.value != b.value; }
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

        /// <summary>
        /// This stub shows no form and always inserts a 2 by 2 table. DevExpress instead shows its
        /// Insert Table dialog, and the size the user picks there reaches the callback.
        /// </summary>
        public override void ForceExecute(ICommandUIState state) { ShowInsertTableFormCallback(new CreateTableParameters(2, 2), state); }

        protected internal virtual void ShowInsertTableFormCallback(CreateTableParameters parameters, ICommandUIState state)
        {
            if (parameters.RowCount <= 0 || parameters.ColumnCount <= 0) return;
            var table = Document.Tables.Create(Document.CaretPosition, parameters.RowCount, parameters.ColumnCount, AutoFitBehaviorType.AutoFitToWindow);
            Document.CaretPosition = table.FirstRow.FirstCell.Range.Start;
        }
    }
}
