/*
 * Inserts a signature block into the document as a borderless two-column table whose cells are
 * tagged with fields whose code starts with FIELD_PREFIX. Execute always shows the signature
 * dialog, while ForceExecute first looks for a SignatureFormData parameter and shows the dialog
 * only when none is given. AddTable reuses the first table that already holds such a tagged field,
 * or creates a one-row table at the caret. It then picks a cell: an empty cell under the caret, or
 * a cell of a new or appended row chosen by alignment. The cell overload writes the field, label,
 * authority line, function and name lines there, moving the caret as it goes, and the document is
 * marked modified after each insertion.
 */
using Solmeren.Zipx.Package.RootElements;
using Solmeren.Zipx.Package.RootElements.Common.Enumerations;

using CommonShared;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;

using System;
using System.Linq;
using System.Windows.Forms;
using Table = DevExpress.XtraRichEdit.API.Native.Table;

namespace VELVENEX.Editor.Core.Commands.Common
{
	/// <summary>
	/// Podpis.
	/// </summary>
	public class InsertManuallyForattedSignatureCommand : EditorCommand
	{
		/// <summary>
		/// Each signature cell gets a field whose code is this prefix followed by the row index,
		/// the cell index and an underscore; AddTable searches field codes for this prefix to find
		/// the table to reuse.
		/// </summary>
		public const string FIELD_PREFIX = "MANUALLY_FORMATTED_SIGNATURE_";

		/// <summary>
		/// Kod identyfikacyjny komendy.
		/// </summary>
		public override EditorCommandId Id
		{
			get { return EditorCommandId.InsertManuallyFormattedSignatureCommandId; }
		}

		/// <summary>
		/// Konstr.
		/// </summary>
		public InsertManuallyForattedSignatureCommand(EditorControl control) : base(control)
		{ }


		public override void ForceExecute(params EditorCommandParameter[] parameters)
		{
			base.ForceExecute(parameters);

			// When a caller supplies the form data, the dialog is skipped entirely.
			SignatureFormData forceData = GetParameterValue<SignatureFormData>();

			if (forceData != null)
			{
				var t = AddTable(forceData);

				Control.Modified = true;
			}
			else
			{
				using (var frm = new AddSignatureForm())
				{
					// Only an OK result inserts anything; cancelling leaves the document and the
					// Modified flag untouched.
					if (frm.ShowDialog(Control) == DialogResult.OK)
					{
						var t = AddTable(frm.GetData());
						Control.Modified = true;
					}
				}
			}
		}

		public override void Execute(params EditorCommandParameter[] parameters)
		{
			base.ForceExecute(parameters);

			using (var frm = new AddSignatureForm())
			{
				if (frm.ShowDialog(Control) == DialogResult.OK)
				{
					var t = AddTable(frm.GetData());
					Control.Modified = true;
				}
			}
		}


		private int AddTable(SignatureFormData data)
		{
			Table t = null;

			// The first table in document order with at least one prefixed field starting inside
			// its range becomes the target; later tables are not examined.
			foreach (var existingTable in Control.Document.Tables)
			{
				var fields = Control.Document.Fields.Where(xe => xe.Range.Start >= existingTable.Range.Start && xe.Range.Start < existingTable.Range.End && xe.CodeRange.ToString(Control.Document).Contains(FIELD_PREFIX));

				if (fields.Count() > 0)
				{
					t = existingTable;
					break;
				}
			}

			if (t.IsNull()) // dodajemy tablicę
			{
				// A new table has one row and two columns at the caret; left alignment uses column
				// 0, any other alignment column 1.
				t = Control.Document.Tables.Create(Control.Document.CaretPosition, 1, 2, AutoFitBehaviorType.FixedColumnWidth);
				Control.ExecuteCommand(DevExpress.XtraRichEdit.Commands.RichEditCommandId.ToggleTableFixedColumnWidth);
				SetTableBorder(t);
				// Every cell loses its borders and gets top vertical alignment, so the signature
				// grid stays invisible.
				t.ForEachCell(new TableCellProcessorDelegate(SetTableCellsBorder));

				return AddSignatureForm(t.Rows[0], data);
			}
			else // lub wchodzimy do istniejącej
			{
				var par = Control.Document.Paragraphs.Get(Control.Document.CaretPosition);
				// Filling in place happens only when the caret sits in a completely empty cell of
				// that same table; a caret in a filled cell or in another table falls through to
				// appending a row.
				if (par.IsInCell(Control.Document))
				{
					var cell = par.GetCell(Control.Document);

					if (cell.IsNotNull() && cell.Table == t && cell.Range.ToString(Control.Document) == string.Empty)
					{
						return AddSignatureForm(cell, data);
					}
				}

				// The appended row goes at the end of the table and its cell is chosen by
				// alignment, as for a new table.
				var row = t.Rows.Append();
				return AddSignatureForm(row, data);
			}
		}


		/// <summary>
		/// Maps a row to a cell by alignment: Left gives the first cell and every other value the
		/// second, so the row needs at least two cells; a null row or null data returns -1.
		/// </summary>
		private int AddSignatureForm(TableRow tableRow, SignatureFormData data)
		{
			if (tableRow != null && data != null)
			{
				if (data.Alignment == SignatureFormDataAlignment.Left)
				{
					return AddSignatureForm(tableRow.Cells[0], data);
				}
				else
				{
					return AddSignatureForm(tableRow.Cells[1], data);
				}
			}

			return -1;
		}

