/*
 * Turns a "tabela" XML element of a legal act into a table in the Aspose.Words document that
 * Builder is writing. Execute moves to the end of the document and prepares an empty paragraph. It
 * then builds a TableMatrix from the XML, corrects its row indices, merge flags and widths, and
 * writes the cells row by row through the DocumentBuilder. Each cell is filled from its XML by
 * ExecuteNodes, which appends to the currentCell field that createTable has just set. If the
 * matrix path throws, the partial table is removed and the element is rewritten as HTML and
 * inserted with InsertHtml instead. Signature tables are enclosed in a named bookmark.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using BorderType = Aspose.Words.BorderType;
using VELVENEX.Export.DocumentElements.OtherElements.TableElements;
using Path = System.IO.Path;
using CellMerge = Aspose.Words.Tables.CellMerge;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
	[ElementName("tabela", TextAlignment.Left)]
	public class Tabela : DocumentElement
	{
		/// <summary>
		/// The cell most recently inserted by createTable; ExecuteNodes appends paragraphs and runs
		/// to it, so it only has meaning while one matrix cell's content is being written.
		/// </summary>
		private Cell currentCell;

		/// <summary>
		/// Table-wide border switch, read from "obramowanie" with the true description as the
		/// fallback value, so a missing attribute means borders on; prepareHtmlTable sets it again.
		/// </summary>
		protected bool UseBorder { get; private set; }
		/// <summary>
		/// Replaced on every Execute by SetElementFormatting; the font family and size come from
		/// the builder options, and InsertTableWithHtml chooses the HTML path.
		/// </summary>
		public TableElementFormatting Format { get; private set; }

		#region Constants and Fields

		/// <summary>
		/// Execute's catch block looks up the bookmark start by this name, so it must match what
		/// createTable passes to StartBookmark and EndBookmark.
		/// </summary>
		private static readonly string signatureBookmarkName = "SINGATURE_TABLE_CUSTOM_MARK";

		#endregion

		#region Constructors

		public Tabela(XElement element, LegalActBuilder builder)
			: base("tabela", element, builder)
		{
		}

		#endregion

		/// <summary>
		/// A new format object is built on every call, so InsertTableWithHtml is false afterwards
		/// and Execute takes the matrix path unless that path throws.
		/// </summary>
		protected void SetElementFormatting()
		{
			var format = new TableElementFormatting
			{
				FontFamily = Builder.Options.LegalActFormatting.FontFamily,
				FontSize = Builder.Options.LegalActFormatting.FontSize,
				InsertTableWithHtml = false
			};
			Format = format;
		}

		/// <summary>
		/// Changes only the builder's current font size and name; createTable calls it before
		/// StartTable so the inserted cells take that font.
		/// </summary>
		protected void ApplyElementFormatting(TableElementFormatting f)
		{
			Builder.Font.Size = f.FontSize;
			Builder.Font.Name = f.FontFamily;
		}

		#region Methods

		/// <summary>
		/// Returns itself without writing anything when Element is null. Any exception from the
		/// steps inside the outer try, including one from the HTML fallback, is rethrown with a
		/// message that blames faulty row or cell merging, and the original is kept as the inner
		/// exception.
		/// </summary>
		public override DocumentElement Execute()
		{
			if (Element.IsNotNull())
			{
				// Ustaw jako ostatni akapit w dokumencie
				if (!Builder.CurrentParagraph.IsEndOfDocument)
				{
					// The table is always appended after the existing content, so a cursor placed
					// anywhere else is moved first.
					Builder.MoveToDocumentEnd();
				}
				// Ustaw jako 1 kolumnę
				SetOneColumn(true);
				// Dodaj zakładkę
				InsertBookmark();
				// Wyjdź z przypisu
				EscapeFromFootnote();
				try
				{
					// Wstaw przerwę jeżeli akapit nie jest pusty
					if (((Node)Builder.CurrentParagraph).GetText().Trim().IsNotNullOrEmpty())
					{
						// A whitespace-only paragraph is reused as it is; one holding text gets a
						// break, so the table starts from an empty paragraph.
						Builder.InsertBreak(BreakType.ParagraphBreak);
					}
					//Przywróć ustawienia domyślne
					ResetFormatting();
					// Only an attribute equal to the true description, or a missing one through
					// the fallback, turns borders on; any other value turns them off.
					UseBorder = Element.Attribute("obramowanie").Value(BooleanValues.True.GetDescription()) == BooleanValues.True.GetDescription();
					SetElementFormatting();
					// Czy użyć czystego HTML 
					if (Format.InsertTableWithHtml)
					{
						createHtmlTable();
					}
					// Utwórz tabelę za pomocą Asposa
					else
					{
						try
						{
							// utworzenie macierzy tabeli
							var tableMatrix = createTableMatrix();
							// createTableMatrix returns null when the element has no child
							// elements, and in that case no table is written.
							if (tableMatrix.IsNotNull())
							{
								var isSignatureTable = IsSignatureTable();
								createTable(tableMatrix, isSignatureTable);
							}
						}
						catch
						{
							// A table the failed attempt left open, and the start of its signature
							// bookmark, are removed first, so the HTML table is written only once
							// and outside them.
							if (Builder.CurrentParagraph.GetAncestor(NodeType.Table).IsNotNull())
							{
								// EndRow closes the half-built row so that EndTable can close the
								// table; the table it returns is then removed from the document.
								Builder.EndRow();
								Builder.EndTable().Remove();
								if (IsSignatureTable())
								{
									// Only the last bookmark start with that name is removed,
									// which is the one the failed createTable call opened.
									Builder.Document.GetChildNodes(NodeType.BookmarkStart, true).Cast<BookmarkStart>().LastOrDefault(b => b.Name == signatureBookmarkName)?.Remove();
								}
							}
							createHtmlTable(autoFit: true);
						}
					}
				}
				catch (Exception ex)
				{
					throw new Exception("Błąd podczas tworzenia tabeli. Prawdopodobnie wiersze lub komórki zostały nieprawidłowo scalone.\r\n" + ex.Message, ex);
				}
				// The cursor goes back to the end before formatting is reset, so the content after
				// the table starts from the document's last paragraph.
				Builder.MoveToDocumentEnd();
				//Przywróć ustawienia domyślne
				ResetFormatting();
				// Runs after the table, which was written with SetOneColumn(true) at the start of
				// Execute.
				SetTextColumns();
			}
			return this;
		}

		/// <summary>
		/// When the content holds only akapit, fragment, nbsp and tab descendants (or none), it is
		/// written straight into currentCell; any other content goes to base.ExecuteNodes. Direct
		/// text goes through Builder.Write, direct fragment, nbsp and tab elements are appended to
		/// the cell's last paragraph, and any other direct child element becomes a paragraph.
		/// </summary>
		public override void ExecuteNodes(XElement e)
		{
			// Count() == 0 also holds when e has no descendants at all, so a cell that holds only
			// text takes this path.
			bool semanticOptions = e.Descendants().Where(x => x.Name.LocalName != "akapit" && x.Name.LocalName != "fragment" && x.Name.LocalName != "nbsp" && x.Name.LocalName != "tab").Count() == 0;
			if (semanticOptions)
			{
				int paragraphCount = 0;
				foreach (var item in e.Nodes())
				{
					// Whitespace-only text between elements is dropped, so line breaks in the XML
					// do not reach the cell.
					if (item is XText && (item as XText).Value.IsNotNullOrWhiteSpace())
					{
						Builder.Write((item as XText).Value);
					}
					else
					{
						var element = item as XElement;
						if (!element.IsNull())
						{
							if (element.Name.LocalName == "fragment")
							{
								Paragraph startOfCellParagraph = currentCell.LastParagraph;
								// A direct fragment takes its alignment from the container's
								// "wyrownanie" attribute, while a paragraph element uses its own
								// attribute.
								startOfCellParagraph.ParagraphFormat.Alignment = GetParagraphAlignment(GetAlignment(e.Attribute("wyrownanie").Value()));
								GenerateFragment(startOfCellParagraph, element);
							}
							else if (element.Name.LocalName == "nbsp")
							{
								Paragraph startOfCellParagraph = currentCell.LastParagraph;
								GenerateNbsp(startOfCellParagraph);
							}
							else if (element.Name.LocalName == "tab")
							{
								Paragraph startOfCellParagraph = currentCell.LastParagraph;
								GenerateTab(startOfCellParagraph);
							}
							else
							{
								if (paragraphCount > 0)
								{
									// InsertCell gives each cell one paragraph, so the first
									// paragraph element fills it and each later one gets a new
									// paragraph; for example, three akapit children leave three
									// paragraphs.
									currentCell.AppendChild(new Paragraph(Builder.Document));
								}
								var currentParagraph = currentCell.LastParagraph;
								currentParagraph.ParagraphFormat.Alignment = GetParagraphAlignment(GetAlignment(element.Attribute("wyrownanie").Value()));
								foreach (var el in element.Nodes())
								{
									if (el is XText)
									{
										// Whitespace-only text inside a paragraph is skipped, so a
										// bare space between two fragments is lost; text that
										// holds other characters keeps its spaces.
										string text = ((XText)el).Value("");
										if (!text.IsNullOrWhiteSpace())
										{
											currentParagraph.AppendChild(new Run(Builder.Document, text));
										}
									}
									else if (el is XElement)
									{
										// Child elements of a paragraph other than fragment, nbsp
										// and tab are not written.
										var els = el as XElement;
										if (els.Name.LocalName == "fragment")
										{
											GenerateFragment(currentParagraph, els);
										}
										else if (els.Name.LocalName == "nbsp")
										{
											GenerateNbsp(currentParagraph);
										}
										else if (els.Name.LocalName == "tab")
										{
											GenerateTab(currentParagraph);
										}
									}
								}
								// Only paragraph elements are counted, so direct fragments never
								// cause a new paragraph to be appended.
								paragraphCount++;
							}

						}
					}
				}
			}
			else
				base.ExecuteNodes(e);
		}

		/// <summary>
		/// The run is created with new Run and appended to the paragraph directly rather than
		/// through Builder, so the builder's current font settings are not applied to it.
		/// </summary>
		private void GenerateTab(Paragraph lastPar)
		{
			Run run = new Run(Builder.Document, '\u0009'.ToString());
			lastPar.AppendChild(run);
		}

		/// <summary>
		/// A no-break space is appended the same way as the tab above.
		/// </summary>
		private void GenerateNbsp(Paragraph lastPar)
		{
			Run run = new Run(Builder.Document, '\u00A0'.ToString());
			lastPar.AppendChild(run);
		}

		/// <summary>
		/// Each formatting attribute is tested only for presence, so any value turns it on; kursywa
		/// with any value still gives italic. tekst-dodany colours the run from "kolor" and
		/// underlines it. tekst-skreslony colours it and strikes it through. When both are present,
		/// both effects apply.
		/// </summary>
		private void GenerateFragment(Paragraph lastPar, XElement element)
		{
			var run = new Run(Builder.Document, element.Value());
			var font = run.Font;
			if (element.Attribute("indeks-gorny") != null)
			{
				font.Superscript = true;
			}
			if (element.Attribute("indeks-dolny") != null)
			{
				font.Subscript = true;
			}
			if (element.Attribute("wytluszczenie") != null)
			{
				font.Bold = true;
			}
			if (element.Attribute("kursywa") != null)
			{
				font.Italic = true;
			}
			if (element.Attribute("podkreslenie") != null)
			{
				font.Underline = Underline.Single;
			}
			if (element.Attribute("skreslenie") != null)
			{
				font.StrikeThrough = true;
			}
			if (element.Attribute("rozmiar-czcionki") != null)
			{
				font.Size = element.Attribute("rozmiar-czcionki").Value.ToDouble();
			}
			if (element.Attribute("tekst-dodany") != null)
			{
				font.Color = GetColor("kolor", element);
				font.Underline = Underline.Single;
			}
			if (element.Attribute("tekst-skreslony") != null)
			{
				font.Color = GetColor("kolor", element);
				font.StrikeThrough = true;
			}
			if (element.Attribute("kolor-podkreslenia") != null)
			{
				font.UnderlineColor = GetColor("kolor-podkreslenia", element);
			}
			lastPar.AppendChild(run);
		}

		/// <summary>
		/// Unlike "obramowanie", a missing "podpisy" attribute means false; only an exact match
		/// with the true description gives true.
		/// </summary>
		private bool IsSignatureTable()
		{
			bool isSignatureTable = Element.Attribute("podpisy").IsNotNull()
				&& Element.Attribute("podpisy").Value == BooleanValues.True.GetDescription();
			return isSignatureTable;
		}

		private void createHtmlTable()
		{
			createHtmlTable(false);
		}

		/// <summary>
		/// Builds HTML from a clone of Element and inserts it at the cursor. The last table of the
		/// current story is taken as the inserted one, which holds because Execute moved the cursor
		/// to the document end. That table's cells are then post-processed by
		/// ReplaceCellsWhiteSpacesAndRemoveMergedContent.
		/// </summary>
		private void createHtmlTable(bool autoFit)
		{
			var htmlTable = prepareHtmlTable(false);
			Builder.InsertHtml(htmlTable);
			var insertedTable = Builder.CurrentStory.Tables[Builder.CurrentStory.Tables.Count - 1];
			if (insertedTable.IsNotNull())
			{
				DocumentElement.ReplaceCellsWhiteSpacesAndRemoveMergedContent(insertedTable, Builder, this);
			}
		}

		/// <summary>
		/// Writes the matrix cell by cell, ending each row that has cells with EndRow. Null cells
		/// are skipped. Borders come from the cell's own per-side flags when it has border
		/// attributes or is covered by a merge, and from the matrix-wide setting otherwise. When
		/// isSignatureTable is true, the whole table sits inside the signature bookmark.
		/// </summary>
		private void createTable(TableMatrix matrix, bool isSignatureTable)
		{
			ApplyElementFormatting(Format);
			if (isSignatureTable)
			{
				Builder.StartBookmark(signatureBookmarkName);
			}
			bool createStarted = false;
			Table table;
			foreach (TableMatrixRow row in matrix)
			{
				var cells = row.GetCells();
				if (cells.IsNotNull() && cells.Count() > 0)
				{
					foreach (TableMatrixCell cell in cells)
					{
						if (!cell.IsNull())
						{
							if (!createStarted)
							{
								// The table starts at the first non-null cell, so rows before it
								// that have only null cells leave nothing behind.
								var s = Builder.StartTable();
								createStarted = true;
							}
							currentCell = Builder.InsertCell();
							currentCell.CellFormat.WrapText = true;
							currentCell.CellFormat.LeftPadding = 3;
							currentCell.CellFormat.RightPadding = 3;
							currentCell.CellFormat.TopPadding = 3;
							currentCell.CellFormat.VerticalAlignment = cell.GetCellVerticalAlignment();
							currentCell.CellFormat.VerticalMerge = cell.GetVerticalCellMerge();
							currentCell.CellFormat.HorizontalMerge = cell.GetHorizontalCellMerge();
							currentCell.CellFormat.Width = cell.Width;
							// Every cell overwrites its row's height, so the last cell that has a
							// height decides it; for example, heights 20 and then 0 in one row
							// leave the row at Auto.
							if (cell.Height > 0 && currentCell.ParentRow.RowFormat.Height != cell.Height)
							{
								currentCell.ParentRow.RowFormat.HeightRule = HeightRule.AtLeast;
								currentCell.ParentRow.RowFormat.Height = cell.Height;
							}
							else if (cell.Height == 0)
							{
								currentCell.ParentRow.RowFormat.Height = 0;
								currentCell.ParentRow.RowFormat.HeightRule = HeightRule.Auto;
							}
							// Cells covered by a merge take their per-side flags rather than the
							// table-wide setting.
							if (cell.BorderAttributeSet
								|| cell.RowSpan == TableMatrixCellSpan.Spaned
								|| cell.ColumnSpan == TableMatrixCellSpan.Spaned)
							{
								currentCell.CellFormat.Borders.Left.LineStyle = cell.LeftBorder ? LineStyle.Single : LineStyle.None;
								currentCell.CellFormat.Borders.Right.LineStyle = cell.RightBorder ? LineStyle.Single : LineStyle.None;
								currentCell.CellFormat.Borders.Top.LineStyle = cell.TopBorder ? LineStyle.Single : LineStyle.None;
								currentCell.CellFormat.Borders.Bottom.LineStyle = cell.BottomBorder ? LineStyle.Single : LineStyle.None;
							}
							else
							{
								if (matrix.UseBorder)
								{
									currentCell.CellFormat.Borders.LineStyle = LineStyle.Single;
								}
								else
								{
									currentCell.CellFormat.Borders.LineStyle = LineStyle.None;
								}
							}
							if (cell.XmlElement.IsNotNull())
							{
								// Runs right after InsertCell, so the currentCell that
								// ExecuteNodes writes into is this cell.
								ExecuteNodes(cell.XmlElement);
							}
						}

					}
					Builder.EndRow();
				}
			}
			table = Builder.EndTable();
			// With auto-fit off, the widths computed in the matrix are kept instead of being
			// resized to the content.
			if (table.IsNotNull() && table.AllowAutoFit)
			{
				table.AllowAutoFit = false;
			}
			if (isSignatureTable)
			{
				Builder.EndBookmark(signatureBookmarkName);
			}
			// A 1x1 table is the exception: it is stretched to the window width instead.
			if (table.Rows.Count == 1 && table.Rows[0].Cells.Count == 1)
			{
				table.AllowAutoFit = true;
				table.AutoFit(AutoFitBehavior.AutoFitToWindow);
			}
		}

		/// <summary>
		/// The usable width passed to TableMatrix.Create is the page width minus the left and right
		/// margins; for example, 595 - (70 + 70) = 455 pt. Widths are recomputed when AutoCellWidth
		/// is set, which repairRowsIndex can also switch on.
		/// </summary>
		private TableMatrix createTableMatrix()
		{
			if (Element.IsNotNull() && Element.HasElements)
			{
				//ustalanie szerokości tabeli
				var tableMatrix = TableMatrix.Create(Element, Format, Builder.CurrentSection.PageSetup.PageWidth - (Builder.CurrentSection.PageSetup.LeftMargin + Builder.CurrentSection.PageSetup.RightMargin));
				if (tableMatrix.IsNotNull())
				{
					repairRowsIndex(tableMatrix);

					if (tableMatrix.AutoCellWidth)
					{
						updateCellWidth(tableMatrix);
					}

					return tableMatrix;
				}
			}
			return null;
		}

		/// <summary>
		/// Renumbers the rows from 0 in enumeration order and copies each row's index to its cells.
		/// It also sets merge flags: a cell with no row span whose left neighbour row[columnIndex -
		/// 1] has neither span gets SpanStart. A cell with ColumnSpan Spaned, no row span, and a
		/// non-null cell above it with any row span gets Spaned. Either change sets AutoCellWidth.
		/// </summary>
		private void repairRowsIndex(TableMatrix matrix)
		{
			int index = 0;
			if (matrix.IsNotNull() && matrix.Count() > 0)
			{
				foreach (var row in matrix)
				{
					row.RowIndex = index;
					foreach (var cell in row.GetCells())
					{
						cell.RowIndex = row.RowIndex;

						var columnIndex = cell.ColumnIndex;
						//sprawdzanie i akutalizowanie komórki czy jest scalona poziomo jeżeli wyciągnięta z XML jest tylko z Row Span
						if (columnIndex > 0)
						{
							var previousCell = row[columnIndex - 1];
							if (previousCell.ColumnSpan == TableMatrixCellSpan.None
								&& previousCell.RowSpan == TableMatrixCellSpan.None
								&& cell.RowSpan == TableMatrixCellSpan.None)//w poprzedniej komórce nie ma informacji o scalaniu to na pewno jest to początek scalania
							{
								cell.RowSpan = TableMatrixCellSpan.SpanStart;
								if (!matrix.AutoCellWidth)
								{
									matrix.AutoCellWidth = true;
								}
							}
						}
						//sprawdzanie i akutalizowanie komórki czy jest scalona pionowo jeżeli wyciągnięta z XML jest tylko z Column Span
						if (index > 0)
						{
							var previousRow = matrix[index - 1];
							if (cell.IsNotNull()
								&& cell.ColumnSpan == TableMatrixCellSpan.Spaned
								&& previousRow[columnIndex].IsNotNull()
								&& previousRow[columnIndex].RowSpan != TableMatrixCellSpan.None
								&& cell.RowSpan == TableMatrixCellSpan.None
								)//w komórce jest informacja o scaleniu horyzontalnym, w poprzedniej komórce z tego samego wiersza
							{
								cell.RowSpan = TableMatrixCellSpan.Spaned;
								if (!matrix.AutoCellWidth)
								{
									matrix.AutoCellWidth = true;
								}
							}
						}
					}
					// zwiększenie indeksu wiersza po przejściu wszystkich komórek
					index++;
				}
			}
		}

		/// <summary>
		/// First, zero widths in each column get an equal share of the page, cells covered by a
		/// merge are set to 0, and every cell in the column then takes the column's largest width
		/// and largest minimum, with values under 1 replaced by the equal share. For example, 455
		/// pt across 3 columns gives 151.67. If the first row then exceeds the page width, the
		/// columns are scaled down in passes.
		/// </summary>
		private void updateCellWidth(TableMatrix matrix)
		{
			var section = (Section)Builder.CurrentParagraph.GetAncestor(NodeType.Section);
			double pageWidth = (section.PageSetup.PageWidth - (section.PageSetup.LeftMargin + section.PageSetup.RightMargin));
			if (matrix.IsNotNull() && matrix.Count() > 0)
			{
				// The column count comes from the first row, so columns only present in later rows
				// are not resized.
				int columnCount = matrix.First().Count();

				for (int i = 0; i < columnCount; i++)
				{
					var columnCells = matrix.SelectMany(xe => xe.GetCells().Where(x => x.ColumnIndex == i)).ToList();
					if (columnCells.Count > 0)
					{
						foreach (var cell in columnCells)
						{
							if (cell.Width == 0)
							{
								cell.Width = pageWidth / columnCount;
							}
							if (cell.RowSpan == TableMatrixCellSpan.Spaned || cell.ColumnSpan == TableMatrixCellSpan.Spaned)
							{
								cell.Width = 0;
							}
						}
						double maxWidth = columnCells.Max(x => x.Width);
						double minWidth = columnCells.Max(x => x.MinimumWidth);
						if (maxWidth < 1)
						{
							maxWidth = pageWidth / columnCount;
						}
						if (minWidth < 1)
						{
							minWidth = pageWidth / columnCount;
						}
						foreach (var cell in columnCells)
						{
							cell.Width = maxWidth;
							cell.MinimumWidth = minWidth;
						}
					}
				}
				double cellWidthSum = matrix.First().Sum(xe => xe.Width);
				// The counter is decremented before the check, so at most ten scaling passes run
				// and an eleventh iteration breaks out.
				int retry = 10;

				do
				{
					retry--;
					if (retry < 0)
					{
						break;
					}
					// Each column gets its proportional share of the page, but never less than its
					// minimum. For example, at 455 pt, columns of 300 and 200 become 273 and 182.
					// If the first column has a minimum of 300, the result is 300 and 182, which
					// sum to 482, so further passes keep shrinking the second column.
					if (cellWidthSum > pageWidth)
					{
						var header = matrix.First();
						var cells = header.GetCells();
						foreach (var cell in cells)
						{
							var columnIndex = cell.ColumnIndex;
							var columnWidth = cell.Width;
							double share = columnWidth / cellWidthSum;
							double shareWidth = share * pageWidth;
							var columnMatrix = matrix.SelectMany(xe => xe.GetCells().Where(x => x.ColumnIndex == columnIndex)).ToList();
							if (columnMatrix.Count > 0)
							{
								foreach (var item in columnMatrix)
								{
									if (item.MinimumWidth < shareWidth)
									{
										item.Width = shareWidth;
									}
									else
									{
										item.Width = item.MinimumWidth;
									}
								}
							}
						}
						cellWidthSum = matrix.First().Sum(xe => xe.Width);
					}

				} while (cellWidthSum > pageWidth);
			}
		}

		/// <summary>
		/// Works on a clone of Element and also sets UseBorder. Polish element names, attribute
		/// names and attribute values are mapped to their HTML equivalents, and the border and par
		/// attributes are stripped. With removeCellText, each cell's grandchildren are removed and
		/// its id is written as its text. Otherwise, inline formatting and footnotes are converted.
		/// Each td then gets a style and a font span, and the result is serialised as a string.
		/// </summary>
		private string prepareHtmlTable(bool removeCellText)
		{
			// Pobranie elementu tabela 
			XElement element = Element.Clone();

			UseBorder = element.Attribute("obramowanie").Value(BooleanValues.True.GetDescription()) == BooleanValues.True.GetDescription();
			// Ustawienie formatowania domyślnego
			if (!removeCellText)
			{
				ApplyElementFormatting(Format);
			}

			#region Modyfikacja XML'a

			// Zamiana nazw elementów
			element.VELVENEX_RenameAnyElement("tabela", "table");
			element.VELVENEX_RenameAnyElement("wiersz", "tr");
			element.VELVENEX_RenameAnyElement("komorka", "td");
			element.VELVENEX_RenameAttribute("oid", "id");
			element.VELVENEX_RenameAttribute("odleglosc-akapitu", "cellpadding");
			element.VELVENEX_RenameAttribute("szerokosc-krawedzi", "cellspacing");
			// Source widths become the width attribute; each cell's style built below takes its
			// width from it.
			element.VELVENEX_RenameAttribute("szerokosc", "width");
			element.VELVENEX_RenameAttribute("wyrownanie-w-pionie", "valign");
			element.VELVENEX_RenameAttribute("wyrownanie", "align");
			element.VELVENEX_RenameAttribute("scal-pionowo", "rowspan");
			element.VELVENEX_RenameAttribute("scal-poziomo", "colspan");
			element.VELVENEX_RenameAttribute("cel", "href");
			// Zamiana atrybutów
			element.VELVENEX_RenameAttributeValue("width", "100", "100%");
			element.VELVENEX_RenameAttributeValue("do-lewej", "left"); // Zewnętrzny (jeżeli jest inaczej to podmienione zostanie niżej)
			element.VELVENEX_RenameAttributeValue("do-prawej", "right"); // Zewnętrzny (jeżeli jest inaczej to podmienione zostanie niżej)
			element.VELVENEX_RenameAttributeValue("align", "wysrodkowane", "center");
			element.VELVENEX_RenameAttributeValue("valign", "wysrodkowane", "middle");
			element.VELVENEX_RenameAttributeValue("wyjustowane", "justify");
			element.VELVENEX_RenameAttributeValue("do-gory", "top");
			element.VELVENEX_RenameAttributeValue("do-dolu", "bottom");

			// Usunięcie atrybutu obramowania
			element.VELVENEX_RemoveAttribute("obramowanie");
			// Usunięcie atrybutu paragrafu (bardziej się nie da ;))
			element.VELVENEX_RemoveAttribute("par");
			if (removeCellText)
			{
				element.VELVENEX_RemoveGrandchildren("td");
				element.VELVENEX_WriteValueFromAttributeValue("td", "id");
			}
			else
			{
				element.VELVENEX_RenameAnyElement("wytluszczenie", "strong");
				element.VELVENEX_RenameAnyElement("kursywa", "i");
				element.VELVENEX_RenameAnyElement("podkreslenie", "u");
				element.VELVENEX_RenameAnyElement("nl", "br");
				element.VELVENEX_RenameAnyElement("indeks-gorny", "sup");
				element.VELVENEX_RenameAnyElement("indeks-dolny", "sub");
				element.VELVENEX_RenameAnyElement("link", "a");

				footnotesHandling(element);
			}
			#endregion

			// Wartości domyślne
			string style = "padding: 2px; ";
			style += "border-collapse: collapse; ";
			style += string.Format("font-family: {0}; font-size: {1}pt; ", Format.FontFamily, Format.FontSize);

			// Komórki tabeli
			var tds = element.Descendants().Where(xe => xe.Name.LocalName == "td");
			foreach (var item in tds)
			{
				// Uzyskanie szerokości komórki /* width */
				string width = item.Attribute("width").Value("5");
				// Ustawienie atrubutu stylu dla komórki
				string cellStyle = style + "width: {0}pt; ".FormatString(width);
				// When the top-border attribute exists, all four sides are written explicitly.
				// Each side is on unless its attribute equals the false description, so only
				// obramowanie-gorne set to false gives no top border and solid left, right and
				// bottom borders.
				if (item.Attribute("obramowanie-gorne").IsNotNull())
				{
					bool borderTop = item.Attribute("obramowanie-gorne").Value(BooleanValues.True.GetDescription()) != BooleanValues.False.GetDescription();
					bool borderLeft = item.Attribute("obramowanie-lewe").Value(BooleanValues.True.GetDescription()) != BooleanValues.False.GetDescription();
					bool borderBottom = item.Attribute("obramowanie-dolne").Value(BooleanValues.True.GetDescription()) != BooleanValues.False.GetDescription();
					bool borderRight = item.Attribute("obramowanie-prawe").Value(BooleanValues.True.GetDescription()) != BooleanValues.False.GetDescription();
					if (borderTop)
					{
						cellStyle += "border-top: 1px solid black; ";
					}
					else
					{
						cellStyle += "border-top: none; ";
					}

					if (borderLeft)
					{
						cellStyle += "border-left: 1px solid black; ";
					}
					else
					{
						cellStyle += "border-left: none; ";
					}

					if (borderRight)
					{
						cellStyle += "border-right: 1px solid black; ";
					}
					else
					{
						cellStyle += "border-right: none; ";
					}

					if (borderBottom)
					{
						cellStyle += "border-bottom: 1px solid black; ";
					}
					else
					{
						cellStyle += "border-bottom: none; ";
					}
				}
				else if (UseBorder)
				{
					cellStyle += "border: 1px solid black;";
				}

				if (item.Attribute("style").IsNull())
				{
					item.Add(new XAttribute("style", cellStyle));
				}
				else
				{
					// The generated declarations are appended to any style the cell already has.
					item.Attribute("style").Value += cellStyle;
				}
				// The cell's own font size is parsed with ToInt; otherwise the format's size is
				// used.
				var fontSizeString = item.Attribute("rozmiar-czcionki").IsNotNull() ? item.Attribute("rozmiar-czcionki").Value().ToInt() : Format.FontSize;
				XElement newNodes = new XElement(
					XName.Get("span", item.Name.NamespaceName),
					new XAttribute("style", string.Format("font-family: {0}; font-size: {1}pt;", Format.FontFamily, fontSizeString))
				);
				// The cell's children are moved into the span so that they render with the cell's
				// font family and size.
				newNodes.Add(item.Nodes());
				item.RemoveNodes();
				item.Add(newNodes);
				// Usunięcie atrybutu obramowania górnego /* obramowanie-gorne */
				item.VELVENEX_RemoveAttribute("obramowanie-gorne");
				// Usunięcie atrybutu obramowania dolnego /* obramowanie-dolne */
				item.VELVENEX_RemoveAttribute("obramowanie-dolne");
				// Usunięcie atrybutu obramowania lewego /* obramowanie-lewe */
				item.VELVENEX_RemoveAttribute("obramowanie-lewe");
				// Usunięcie atrybutu obramowania prawego /* obramowanie-prawe */
				item.VELVENEX_RemoveAttribute("obramowanie-prawe");
				// Usunięcie atrybutu rozmiaru czcionki /* rozmiar-czcionki */
				item.VELVENEX_RemoveAttribute("rozmiar-czcionki");
				// Usunięcie atrybutu wysokości /* wysokosc */
				item.VELVENEX_RemoveAttribute("wysokosc");

			}

			// The two schema namespace declarations are removed from the serialised text before it
			// is returned for InsertHtml.
			string htmlText = RemoveOrphansAndWidows(element.ToString());
			htmlText = htmlText
				.Remove("xmlns=\"http://www.crd.gov.pl/xml/schematy/nordaria/2009/01/01\"",
				"xmlns=\"http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02\"");
			return htmlText;
		}

		/// <summary>
		/// Every przypis element, the table itself included if it is one, is renamed to sup, and
		/// its content is replaced with "przypis;&lt;id&gt;;&lt;text&gt;", with the id taken from
		/// GetElementId. Setting Value flattens any markup inside the footnote into plain text.
		/// </summary>
		private void footnotesHandling(XElement table)
		{
			// Pobranie podelementów dla przypisu
			var footnotes = table
				.DescendantsAndSelf()
				.Where(el => el.Name.LocalName == "przypis");
			if (footnotes.Count() > 0)
			{
				foreach (var footnote in footnotes)
				{
					footnote.Name = XName.Get("sup", footnote.Name.NamespaceName);
					footnote.Value = string.Format("{0};{1};{2}", "przypis", GetElementId(footnote), footnote.Value);
				}
			}
		}

		/// <summary>
		/// Uses the widest row sum as the table width. The target is the parent cell's width for a
		/// nested table, or otherwise the page width less both margins and a further 50. Each cell
		/// is scaled proportionally but kept at least at its matrix cell's minimum; for example, a
		/// 150 pt cell in a 600 pt table with a 405 pt target becomes 101.25.
		/// </summary>
		private void fitTableToPageWidth(Table table, TableMatrix matrix, bool addAdditionalMargin)
		{
			double tableWidth = 0;
			foreach (Aspose.Words.Tables.Row item in table.Rows)
			{
				double rowWidth = 0;
				foreach (Cell cell in item.Cells)
				{
					rowWidth += cell.CellFormat.Width;
				}
				tableWidth = Math.Max(tableWidth, rowWidth);
			}
			var parentCell = (Cell)table.GetAncestor(NodeType.Cell);
			double pageWidth;
			if (parentCell.IsNull())
			{
				var section = (Section)table.GetAncestor(NodeType.Section);
				pageWidth = (section.PageSetup.PageWidth - (section.PageSetup.LeftMargin + section.PageSetup.RightMargin + (addAdditionalMargin ? 50 : 50)));
			}
			else
			{
				pageWidth = parentCell.CellFormat.Width;
			}
			int rowIndex = -1;
			foreach (Aspose.Words.Tables.Row item in table.Rows)
			{
				rowIndex++;
				int cellIndex = -1;
				foreach (Cell cell in item.Cells)
				{
					var relativeWidth = cell.CellFormat.Width / tableWidth;
					var actualWidth = relativeWidth * pageWidth;

					cellIndex++;
					// Matrix cells are matched by the Aspose row position and the cell's position
					// within that row.
					var matrixCell = matrix[rowIndex].GetByColumnIndex(cellIndex);
					if (matrixCell.IsNotNull() && matrixCell.MinimumWidth > actualWidth)
					{
						cell.CellFormat.Width = matrixCell.MinimumWidth;
					}
					else
					{
						cell.CellFormat.Width = actualWidth;
					}
				}
			}
		}

		/// <summary>
		/// Compares the widest row sum with the page width minus margins and allows 3 pt of
		/// tolerance; for example, with a page width of 455, a width of 457 returns false and 459
		/// returns true.
		/// </summary>
		private bool tableIsOutsidePageWidth(Table table)
		{
			double tableWidth = 0;
			foreach (Aspose.Words.Tables.Row item in table.Rows)
			{
				double rowWith = 0;
				foreach (Cell cell in item.Cells)
				{
					rowWith += cell.CellFormat.Width;
				}
				tableWidth = Math.Max(tableWidth, rowWith);
			}
			var section = (Section)table.GetAncestor(NodeType.Section);
			var pageWidth = (section.PageSetup.PageWidth - (section.PageSetup.LeftMargin + section.PageSetup.RightMargin));
			if (tableWidth - 3 > pageWidth)
			{
				return true;
			}
			return false;
		}
		#endregion
	}
}
