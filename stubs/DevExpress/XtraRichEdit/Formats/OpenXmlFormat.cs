// Stand-in for DevExpress XtraRichEdit (DOCX reading and writing, handed on to DocumentFormat.OpenXml), written for this project.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DevExpress.XtraRichEdit.Model;
using W = DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace DevExpress.XtraRichEdit.Formats
{
    internal static class OpenXmlFormat
    {
        const long EmuPerDocument = 914400 / 300;

        #region export
        internal static void Export(PieceTable pt, int start, int end, Stream stream)
        {
            var ms = new MemoryStream();
            using (var doc = WordprocessingDocument.Create(ms, WordprocessingDocumentType.Document))
            {
                var main = doc.AddMainDocumentPart();
                var body = new W.Body();
                main.Document = new W.Document(body);
                var ctx = new ExportContext { Main = main, Model = pt.DocumentModel };
                var blocks = ExportWalker.Blocks(pt, start, end);
                foreach (var b in blocks)
                {
                    var ep = b as ExportParagraph;
                    if (ep != null) body.Append(ExportParagraph(ctx, ep));
                    else body.Append(ExportTable(ctx, (ExportTable)b));
                }
                if (ctx.Lists.Count > 0) ExportNumbering(ctx);
                // Only the last section's page size and margins are written, as one final section,
                // and no header or footer parts are added. DevExpress writes every section of a
                // multi-section document, with its headers and footers, when it saves DOCX.
                body.Append(ExportSection(pt.DocumentModel.sections[pt.DocumentModel.sections.Count - 1]));
                main.Document.Save();
            }
            ms.Position = 0;
            ms.CopyTo(stream);
        }

        class ExportContext
        {
            internal MainDocumentPart Main;
            internal DocumentModel Model;
            internal HashSet<int> Lists = new HashSet<int>();
            internal uint ImageId = 1;
        }

        static W.SectionProperties ExportSection(Section s)
        {
            return new W.SectionProperties(
                new W.PageSize { Width = (UInt32Value)(uint)DocumentModelUnits.ToTwips(s.Page.Width), Height = (UInt32Value)(uint)DocumentModelUnits.ToTwips(s.Page.Height), Orient = s.Page.Landscape ? W.PageOrientationValues.Landscape : W.PageOrientationValues.Portrait },
                new W.PageMargin
                {
                    Left = (UInt32Value)(uint)DocumentModelUnits.ToTwips(s.Margins.Left), Right = (UInt32Value)(uint)DocumentModelUnits.ToTwips(s.Margins.Right),
                    Top = DocumentModelUnits.ToTwips(s.Margins.Top), Bottom = DocumentModelUnits.ToTwips(s.Margins.Bottom),
                    Header = (UInt32Value)(uint)DocumentModelUnits.ToTwips(s.Margins.Header), Footer = (UInt32Value)(uint)DocumentModelUnits.ToTwips(s.Margins.Footer)
                });
        }

        static W.Paragraph ExportParagraph(ExportContext ctx, ExportParagraph ep)
        {
            var p = new W.Paragraph();
            var i = ep.Paragraph.info;
            var pPr = new W.ParagraphProperties();
            // The paragraph style id is written, but this stub never adds a styles part to the
            // package, so the style's definition is not saved. DevExpress saves the document's
            // styles along with the references to them.
            if (i.StyleName != null) pPr.Append(new W.ParagraphStyleId { Val = i.StyleName });
            if (i.PageBreakBefore) pPr.Append(new W.PageBreakBefore());
            if (i.NumberingListIndex >= 0)
            {
                ctx.Lists.Add(i.NumberingListIndex);
                pPr.Append(new W.NumberingProperties(new W.NumberingLevelReference { Val = i.ListLevelIndex }, new W.NumberingId { Val = i.NumberingListIndex + 1 }));
            }
            var spacing = new W.SpacingBetweenLines { Before = DocumentModelUnits.ToTwips(i.SpacingBefore).ToString(), After = DocumentModelUnits.ToTwips(i.SpacingAfter).ToString() };
            if (i.LineSpacingType == 4 || i.LineSpacingType == 5)
            {
                spacing.Line = DocumentModelUnits.ToTwips(i.LineSpacing).ToString();
                spacing.LineRule = i.LineSpacingType == 4 ? W.LineSpacingRuleValues.Exact : W.LineSpacingRuleValues.AtLeast;
            }
            else spacing.Line = ((int)Math.Round(240 * (i.LineSpacingType == 1 ? 1.5f : i.LineSpacingType == 2 ? 2f : i.LineSpacingType == 3 ? i.LineSpacing : 1f))).ToString();
            pPr.Append(spacing);
            var ind = new W.Indentation { Left = DocumentModelUnits.ToTwips(i.LeftIndent).ToString(), Right = DocumentModelUnits.ToTwips(i.RightIndent).ToString() };
            if (i.FirstLineIndentType == 1) ind.FirstLine = DocumentModelUnits.ToTwips(i.FirstLineIndent).ToString();
            if (i.FirstLineIndentType == 2) ind.Hanging = DocumentModelUnits.ToTwips(i.FirstLineIndent).ToString();
            pPr.Append(ind);
            pPr.Append(new W.Justification { Val = i.Alignment == ParagraphAlignment.Center ? W.JustificationValues.Center : i.Alignment == ParagraphAlignment.Right ? W.JustificationValues.Right : i.Alignment == ParagraphAlignment.Justify ? W.JustificationValues.Both : W.JustificationValues.Left });
            if (i.OutlineLevel > 0) pPr.Append(new W.OutlineLevel { Val = i.OutlineLevel - 1 });
            p.Append(pPr);
            foreach (var kv in ep.Runs) p.Append(ExportRun(ctx, kv.Key, kv.Value));
            return p;
        }

        static W.RunProperties ExportRunProperties(CharacterFormattingInfo f)
        {
            var rPr = new W.RunProperties();
            // The run style id is written the same way, with no matching style definition in the
            // package, unlike DevExpress, which saves character styles too.
            if (f.StyleName != null) rPr.Append(new W.RunStyle { Val = f.StyleName });
            if (f.FontName != null) rPr.Append(new W.RunFonts { Ascii = f.FontName, HighAnsi = f.FontName, ComplexScript = f.FontName });
            if (f.FontBold) rPr.Append(new W.Bold());
            if (f.FontItalic) rPr.Append(new W.Italic());
            if (f.AllCaps) rPr.Append(new W.Caps());
            if (f.FontStrikeoutType == StrikeoutType.Single) rPr.Append(new W.Strike());
            if (f.FontStrikeoutType == StrikeoutType.Double) rPr.Append(new W.DoubleStrike());
            if (f.Hidden) rPr.Append(new W.Vanish());
            if (!f.ForeColor.IsEmpty) rPr.Append(new W.Color { Val = Hex(f.ForeColor) });
            rPr.Append(new W.FontSize { Val = f.DoubleFontSize.ToString() });
            if (!f.BackColor.IsEmpty) rPr.Append(new W.Shading { Val = W.ShadingPatternValues.Clear, Color = "auto", Fill = Hex(f.BackColor) });
            if (f.FontUnderlineType != UnderlineType.None)
            {
                var u = new W.Underline { Val = UnderlineValue(f.FontUnderlineType) };
                if (!f.UnderlineColor.IsEmpty) u.Color = Hex(f.UnderlineColor);
                rPr.Append(u);
            }
            if (f.Script != CharacterFormattingScript.Normal)
                rPr.Append(new W.VerticalTextAlignment { Val = f.Script == CharacterFormattingScript.Superscript ? W.VerticalPositionValues.Superscript : W.VerticalPositionValues.Subscript });
            return rPr;
        }

        static W.UnderlineValues UnderlineValue(UnderlineType t)
        {
            switch (t)
            {
                case UnderlineType.Double: return W.UnderlineValues.Double;
                case UnderlineType.Dotted: return W.UnderlineValues.Dotted;
                case UnderlineType.Dashed: return W.UnderlineValues.Dash;
                case UnderlineType.Thick: return W.UnderlineValues.Thick;
                case UnderlineType.Wave: return W.UnderlineValues.Wave;
                default: return W.UnderlineValues.Single;
            }
        }

        static string Hex(Color c) { return c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2"); }

        static W.Run ExportRun(ExportContext ctx, TextRunBase run, string text)
        {
            var r = new W.Run(ExportRunProperties(run.info));
            if (run is FieldCodeStartRun) { r.Append(new W.FieldChar { FieldCharType = W.FieldCharValues.Begin }); return r; }
            if (run is FieldCodeEndRun) { r.Append(new W.FieldChar { FieldCharType = W.FieldCharValues.Separate }); return r; }
            if (run is FieldResultEndRun) { r.Append(new W.FieldChar { FieldCharType = W.FieldCharValues.End }); return r; }
            var pic = run as InlinePictureRun;
            if (pic != null) { r.Append(ExportPicture(ctx, pic)); return r; }
            bool code = IsInFieldCode(run);
            var sb = new System.Text.StringBuilder();
            Action flush = () =>
            {
                if (sb.Length == 0) return;
                if (code) r.Append(new W.FieldCode(sb.ToString()) { Space = SpaceProcessingModeValues.Preserve });
                else r.Append(new W.Text(sb.ToString()) { Space = SpaceProcessingModeValues.Preserve });
                sb.Length = 0;
            };
            foreach (char c in text)
            {
                if (c == '\t') { flush(); r.Append(new W.TabChar()); }
                else if (c == '\v' || c == '\n') { flush(); r.Append(new W.Break()); }
                else if (c == '\f') { flush(); r.Append(new W.Break { Type = W.BreakValues.Page }); }
                else sb.Append(c);
            }
            flush();
            return r;
        }

        /// <summary>Whether a run lies between a field's start mark and its separator.</summary>
        static bool IsInFieldCode(TextRunBase run)
        {
            var pt = run.PieceTable;
            if (pt == null) return false;
            int at = run.StartIndex;
            return pt.fields.Any(f => f.IsAlive && at >= f.CodeStart && at < f.CodeEnd);
        }

        static W.Drawing ExportPicture(ExportContext ctx, InlinePictureRun pic)
        {
            var part = ctx.Main.AddImagePart(ImagePartType.Png);
            using (var ms = new MemoryStream())
            {
                // Every picture is re-encoded and stored as PNG, whatever format it had when it
                // was loaded.
                new Bitmap(pic.Image.NativeImage).Save(ms, ImageFormat.Png);
                ms.Position = 0;
                part.FeedData(ms);
            }
            string relId = ctx.Main.GetIdOfPart(part);
            var size = pic.ActualSize;
            long cx = size.Width * EmuPerDocument, cy = size.Height * EmuPerDocument;
            uint id = ctx.ImageId++;
            return new W.Drawing(new DW.Inline(
                new DW.Extent { Cx = cx, Cy = cy },
                new DW.DocProperties { Id = id, Name = "Picture " + id },
                new A.Graphic(new A.GraphicData(new PIC.Picture(
                    new PIC.NonVisualPictureProperties(new PIC.NonVisualDrawingProperties { Id = id, Name = "image" + id + ".png" }, new PIC.NonVisualPictureDrawingProperties()),
                    new PIC.BlipFill(new A.Blip { Embed = relId }, new A.Stretch(new A.FillRectangle())),
                    new PIC.ShapeProperties(new A.Transform2D(new A.Offset { X = 0, Y = 0 }, new A.Extents { Cx = cx, Cy = cy }), new A.PresetGeometry { Preset = A.ShapeTypeValues.Rectangle })))
                { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
            { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });
        }

        static W.Table ExportTable(ExportContext ctx, ExportTable et)
        {
            var t = new W.Table();
            t.Append(new W.TableProperties(
                new W.TableWidth { Type = W.TableWidthUnitValues.Auto, Width = "0" },
                new W.TableLayout { Type = et.Table.FixedColumnWidths ? W.TableLayoutValues.Fixed : W.TableLayoutValues.Autofit }));
            var grid = new W.TableGrid();
            // The grid columns come from the first model row's cells. If later rows have more
            // cells, the grid may not match them.
            foreach (var c in et.Table.rows[0].cells) grid.Append(new W.GridColumn { Width = c.PreferredWidth.ToString() });
            t.Append(grid);
            foreach (var row in et.Rows)
            {
                var tr = new W.TableRow();
                var mrow = row[0].Key.Row;
                if (mrow.Height.Type != HeightUnitType.Auto)
                    tr.Append(new W.TableRowProperties(new W.TableRowHeight { Val = (UInt32Value)(uint)mrow.Height.Value, HeightType = mrow.Height.Type == HeightUnitType.Exact ? W.HeightRuleValues.Exact : W.HeightRuleValues.AtLeast }));
                foreach (var kv in row)
                {
                    var cell = kv.Key;
                    var tcPr = new W.TableCellProperties(new W.TableCellWidth { Type = W.TableWidthUnitValues.Dxa, Width = cell.PreferredWidth.ToString() });
                    if (cell.ColumnSpan > 1) tcPr.Append(new W.GridSpan { Val = cell.ColumnSpan });
                    if (cell.VerticalMerging != MergingState.None) tcPr.Append(new W.VerticalMerge { Val = cell.VerticalMerging == MergingState.Restart ? W.MergedCellValues.Restart : W.MergedCellValues.Continue });
                    tcPr.Append(new W.TableCellBorders(
                        Border<W.TopBorder>(cell.borders[0], ctx.Model), Border<W.LeftBorder>(cell.borders[2], ctx.Model),
                        Border<W.BottomBorder>(cell.borders[1], ctx.Model), Border<W.RightBorder>(cell.borders[3], ctx.Model)));
                    if (!cell.Properties.BackgroundColor.IsEmpty) tcPr.Append(new W.Shading { Val = W.ShadingPatternValues.Clear, Color = "auto", Fill = Hex(cell.Properties.BackgroundColor) });
                    tcPr.Append(new W.TableCellVerticalAlignment { Val = cell.VerticalAlignment == VerticalAlignment.Bottom ? W.TableVerticalAlignmentValues.Bottom : cell.VerticalAlignment == VerticalAlignment.Top ? W.TableVerticalAlignmentValues.Top : W.TableVerticalAlignmentValues.Center });
                    var tc = new W.TableCell(tcPr);
                    foreach (var ep in kv.Value) tc.Append(ExportParagraph(ctx, ep));
                    tr.Append(tc);
                }
                t.Append(tr);
            }
            return t;
        }

        static T Border<T>(BorderBase b, DocumentModel model) where T : W.BorderType, new()
        {
            var color = model.GetColor(b.ColorIndex);
            return new T
            {
                Val = b.Style == BorderLineStyle.Single ? W.BorderValues.Single : b.Style == BorderLineStyle.Double ? W.BorderValues.Double : b.Style == BorderLineStyle.Dotted ? W.BorderValues.Dotted
                    : b.Style == BorderLineStyle.Dashed ? W.BorderValues.Dashed : b.Style == BorderLineStyle.Thick ? W.BorderValues.Thick : b.Style == BorderLineStyle.Nil ? W.BorderValues.Nil : W.BorderValues.None,
                Size = (UInt32Value)(uint)Math.Max(2, b.Width * 8 / 20),
                Color = color.IsEmpty ? "auto" : Hex(color)
            };
        }

        static void ExportNumbering(ExportContext ctx)
        {
            var numbering = new W.Numbering();
            foreach (var index in ctx.Lists.OrderBy(x => x))
            {
                var list = ctx.Model.GetNumberingList(index) ?? new NumberingList();
                var abs = new W.AbstractNum { AbstractNumberId = index + 1 };
                // All nine levels are built from one NumberingList, so every level gets the same
                // start value, the same bullet or decimal choice and the same text. They differ
                // only in indent and in the level placeholder. DevExpress keeps separate
                // formatting for each list level.
                for (int level = 0; level < 9; level++)
                {
                    abs.Append(new W.Level(
                        new W.StartNumberingValue { Val = list.Start },
                        new W.NumberingFormat { Val = list.Bullet ? W.NumberFormatValues.Bullet : W.NumberFormatValues.Decimal },
                        new W.LevelText { Val = list.Bullet ? "\u2022" : list.NumberFormat.Replace("{0}", "%" + (level + 1)) },
                        new W.PreviousParagraphProperties(new W.Indentation { Left = (720 * (level + 1)).ToString(), Hanging = "360" }))
                    { LevelIndex = level });
                }
                numbering.Append(abs);
            }
            foreach (var index in ctx.Lists.OrderBy(x => x))
                numbering.Append(new W.NumberingInstance(new W.AbstractNumId { Val = index + 1 }) { NumberID = index + 1 });
            var part = ctx.Main.AddNewPart<NumberingDefinitionsPart>();
            part.Numbering = numbering;
        }
        #endregion

        #region import
        internal static DocumentModel Import(Stream stream)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            ms.Position = 0;
            using (var doc = WordprocessingDocument.Open(ms, false))
            {
                var main = doc.MainDocumentPart;
                var b = new ModelBuilder(new DocumentModel());
                var ctx = new ImportContext { Main = main, Builder = b };
                // Import reads the numbering part and the body only. Styles, headers, footers,
                // footnotes and comments in the package are skipped. DevExpress loads these into
                // its document model.
                ReadNumbering(ctx);
                var body = main.Document.Body;
                if (body != null) ReadBlocks(ctx, body.ChildElements);
                var sectPr = body != null ? body.Elements<W.SectionProperties>().LastOrDefault() : null;
                if (sectPr != null) ReadSection(sectPr, b.Model.sections[b.Model.sections.Count - 1]);
                return b.Finish();
            }
        }

        class ImportContext
        {
            internal MainDocumentPart Main;
            internal ModelBuilder Builder;
            internal Dictionary<int, int> Lists = new Dictionary<int, int>();
        }

        static void ReadNumbering(ImportContext ctx)
        {
            var part = ctx.Main.NumberingDefinitionsPart;
            if (part == null || part.Numbering == null) return;
            var abstracts = part.Numbering.Elements<W.AbstractNum>().ToDictionary(a => (int)a.AbstractNumberId.Value, a => a);
            foreach (var num in part.Numbering.Elements<W.NumberingInstance>())
            {
                W.AbstractNum abs;
                var list = new NumberingList();
                if (num.AbstractNumId != null && abstracts.TryGetValue(num.AbstractNumId.Val.Value, out abs))
                {
                    // Only the first level of each abstract numbering is read, and it stands for
                    // the whole list, while DevExpress imports every level's settings.
                    var lvl = abs.Elements<W.Level>().FirstOrDefault();
                    if (lvl != null)
                    {
                        list.Bullet = lvl.NumberingFormat != null && lvl.NumberingFormat.Val != null && lvl.NumberingFormat.Val.Value == W.NumberFormatValues.Bullet;
                        if (lvl.LevelText != null && lvl.LevelText.Val != null) list.NumberFormat = System.Text.RegularExpressions.Regex.Replace(lvl.LevelText.Val.Value, "%\\d", "{0}");
                        if (lvl.StartNumberingValue != null && lvl.StartNumberingValue.Val != null) list.Start = lvl.StartNumberingValue.Val.Value;
                    }
                }
                ctx.Builder.Model.numberingLists.Add(list);
                ctx.Lists[num.NumberID.Value] = ctx.Builder.Model.numberingLists.Count - 1;
            }
        }

        static void ReadSection(W.SectionProperties sectPr, Section s)
        {
            var size = sectPr.GetFirstChild<W.PageSize>();
            if (size != null)
            {
                if (size.Width != null) s.Page.Width = DocumentModelUnits.FromTwips((int)size.Width.Value);
                if (size.Height != null) s.Page.Height = DocumentModelUnits.FromTwips((int)size.Height.Value);
                if (size.Orient != null && size.Orient.Value == W.PageOrientationValues.Landscape && s.Page.Width < s.Page.Height)
                {
                    s.Page.Landscape = true;
                    s.Page.Width = DocumentModelUnits.FromTwips((int)size.Width.Value);
                    s.Page.Height = DocumentModelUnits.FromTwips((int)size.Height.Value);
                }
                else if (size.Orient != null && size.Orient.Value == W.PageOrientationValues.Landscape)
                {
                    float w = s.Page.Width, h = s.Page.Height;
                    s.Page.Landscape = true;
                    s.Page.Width = w;
                    s.Page.Height = h;
                }
            }
            var m = sectPr.GetFirstChild<W.PageMargin>();
            if (m != null)
            {
                if (m.Left != null) s.Margins.Left = DocumentModelUnits.FromTwips((int)m.Left.Value);
                if (m.Right != null) s.Margins.Right = DocumentModelUnits.FromTwips((int)m.Right.Value);
                if (m.Top != null) s.Margins.Top = DocumentModelUnits.FromTwips(m.Top.Value);
                if (m.Bottom != null) s.Margins.Bottom = DocumentModelUnits.FromTwips(m.Bottom.Value);
                if (m.Header != null) s.Margins.Header = DocumentModelUnits.FromTwips((int)m.Header.Value);
                if (m.Footer != null) s.Margins.Footer = DocumentModelUnits.FromTwips((int)m.Footer.Value);
            }
        }

        static void ReadBlocks(ImportContext ctx, IEnumerable<OpenXmlElement> elements)
        {
            foreach (var e in elements)
            {
                // Block elements other than paragraphs, tables and block content controls are
                // dropped without a trace. Only the contents of a content control are kept, not
                // the control itself.
                if (e is W.Paragraph) ReadParagraph(ctx, (W.Paragraph)e);
                else if (e is W.Table) ReadTable(ctx, (W.Table)e);
                else if (e is W.SdtBlock) ReadBlocks(ctx, ((W.SdtBlock)e).SdtContentBlock != null ? ((W.SdtBlock)e).SdtContentBlock.ChildElements : Enumerable.Empty<OpenXmlElement>());
            }
        }

        static void ReadTable(ImportContext ctx, W.Table t)
        {
            var b = ctx.Builder;
            var outerCell = b.Cell;
            // Nested tables are flattened here, unlike DevExpress, which keeps a table inside a
            // table cell as a real table.
            if (outerCell != null)
            {
                // a nested table is read as the cell's paragraphs
                foreach (var p in t.Descendants<W.Paragraph>()) ReadParagraph(ctx, p);
                return;
            }
            var table = b.BeginTable();
            var layout = t.GetFirstChild<W.TableProperties>()?.GetFirstChild<W.TableLayout>();
            table.FixedColumnWidths = layout != null && layout.Type != null && layout.Type.Value == W.TableLayoutValues.Fixed;
            var gridWidths = t.GetFirstChild<W.TableGrid>()?.Elements<W.GridColumn>().Select(g => g.Width != null ? int.Parse(g.Width.Value) : 0).ToList() ?? new List<int>();
            foreach (var tr in t.Elements<W.TableRow>())
            {
                var row = b.BeginRow();
                var h = tr.TableRowProperties?.GetFirstChild<W.TableRowHeight>();
                if (h != null && h.Val != null)
                {
                    row.Height.Value = (int)h.Val.Value;
                    row.Height.Type = h.HeightType != null && h.HeightType.Value == W.HeightRuleValues.Exact ? HeightUnitType.Exact : HeightUnitType.Minimum;
                }
                int column = 0;
                foreach (var tc in tr.Elements<W.TableCell>())
                {
                    var cell = b.BeginCell();
                    var tcPr = tc.TableCellProperties;
                    if (tcPr != null)
                    {
                        if (tcPr.GridSpan != null && tcPr.GridSpan.Val != null) cell.ColumnSpan = tcPr.GridSpan.Val.Value;
                        if (tcPr.VerticalMerge != null) cell.VerticalMerging = tcPr.VerticalMerge.Val != null && tcPr.VerticalMerge.Val.Value == W.MergedCellValues.Restart ? MergingState.Restart : MergingState.Continue;
                        if (tcPr.TableCellWidth != null && tcPr.TableCellWidth.Width != null && (tcPr.TableCellWidth.Type == null || tcPr.TableCellWidth.Type.Value == W.TableWidthUnitValues.Dxa))
                        {
                            int w;
                            if (int.TryParse(tcPr.TableCellWidth.Width.Value, out w)) cell.PreferredWidth = w;
                        }
                        var va = tcPr.TableCellVerticalAlignment;
                        if (va != null && va.Val != null) cell.VerticalAlignment = va.Val.Value == W.TableVerticalAlignmentValues.Bottom ? VerticalAlignment.Bottom : va.Val.Value == W.TableVerticalAlignmentValues.Center ? VerticalAlignment.Center : VerticalAlignment.Top;
                        var borders = tcPr.TableCellBorders;
                        if (borders != null)
                        {
                            ReadBorder(borders.TopBorder, cell.borders[0], b.Model);
                            ReadBorder(borders.BottomBorder, cell.borders[1], b.Model);
                            ReadBorder((W.BorderType)borders.LeftBorder ?? borders.StartBorder, cell.borders[2], b.Model);
                            ReadBorder((W.BorderType)borders.RightBorder ?? borders.EndBorder, cell.borders[3], b.Model);
                        }
                        var shd = tcPr.Shading;
                        if (shd != null && shd.Fill != null && shd.Fill.Value != "auto") cell.Properties.BackgroundColor = ParseColor(shd.Fill.Value);
                    }
                    // When a cell gives no dxa width, it takes the sum of the grid widths its span
                    // covers. For example, a cell starting at column 1 that spans 2 columns, in
                    // grid widths 1000, 2000, 3000, gets 5000.
                    if (cell.PreferredWidth == 0 && column < gridWidths.Count) cell.PreferredWidth = gridWidths.Skip(column).Take(cell.ColumnSpan).Sum();
                    column += cell.ColumnSpan;
                    ReadBlocks(ctx, tc.ChildElements);
                    b.EndCell();
                }
            }
            b.EndTable();
        }

        static void ReadBorder(W.BorderType border, BorderBase target, DocumentModel model)
        {
            if (border == null || border.Val == null) return;
            var v = border.Val.Value;
            target.Style = v == W.BorderValues.Nil ? BorderLineStyle.Nil : v == W.BorderValues.None ? BorderLineStyle.None : v == W.BorderValues.Double ? BorderLineStyle.Double
                : v == W.BorderValues.Dotted ? BorderLineStyle.Dotted : v == W.BorderValues.Dashed ? BorderLineStyle.Dashed : v == W.BorderValues.Thick ? BorderLineStyle.Thick : BorderLineStyle.Single;
            // Border widths are converted as Size times 20 divided by 8, the reverse of the
            // export. Integer division loses precision on the round trip: a size of 3 becomes a
            // width of 7, which exports back as size 7 × 8 / 20 = 2.
            if (border.Size != null) target.Width = (int)border.Size.Value * 20 / 8;
            if (border.Color != null && border.Color.Value != "auto") target.ColorIndex = model.GetColorIndex(ParseColor(border.Color.Value));
        }

        static Color ParseColor(string hex)
        {
            try { return ColorTranslator.FromHtml("#" + hex); }
            catch (Exception) { return Color.Empty; }
        }

        static void ReadParagraph(ImportContext ctx, W.Paragraph p)
        {
            var b = ctx.Builder;
            var info = new ParagraphFormattingInfo();
            var pPr = p.ParagraphProperties;
            var markInfo = b.Model.DefaultCharacterFormatting.Clone();
            if (pPr != null)
            {
                if (pPr.ParagraphStyleId != null) info.StyleName = pPr.ParagraphStyleId.Val;
                if (pPr.PageBreakBefore != null) info.PageBreakBefore = true;
                if (pPr.KeepLines != null) info.KeepLinesTogether = true;
                var jc = pPr.Justification;
                if (jc != null && jc.Val != null)
                {
                    var v = jc.Val.Value;
                    info.Alignment = v == W.JustificationValues.Center ? ParagraphAlignment.Center : v == W.JustificationValues.Right || v == W.JustificationValues.End ? ParagraphAlignment.Right
                        : v == W.JustificationValues.Both || v == W.JustificationValues.Distribute ? ParagraphAlignment.Justify : ParagraphAlignment.Left;
                }
                var ind = pPr.Indentation;
                if (ind != null)
                {
                    info.LeftIndent = Twips(ind.Left ?? ind.Start);
                    info.RightIndent = Twips(ind.Right ?? ind.End);
                    if (ind.FirstLine != null) { info.FirstLineIndentType = 1; info.FirstLineIndent = Twips(ind.FirstLine); }
                    if (ind.Hanging != null) { info.FirstLineIndentType = 2; info.FirstLineIndent = Twips(ind.Hanging); }
                }
                var sp = pPr.SpacingBetweenLines;
                if (sp != null)
                {
                    info.SpacingBefore = Twips(sp.Before);
                    info.SpacingAfter = Twips(sp.After);
                    if (sp.Line != null)
                    {
                        int line;
                        int.TryParse(sp.Line.Value, out line);
                        if (sp.LineRule != null && sp.LineRule.Value == W.LineSpacingRuleValues.Exact) { info.LineSpacingType = 4; info.LineSpacing = DocumentModelUnits.FromTwips(line); }
                        else if (sp.LineRule != null && sp.LineRule.Value == W.LineSpacingRuleValues.AtLeast) { info.LineSpacingType = 5; info.LineSpacing = DocumentModelUnits.FromTwips(line); }
                        else
                        {
                            float m = line / 240f;
                            info.LineSpacingType = m == 1f ? 0 : m == 1.5f ? 1 : m == 2f ? 2 : 3;
                            info.LineSpacing = m;
                        }
                    }
                }
                var num = pPr.NumberingProperties;
                int listIndex;
                if (num != null && num.NumberingId != null && num.NumberingId.Val != null && ctx.Lists.TryGetValue(num.NumberingId.Val.Value, out listIndex))
                {
                    info.NumberingListIndex = listIndex;
                    info.ListLevelIndex = num.NumberingLevelReference != null && num.NumberingLevelReference.Val != null ? num.NumberingLevelReference.Val.Value : 0;
                }
                if (pPr.OutlineLevel != null && pPr.OutlineLevel.Val != null) info.OutlineLevel = pPr.OutlineLevel.Val.Value + 1;
                // Paragraph and run formatting come only from the direct properties and the
                // document's default character formatting. Inherited values from styles are never
                // resolved here.
                if (pPr.ParagraphMarkRunProperties != null) markInfo = ReadRunProperties(pPr.ParagraphMarkRunProperties, b.Model);
            }
            ReadInlines(ctx, p.ChildElements);
            b.EndParagraph(info, markInfo);
            if (pPr != null && pPr.SectionProperties != null) ReadSection(pPr.SectionProperties, b.EndSection());
        }

        static float Twips(StringValue v)
        {
            int t;
            return v != null && int.TryParse(v.Value, out t) ? DocumentModelUnits.FromTwips(t) : 0f;
        }

        static void ReadInlines(ImportContext ctx, IEnumerable<OpenXmlElement> elements)
        {
            var b = ctx.Builder;
            foreach (var e in elements)
            {
                if (e is W.Run) ReadRun(ctx, (W.Run)e);
                else if (e is W.Hyperlink)
                {
                    var h = (W.Hyperlink)e;
                    string target = null;
                    if (h.Id != null)
                    {
                        var rel = ctx.Main.HyperlinkRelationships.FirstOrDefault(r => r.Id == h.Id.Value);
                        if (rel != null) target = rel.Uri.OriginalString;
                    }
                    string code = "HYPERLINK \"" + (target ?? "") + "\"" + (h.Anchor != null ? " \\l \"" + h.Anchor.Value + "\"" : "") + (h.Tooltip != null ? " \\o \"" + h.Tooltip.Value + "\"" : "");
                    var info = b.Model.DefaultCharacterFormatting.Clone();
                    b.BeginField(info);
                    b.AddText(code, info);
                    b.FieldSeparator(info);
                    ReadInlines(ctx, h.ChildElements);
                    b.EndField(info);
                }
                else if (e is W.SimpleField)
                {
                    var f = (W.SimpleField)e;
                    var info = b.Model.DefaultCharacterFormatting.Clone();
                    b.BeginField(info);
                    b.AddText(f.Instruction != null ? f.Instruction.Value.Trim() : "", info);
                    b.FieldSeparator(info);
                    ReadInlines(ctx, f.ChildElements);
                    b.EndField(info);
                }
                else if (e is W.SdtRun) ReadInlines(ctx, ((W.SdtRun)e).SdtContentRun != null ? ((W.SdtRun)e).SdtContentRun.ChildElements : Enumerable.Empty<OpenXmlElement>());
                else if (e is W.InsertedRun || e is W.CustomXmlRun) ReadInlines(ctx, e.ChildElements);
            }
        }

        static CharacterFormattingInfo ReadRunProperties(OpenXmlElement rPr, DocumentModel model)
        {
            var f = model.DefaultCharacterFormatting.Clone();
            if (rPr == null) return f;
            Func<OpenXmlLeafElement, bool> on = x =>
            {
                var a = x.GetAttributes().FirstOrDefault(y => y.LocalName == "val");
                return a.Value == null || a.Value == "1" || a.Value == "true" || a.Value == "on";
            };
            foreach (var e in rPr.ChildElements)
            {
                if (e is W.Bold) f.FontBold = on((OpenXmlLeafElement)e);
                else if (e is W.Italic) f.FontItalic = on((OpenXmlLeafElement)e);
                else if (e is W.Caps) f.AllCaps = on((OpenXmlLeafElement)e);
                else if (e is W.Vanish) f.Hidden = on((OpenXmlLeafElement)e);
                else if (e is W.Strike) f.FontStrikeoutType = on((OpenXmlLeafElement)e) ? StrikeoutType.Single : StrikeoutType.None;
                else if (e is W.DoubleStrike) f.FontStrikeoutType = on((OpenXmlLeafElement)e) ? StrikeoutType.Double : StrikeoutType.None;
                else if (e is W.RunStyle) f.StyleName = ((W.RunStyle)e).Val;
                else if (e is W.RunFonts) { var rf = (W.RunFonts)e; string name = rf.Ascii ?? rf.HighAnsi ?? rf.ComplexScript; if (name != null) f.FontName = name; }
                else if (e is W.FontSize) { int s; if (int.TryParse(((W.FontSize)e).Val, out s)) f.DoubleFontSize = s; }
                else if (e is W.Color) { var c = ((W.Color)e).Val; if (c != null && c.Value != "auto") f.ForeColor = ParseColor(c.Value); }
                else if (e is W.Shading) { var s = ((W.Shading)e).Fill; if (s != null && s.Value != "auto") f.BackColor = ParseColor(s.Value); }
                else if (e is W.Highlight) { var h = ((W.Highlight)e).Val; if (h != null) f.BackColor = Color.FromName(h.Value.ToString()); }
                else if (e is W.Underline)
                {
                    var u = (W.Underline)e;
                    var v = u.Val != null ? u.Val.Value : W.UnderlineValues.Single;
                    f.FontUnderlineType = v == W.UnderlineValues.None ? UnderlineType.None : v == W.UnderlineValues.Double ? UnderlineType.Double : v == W.UnderlineValues.Dotted ? UnderlineType.Dotted
                        : v == W.UnderlineValues.Dash ? UnderlineType.Dashed : v == W.UnderlineValues.Thick ? UnderlineType.Thick : v == W.UnderlineValues.Wave ? UnderlineType.Wave : UnderlineType.Single;
                    if (u.Color != null && u.Color.Value != "auto") f.UnderlineColor = ParseColor(u.Color.Value);
                }
                else if (e is W.VerticalTextAlignment)
                {
                    var v = ((W.VerticalTextAlignment)e).Val;
                    f.Script = v == null ? CharacterFormattingScript.Normal : v.Value == W.VerticalPositionValues.Superscript ? CharacterFormattingScript.Superscript : v.Value == W.VerticalPositionValues.Subscript ? CharacterFormattingScript.Subscript : CharacterFormattingScript.Normal;
                }
            }
            return f;
        }

        static void ReadRun(ImportContext ctx, W.Run run)
        {
            var b = ctx.Builder;
            var f = ReadRunProperties(run.RunProperties, b.Model);
            foreach (var e in run.ChildElements)
            {
                if (e is W.Text) b.AddText(((W.Text)e).Text, f);
                else if (e is W.FieldCode) b.AddText(((W.FieldCode)e).Text, f);
                else if (e is W.TabChar) b.AddText("\t", f);
                else if (e is W.Break) b.AddText(((W.Break)e).Type != null && ((W.Break)e).Type.Value == W.BreakValues.Page ? "\f" : "\v", f);
                else if (e is W.CarriageReturn) b.AddText("\v", f);
                else if (e is W.NoBreakHyphen) b.AddText("\u2011", f);
                else if (e is W.FieldChar)
                {
                    var t = ((W.FieldChar)e).FieldCharType;
                    if (t == null) continue;
                    if (t.Value == W.FieldCharValues.Begin) b.BeginField(f);
                    else if (t.Value == W.FieldCharValues.Separate) b.FieldSeparator(f);
                    else if (t.Value == W.FieldCharValues.End) b.EndField(f);
                }
                else if (e is W.Drawing || e is W.Picture)
                {
                    var blip = e.Descendants<A.Blip>().FirstOrDefault();
                    if (blip == null || blip.Embed == null) continue;
                    var part = ctx.Main.GetPartById(blip.Embed.Value) as ImagePart;
                    if (part == null) continue;
                    Image img;
                    using (var s = part.GetStream())
                    {
                        var ms = new MemoryStream();
                        s.CopyTo(ms);
                        ms.Position = 0;
                        try { img = new Bitmap(ms); }
                        catch (ArgumentException) { continue; }
                    }
                    var extent = e.Descendants<DW.Extent>().FirstOrDefault();
                    Size? size = null;
                    // The picture size is the drawing extent in EMU divided by EmuPerDocument,
                    // truncated to whole units. A drawing without an extent passes a null size to
                    // AddPicture.
                    if (extent != null && extent.Cx != null && extent.Cy != null) size = new Size((int)(extent.Cx.Value / EmuPerDocument), (int)(extent.Cy.Value / EmuPerDocument));
                    b.AddPicture(img, size, f);
                }
            }
        }
        #endregion
    }
}