		private int AddSignatureForm(TableCell cell, SignatureFormData data)
		{
			if (cell != null && data != null)
			{
				// All later inserts use the caret position, so content lands in call order: field,
				// label, authority line, function, blank line, name line.
				Control.Document.CaretPosition = cell.Range.Start;
				Control.Document.Paragraphs.Get(Control.Document.CaretPosition).Alignment = ParagraphAlignment.Center;

				// For the second cell of the third row the code becomes the prefix followed by
				// 2_1_.
				var value = $"{FIELD_PREFIX}{cell.Row.Index}_{cell.Index}_";

				var text = string.Empty;

				// Types not listed leave the label empty, so no italic label is written.
				switch (data.Type)
				{
					case SignatureType.Authority:
						text = "W porozumieniu:"; break;
					case SignatureType.Compliant:
						text = "Za zgodność z oryginałem:"; break;
					case SignatureType.CoSignature:
						text = "Kontrasygnata"; break;
				}

				var field = Control.Document.Fields.Create(cell.Range.Start, value);
				if (field != null)
				{
					// Codes are hidden so the field shows its result rather than the tag.
					field.ShowCodes = false;
					Control.Document.InsertText(field.ResultRange.Start, string.Empty);
				}

				if (text.IsNotNullOrEmpty())
				{
					var resultText = Control.Document.InsertText(Control.Document.CaretPosition, text);
					if (resultText != null)
					{
						// Selecting the inserted label makes the italic toggle apply only to that
						// range.
						Control.Document.Selection = resultText;

						Control.ExecuteCommand(DevExpress.XtraRichEdit.Commands.RichEditCommandId.ToggleFontItalic);
					}
				}

				if (data.ApprovedBy.IsNotNullOrEmpty())
				{
					// A non-empty text here makes a following function go into its own paragraph;
					// without an approver the label still in text does the same, and with neither
					// the function follows directly.
					text = " ";

					string un = string.Empty;
					// Under takes the configured under-the-authority-of phrase, any other
					// authority type the instead-of phrase; the phrase, a space and the approver
					// form one line.
					if (data.AuthorityType == SignatureAuthorityType.Under)
					{
						un = Control.ZipxConf.DocumentOptions.Podpisy.UnderTheAuthorityOf;
					}
					else
					{
						un = Control.ZipxConf.DocumentOptions.Podpisy.InsteadOf;
					}

					Control.Document.InsertText(Control.Document.CaretPosition, un + " " + data.ApprovedBy);
				}

				if (data.Function.IsNotNullOrEmpty())
				{
					if (text.IsNotNullOrEmpty())
					{
						Control.Document.Paragraphs.Insert(Control.Document.CaretPosition);
					}

					Control.Document.InsertText(Control.Document.CaretPosition, data.Function);
				}

				// A paragraph holding a single space always separates the upper lines from the
				// name line.
				var par = Control.Document.Paragraphs.Insert(Control.Document.CaretPosition);
				Control.Document.InsertText(par.Range.Start, " ");

				// Names are written only when a last name is present; a title or first name alone
				// is dropped. Each part is bolded unless the options disable bold, and title and
				// first name are followed by a space.
				if (data.LastName.IsNotNullOrEmpty())
				{
					Control.Document.Paragraphs.Insert(Control.Document.CaretPosition);

					if (!string.IsNullOrEmpty(data.Title))
					{
						var result = Control.Document.InsertText(Control.Document.CaretPosition, data.Title);
						if (result != null && Control.ZipxConf.DocumentOptions.Podpisy.FirstAndSurnameIsNotBold == false)
						{
							Control.Document.Selection = result;
							Control.ExecuteCommand(DevExpress.XtraRichEdit.Commands.RichEditCommandId.ToggleFontBold);
						}

						Control.Document.InsertText(Control.Document.CaretPosition, " ");
					}

					if (data.FirstName.IsNotNullOrEmpty())
					{
						var result = Control.Document.InsertText(Control.Document.CaretPosition, data.FirstName);
						if (result != null && Control.ZipxConf.DocumentOptions.Podpisy.FirstAndSurnameIsNotBold == false)
						{
							Control.Document.Selection = result;
							Control.ExecuteCommand(DevExpress.XtraRichEdit.Commands.RichEditCommandId.ToggleFontBold);
						}
						Control.Document.InsertText(Control.Document.CaretPosition, " ");
					}

					if (data.LastName.IsNotNullOrEmpty())
					{
						var result = Control.Document.InsertText(Control.Document.CaretPosition, data.LastName);
						if (result != null && Control.ZipxConf.DocumentOptions.Podpisy.FirstAndSurnameIsNotBold == false)
						{
							Control.Document.Selection = result;
							Control.ExecuteCommand(DevExpress.XtraRichEdit.Commands.RichEditCommandId.ToggleFontBold);
						}
					}
				}
			}

			return -1;
		}


		/// <summary>
		/// Ustawia parametry komórek tabela.
		/// </summary>
		private void SetTableBorder(Table table)
		{
			// Only the outer table borders are cleared here; cell borders are cleared separately
			// by SetTableCellsBorder.
			table.Borders.Left.LineStyle = TableBorderLineStyle.None; // nie mogę ustawić linii dla tablicy
			table.Borders.Right.LineStyle = TableBorderLineStyle.None;
			table.Borders.Top.LineStyle = TableBorderLineStyle.None;
			table.Borders.Bottom.LineStyle = TableBorderLineStyle.None;
		}

		/// <summary>
		/// Ustawia parametry komórek tabela.
		/// </summary>
		private void SetTableCellsBorder(TableCell cell, int i, int j)
		{
			cell.Borders.Left.LineStyle = TableBorderLineStyle.None;
			cell.Borders.Right.LineStyle = TableBorderLineStyle.None;
			cell.Borders.Top.LineStyle = TableBorderLineStyle.None;
			cell.Borders.Bottom.LineStyle = TableBorderLineStyle.None;
			cell.VerticalAlignment = TableCellVerticalAlignment.Top;
		}
	}
}
