// Stand-in for CefSharp (the Chromium browser for .NET), written for this project: a plain browser
// with no Chromium engine. Only the members that Solmeren.System's ChromiumWebBrowser calls are here; WebView
// (CefSharp.WinForms) fetches pages itself and shows their text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CefSharp
{
    public enum LogSeverity
    {
        Verbose,
        Info,
        Warning,
        Error,
        ErrorReport,
        Disable
    }

    public enum NavigationType
    {
        LinkClicked,
        FormSubmitted,
        BackForward,
        Reload,
        FormResubmitted,
        Other
    }

    /// <summary>
    /// Process-wide settings given to CEF.Initialize.
    /// </summary>
    public class Settings
    {
        public string LocalesDirPath { get; set; }
        public string LogFile { get; set; }
        public LogSeverity LogSeverity { get; set; }
        public bool AutoDetectProxySettings { get; set; }
        public string Locale { get; set; }
    }

    /// <summary>
    /// Per-browser settings; the stand-in runs no scripts, plug-ins or drag and drop anyway.
    /// </summary>
    public class BrowserSettings
    {
        public bool DragDropDisabled { get; set; }
        public bool DeveloperToolsDisabled { get; set; }
        public bool DomPasteDisabled { get; set; }
        public bool WebGlDisabled { get; set; }
    }

    public interface IRequest
    {
        string Url { get; }
    }

    public interface IRequestResponse
    {
        IRequest Request { get; }
    }

    public interface IWebBrowser
    {
        string Address { get; }
        bool IsLoading { get; }
        bool CanGoBack { get; }
        bool CanGoForward { get; }
        void Load(string url);
        void SetNavState(bool isLoading, bool canGoBack, bool canGoForward);
    }

    public interface IRequestHandler
    {
        /// <summary>True cancels the navigation.</summary>
        bool OnBeforeBrowse(IWebBrowser browser, IRequest request, NavigationType navigationType, bool isRedirect);

        /// <summary>True cancels loading the resource.</summary>
        bool OnBeforeResourceLoad(IWebBrowser browser, IRequestResponse requestResponse);

        void OnResourceResponse(IWebBrowser browser, string url, int status, string statusText, string mimeType, WebHeaderCollection headers);
    }

    public interface IMenuHandler
    {
        /// <summary>True keeps the browser's own context menu from showing.</summary>
        bool OnBeforeMenu(IWebBrowser browser);
    }

    public interface ILifeSpanHandler
    {
        /// <summary>True keeps the browser from opening the popup window.</summary>
        bool OnBeforePopup(IWebBrowser browser, string url, ref int x, ref int y, ref int width, ref int height);
    }

    public interface ILoadHandler
    {
        /// <summary>errorText may be replaced with the HTML to show; true means the handler showed the error itself.</summary>
        bool OnLoadError(IWebBrowser browser, string url, int errorCode, ref string errorText);
    }

    public interface ICookieVisitor
    {
        bool Visit(Cookie cookie, int count, int total, ref bool deleteCookie);
    }

    /// <summary>
    /// The engine's global state: whether it is initialised, and the cookies all browsers share.
    /// </summary>
    public static class CEF
    {
        private static readonly CookieContainer cookies = new CookieContainer();
        private static readonly HashSet<Uri> cookieSites = new HashSet<Uri>();

        public static bool IsInitialized { get; private set; }

        public static Settings Settings { get; private set; }

        public static bool Initialize(Settings settings)
        {
            Settings = settings;
            IsInitialized = true;
            return true;
        }

        public static void Shutdown()
        {
            IsInitialized = false;
        }

        internal static CookieContainer Cookies
        {
            get { return cookies; }
        }

        internal static void NoteCookieSite(Uri uri)
        {
            lock (cookieSites)
            {
                cookieSites.Add(new Uri(uri.GetLeftPart(UriPartial.Authority) + "/"));
            }
        }

        /// <summary>
        /// Hands every stored cookie to the visitor, which may ask to delete it. False when the
        /// engine is not initialised.
        /// </summary>
        public static bool VisitAllCookies(ICookieVisitor visitor)
        {
            if (!IsInitialized)
            {
                return false;
            }

            List<Cookie> all;
            lock (cookieSites)
            {
                all = cookieSites.SelectMany(u => cookies.GetCookies(u).Cast<Cookie>()).Distinct().ToList();
            }

            for (int i = 0; i < all.Count; i++)
            {
                bool delete = false;
                bool goOn = visitor.Visit(all[i], i, all.Count, ref delete);
                if (delete)
                {
                    all[i].Expired = true;
                }

                if (!goOn)
                {
                    break;
                }
            }

            return true;
        }

        /// <summary>
        /// Expires the cookies of the URL, all of them or the one named.
        /// </summary>
        public static bool DeleteCookies(string url, string name)
        {
            foreach (Cookie cookie in cookies.GetCookies(new Uri(url)))
            {
                if (string.IsNullOrEmpty(name) || cookie.Name == name)
                {
                    cookie.Expired = true;
                }
            }

            return true;
        }
    }
}
