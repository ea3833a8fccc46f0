/*
 * Inserts a table at the caret from optional row, column and border parameters, defaulting to one
 * row, one column and visible borders. Insertion is refused with an exception when the
 * add-column-to-the-right command can run at the caret. The table is first created through the
 * document API and stored in Result. If that throws, InsertTableCommandEx runs the editor's own
 * insert-table command with the same sizes, where the border setting and Result are not applied.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;

using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;

using System;

using Table = DevExpress.XtraRichEdit.API.Native.Table;

namespace VELVENEX.Editor.Core.Commands.Common
{
	/// <summary>
	/// Wstawienie tabeli do edytora.
	/// </summary>
	public sealed class InsertTableEditorCommand : EditorCommand
	{
		/// <summary>
		/// Kod identyfikacyjny komendy.
		/// </summary>
		public override EditorCommandId Id
		{
			get { return EditorCommandId.AppendTableUnitEditorCommandId; }
		}

		/// <summary>
		/// Ctr.
		/// </summary>
		public InsertTableEditorCommand(EditorControl control) : base(control) { }

		public override void Execute(params EditorCommandParameter[] parameters)
		{
			if (Control.CanExecuteCommand(RichEditCommandId.InsertTableColumnToTheRight))
			{
				throw new Exception("Nie można dodawać tabeli do komórki tabeli.");
			}

			var rows = 1;
			var columns = 1;
			var border = true;

			if (parameters != null)
			{
				foreach (var parameter in parameters)
				{
					// Unknown ids are ignored, and when an id repeats the last value wins.
					if (parameter.Id == EditorCommandParameterId.ColumnCountEditorCommandParameterId)
					{
						columns = parameter.Value.ToInt();
					}
					else if (parameter.Id == EditorCommandParameterId.RowsCountEditorCommandParameterId)
					{
						rows = parameter.Value.ToInt();
					}
					else if (parameter.Id == EditorCommandParameterId.BorderEditorCommandParameterId)
					{
						// The border value is applied to the table created by the direct API call.
						border = parameter.Value.ToBool();
					}
				}
			}

			try
			{
				Table t = Control.Document.Tables.Create(Control.Document.CaretPosition, rows, columns, AutoFitBehaviorType.FixedColumnWidth);
				// Without a border both outer and inside lines are cleared, leaving an invisible
				// grid.
				if (!border)
				{
					t.Borders.Top.LineStyle = TableBorderLineStyle.None;
					t.Borders.Bottom.LineStyle = TableBorderLineStyle.None;
					t.Borders.Left.LineStyle = TableBorderLineStyle.None;
					t.Borders.Right.LineStyle = TableBorderLineStyle.None;
					t.Borders.InsideHorizontalBorder.LineStyle = TableBorderLineStyle.None;
					t.Borders.InsideVerticalBorder.LineStyle = TableBorderLineStyle.None;
				}
				Result = t;
			}
			catch
			{
				// Any failure of the direct call, whatever its cause, switches to the command
				// path, which runs only when a default UI state can be created.
				var insertTable = new InsertTableCommandEx(Control, rows, columns);

				var state = insertTable.CreateDefaultCommandUIState();

				if (state != null)
				{
					insertTable.ForceExecute(state);
				}
			}
		}
	}

	/// <summary>
	/// Holds fixed sizes and hands them straight to the base insert-table command's form callback
	/// in place of values entered by a user.
	/// </summary>
	internal class InsertTableCommandEx : InsertTableCommand
	{
		private int rowCount;
		private int columnCount;

		public InsertTableCommandEx(IRichEditControl control, int rowCount, int columnCount) : base(control)
		{
			this.rowCount = rowCount;
			this.columnCount = columnCount;
		}

		public override void ForceExecute(ICommandUIState state)
		{
			ShowInsertTableFormCallback(new CreateTableParameters(this.rowCount, this.columnCount), state);
		}
	}
}
