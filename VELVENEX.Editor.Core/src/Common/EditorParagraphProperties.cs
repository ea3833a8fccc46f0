/*
 * Wraps a rich-edit API paragraph and its document and exposes read-only formatting facts about
 * it: alignment, list membership and numbering type, table membership, combined cell alignment and
 * page orientation. Most getters catch exceptions and return a fixed fallback, so callers get a
 * value instead of an error. Cell alignment and orientation reach through the native paragraph
 * into the underlying document model. Cell alignment combines the paragraph's horizontal Alignment
 * with the cell's vertical alignment. Table membership is computed once and cached.
 */
namespace VELVENEX.Editor.Core.Common
{
    using System;
    using DevExpress.Office.Utils;
    using DevExpress.XtraRichEdit.API.Native;
    using DevExpress.XtraRichEdit.API.Native.Implementation;
    public sealed class EditorParagraphProperties
    {
        private Paragraph paragraph;
        private Document document;
        /// <summary>
        /// Cache for IsInTable, null until first computed and then reused for this object's
        /// lifetime, so later edits that move the paragraph into or out of a table are not
        /// reflected.
        /// </summary>
        private bool? m_IsInTable;

        public ParagraphAlignment Alignment
        {
            get
            {
                try
                {
                    return paragraph.Alignment;
                }
                catch
                {
                    // Any failure reading the alignment yields Justify, which getCellAlignment
                    // treats the same as Center.
                    return ParagraphAlignment.Justify;
                }
            }
        }

        public bool IsInList
        {
            get
            {
                try
                {
                    if (paragraph != null)
                        return paragraph.IsInList;
                }
                catch
                {
                    // ignored
                }
                return false;
            }
        }

        public NumberingType? ListType
        {
            get
            {
                try
                {
                    // The paragraph's list index is used directly as an index into the document's
                    // numbering lists; if that lookup throws, the catch below turns the failure
                    // into null.
                    if (IsInList == true && document != null && document.NumberingLists != null && document.NumberingLists.Count > 0)
                        return document.NumberingLists[paragraph.ListIndex].NumberingType;
                }
                catch
                {
                    // ignored
                }
                return null;
            }
        }

        public CellAlignment CellAlignment
        {
            get
            {
                return getCellAlignment();
            }
        }

        public SectionPageOrientation PageOrientation
        {
            get
            {
                return getSectionPageOrientation();
            }
        }

        public Boolean IsInTable
        {
            get
            {
                // Computed only on first access, and only when both the paragraph and the document
                // are set; later reads return the cached value.
                if (!m_IsInTable.HasValue && paragraph != null && document != null)
                {
                    m_IsInTable = paragraph.IsInCell(document);
                }
                return m_IsInTable.Value;
            }
        }

        private EditorParagraphProperties()
        {
        }
        #region construct
        public EditorParagraphProperties(Paragraph p, Document document) : this()
        {
            paragraph = p;
            this.document = document;
        }
        #endregion
        private SectionPageOrientation getSectionPageOrientation()
        {
            try
            {
                if (paragraph != null)
                {
                    // Drops from the API wrapper to the internal model paragraph, whose Index is
                    // compared against each section's paragraph range.
                    var par = (paragraph as NativeParagraph).InnerParagraph;
                    if (par != null)
                    {
                        // Linear scan over all sections, and the first section whose inclusive
                        // paragraph range covers this paragraph decides. Example: a section
                        // spanning paragraphs 3 to 7 matches a paragraph at index 7.
                        for (int i = 0; i < par.DocumentModel.Sections.Count; i++)
                        {
                            DevExpress.XtraRichEdit.Model.Section s = par.DocumentModel.Sections[new DevExpress.XtraRichEdit.Model.SectionIndex(i)];
                            if(s!=null && s.FirstParagraphIndex <= par.Index && s.LastParagraphIndex >= par.Index)
                            {
                                return s.Page.Landscape ? SectionPageOrientation.Landscape : SectionPageOrientation.Portait;
                            }
                        }

                    }
                }
            }
            catch
            { 
            
            }
            // Reached when no section matches or an exception was swallowed, so portrait is the
            // default orientation.
            return SectionPageOrientation.Portait;
        }
        private CellAlignment getCellAlignment()
        {
            DevExpress.XtraRichEdit.Model.Paragraph par = (paragraph as NativeParagraph).InnerParagraph;
            if (par != null)
            {
                DevExpress.XtraRichEdit.Model.TableCell tc = par.GetCell();
                if (tc != null)
                {
                    DevExpress.XtraRichEdit.Model.VerticalAlignment valign = tc.Properties.VerticalAlignment;
                    // Horizontal alignment picks the column of the result and the cell's vertical
                    // alignment picks the row. Example: a Left paragraph in a cell with Bottom
                    // vertical alignment gives BottomLeft.
                    switch (this.Alignment)
                    {
                        case ParagraphAlignment.Center:
                        // Justified text shares the center column with centered text.
                        case ParagraphAlignment.Justify:
                            switch (valign)
                            {
                                case DevExpress.XtraRichEdit.Model.VerticalAlignment.Top:
                                    return CellAlignment.TopCenter;
                                case DevExpress.XtraRichEdit.Model.VerticalAlignment.Center:
                                // Vertical Both is reported as middle, like Center.
                                case DevExpress.XtraRichEdit.Model.VerticalAlignment.Both:
                                    return CellAlignment.MiddleCenter;
                                case DevExpress.XtraRichEdit.Model.VerticalAlignment.Bottom:
                                    return CellAlignment.BottomCenter;
                                default:
                                    break;
                            }
                            break;
                        case ParagraphAlignment.Left:
                            switch (valign)
                            {
                                case DevExpress.XtraRichEdit.Model.VerticalAlignment.Top:
                                    return CellAlignment.TopLeft;
                                case DevExpress.XtraRichEdit.Model.VerticalAlignment.Center:
                                case DevExpress.XtraRichEdit.Model.VerticalAlignment.Both:
                                    return CellAlignment.MiddleLeft;
                                case DevExpress.XtraRichEdit.Model.VerticalAlignment.Bottom:
                                    return CellAlignment.BottomLeft;
                                default:
                                    break;
                            }
                            break;
                        case ParagraphAlignment.Right:
                            switch (valign)
                            {
                                case DevExpress.XtraRichEdit.Model.VerticalAlignment.Top:
                                    return CellAlignment.TopRight;
                                case DevExpress.XtraRichEdit.Model.VerticalAlignment.Center:
                                case DevExpress.XtraRichEdit.Model.VerticalAlignment.Both:
                                    return CellAlignment.MiddleRight;
                                case DevExpress.XtraRichEdit.Model.VerticalAlignment.Bottom:
                                    return CellAlignment.BottomRight;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            // Returned when the paragraph is not in a cell or when a horizontal and vertical
            // combination has no matching case above.
            return CellAlignment.None;
        }
    }
}
