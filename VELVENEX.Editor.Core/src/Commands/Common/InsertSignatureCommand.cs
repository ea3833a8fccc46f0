/*
 * Inserts a signature block into the rich-edit document as a borderless two-column table whose
 * cells hold named document fields. ForceExecute takes the form data from a command parameter or,
 * when none is given, from a dialog, while Execute always uses the dialog; both pass the data to
 * AddTable and then mark the control as modified. AddTable reuses the first table that already
 * holds a signature field, or else creates a one-row table at the caret, and picks a cell by
 * alignment. The cell overload then builds the type, authority, approver, function and name fields
 * one after another, each placed at the caret or at the end of the text just inserted, so the
 * order of the insertions shapes the layout.
 */
using System;
using System.Linq;


using DevExpress.Office.Model;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;

using Solmeren.Zipx.Package.RootElements.Common.Enumerations;

using DevExpress.XtraRichEdit.API.Native.Implementation;
using VELVENEX.Editor.Core.Extensions;

namespace VELVENEX.Editor.Core.Commands.Common
{
    /// <summary>
    /// Polecenie odpowiedzialne za wstawianie podpisu
    /// </summary>
    public class InsertSignatureCommand : EditorCommand
    {
        /// <summary>
        /// Marks every field this command creates, and AddTable finds an existing signature table
        /// by looking for this text inside field codes. Codes are built as prefix plus row index,
        /// cell index and a part name, so the title in row 0, cell 1 gets the code
        /// SIGNATURE_0_1_TITLE.
        /// </summary>
        public const string FIELD_PREFIX = "SIGNATURE_";

        public override EditorCommandId Id
        {
            get { return EditorCommandId.InsertSignatureCommandId; }
        }

        #region Constructor

        public InsertSignatureCommand(EditorControl control)
            : base(control)
        {
        }

        #endregion

        #region PublicMethods

