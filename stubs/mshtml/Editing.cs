// Stand-in for the mshtml COM interop library (Microsoft.mshtml), written for this project: the caret, display and
// markup services the HtmlElement extensions use to move the caret to an element.
namespace mshtml
{
    public struct tagPOINT
    {
        public int x;
        public int y;
    }

    public enum _CARET_DIRECTION
    {
        CARET_DIRECTION_SAME,
        CARET_DIRECTION_FORWARD
    }

    public enum _ELEMENT_ADJACENCY
    {
        ELEM_ADJ_AfterBegin
    }

    public interface IDisplayServices
    {
        void GetCaret(out IHTMLCaret ppCaret);
        void CreateDisplayPointer(out IDisplayPointer ppDispPointer);
    }

    public interface IHTMLCaret
    {
        /// <param name="fTranslate">1: window coordinates.</param>
        void GetLocation(out tagPOINT pPoint, int fTranslate);
        void GetCaretDirection(out _CARET_DIRECTION peDir);
        void MoveCaretToPointer(IDisplayPointer pDispPointer, int fScrollIntoView, _CARET_DIRECTION eDir);
    }

    public interface IDisplayPointer
    {
        void MoveToMarkupPointer(IMarkupPointer pPointer, IDisplayPointer pDispLineContext);
    }

    public interface IMarkupServices
    {
        void CreateMarkupPointer(out IMarkupPointer ppPointer);
    }

    public interface IMarkupPointer
    {
        void MoveAdjacentToElement(IHTMLElement pElement, _ELEMENT_ADJACENCY eAdj);
    }
}
