/*
 * Delegate for events that carry both the previous and the new current paragraph.
 */
using DevExpress.XtraRichEdit.API.Native;

namespace VELVENEX.Editor.Core
{
    public delegate void CurrentParagraphChangedHandler(object sender, Paragraph previous, Paragraph current);
}