        /// <summary>
        /// The base implementation runs first, and then supplied form data is used as it is.
        /// Without it the dialog is shown, and cancelling it leaves the document and the modified
        /// flag untouched.
        /// </summary>
        public override void ForceExecute(params EditorCommandParameter[] parameters)
        {
            base.ForceExecute(parameters);

            var formData = GetParameterValue<SignatureFormData>();

            if (formData != null)
            {
                AddTable(formData);
                Control.Modified = true;
            }
            else
            {
                // Wyświetla formularz do uzupelnienia miejsc na podpisy.
                using (var addSignatureForm = new AddSignatureForm())
                {
                    if (addSignatureForm.ShowDialog(Control) == System.Windows.Forms.DialogResult.OK)
                    {
                        AddTable(addSignatureForm.GetData());
                        Control.Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike ForceExecute, this ignores the parameters and does not call the base, so the
        /// dialog is always shown.
        /// </summary>
        public override void Execute(params EditorCommandParameter[] parameters)
        {
            // Wyświetla formularz do uzupelnienia miejsc na podpisy.
            using (var addSignatureForm = new AddSignatureForm())
            {
                if (addSignatureForm.ShowDialog(Control) == System.Windows.Forms.DialogResult.OK)
                {
                    AddTable(addSignatureForm.GetData());
                    Control.Modified = true;
                }
            }
        }

        /// <summary>
        /// Dodaje tabelę na miejsce podpisów. 
        /// </summary>
        public int AddTable(SignatureFormData data)
        {
            // Przeszukuje dokument w poszukiwaniu istniejącej tablicy.
            Table table = null;
            // The first table wins: it must contain a field whose start lies strictly between the
            // table's start and end and whose code contains the prefix. A field that starts
            // exactly at the table start is not counted.
            foreach (Table existingTable in Control.Document.Tables)
            {
                var fields = from field in Control.Document.Fields
                             where field.Range.Start > existingTable.Range.Start
                                && field.Range.Start < existingTable.Range.End
                                && field.CodeRange.ToString(Control.Document).Contains(FIELD_PREFIX)
                             select field;
                // One match is enough to choose this table, and the loop stops at the first such
                // table in document order.
                if (fields.Count() > 0)
                {
                    table = existingTable;
                    break;
                }
            }

            // No signature table exists yet, so a single row with two columns is built at the
            // caret, its table and cell borders are cleared, and the cell is chosen from the row
            // by alignment.
            if (table.IsNull())
            {
                // Dodaje tabelę mieszczącą staje podpisów.
                table = Control.Document.Tables.Create(Control.Document.CaretPosition, 1, 2, AutoFitBehaviorType.AutoFitToWindow);
                Control.ExecuteCommand(RichEditCommandId.ToggleTableFixedColumnWidth);
                SetTableBorder(table);
                table.ForEachCell(new TableCellProcessorDelegate(SetTableCellsBorder));

                return AddSignatureForm(table.Rows[0], data);
            }
            else
            {
                // Tworzy wiersz tabeli.
                var paragraph = Control.Document.Paragraphs.Get(Control.Document.CaretPosition);

                // When the caret is in an empty cell of the found signature table, that cell is
                // filled directly; in every other case, the block below appends a row.
                if (paragraph.IsInCell(Control.Document))
                {
                    TableCell cell = paragraph.GetCell(Control.Document);
                    if (cell.IsNotNull() && cell.Table == table && cell.Range.ToString(Control.Document) == String.Empty)
                    {
                        return AddSignatureForm(cell, data);
                    }
                }
                {
                    // The new row goes at the end of the table, wherever the caret is.
                    TableRow row = table.Rows.Append();
                    return AddSignatureForm(row, data);
                }
            }
        }

        /// <summary>
        /// Left alignment selects cell 0, and any other alignment selects cell 1, so a third column
        /// is never used. A null row or null data inserts nothing and returns -1.
        /// </summary>
        private int AddSignatureForm(TableRow tableRow, SignatureFormData data)
        {
            if (tableRow != null && data != null)
            {
                if (data.Alignment == TableRowAlignment.Left)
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

        /// <summary>
        /// Moving the caret to the cell start and centring that paragraph comes first, because the
        /// later fields are created at the caret position.
        /// </summary>
        internal int AddSignatureForm(TableCell cell, SignatureFormData data)
        {
            if (cell != null && data != null)
            {
                // Ustawia wyrownanie do środka.
                Control.Document.CaretPosition = cell.Range.Start;
                Control.Document.Paragraphs.Get(Control.Document.CaretPosition).Alignment = ParagraphAlignment.Center;

                // Formatuje wszystkie wartosci z podpisu.
                var fieldPrefix = FIELD_PREFIX + cell.Row.Index.ToString() + "_" + cell.Index.ToString() + "_";

                // Holds the type label, but it is also set to a single space when an approver is
                // written, so at the Function step it is non-empty whenever either a type line or
                // an approver line came before.
                string value = string.Empty;
                // A type other than these three leaves the value empty, and then no type field is
                // created.
                switch (data.Type)
                {
                    case SignatureType.Agreement:
                        value = "W porozumieniu:";
                        break;
                    case SignatureType.SignedInLiueuOfOriginal:
                        value = "Za zgodność z oryginałem:";
                        break;
                    case SignatureType.Countersign:
                        value = "Kontrasygnata";
                        break;
                }
                if (!String.IsNullOrEmpty(value))
                {      
                    // Tworzy pole typu podpisu.
                    var typeField = Control.Document.Fields.Create(cell.Range.Start, fieldPrefix + "SIGNATURETYPE");
                    // Hiding the codes makes the field show its result, and the label is inserted
                    // into that result range. It is then selected and passed to a toggle command,
                    // so its italic state is flipped.
                    if (typeField != null)
                    {
                        typeField.ShowCodes = false;
                        var textRange = Control.Document.InsertText(typeField.ResultRange.Start, value);
                        if (textRange != null)
                        {
                            Control.Document.Selection = textRange;
                            Control.ExecuteCommand(RichEditCommandId.ToggleFontItalic);
                        }
                    }
                }

                if (!String.IsNullOrEmpty(data.ApprovedBy))
                {
                    // This single space only records that an earlier line exists, so that the
                    // Function block starts a new paragraph.
                    value = " ";

                    // Tworzy pole rodzaju upoważnienia, czyli wedlug czyjegos wzoru lub też "z poczwarzenia" czy jak kto woli
                    var authorityTypeField = Control.Document.Fields.Create(Control.Document.CaretPosition, fieldPrefix + "AUTHORITYTYPE");
                    if (authorityTypeField != null)
                    {
                        authorityTypeField.ShowCodes = false;
                        string text = string.Empty;
                        // Any authority type other than UnderTheAuthorityOf takes the InsteadOf
                        // wording from the signature options.
                        if (data.AuthorityType == AuthorityType.UnderTheAuthorityOf)
                        {
                             text = Control.ZipxConf.DocumentOptions.Podpisy.UnderTheAuthorityOf;
                        }
                        else
                        {
                             text = Control.ZipxConf.DocumentOptions.Podpisy.InsteadOf;
                        }
                        Control.Document.InsertText(authorityTypeField.ResultRange.Start, text);
                        // This space separates the authority wording from the approver field that
                        // is created next at the caret.
                        Control.Document.InsertText(Control.Document.CaretPosition, " ");
                    }

                    // Tworzy pole podpisu osoby upoważnionej. Np. w imieniu Premiera.
                    var approvedByField = Control.Document.Fields.Create(Control.Document.CaretPosition, fieldPrefix + "APPROVEDBY");
                    if (approvedByField != null)
                    {
                        approvedByField.ShowCodes = false;
                        Control.Document.InsertText(approvedByField.ResultRange.Start, data.ApprovedBy);
                    }


                }

                if (!String.IsNullOrEmpty(data.Function))
                {
                    // Tworzy nowy paragraf jeżeli wcześniej zostało określone typ podpisu
                    DocumentPosition fieldPosition = Control.Document.CaretPosition;
                    // When nothing came before, the function field goes straight at the caret;
                    // otherwise a new paragraph is inserted and the field starts there.
                    if (!String.IsNullOrEmpty(value))
                    {
                        Paragraph paragraph = Control.Document.Paragraphs.Insert(Control.Document.CaretPosition);
                        fieldPosition = paragraph.Range.Start;
                    }

                    // Tworzy pole z funcja danej osoby
                    var functionField = Control.Document.Fields.Create(fieldPosition, fieldPrefix + "FUNCTION");

                    if (functionField != null)
                    {
                        functionField.ShowCodes = false;
                        Control.Document.InsertText(functionField.ResultRange.Start, data.Function);
                    }
                }

                // This paragraph holding a single space is added in every case, even when all the
                // optional parts are empty. It separates the function from the name line.
                var paragraphEnd = Control.Document.Paragraphs.Insert(Control.Document.CaretPosition);
                Control.Document.InsertText(paragraphEnd.Range.Start, " ");

                // The name paragraph is built only when a last name is given, so a title or first
                // name without a last name is dropped.
                if (!String.IsNullOrEmpty(data.LastName))
                {
                    DocumentPosition titleFieldPosition = Control.Document.CaretPosition;

                    // The title, first name and last name fields are created in this new paragraph,
                    // each after the previous one and the space that follows it.
                    var paragraph = Control.Document.Paragraphs.Insert(Control.Document.CaretPosition);
                    // The initial caret value is replaced by the start of the new paragraph, and
                    // it is then advanced after each name part.
                    titleFieldPosition = paragraph.Range.Start;

                    // Tworzy pole z imieniem, nazwiskiem i tytułem naukowym danej osoby
                    if (!String.IsNullOrEmpty(data.Title))
                    {
                        var titleField = Control.Document.Fields.Create(titleFieldPosition, fieldPrefix + "TITLE");
                        if (titleField != null)
                        {
                            titleField.ShowCodes = false;
                            var textRange = Control.Document.InsertText(titleField.ResultRange.Start, data.Title);
                            // Bold is a toggle here too, and it is skipped when the
                            // FirstAndSurnameIsNotBold option is set.
                            if (textRange != null && !Control.ZipxConf.DocumentOptions.Podpisy.FirstAndSurnameIsNotBold)
                            {
                                Control.Document.Selection = textRange;
                                Control.ExecuteCommand(RichEditCommandId.ToggleFontBold);
                            }
                            // A space goes after the field's end, and the end of that space
                            // becomes the next insertion point. As a result, title, first name and
                            // last name come out in that order with single spaces between them.
                            titleFieldPosition = Control.Document.InsertText(titleField.Range.End, " ").End;
                        }
                    }

                    if (!String.IsNullOrEmpty(data.FirstName))
                    {
                        var firstNameField = Control.Document.Fields.Create(titleFieldPosition, fieldPrefix + "FIRSTNAME");
                        if (firstNameField != null)
                        {
                            firstNameField.ShowCodes = false;
                            var textRange = Control.Document.InsertText(firstNameField.ResultRange.Start, data.FirstName);
                            if (textRange != null && !Control.ZipxConf.DocumentOptions.Podpisy.FirstAndSurnameIsNotBold)
                            {
                                Control.Document.Selection = textRange;
                                Control.ExecuteCommand(RichEditCommandId.ToggleFontBold);
                            }
                            titleFieldPosition = Control.Document.InsertText(firstNameField.Range.End, " ").End;
                        }
                    }
                    // This check always passes, because the enclosing block already requires a
                    // last name.
                    if (!String.IsNullOrEmpty(data.LastName))
                    {
                        var lastNameField = Control.Document.Fields.Create(titleFieldPosition, fieldPrefix + "LASTNAME");
                        if (lastNameField != null)
                        {
                            lastNameField.ShowCodes = false;
                            var textRange = Control.Document.InsertText(lastNameField.ResultRange.Start, data.LastName);
                            if (textRange != null && !Control.ZipxConf.DocumentOptions.Podpisy.FirstAndSurnameIsNotBold)
                            {
                                Control.Document.Selection = textRange;
                                Control.ExecuteCommand(RichEditCommandId.ToggleFontBold);
                            }
                        }
                    }
                }
            }   
            // Every path through this overload returns -1.
            return -1;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Clearing the outer borders here and the cell borders in SetTableCellsBorder leaves the
        /// signature table with no visible lines.
        /// </summary>
        private void SetTableBorder(Table table)
        {
            table.Borders.Left.LineStyle = TableBorderLineStyle.None;
            table.Borders.Right.LineStyle = TableBorderLineStyle.None;
            table.Borders.Top.LineStyle = TableBorderLineStyle.None;
            table.Borders.Bottom.LineStyle = TableBorderLineStyle.None;
        }

        /// <summary>
        /// Matches the per-cell delegate that ForEachCell calls. The two indices are not used, and
        /// every cell is also aligned to the top.
        /// </summary>
        private void SetTableCellsBorder(TableCell cell, int i, int j)
        {
            cell.Borders.Left.LineStyle = TableBorderLineStyle.None;
            cell.Borders.Right.LineStyle = TableBorderLineStyle.None;
            cell.Borders.Top.LineStyle = TableBorderLineStyle.None;
            cell.Borders.Bottom.LineStyle = TableBorderLineStyle.None;
            cell.VerticalAlignment = TableCellVerticalAlignment.Top;
        }
        #endregion
    }
}
