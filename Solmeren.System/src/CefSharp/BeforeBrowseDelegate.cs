/*
 * Declares the handler signature for a browse event, receiving the browser, the request, the kind
 * of navigation and a redirect flag.
 */
namespace CefSharp
{
    public delegate void BeforeBrowseEventHandler(IWebBrowser browser, IRequest request, NavigationType navigationType, bool isRedirect);
}
