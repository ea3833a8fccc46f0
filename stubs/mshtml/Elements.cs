// Stand-in for the mshtml COM interop library (Microsoft.mshtml), written for this project: element, node, table and
// text-range interfaces with the members VELVENEX's WebBrowser / HtmlElement extensions call.
using System.Collections;

namespace mshtml
{
    /// <summary>
    /// Declares, with no implementation, the mshtml element, node, table and text-range members
    /// that code here compiles against. Each interface holds only a few of the real library's
    /// members, and IHTMLImgElement holds none, while the real one has src, alt and size members.
    /// </summary>
    public interface IHTMLElement
    {
        string id { get; set; }
        string className { get; }
        string tagName { get; }
        IHTMLElement parentElement { get; }
        string innerHTML { get; set; }
    }

    public interface IHTMLDOMNode
    {
        IHTMLDOMNode parentNode { get; }
        IHTMLDOMNode nextSibling { get; }
        IHTMLDOMNode previousSibling { get; }
        IHTMLDOMNode removeChild(IHTMLDOMNode oldChild);
        IHTMLDOMNode removeNode(bool fDeep);
    }

    public interface IHTMLBodyElement
    {
        IHTMLTxtRange createTextRange();
    }

    public interface IHTMLImgElement
    {
    }

    public interface IHTMLElementCollection : IEnumerable
    {
        int length { get; }
        object item(object name, object index);
    }

    public interface IHTMLTable
    {
        int cols { get; set; }
        IHTMLElementCollection rows { get; }
        object insertRow(int index);
        void deleteRow(int index);
    }

    public interface IHTMLTableRow
    {
        IHTMLElementCollection cells { get; }
        int sectionRowIndex { get; }
        int rowIndex { get; }
        object insertCell(int index);
        void deleteCell(int index);
    }

    public interface IHTMLTableCell
    {
        int cellIndex { get; }
        int colSpan { get; set; }
        int rowSpan { get; set; }
        object width { get; set; }
    }

    public interface IHTMLControlRange
    {
        int length { get; }
        IHTMLElement item(int index);
    }

    public interface IHTMLTxtRange
    {
        string text { get; set; }
        IHTMLElement parentElement();
        void pasteHTML(string html);
        void collapse(bool start);
        bool findText(string @string, int count, int flags);
        void select();
        void scrollIntoView(bool fStart);
    }
}
