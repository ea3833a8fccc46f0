/*
 * Inserts or rebuilds a borderless one-column table that lists a legislative body's name, a date
 * and the signatories, each value held in a named document field. execute looks for a table it
 * built earlier by searching for fields whose code contains FIELD_PREFIX. If it finds one, it
 * reads the field results back into a SignatureDataList and passes them to GetSignatureListData as
 * a seed. If the result is not null, the old table is deleted and a new one is built at the same
 * place. The Data and tempList fields carry state between these methods and the per-cell callbacks
 * that ForEachCell runs.
 */
using Solmeren.Common.Extensions;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Solmeren.WindowsForms.ControlLibrary.Forms;
using Solmeren.Common.LegalActXml;
using Legislator.Editor;
using DevExpress.XtraEditors;
namespace VELVENEX.Editor.Core.Commands.Common
{
    public class AppendLegislativeBodySignatureListCommand : EditorCommand
    {
        /// <summary>
        /// The list being read or written. execute and getSignatureListData assign it, and
        /// DataProcessorMethod reads it inside the cell callback, so it must be set before
        /// ForEachCell runs.
        /// </summary>
        SignatureDataList Data = null;
        /// <summary>
        /// Collects one entry per non-header row while ReadDataProcessorMethod runs.
        /// getSignatureListData replaces it with a new list before each read.
        /// </summary>
        List<SignatureData> tempList = null;
        /// <summary>
        /// Every field this command creates has a code containing this prefix, the header's
        /// LEGISLATIVEBODY_NAME and LEGISLATIVEBODY_DATE included, which is how execute recognises
        /// a table built earlier.
        /// </summary>
        public const string FIELD_PREFIX = "LEGISLATIVEBODY_";

        public override EditorCommandId Id
        {
            get
            {
                return EditorCommandId.AppendLegislativeBodySignatureListEditorCommandId;
            }
        }

        public AppendLegislativeBodySignatureListCommand(EditorControl control) : base(control)
        {

        }
        public override void Execute(params EditorCommandParameter[] parameters)
        {
            base.Execute(parameters);
            this.execute();
        }

        public override void ForceExecute(params EditorCommandParameter[] parameters)
        {
            base.ForceExecute(parameters);
            this.execute();
        }

