/*
 * Converts a Word table in the editor into the legal-act XML for a table unit, or into a signature
 * or certifying-body block when fields in the table mark it as one. GetXml hands off to
 * GetWordTableXml only when the underlying document element is a table. That method first looks
 * for marker fields inside the table's range: manually formatted signature markers only add a
 * flag, while signature or legislative-body markers return a different element in place of the
 * table. Otherwise it writes the border flag, column widths and, for each row and cell, merges,
 * borders, alignment and paragraph content. The instance field XLegislativeBodyList is shared
 * between GetLegislativeBodyListXml, which creates it, and the per-cell callback
 * ReadDataProcessorMethod, which fills it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared;
using CommonShared.Extensions;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Tables.Native;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units;
using BorderLineStyle = DevExpress.XtraRichEdit.Model.BorderLineStyle;
using Field = DevExpress.XtraRichEdit.API.Native.Field;
using HeightUnitType = DevExpress.XtraRichEdit.Model.HeightUnitType;
using MergingState = DevExpress.XtraRichEdit.Model.MergingState;
using NativeTable = DevExpress.XtraRichEdit.API.Native.Table;
using NativeTableCell = DevExpress.XtraRichEdit.API.Native.TableCell;
using NativeTableRow = DevExpress.XtraRichEdit.API.Native.TableRow;
using Paragraph = DevExpress.XtraRichEdit.Model.Paragraph;
using ParagraphAlignment = DevExpress.XtraRichEdit.Model.ParagraphAlignment;
using SubDocument = DevExpress.XtraRichEdit.API.Native.SubDocument;
using Table = DevExpress.XtraRichEdit.Model.Table;
using TableCell = DevExpress.XtraRichEdit.Model.TableCell;
using TableRow = DevExpress.XtraRichEdit.Model.TableRow;
using VerticalAlignment = DevExpress.XtraRichEdit.Model.VerticalAlignment;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits
{
   internal class TableLogicElement : UnitLogicElementBase
   {
      /// <summary>
      /// Pattern that recognises a table unit: the text must begin with the literal marker
      /// "[tabela]".
      /// </summary>
      private const string RE = "(^\\[tabela\\])";

      public override Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit UnitType => RedactionalUnit.Tabela;

      public override string UnitName => "tabela-word";

      public override EditorCommandId CommandId => EditorCommandId.AppendTableUnitEditorCommandId;

      public TableLogicElement(DocumentElement documentElement)
         : base(documentElement) { }

      /// <summary>
      /// Hides the base IsAs so that the static check uses this unit's pattern.
      /// </summary>
      public static new Boolean IsAs(String text) { return IsAs(text, RE); }
      public override String GetIsAsText() { return GetMatchText(Text, RE); }
      /// <summary>
      /// A table unit has no number or leading text, so both come back empty.
      /// </summary>
      public override String GetUnitNumber() { return String.Empty; }
      public override String GetStartText() { return String.Empty; }
      /// <summary>
      /// The simple form is the same as the full form for tables.
      /// </summary>
      public override XElement GetSimpleXml() { return GetXml(); }

      public override XElement GetXml()
      {
         // Yields null for any element that is not a table, so callers must handle a missing
         // result.
         return DocumentElement != null &&
            DocumentElement.ElementType == DocumentElementType.Table
            ? GetWordTableXml() : null;
      }

      /// <summary>
      /// Root of the certifying-body XML. GetLegislativeBodyListXml creates it anew on each call,
      /// and ReadDataProcessorMethod then appends to it, so the callback must not run before that
      /// assignment.
      /// </summary>
      XElement XLegislativeBodyList;

      /// <summary>
      /// Per-cell callback for ForEachCell that adds one "podpis" per cell to XLegislativeBodyList.
      /// Fields are found by the name prefix LEGISLATIVEBODY_{rowIndex}_, so the name depends only
      /// on the row: every cell in row 1 reads LEGISLATIVEBODY_1_FIRSTNAME and the same sibling
      /// fields. Cells in the same row therefore get the same values and differ only in alignment.
      /// </summary>
      private void ReadDataProcessorMethod(NativeTableCell cell, Int32 rowIndex, Int32 cellIndex)
      {
         if(cell.IsNotNull())
         {
            String lbName = $"LEGISLATIVEBODY_{rowIndex}_";

            // Row 0 is skipped and produces no signature.
            if(rowIndex != 0)
            {
               XElement signature = new XElement(N("podpis"),
                  new XAttribute("id", String.Empty.GenerateId()),
                  new XAttribute("wyrownanie",
                     cellIndex == 0 ? HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Left) : HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Right)
                 ));

               // The lookup searches the whole table for the field name, not just this cell, and
               // keeps the first match. A missing field simply leaves its attribute out.
               Field lbNameField = cell.Table.GetTableFields(lbName + "FIRSTNAME", Control.Document).FirstOrDefault();
               if(lbNameField.IsNotNull())
                  signature.Add(new XAttribute("imie", lbNameField.ResultRange.ToString(Control.Document)));

               Field lbLastNameField = cell.Table.GetTableFields(lbName + "LASTNAME", Control.Document).FirstOrDefault();
               if(lbLastNameField.IsNotNull())
                  signature.Add(new XAttribute("nazwisko", lbLastNameField.ResultRange.ToString(Control.Document)));

               Field lbDegreeField = cell.Table.GetTableFields(lbName + "DEGREE", Control.Document).FirstOrDefault();
               if(lbDegreeField.IsNotNull())
                  signature.Add(new XAttribute("tytul", lbDegreeField.ResultRange.ToString(Control.Document)));

               Field lbFunctionField = cell.Table.GetTableFields(lbName + "FUNCTION", Control.Document).FirstOrDefault();
               if(lbFunctionField.IsNotNull())
               {
                  // The function is written twice, once as an attribute and once as a child
                  // element holding the same text.
                  string function = lbFunctionField.ResultRange.ToString(Control.Document);
                  signature.Add(new XAttribute("funkcja", function));
                  signature.Add(new XElement(N("funkcja"),
                     new XAttribute("id", String.Empty.GenerateId()),
                     new XText(function)
                  ));
               }

               XLegislativeBodyList.Add(signature);
            }
         }
      }

      /// <summary>
      /// Treats a border as visible when it exists, its resolved colour does not compare equal to
      /// transparent, and its style is neither None nor Nil. A null border counts as hidden.
      /// </summary>
      private Boolean IsTableCellBorderVisible(BorderBase border)
      {
         if(border != null)
         {
            // The border stores only a colour index, so the colour is resolved through the
            // document model.
            Color borderColor = DocumentElement.PieceTable.DocumentModel.GetColor(border.ColorIndex);
            return borderColor.CompareColors(Color.Transparent) == false &&
               border.Style != BorderLineStyle.None && border.Style != BorderLineStyle.Nil;
         }
         return false;
      }

      /// <summary>
      /// Builds the certifying-body element when any field whose start lies strictly inside the
      /// table's range has "LEGISLATIVEBODY_" in its code. It returns null otherwise, which lets
      /// GetWordTableXml fall through to the normal table output.
      /// </summary>
      private XElement GetLegislativeBodyListXml(NativeTable nativeTable)
      {
         IEnumerable<Field> lbFields = Control.Document.Fields.Where(xe =>
            xe.Range.Start > nativeTable.Range.Start &&
            xe.Range.Start < nativeTable.Range.End &&
            xe.CodeRange.ToString(Control.Document).Contains("LEGISLATIVEBODY_"));

         // Count() runs the filtered query; at least one match is enough to commit to this format.
         if(lbFields.Count() > 0)
         {
            XLegislativeBodyList = new XElement(N("organ-poswiadczajacy"), new XAttribute("id", String.Empty.GenerateId()));

            // Name and date come from table-wide fields without a row number, unlike the per-row
            // signer fields read in the callback.
            Field lbNameField = nativeTable.GetTableFields("LEGISLATIVEBODY_NAME", Control.Document).FirstOrDefault();
            if(lbNameField.IsNotNull())
               XLegislativeBodyList.Add(new XAttribute("organ", lbNameField.ResultRange.ToString(Control.Document)));

            Field lbDateField = nativeTable.GetTableFields("LEGISLATIVEBODY_DATE", Control.Document).FirstOrDefault();
            if(lbDateField.IsNotNull())
               XLegislativeBodyList.Add(new XAttribute("data", lbDateField.ResultRange.ToString(Control.Document)));

            // Assumes XLegislativeBodyList was just assigned above, because the callback appends
            // to it.
            nativeTable.ForEachCell(ReadDataProcessorMethod);

            return XLegislativeBodyList;
         }

         return null;
      }

      /// <summary>
      /// True when any field starting strictly inside the table has "MANUALLY_FORMATTED_SIGNATURE_"
      /// in its code.
      /// </summary>
      private Boolean IsManuallyFormattedSignatureTable(NativeTable nativeTable)
      {
         return Control.Document.Fields.Where(xe =>
            xe.Range.Start > nativeTable.Range.Start &&
            xe.Range.Start < nativeTable.Range.End &&
            xe.CodeRange.ToString(Control.Document).Contains("MANUALLY_FORMATTED_SIGNATURE_")).Any();
      }

      /// <summary>
      /// Builds a "podpisy" element with one "podpis" per cell that contains fields, or returns
      /// null when no field inside the table has "SIGNATURE_" in its code. That substring also
      /// occurs in the manually formatted marker, so GetWordTableXml tests the manual case before
      /// calling this method.
      /// </summary>
      private XElement GetSignatureTableXml(NativeTable nativeTable)
      {
         Boolean isSignatureTable = Control.Document.Fields.Where(xe =>
            xe.Range.Start > nativeTable.Range.Start &&
            xe.Range.Start < nativeTable.Range.End &&
            xe.CodeRange.ToString(Control.Document).Contains("SIGNATURE_")).Any();

         if(isSignatureTable)
         {
            XElement signatures = new XElement(N("podpisy"), new XAttribute("id", String.Empty.GenerateId()));

            foreach(NativeTableRow row in nativeTable.Rows)
            {
               foreach(NativeTableCell cell in row.Cells)
               {
                  IEnumerable<Field> cellFields = cell.GetCellFields(Control.Document);

                  // Cells without fields add nothing, so blank spacer cells do not produce empty
                  // signatures.
                  if(cellFields != null && cellFields.Count() > 0)
                  {
                     XElement signature = new XElement(N("podpis"),
                        new XAttribute("id", String.Empty.GenerateId()),
                        new XAttribute("wyrownanie",
                           cell.Index == 0 ? HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Left) : HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Right)
                     ));

                     // Each field is routed by substrings of its code, tested in a fixed order; a
                     // field matching an earlier test never reaches a later one. For each
                     // attribute the first field seen wins, and later duplicates are ignored.
                     foreach(Field cellField in cellFields)
                     {
                        string fieldName = cellField.CodeRange.ToString(Control.Document);
                        String resultRange = cellField.ResultRange.ToString(Control.Document);

                        if(fieldName.Contains("FUNCTION"))
                        {
                           if(signature.Attribute("funkcja") == null)
                           {
                              // The pipe separates function lines. For example,
                              // "Minister|Finansów" becomes the text "Minister", an "nl" element,
                              // then "Finansów", and the attribute gets the value produced by
                              // Remove.
                              string[] functionPats = resultRange.Split('|');
                              string function = resultRange.Remove('|'.ToString());
                              signature.Add(new XAttribute("funkcja", function));

                              XElement functionMarkup = new XElement(N("funkcja"),
                                 new XAttribute("id", String.Empty.GenerateId()));

                              // Text without a pipe is copied as it is, with no line-break
                              // elements.
                              if(functionPats.Length == 1)
                              {
                                 functionMarkup.Add(new XText(resultRange));
                              }
                              else
                              {
                                 foreach(var part in functionPats)
                                 {
                                    functionMarkup.Add(new XText(part));
                                    if(part != functionPats.Last())
                                       functionMarkup.Add(new XElement(N("nl")));
                                 }
                              }

                              signature.Add(functionMarkup);
                           }
                           continue;
                        }

                        if(fieldName.Contains("TITLE"))
                        {
                           if(signature.Attribute("tytul") == null)
                              signature.Add(new XAttribute("tytul", resultRange));
                           continue;
                        }

                        if(fieldName.Contains("FIRSTNAME"))
                        {
                           if(signature.Attribute("imie") == null)
                              signature.Add(new XAttribute("imie", resultRange));
                           continue;
                        }

                        if(fieldName.Contains("LASTNAME"))
                        {
                           if(signature.Attribute("nazwisko") == null)
                              signature.Add(new XAttribute("nazwisko", resultRange));
                           continue;
                        }

                        if(fieldName.Contains("SIGNATURETYPE"))
                        {
                           // The signature type renames the element instead of adding an
                           // attribute. The "kontrasygnata" test runs last and on its own, so it
                           // overrides the other two names when the text contains both.
                           if(resultRange.ToLower().Contains("w porozumieniu"))
                              signature.Name = N("w-porozumieniu");
                           else if(resultRange.ToLower().Contains("za zgodność z oryginałem"))
                              signature.Name = N("zgodnosc-z-oryginalem");

                           if(resultRange.ToLower().Contains("kontrasygnata"))
                              signature.Name = N("kontrasygnata");
                           continue;
                        }

                        if(fieldName.Contains("APPROVEDBY"))
                        {
                           if(signature.Attribute("z-upowaznienia") == null)
                              signature.Add(new XAttribute("z-upowaznienia", resultRange));
                           continue;
                        }

                        if(fieldName.Contains("AUTHORITYTYPE"))
                        {
                           if(signature.Attribute("rodzaj-upowaznienia") == null)
                           {
                              // Text containing "z up" maps to Authorization. Any other text,
                              // including empty text, maps to Replacement.
                              if(resultRange.ToLower().Contains("z up"))
                                 signature.Add(new XAttribute("rodzaj-upowaznienia", AuthorizationTypeAttribute.GetValue(AuthorizationTypeValues.Authorization)));
                              else
                                 signature.Add(new XAttribute("rodzaj-upowaznienia", AuthorizationTypeAttribute.GetValue(AuthorizationTypeValues.Replacement)));
                              continue;
                           }
                        }
                     }
                     signatures.Add(signature);
                  }
               }
            }
            return signatures;
         }
         else { return null; }
      }

      /// <summary>
      /// Builds the full table element. It may instead return the signature or certifying-body
      /// element when marker fields are present. Rows and cells are read from the model table, not
      /// from the API table that the marker checks use.
      /// </summary>
      private XElement GetWordTableXml()
      {
         XElement xml = new XElement(N(UnitName),
            new XAttribute("id", String.Empty.GenerateId()),
            new XAttribute("odleglosc-akapitu", "0"),
            new XAttribute("szerokosc-krawedzi", "0"));
         TableElement tableItem = DocumentElement as TableElement;
         if(tableItem != null)
         {
            Table innerTable = tableItem.InnerTable;
            if(innerTable != null)
            {
               // The marker checks need the API table and its fields, so they are skipped entirely
               // when the document has no fields.
               if(Control.Document.Fields.Count() > 0)
               {
                  NativeTable nativeTable = innerTable.GetNativeTable(Control.Document);
                  if(nativeTable.IsNotNull())
                  {
                     if(IsManuallyFormattedSignatureTable(nativeTable))
                     {
                        // Manually formatted signature tables still go through the normal table
                        // output and only gain this flag.
                        xml.Add(new XAttribute("podpisy", BooleanValues.True.GetDescription()));
                     }
                     else
                     {
                        // Signature markers are tested before certifying-body markers, so a table
                        // with both becomes a signature list.
                        XElement signatures = GetSignatureTableXml(nativeTable);
                        if(signatures.IsNotNull())
                           return signatures;

                        XElement legislativeBodyList = GetLegislativeBodyListXml(nativeTable);
                        if(legislativeBodyList.IsNotNull())
                           return legislativeBodyList;
                     }
                  }
               }

               try
               {
                  // The border flag follows the first cell's top border and falls back to the
                  // table's own top border when the cell has none. Any exception, for example from
                  // a table with no rows, leaves the flag set to true.
                  var borderTemplate = innerTable.FirstRow.FirstCell.GetActualTopCellBorder();
                  if(borderTemplate.Style == BorderLineStyle.Nil || borderTemplate.Style == BorderLineStyle.None)
                     borderTemplate = innerTable.GetActualTopBorder();

                  if(borderTemplate.Style == BorderLineStyle.Nil || borderTemplate.Style == BorderLineStyle.None)
                  {
                     xml.Add(new XAttribute("obramowanie", TableBorderAttribute.GetValue(BooleanValues.False)));
                  }
                  else
                  {
                     xml.Add(new XAttribute("obramowanie", TableBorderAttribute.GetValue(BooleanValues.True)));
                  }
               }
               catch
               {
                  xml.Add(new XAttribute("obramowanie", TableBorderAttribute.GetValue(BooleanValues.True)));
               }

               // Column widths are written only when cached layout information with a grid exists.
               if(innerTable.CachedTableLayoutInfo.IsNotNull() && innerTable.CachedTableLayoutInfo.TableGrid.IsNotNull() && innerTable.CachedTableLayoutInfo.TableGrid.Columns.IsNotNull())
               {
                  XElement breakcolumns = new XElement(N("kolumny-podzial"));

                  foreach(TableGridColumn column in innerTable.CachedTableLayoutInfo.TableGrid.Columns)
                  {
                     // The width is scaled by a DPI-dependent factor and divided by 20. For
                     // example, at 96 DPI the factor is 15, so a column width of 100 is written as
                     // 75.
                     double columnWidth = column.Width * GetWordTableMultipler() / 20;

                     breakcolumns.Add(new XElement(N("kolumna-szerokosc"), columnWidth));
                  }
                  xml.Add(breakcolumns);
               }

               for(int rowIndex = 0; rowIndex < innerTable.Rows.Count; rowIndex++)
               {
                  TableRow row = innerTable.Rows[rowIndex];
                  if(row != null)
                  {
                     XElement xmlRow = new XElement(N("wiersz"));

                     xmlRow.Add(new XAttribute("id", String.Empty.GenerateId()));

                     try
                     {
                        // Only exact and minimum heights are written; any other height type leaves
                        // both attributes off. A height value of 400 is written as 20. Exceptions
                        // here are swallowed, so the row is still written without height.
                        if(row.Height.Type == HeightUnitType.Exact)
                        {
                           double height = row.Height.Value / 20d;
                           xmlRow.Add(new XAttribute("wysokosc", height));
                           xmlRow.Add(new XAttribute("wysokosc-typ", "exact"));
                        }
                        else if(row.Height.Type == HeightUnitType.Minimum)
                        {
                           double height = row.Height.Value / 20d;
                           xmlRow.Add(new XAttribute("wysokosc", height));
                           xmlRow.Add(new XAttribute("wysokosc-typ", "atLeast"));
                        }
                     }
                     catch { }

                     for(int cellIndex = 0; cellIndex < row.Cells.Count; cellIndex++)
                     {
                        TableCell cell = row.Cells[cellIndex];
                        if(cell != null)
                        {
                           XElement xmlCell = new XElement(N("komorka"));

                           xmlCell.Add(new XAttribute("id", String.Empty.GenerateId()));

                           // A cell spanning a single column gets no horizontal-merge attribute.
                           if(cell.ColumnSpan > 1)
                           {
                              xmlCell.Add(new XAttribute("scal-poziomo", cell.ColumnSpan));
                           }

                           // Restart marks the top cell of a vertical merge and Continue marks the
                           // cells merged into it. Unmerged cells get neither attribute.
                           if(cell.VerticalMerging == MergingState.Restart)
                           {
                              xmlCell.Add(new XAttribute("scal-pionowo-start", MergeVerticalAttribute.GetValue(true)));
                           }
                           else if(cell.VerticalMerging == MergingState.Continue)
                           {
                              xmlCell.Add(new XAttribute("scalona-pionowo", MergeVerticalAttribute.GetValue(true)));
                           }

                           // All four border flags are always written, each resolved through the
                           // cell's effective borders.
                           xmlCell.Add(new XAttribute("obramowanie-gorne",
                              TableCellBorderTopAttribute.GetValue(IsTableCellBorderVisible(cell.GetActualTopCellBorder()) ? BooleanValues.True : BooleanValues.False)));

                           xmlCell.Add(new XAttribute("obramowanie-prawe",
                              TableCellBorderRightAttribute.GetValue(IsTableCellBorderVisible(cell.GetActualRightCellBorder()) ? BooleanValues.True : BooleanValues.False)));

                           xmlCell.Add(new XAttribute("obramowanie-dolne",
                              TableCellBorderBottomAttribute.GetValue(IsTableCellBorderVisible(cell.GetActualBottomCellBorder()) ? BooleanValues.True : BooleanValues.False)));

                           xmlCell.Add(new XAttribute("obramowanie-lewe",
                              TableCellBorderLeftAttribute.GetValue(IsTableCellBorderVisible(cell.GetActualLeftCellBorder()) ? BooleanValues.True : BooleanValues.False)));

                           // Any vertical alignment other than these three adds no attribute.
                           switch(cell.VerticalAlignment)
                           {
                              case VerticalAlignment.Bottom:
                                 xmlCell.Add(new XAttribute("wyrownanie-w-pionie",
                                    VerticalJustificationAttribute.GetValue(VerticalJustificationValues.Bottom)));
                                 break;
                              case VerticalAlignment.Center:
                                 xmlCell.Add(new XAttribute("wyrownanie-w-pionie",
                                    VerticalJustificationAttribute.GetValue(VerticalJustificationValues.Center)));
                                 break;
                              case VerticalAlignment.Top:
                                 xmlCell.Add(new XAttribute("wyrownanie-w-pionie",
                                    VerticalJustificationAttribute.GetValue(VerticalJustificationValues.Top)));
                                 break;
                              default:
                                 break;
                           }

                           Boolean isFirst = true;

                           foreach(Paragraph paragraph in cell.GetParagraphs())
                           {
                              // The first paragraph's alignment is also copied to the cell as its
                              // horizontal alignment.
                              if(isFirst)
                              {
                                 isFirst = false;
                                 switch(paragraph.Alignment)
                                 {
                                    case ParagraphAlignment.Center:
                                       xmlCell.Add(new XAttribute("wyrownanie",
                                          HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Center)));
                                       break;
                                    case ParagraphAlignment.Justify:
                                       xmlCell.Add(new XAttribute("wyrownanie",
                                          HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Justify)));
                                       break;
                                    case ParagraphAlignment.Left:
                                       xmlCell.Add(new XAttribute("wyrownanie",
                                          HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Left)));
                                       break;
                                    case ParagraphAlignment.Right:
                                       xmlCell.Add(new XAttribute("wyrownanie",
                                          HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Right)));
                                       break;
                                    default:
                                       break;
                                 }
                              }

                              XElement xmlParagraph = new XElement(N("akapit"));

                              // The paragraph is attached to the cell before its content is added,
                              // so an empty one has to be removed again below.
                              xmlCell.Add(xmlParagraph);

                              // AddRunsContent's return value replaces the local reference, so the
                              // following checks apply to whatever element it returns.
                              xmlParagraph = AddRunsContent(xmlParagraph, new ParagraphElement(DocumentElement.Document, paragraph.GetParagraph(DocumentElement.Document.Control.Document)));
                              if(xmlParagraph.Value().IsNotNullOrEmpty())
                              {
                                 // Spacing is written only when positive and is divided by 20. For
                                 // example, a SpacingBefore of 240 gives 12.
                                 if(paragraph.SpacingBefore > 0)
                                 {
                                    xmlParagraph.Add(new XAttribute("odstep-przed",
                                       (paragraph.SpacingBefore / 20).ToInt()));
                                 }
                                 if(paragraph.SpacingAfter > 0)
                                 {
                                    xmlParagraph.Add(new XAttribute("odstep-po",
                                       (paragraph.SpacingAfter / 20).ToInt()));
                                 }

                                 switch(paragraph.Alignment)
                                 {
                                    case ParagraphAlignment.Center:
                                       xmlParagraph.Add(new XAttribute("wyrownanie",
                                          HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Center)));
                                       break;
                                    case ParagraphAlignment.Justify:
                                       xmlParagraph.Add(new XAttribute("wyrownanie",
                                          HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Justify)));
                                       break;
                                    case ParagraphAlignment.Left:
                                       xmlParagraph.Add(new XAttribute("wyrownanie",
                                          HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Left)));
                                       break;
                                    case ParagraphAlignment.Right:
                                       xmlParagraph.Add(new XAttribute("wyrownanie",
                                          HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Right)));
                                       break;
                                    default:
                                       break;
                                 }

                                 // Only paragraphs with content get an id; empty ones are removed
                                 // in the next branch.
                                 xmlParagraph.Add(new XAttribute("id", String.Empty.GenerateId()));
                              }
                              else if(xmlParagraph.IsNotNull() && xmlParagraph.Name.LocalName == "akapit")
                              {
                                 // An attached empty paragraph is taken out of the cell. A
                                 // detached one is simply dropped.
                                 if(xmlParagraph.Parent.IsNotNull())
                                 {
                                    xmlParagraph.Remove();
                                 }
                                 else
                                 {
                                    xmlParagraph = null;
                                 }
                              }
                           }

                           // Paragraphs whose value is only whitespace pass the emptiness check
                           // above. Here the last such paragraph is removed when it has no child
                           // elements. Only the final child is checked, so whitespace-only
                           // paragraphs earlier in the cell are kept.
                           if(xmlCell.HasElements)
                           {
                              XElement elm = xmlCell.Elements().LastOrDefault();
                              if(elm.Value().Trim().IsNullOrEmpty() && !elm.HasElements)
                              {
                                 if(elm.Name.LocalName == "akapit")
                                 {
                                    elm.Remove();
                                 }
                              }
                           }

                           xmlRow.Add(xmlCell);
                        }
                     }

                     xml.Add(xmlRow);
                  }
               }
            }
         }

         return xml;
      }

      /// <summary>
      /// Maps the control's horizontal DPI to a zoom percent relative to 96 DPI and then to a width
      /// factor. For example, 120 DPI gives 125 percent and a factor of 12.5, and 144 DPI gives 150
      /// and 10. A percentage not listed, or any exception, such as the control not being a Windows
      /// Forms control, yields 15.
      /// </summary>
      private double GetWordTableMultipler()
      {
         try
         {
            int initScreenDpi = 96;
            float currenrScreenDpix = ((System.Windows.Forms.Control)Control).CreateGraphics().DpiX;
            // The percent is converted to an integer before the switch, so only these exact values
            // get their own factor.
            int currentZoom = (currenrScreenDpix * 100 / initScreenDpi).ToInt();
            switch(currentZoom)
            {
               case 100:
                  return 15D;
               case 125:
                  return 12.5D;
               case 150:
                  return 10D;
               case 200:
                  return 8D;
               case 250:
                  return 6D;
               case 300:
                  return 4D;
               case 400:
                  return 3D;
               case 500:
                  return 2D;
            }
         }
         catch
         {

         }
         return 15D;
      }
   }
}
