// Stand-in for DevExpress XtraRichEdit (RTF in its plainest working form: text, character and paragraph formatting, tables, fields), written for this project.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.Formats
{
    internal static class RtfFormat
    {
        #region export
        /// <summary>
        /// Export writes paragraphs, tables, character runs, fields and inline pictures only;
        /// section and page settings, styles and numbering lists never reach the output, whereas
        /// DevExpress RichEdit writes all of these into its RTF.
        /// </summary>
        internal static string Export(PieceTable pt, int start, int end)
        {
            var blocks = ExportWalker.Blocks(pt, start, end);
            var fonts = new List<string> { "Times New Roman" };
            var colors = new List<Color>();
            foreach (var p in ExportWalker.AllParagraphs(blocks))
                foreach (var r in p.Runs)
                {
                    if (r.Key.info.FontName != null && !fonts.Contains(r.Key.info.FontName)) fonts.Add(r.Key.info.FontName);
                    foreach (var c in new[] { r.Key.info.ForeColor, r.Key.info.BackColor })
                        if (!c.IsEmpty && !colors.Contains(c)) colors.Add(c);
                }
            var sb = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0\\uc1{\\fonttbl");
            for (int i = 0; i < fonts.Count; i++) sb.Append("{\\f" + i + "\\fnil\\fcharset238 " + Escape(fonts[i]) + ";}");
            sb.Append("}{\\colortbl;");
            foreach (var c in colors) sb.Append("\\red" + c.R + "\\green" + c.G + "\\blue" + c.B + ";");
            sb.Append("}\r\n");
            foreach (var b in blocks)
            {
                var ep = b as ExportParagraph;
                if (ep != null) { WriteParagraph(sb, ep, fonts, colors, false); sb.Append("\\par\r\n"); continue; }
                var et = (ExportTable)b;
                foreach (var row in et.Rows)
                {
                    sb.Append("\\trowd");
                    int x = 0;
                    foreach (var cell in row)
                    {
                        x += cell.Key.PreferredWidth > 0 ? cell.Key.PreferredWidth : 2000;
                        sb.Append("\\clbrdrt\\brdrs\\clbrdrl\\brdrs\\clbrdrb\\brdrs\\clbrdrr\\brdrs\\cellx" + x);
                    }
                    sb.Append("\r\n");
                    foreach (var cell in row)
                    {
                        for (int i = 0; i < cell.Value.Count; i++)
                        {
                            WriteParagraph(sb, cell.Value[i], fonts, colors, true);
                            sb.Append(i == cell.Value.Count - 1 ? "\\cell\r\n" : "\\par\r\n");
                        }
                    }
                    sb.Append("\\row\r\n");
                }
            }
            sb.Append("}");
            return sb.ToString();
        }

        static void WriteParagraph(StringBuilder sb, ExportParagraph ep, List<string> fonts, List<Color> colors, bool inTable)
        {
            var i = ep.Paragraph.info;
            sb.Append("\\pard\\plain");
            if (inTable) sb.Append("\\intbl");
            sb.Append(i.Alignment == ParagraphAlignment.Center ? "\\qc" : i.Alignment == ParagraphAlignment.Right ? "\\qr" : i.Alignment == ParagraphAlignment.Justify ? "\\qj" : "\\ql");
            sb.Append("\\li" + DocumentModelUnits.ToTwips(i.LeftIndent) + "\\ri" + DocumentModelUnits.ToTwips(i.RightIndent));
            if (i.FirstLineIndentType != 0) sb.Append("\\fi" + (i.FirstLineIndentType == 2 ? "-" : "") + DocumentModelUnits.ToTwips(i.FirstLineIndent));
            sb.Append("\\sb" + DocumentModelUnits.ToTwips(i.SpacingBefore) + "\\sa" + DocumentModelUnits.ToTwips(i.SpacingAfter) + " ");
            foreach (var kv in ep.Runs)
            {
                var r = kv.Key;
                if (r is FieldCodeStartRun) { sb.Append("{\\field{\\*\\fldinst{"); continue; }
                if (r is FieldCodeEndRun) { sb.Append("}}{\\fldrslt{"); continue; }
                if (r is FieldResultEndRun) { sb.Append("}}}"); continue; }
                if (r is InlinePictureRun) { WritePicture(sb, (InlinePictureRun)r); continue; }
                var f = r.info;
                sb.Append("{\\f" + Math.Max(0, fonts.IndexOf(f.FontName ?? "Times New Roman")) + "\\fs" + f.DoubleFontSize);
                if (f.FontBold) sb.Append("\\b");
                if (f.FontItalic) sb.Append("\\i");
                if (f.FontUnderlineType == UnderlineType.Double) sb.Append("\\uldb"); else if (f.FontUnderlineType != UnderlineType.None) sb.Append("\\ul");
                if (f.FontStrikeoutType == StrikeoutType.Double) sb.Append("\\striked1"); else if (f.FontStrikeoutType != StrikeoutType.None) sb.Append("\\strike");
                if (f.AllCaps) sb.Append("\\caps");
                if (f.Hidden) sb.Append("\\v");
                if (f.Script == CharacterFormattingScript.Superscript) sb.Append("\\super");
                if (f.Script == CharacterFormattingScript.Subscript) sb.Append("\\sub");
                if (!f.ForeColor.IsEmpty) sb.Append("\\cf" + (colors.IndexOf(f.ForeColor) + 1));
                if (!f.BackColor.IsEmpty) sb.Append("\\highlight" + (colors.IndexOf(f.BackColor) + 1));
                sb.Append(" ").Append(Escape(kv.Value)).Append("}");
            }
        }

        static void WritePicture(StringBuilder sb, InlinePictureRun pic)
        {
            byte[] png;
            using (var ms = new System.IO.MemoryStream()) { new Bitmap(pic.Image.NativeImage).Save(ms, System.Drawing.Imaging.ImageFormat.Png); png = ms.ToArray(); }
            var size = pic.ActualSize;
            sb.Append("{\\pict\\pngblip\\picwgoal" + DocumentModelUnits.ToTwips(size.Width) + "\\pichgoal" + DocumentModelUnits.ToTwips(size.Height) + " ");
            foreach (var b in png) sb.Append(b.ToString("x2"));
            sb.Append("}");
        }

        static string Escape(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\t') sb.Append("\\tab ");
                else if (c == '\v' || c == '\n') sb.Append("\\line ");
                else if (c == '\f') sb.Append("\\page ");
                else if (c > 127) sb.Append("\\u" + (short)c + "?");
                else sb.Append(c);
            }
            return sb.ToString();
        }
        #endregion

        #region import
        class State
        {
            public CharacterFormattingInfo Chars;
            public string Destination;
            public int SkipAfterUnicode = 1;
            public State Clone() { return new State { Chars = Chars.Clone(), Destination = Destination, SkipAfterUnicode = SkipAfterUnicode }; }
        }

        /// <summary>
        /// Section breaks are not acted on here, and style sheet, list table, header and footer
        /// groups only set a destination whose text is thrown away, so a loaded document has one
        /// section and no styles, lists, headers or footers, whereas DevExpress RichEdit imports
        /// all of them.
        /// </summary>
        internal static DocumentModel Import(string rtf)
        {
            var b = new ModelBuilder(new DocumentModel());
            var fonts = new Dictionary<int, string>();
            var colors = new List<Color>();
            var para = new ParagraphFormattingInfo();
            bool intbl = false, tableOpen = false, needRow = true, needCell = true;
            var state = new State { Chars = b.Model.DefaultCharacterFormatting.Clone() };
            var stack = new Stack<State>();
            var fieldDepths = new Stack<int>();
            var pendingText = new StringBuilder();
            int fontNumber = -1;
            var encoding = Encoding.GetEncoding(1252);
            int skip = 0;
            Color color = Color.Empty;
            bool colorSet = false;
            int[] rgb = new int[3];

            Action ensureCell = () =>
            {
                if (!intbl)
                {
                    if (tableOpen) { b.EndTable(); tableOpen = false; }
                    return;
                }
                if (!tableOpen) { b.BeginTable(); tableOpen = true; needRow = true; }
                if (needRow) { b.BeginRow(); needRow = false; needCell = true; }
                if (needCell) { b.BeginCell(); needCell = false; }
            };
            Action flush = () =>
            {
                if (pendingText.Length == 0) return;
                string text = pendingText.ToString();
                pendingText.Length = 0;
                switch (state.Destination)
                {
                    case null: case "fldinst": case "fldrslt": ensureCell(); b.AddText(text, state.Chars.Clone()); break;
                    case "fonttbl": if (fontNumber >= 0) fonts[fontNumber] = text.TrimEnd(';', ' '); break;
                }
            };

            int i = 0;
            while (i < rtf.Length)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    flush();
                    stack.Push(state);
                    state = state.Clone();
                    i++;
                }
                else if (c == '}')
                {
                    flush();
                    if (fieldDepths.Count > 0 && fieldDepths.Peek() == stack.Count) { fieldDepths.Pop(); b.EndField(state.Chars.Clone()); }
                    if (stack.Count > 0) state = stack.Pop();
                    i++;
                }
                else if (c == '\\')
                {
                    i++;
                    if (i >= rtf.Length) break;
                    char n = rtf[i];
                    if (n == '\\' || n == '{' || n == '}') { if (skip > 0) skip--; else pendingText.Append(n); i++; continue; }
                    if (n == '\'')
                    {
                        if (i + 2 < rtf.Length)
                        {
                            int v;
                            if (int.TryParse(rtf.Substring(i + 1, 2), NumberStyles.HexNumber, null, out v))
                            {
                                if (skip > 0) skip--; else pendingText.Append(encoding.GetString(new[] { (byte)v }));
                            }
                        }
                        i += 3;
                        continue;
                    }
                    if (n == '*') { state.Destination = "skip"; i++; continue; }
                    if (n == '~') { pendingText.Append('\u00A0'); i++; continue; }
                    if (n == '-' || n == '_') { i++; continue; }
                    if (n == '\r' || n == '\n') { flush(); ensureCell(); b.EndParagraph(para); i++; continue; }
                    int s = i;
                    while (i < rtf.Length && char.IsLetter(rtf[i])) i++;
                    string word = rtf.Substring(s, i - s);
                    int ps = i;
                    if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i]))) { i++; while (i < rtf.Length && char.IsDigit(rtf[i])) i++; }
                    int? param = i > ps ? int.Parse(rtf.Substring(ps, i - ps)) : (int?)null;
                    if (i < rtf.Length && rtf[i] == ' ') i++;
                    if (word == "u" && param.HasValue)
                    {
                        if (state.Destination == null || state.Destination == "fldinst" || state.Destination == "fldrslt") pendingText.Append((char)(param.Value < 0 ? param.Value + 65536 : param.Value));
                        skip = state.SkipAfterUnicode;
                        continue;
                    }
                    if (word != "par" && word != "cell" && word != "row" && word != "tab" && word != "line" && word != "page") flush();
                    var f = state.Chars;
                    bool on = !param.HasValue || param.Value != 0;
                    switch (word)
                    {
                        // Because "pict" is in this list, the hex data of an embedded picture is
                        // dropped and images in the RTF never reach the model, whereas DevExpress
                        // RichEdit loads such pictures as inline images.
                        case "fonttbl": case "colortbl": case "stylesheet": case "info": case "pict": case "header": case "footer": case "headerl": case "headerr": case "footerl": case "footerr": case "listtable": case "listoverridetable": case "themedata": case "colorschememapping": case "latentstyles": case "datastore": case "generator":
                            state.Destination = word; break;
                        case "field": fieldDepths.Push(stack.Count); break;
                        case "fldinst": ensureCell(); state.Destination = "fldinst"; b.BeginField(f.Clone()); break;
                        case "fldrslt": state.Destination = "fldrslt"; b.FieldSeparator(f.Clone()); break;
                        case "uc": state.SkipAfterUnicode = param ?? 1; break;
                        case "ansicpg": try { encoding = Encoding.GetEncoding(param ?? 1252); } catch (Exception) { } break;
                        case "f": if (state.Destination == "fonttbl") fontNumber = param ?? 0; else { string name; if (fonts.TryGetValue(param ?? 0, out name)) f.FontName = name; } break;
                        case "red": rgb[0] = param ?? 0; colorSet = true; color = Color.FromArgb(rgb[0], rgb[1], rgb[2]); break;
                        case "green": rgb[1] = param ?? 0; colorSet = true; color = Color.FromArgb(rgb[0], rgb[1], rgb[2]); break;
                        case "blue": rgb[2] = param ?? 0; colorSet = true; color = Color.FromArgb(rgb[0], rgb[1], rgb[2]); break;
                        case "fs": f.DoubleFontSize = param ?? 24; break;
                        case "b": f.FontBold = on; break;
                        case "i": f.FontItalic = on; break;
                        case "ul": f.FontUnderlineType = on ? UnderlineType.Single : UnderlineType.None; break;
                        case "uldb": f.FontUnderlineType = UnderlineType.Double; break;
                        case "ulnone": f.FontUnderlineType = UnderlineType.None; break;
                        case "strike": f.FontStrikeoutType = on ? StrikeoutType.Single : StrikeoutType.None; break;
                        case "striked": f.FontStrikeoutType = on ? StrikeoutType.Double : StrikeoutType.None; break;
                        case "caps": f.AllCaps = on; break;
                        case "v": f.Hidden = on; break;
                        case "super": f.Script = CharacterFormattingScript.Superscript; break;
                        case "sub": f.Script = CharacterFormattingScript.Subscript; break;
                        case "nosupersub": f.Script = CharacterFormattingScript.Normal; break;
                        case "cf": f.ForeColor = (param ?? 0) < colors.Count ? colors[param ?? 0] : Color.Empty; break;
                        case "highlight": case "cb": f.BackColor = (param ?? 0) < colors.Count ? colors[param ?? 0] : Color.Empty; break;
                        case "plain": state.Chars = b.Model.DefaultCharacterFormatting.Clone(); break;
                        case "pard": para = new ParagraphFormattingInfo(); intbl = false; break;
                        case "intbl": intbl = true; break;
                        case "ql": para.Alignment = ParagraphAlignment.Left; break;
                        case "qr": para.Alignment = ParagraphAlignment.Right; break;
                        case "qc": para.Alignment = ParagraphAlignment.Center; break;
                        case "qj": para.Alignment = ParagraphAlignment.Justify; break;
                        case "li": para.LeftIndent = DocumentModelUnits.FromTwips(param ?? 0); break;
                        case "ri": para.RightIndent = DocumentModelUnits.FromTwips(param ?? 0); break;
                        case "fi": para.FirstLineIndentType = (param ?? 0) < 0 ? 2 : (param ?? 0) > 0 ? 1 : 0; para.FirstLineIndent = DocumentModelUnits.FromTwips(Math.Abs(param ?? 0)); break;
                        case "sb": para.SpacingBefore = DocumentModelUnits.FromTwips(param ?? 0); break;
                        case "sa": para.SpacingAfter = DocumentModelUnits.FromTwips(param ?? 0); break;
                        case "tab": pendingText.Append('\t'); break;
                        case "line": pendingText.Append('\v'); break;
                        case "page": pendingText.Append('\f'); break;
                        case "emdash": pendingText.Append('\u2014'); break;
                        case "endash": pendingText.Append('\u2013'); break;
                        case "lquote": pendingText.Append('\u2018'); break;
                        case "rquote": pendingText.Append('\u2019'); break;
                        case "ldblquote": pendingText.Append('\u201C'); break;
                        case "rdblquote": pendingText.Append('\u201D'); break;
                        case "bullet": pendingText.Append('\u2022'); break;
                        case "par":
                            if (state.Destination != null && state.Destination != "fldrslt") break;
                            flush(); ensureCell(); b.EndParagraph(para); break;
                        case "cell":
                            flush(); intbl = true; ensureCell(); b.EndParagraph(para); b.EndCell(); needCell = true; break;
                        case "row": flush(); needRow = true; break;
                    }
                }
                else if (c == '\r' || c == '\n') i++;
                else
                {
                    if (skip > 0) skip--;
                    else if (state.Destination == "colortbl" && c == ';') { colors.Add(colorSet ? color : Color.Empty); colorSet = false; rgb = new int[3]; }
                    else if (state.Destination == null || state.Destination == "fldinst" || state.Destination == "fldrslt" || state.Destination == "fonttbl") pendingText.Append(c);
                    i++;
                }
            }
            flush();
            if (tableOpen) b.EndTable();
            return b.Finish();
        }
        #endregion
    }
}