        private void execute()
        {
            try
            {
                Table createdTable = null;

                // Picks the first table in collection order that holds a prefixed field starting
                // strictly after the table's start. Only that one table is replaced.
                foreach (var table in Control.Document.Tables)
                {
                    Field exist = Control.Document.Fields.Where(xe => 
                    xe.Range.Start > table.Range.Start 
                    && xe.Range.Start < table.Range.End 
                    && xe.CodeRange.ToString(Control.Document).Contains(FIELD_PREFIX)
                    ).FirstOrDefault();
                    if (exist != null)
                    {
                        createdTable = table;
                        break;

                    }
                }
                if (createdTable == null)
                {
                    // No earlier table exists, so the data is requested without a seed.
                    Data = LegislativeBodySignatureList.GetSignatureListData();
                }
                else
                {
                    // Values already in the document become the starting point for the new list.
                    Data = this.getSignatureListData(createdTable);
                    if (Data != null)
                    {
                        Data = LegislativeBodySignatureList.GetSignatureListData(Data);
                    }
                    else
                    {
                        Data = LegislativeBodySignatureList.GetSignatureListData();
                    }

                    // A null result leaves the existing table untouched, and nothing new is
                    // created further down.
                    if (Data != null)
                    {
                        // The deleted range reaches one position before and one after the table.
                        // For example, a table spanning 100 to 180 deletes 99 to 181, and the
                        // caret returns to 99, where the replacement is built.
                        int start = createdTable.Range.Start.ToInt() - 1;
                        DocumentRange range = Control.Document.CreateRange(createdTable.Range.Start.ToInt() - 1, createdTable.Range.End.ToInt() + 1);
                        Control.Document.Delete(range);
                        Control.Document.CaretPosition = Control.Document.CreatePosition(start);

                    }
                }

                if (Data != null)
                {
                    this.createTable(Data);
                }


            }
            catch (Exception ex)
            {
                // Any failure is logged and then shown to the user as a message box, so the
                // command never throws out of execute.
                LogFileController.LogException(ex, null);

                BetterDialog.ShowDialog(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void createTable(SignatureDataList data)
        {
            if (data != null)
            {
                Table table;


                try
                {
                    // If the paragraph just before the caret lies in a table cell, an empty
                    // paragraph is inserted first so the new table does not sit directly against
                    // that table. Errors in this check are ignored and the table is still created.
                    Paragraph previousPara = Control.Document.Paragraphs.Get(Control.Document.CaretPosition);

                    if (previousPara.Index > 0)
                    {
                        Paragraph previousParaAtMergingPosition = Control.Document.Paragraphs[previousPara.Index - 1];
                        if (previousParaAtMergingPosition.IsInCell(Control.Document))
                        {
                            Control.Document.Paragraphs.Insert(Control.Document.CaretPosition);
                        }
                    }
                }
                catch { }

                // One column with a header row plus one row per signature. For example, three
                // signatures give four rows, and rowIndex 0 in the callbacks is the header.
                table = Control.Document.Tables.Create(Control.Document.CaretPosition, data.Signatures.Length + 1, 1, AutoFitBehaviorType.FixedColumnWidth);
                Control.ExecuteCommand(RichEditCommandId.ToggleTableFixedColumnWidth);
                table.ForEachCell(DataProcessorMethod);
            }
        }
        /// <summary>
        /// Rebuilds a SignatureDataList from the field results of an existing table. Missing fields
        /// leave the matching properties at their defaults. It also assigns the Data field, not
        /// only returns it.
        /// </summary>
        private SignatureDataList getSignatureListData(Table table)
        {
            if (table != null)
            {

                Data = new SignatureDataList();

                Field legislativeBodyNameField = table.GetTableFields("LEGISLATIVEBODY_NAME", Control.Document).FirstOrDefault();
                if (legislativeBodyNameField != null)
                {
                    Data.LegislativeBodyName = legislativeBodyNameField.ResultRange.ToString(Control.Document);
                }

                Field dateField = table.GetTableFields("LEGISLATIVEBODY_DATE", Control.Document).FirstOrDefault();
                if (dateField != null)
                {
                    // Parses the date from the field's displayed text, which is the form
                    // DataProcessorMethod writes through XmlDateTime(..., false).Value.
                    Data.Date = new XmlDateTime(dateField.ResultRange.ToString(Control.Document)).Date;
                }

                // tempList is reset before the walk so that values from an earlier read do not
                // carry over.
                tempList = new List<SignatureData>();
                table.ForEachCell(ReadDataProcessorMethod);
                Data.Signatures = tempList.ToArray();
                return Data;
            }

            return null;
        }
        /// <summary>
        /// Runs for each cell and skips row 0, the header. For row n it searches the whole table
        /// for the LEGISLATIVEBODY_n_ fields and appends one SignatureData, so the list follows row
        /// order.
        /// </summary>
        void ReadDataProcessorMethod(TableCell cell, int rowIndex, int cellIndex)
        {
            if (cell != null)
            {
                string prefix = AppendLegislativeBodySignatureListCommand.FIELD_PREFIX + rowIndex.ToString() + "_";

                if (rowIndex != 0)
                {
                    SignatureData signatureData = new SignatureData();

                    Field firstnameField = cell.Table.GetTableFields(prefix + "FIRSTNAME", Control.Document).FirstOrDefault();
                    if (firstnameField != null)
                    {
                        signatureData.FirstName = firstnameField.ResultRange.ToString(Control.Document);
                    }

                    Field lastnameField = cell.Table.GetTableFields(prefix + "LASTNAME", Control.Document).FirstOrDefault();
                    if (lastnameField != null)
                    {
                        signatureData.Surname = lastnameField.ResultRange.ToString(Control.Document);
                    }

                    Field degreeField = cell.Table.GetTableFields(prefix + "DEGREE", Control.Document).FirstOrDefault();
                    if (degreeField != null)
                    {
                        signatureData.UniversityDegree = degreeField.ResultRange.ToString(Control.Document);
                    }

                    Field functionField = cell.Table.GetTableFields(prefix + "FUNCTION", Control.Document).FirstOrDefault();
                    if (functionField != null)
                    {
                        signatureData.Function = functionField.ResultRange.ToString(Control.Document);
                    }

                    tempList.Add(signatureData);
                }
            }
        }
        /// <summary>
        /// Fills each cell of a newly created table: removes all four borders, aligns the content
        /// to the top, then inserts fields whose results are set by inserting text at each field's
        /// result start.
        /// </summary>
        void DataProcessorMethod(TableCell cell, int rowIndex, int cellIndex)
        {
            if (cell != null)
            {
                cell.Borders.Left.LineStyle = TableBorderLineStyle.None;
                cell.Borders.Right.LineStyle = TableBorderLineStyle.None;
                cell.Borders.Top.LineStyle = TableBorderLineStyle.None;
                cell.Borders.Bottom.LineStyle = TableBorderLineStyle.None;
                cell.VerticalAlignment = TableCellVerticalAlignment.Top;

                // Moving the caret to the cell start makes the fields and spaces created at the
                // caret land in this cell.
                Control.Document.CaretPosition = cell.Range.Start;

                string prefix = AppendLegislativeBodySignatureListCommand.FIELD_PREFIX + rowIndex.ToString() + "_";

                if (rowIndex == 0)
                {

                    // The header row holds only the body name and the date, separated by a space.
                    Field nameField = this.Control.Document.Fields.Create(cell.Range.Start, "LEGISLATIVEBODY_NAME");
                    if (nameField != null)
                    {
                        nameField.ShowCodes = false;
                        Control.Document.InsertText(nameField.ResultRange.Start, Data.LegislativeBodyName);
                    }
                    Control.Document.InsertText(Control.Document.CaretPosition, " ");
                    Field dateField = this.Control.Document.Fields.Create(Control.Document.CaretPosition, "LEGISLATIVEBODY_DATE");
                    if (dateField != null)
                    {
                        dateField.ShowCodes = false;
                        Control.Document.InsertText(dateField.ResultRange.Start, new XmlDateTime(Data.Date, false).Value);

                    }

                }
                else
                {

                    // Row n writes Signatures[n - 1] as four space-separated fields. For example,
                    // row 2 gets LEGISLATIVEBODY_2_FIRSTNAME through LEGISLATIVEBODY_2_FUNCTION
                    // from Signatures[1].
                    Field firstnameField = this.Control.Document.Fields.Create(Control.Document.CaretPosition, prefix + "FIRSTNAME");
                    if (firstnameField != null)
                    {
                        firstnameField.ShowCodes = false;
                        Control.Document.InsertText(firstnameField.ResultRange.Start, Data.Signatures[rowIndex - 1].FirstName);

                    }

                    Control.Document.InsertText(Control.Document.CaretPosition, " ");

                    Field lastnameField = this.Control.Document.Fields.Create(Control.Document.CaretPosition, prefix + "LASTNAME");
                    if (lastnameField != null)
                    {
                        lastnameField.ShowCodes = false;
                        Control.Document.InsertText(lastnameField.ResultRange.Start, Data.Signatures[rowIndex - 1].Surname);

                    }

                    Control.Document.InsertText(Control.Document.CaretPosition, " ");

                    Field degreeField = this.Control.Document.Fields.Create(Control.Document.CaretPosition, prefix + "DEGREE");
                    if (degreeField != null)
                    {
                        degreeField.ShowCodes = false;

                        Control.Document.InsertText(degreeField.ResultRange.Start, Data.Signatures[rowIndex - 1].UniversityDegree);

                    }

                    Control.Document.InsertText(Control.Document.CaretPosition, " ");

                    Field functionField = this.Control.Document.Fields.Create(Control.Document.CaretPosition, prefix + "FUNCTION");
                    if (functionField != null)
                    {
                        functionField.ShowCodes = false;
                        Control.Document.InsertText(functionField.ResultRange.Start, Data.Signatures[rowIndex - 1].Function);

                    }
                }

            }
        }
    }
}
