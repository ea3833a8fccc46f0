// Stand-in for the mshtml COM interop library (Microsoft.mshtml), written for this project: only the document
// interfaces and members that VELVENEX's WebBrowser / HtmlElement extensions call. The objects come from the browser's
// HtmlDocument.DomDocument; where the browser's document does not implement them, the callers' casts give null.
namespace mshtml
{
    public interface IHTMLDocument2
    {
        IHTMLElement body { get; }
        IHTMLSelectionObject selection { get; }
        bool queryCommandState(string cmdID);
        bool queryCommandEnabled(string cmdID);
    }

    public interface IHTMLDocument3
    {
        IHTMLElement getElementById(string v);
    }

    public interface IHTMLDocument4
    {
    }

    /// <summary>The document object itself.</summary>
    public abstract class HTMLDocumentClass : IHTMLDocument3
    {
        public abstract IHTMLElement getElementById(string v);
    }

    public interface IHTMLSelectionObject
    {
        /// <summary>A text range, or a control range when an image or other control is selected.</summary>
        object createRange();
    }
}
