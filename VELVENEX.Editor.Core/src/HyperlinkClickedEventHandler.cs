/*
 * Delegate for hyperlink clicks that passes the link's HyperlinkType together with the DevExpress
 * click arguments.
 */
using DevExpress.XtraRichEdit;

namespace VELVENEX.Editor.Core
{
    public delegate void HyperlinkClikedEventHandler(object sender, HyperlinkType type, HyperlinkClickEventArgs e);
}
