/*
 * Extends the WinForms WebBrowser with editing helpers for an HTML editor built on the MSHTML
 * document. Most helpers start from the browser's Document and reach its COM DOM through
 * DomDocument2, DisplayServices or MarkupServices, returning null or false when no document is
 * loaded. The caret, selection and text-range helpers build on one another in that order.
 * Formatting and clipboard commands forward to ExecCommand, while FindText keeps a static range
 * and last search text shared by every browser, so repeated calls walk forward through matches.
 * FixBrowserVersion writes registry browser-emulation values, and FileDialogHelper points file and
 * folder dialogs at the configured default directory.
 */
using System.Drawing;
using System.Runtime.Remoting;

using mshtml;

using VELVENEX.Data.Extensions;
using VELVENEX.Configuration;


namespace System.Windows.Forms
{
    /// <summary>
    /// All members are extension or static helpers; the only state is the pair of static search
    /// fields further down, which every WebBrowser instance shares.
    /// </summary>
    public static class WebBrowserExtensions
    {
        static WebBrowserExtensions()
        {
        }

        /// <summary>
        /// Writes the browser-emulation registry entry for the calling assembly's executable name
        /// so the embedded control renders in a newer document mode. On Windows 10 it writes 12001
        /// directly; otherwise the value comes from GetEmbVersion. Any exception, including one
        /// from reading the OS version, is swallowed so the caller carries on.
        /// </summary>
        public static void FixBrowserVersion(this WebBrowser editor)
        {
            try
            {
                // GetCallingAssembly is the assembly that called this method, so the name follows
                // the caller, not this library; e.g. a location ending in Editor.dll yields
                // Editor, which becomes Editor.exe below.
                String appName = System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetCallingAssembly().Location);

                Solmeren.Common.WindowsVersion winVersion = Solmeren.Common.Utils.GetOSVersion();
                if (winVersion == Solmeren.Common.WindowsVersion.Windows10)
                {
                    FixBrowserVersion(appName, 12001);//IE11 EDGE Mode
                }
                else
                {
                    FixBrowserVersion(appName);
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Registry.SetValue creates the FeatureControl key if absent and stores ieVer as a DWORD
        /// named after the executable. A failure for one hive, such as no write rights to
        /// HKEY_LOCAL_MACHINE, is swallowed so the remaining writes still run.
        /// </summary>
        private static void FixBrowserVersion(string root, string appName, object ieVer)
        {
            try
            {
                Microsoft.Win32.Registry.SetValue(root + @"\Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION",
                    appName, ieVer, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Writes the same value four times: for the .exe name and the .vshost.exe name, each in
        /// the machine hive and the current-user hive; each write is independent of the others.
        /// </summary>
        private static void FixBrowserVersion(string appName, object ieVer)
        {
            FixBrowserVersion("HKEY_LOCAL_MACHINE", appName + ".exe", ieVer);
            FixBrowserVersion("HKEY_CURRENT_USER", appName + ".exe", ieVer);

            FixBrowserVersion("HKEY_LOCAL_MACHINE", appName + ".vshost.exe", ieVer);
            FixBrowserVersion("HKEY_CURRENT_USER", appName + ".vshost.exe", ieVer);
        }

        /// <summary>
        /// Derives the emulation value from the installed browser version instead of using a fixed
        /// one.
        /// </summary>
        private static void FixBrowserVersion(string appName)
        {
            //Get IE Version
            int ieVer = GetEmbVersion();

            FixBrowserVersion(appName, ieVer);
        }

        /// <returns>Returns the browser emulation value for the installed version of Internet Explorer</returns>
        private static int GetEmbVersion()
        {
            int browserVersion = GetBrowserVersion();
            // Maps a major version to an emulation value: 11 gives 11*1000+1 = 11001, 10 gives
            // 10001, 9 gives 9*1111 = 9999, 8 gives 8888, and 7 or lower, including 0 when nothing
            // could be read, gives 7000.
            if (browserVersion > 9)
            {
                return browserVersion * 1000 + 1;
            }
            if (browserVersion > 7)
            {
                return browserVersion * 1111;
            }
            return 7000;
        }

        /// <returns>Returns the major version of Internet Explorer or 0 if it cannot be read</returns>
        private static int GetBrowserVersion()
        {
            const string registryPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer";
            // Each value name is read and the largest major version found is kept, so a newer
            // svcVersion wins over an older Version entry.
            string[] names = new string[] { "svcVersion", "svcUpdateVersion", "Version", "W2kVersion" };
            int version = 0;
            for (int i = 0; i < names.Length; i++)
            {
                // If the key exists but a value is missing, GetValue yields the default "0"; if
                // the key is missing it yields null, which Convert.ToString turns into an empty
                // string that fails TryParse and is skipped.
                var value = Microsoft.Win32.Registry.GetValue(registryPath, names[i], "0");
                var strValue = Convert.ToString(value);
                if (strValue != null)
                {
                    // Only the text before the first dot is parsed, e.g. "11.0.9600" gives "11"; a
                    // string without a dot, or starting with one, is parsed whole.
                    int nDotIndex = strValue.IndexOf('.');
                    if (nDotIndex > 0)
                    {
                        strValue = strValue.Substring(0, nDotIndex);
                    }
                    int var = 0;
                    if (Int32.TryParse(strValue, out var))
                    {
                        version = Math.Max(version, var);
                    }
                }
            }

            return version;
        }

        /// <summary>
        /// Finds the nearest Form among the parents of the browser.
        /// </summary>
        /// <param name="editor"></param>
        /// <returns></returns>
        public static Form ParentForm(this WebBrowser editor)
        {
            return findParentForm(editor);
        }

        /// <summary>
        /// Walks up Parent links recursively and returns the first ancestor that is a Form, or null
        /// when the chain ends; the starting control itself is never tested.
        /// </summary>
        private static Form findParentForm(Control control)
        {
            if (control != null && control.Parent != null)
            {
                if (control.Parent is Form)
                {
                    return control.Parent as Form;
                }
                return findParentForm(control.Parent);
            }

            return null;
        }

        /// <summary>
        /// Returns null when no document is loaded; otherwise delegates to
        /// HtmlDocument.GetElementById.
        /// </summary>
        public static HtmlElement GetElementById(this WebBrowser editor, string id)
        {
            if (editor.Document != null)
            {
                HtmlDocument doc = editor.Document;
                if (doc != null)
                {
                    return doc.GetElementById(id);
                }
            }

            return null;
        }

        /// <summary>
        /// Exposes the underlying COM document as IHTMLDocument2, or null when no document is
        /// loaded or it does not implement that interface; most helpers below go through this.
        /// </summary>
        public static mshtml.IHTMLDocument2 DomDocument2(this WebBrowser editor)
        {
            if (editor.Document != null)
            {
                HtmlDocument doc = editor.Document;
                if (doc != null && doc.DomDocument != null && doc.DomDocument is mshtml.IHTMLDocument2)
                {
                    return doc.DomDocument as mshtml.IHTMLDocument2;
                }
            }

            return null;
        }

        public static mshtml.IHTMLBodyElement BodyElement(this WebBrowser editor)
        {
            var doc = DomDocument2(editor);
            if (doc != null)
            {
                return doc.body as mshtml.IHTMLBodyElement;
            }

            return null;
        }
        
        public static mshtml.IMarkupServices MarkupServices(this WebBrowser editor)
        {
            if (editor.Document != null)
            {
                // The cast to IHTMLDocument4 only checks that a document object is present; the
                // second cast asks the same COM object for IMarkupServices.
                mshtml.IHTMLDocument4 htmlDoc4 = editor.Document.DomDocument as mshtml.IHTMLDocument4;

                if (htmlDoc4 != null)
                {
                    return htmlDoc4 as mshtml.IMarkupServices;
                }
            }

            return null;
        }

        public static mshtml.IDisplayServices DisplayServices(this WebBrowser editor)
        {
            if (editor.Document != null)
            {
                return editor.Document.DomDocument as mshtml.IDisplayServices;
            }
            return null;
        }

        /// <summary>
        /// Returns null when there is no document or no display services; otherwise whatever caret
        /// the display services hand back.
        /// </summary>
        public static mshtml.IHTMLCaret GetCaret(this WebBrowser editor)
        {
            mshtml.IHTMLCaret caret = null;
            var disp = DisplayServices(editor);
            if (disp != null)
            {
                disp.GetCaret(out caret);
            }
            return caret;
        }

        /// <summary>
        /// get the HtmlElement from caret position.
        /// </summary>
        /// <param name="editor"></param>
        /// <returns></returns>
        public static HtmlElement GetElementFromCaretPosition(this WebBrowser editor)
        {
            // Any failure, such as no loaded Document, is swallowed and yields null. With no caret
            // GetTagPoint returns (0,0), so the element at the top-left corner comes back.
            try
            {
                /* Get the caret and its position.  
                 * Then we can compute what element 
                 * was in that position... */
                tagPOINT tagPoint = GetTagPoint(editor);

                System.Drawing.Point eleLocation = new System.Drawing.Point(tagPoint.x, tagPoint.y);
                return editor.Document.GetElementFromPoint(eleLocation);
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// get the point of caret.
        /// Location relative to the top left corner of the browser (! not relative to the scroll position).
        /// </summary>
        /// <param name="editor"></param>
        /// <returns></returns>
        public static tagPOINT GetTagPoint(this WebBrowser editor)
        {
            tagPOINT tagPoint = new tagPOINT();

            IHTMLCaret caret = GetCaret(editor);
            if (caret != null)
            {
                caret.GetLocation(out tagPoint, 1);
            }

            return tagPoint;
        }

        public static _CARET_DIRECTION GetCaretDirection(this WebBrowser editor)
        {
            // CARET_DIRECTION_SAME is returned unchanged when no caret can be obtained.
            var pDirection = _CARET_DIRECTION.CARET_DIRECTION_SAME;

            IHTMLCaret caret = GetCaret(editor);
            if (caret != null)
            {
                caret.GetCaretDirection(out pDirection);
            }

            return pDirection;
        }

        public static IHTMLSelectionObject Selection(this WebBrowser editor)
        {
            if (DomDocument2(editor) != null)
            {
                // DomDocument2 is called again here, fetching the COM document a second time;
                // without a loaded document null is returned.
                IHTMLSelectionObject selection = DomDocument2(editor).selection;

                if (selection != null)
                {
                    return selection;
                }
            }

            return null;
        }

        public static IHTMLTxtRange TextRange(this WebBrowser editor)
        {
            var selection = Selection(editor);
            if (selection != null)
            {
                // For a control selection, such as a selected image, createRange does not return a
                // text range and the cast yields null, so Insert and Paste then do nothing.
                return selection.createRange() as IHTMLTxtRange;
            }
            return null;
        }

        public static IHTMLImgElement ImageRange(this WebBrowser editor)
        {
            var selection = Selection(editor);
            if (selection != null)
            {
                // Non-null only when the selection's range is, or holds first, an image element.
                var created = selection.createRange();
                var controlRange = created as IHTMLControlRange;
                if (controlRange != null && controlRange.length > 0)
                {
                    return controlRange.item(0) as IHTMLImgElement;
                }
                // An empty control range or a text range falls through to this cast, which gives
                // null unless the created range is itself an image element.
                return created as IHTMLImgElement;
            }
            return null;
        }

        public static void Insert(this WebBrowser editor, string contents)
        {
            var range = TextRange(editor);
            if (range != null)
            {
                // pasteHTML replaces the range's content with the markup; collapse(false) then
                // shrinks the range to its end point, just after the inserted content.
                range.pasteHTML(contents);
                range.collapse(false);
            }
        }

        public static void Paste(this WebBrowser editor)
        {
            // Clipboard.GetText returns an empty string when the clipboard holds no Unicode text,
            // and that is pasted as well.
            string value = Clipboard.GetText(TextDataFormat.UnicodeText);
            Paste(editor, value);
        }

        public static void Paste(this WebBrowser editor, string s)
        {
            // The text goes through the Remove extension with line breaks and these entity
            // fragments, then is trimmed, before being pasted as HTML into the current text range;
            // with no text range nothing is pasted.
            s = s.Remove("\r\n", "\n", "&nbsp;", "nbsp;", "&amp;", "amp;").Trim();

            var range = TextRange(editor);
            if (range != null)
            {
                range.pasteHTML(s);
            }
        }

        public static void Copy(this WebBrowser editor)
        {
            // The ExecCommand wrappers from here on do not check Document, so they require a
            // loaded document; each acts on the current selection.
            editor.Document.ExecCommand("Copy", false, null);
        }

        public static void Cut(this WebBrowser editor)
        {
            editor.Document.ExecCommand("Cut", false, null);
        }

        public static void CreateLink(this WebBrowser editor)
        {
            // Passing true shows the browser's own link dialog, which is why no URL is supplied.
            editor.Document.ExecCommand("createlink", true, null);
        }

        public static void CreateLink(this WebBrowser editor, string url)
        {
            // No dialog is shown; the given URL is applied to the selection.
            editor.Document.ExecCommand("createlink", false, url);
        }

        public static void UnLink(this WebBrowser editor)
        {
            editor.Document.ExecCommand("unlink", false, null);
        }

        public static void Sup(this WebBrowser editor)
        {
            editor.Document.ExecCommand("superscript", false, null);
        }

        public static void Sub(this WebBrowser editor)
        {
            editor.Document.ExecCommand("subscript", false, null);
        }

        public static void Bold(this WebBrowser editor)
        {
            editor.Document.ExecCommand("bold", false, null);
        }

        public static void Italic(this WebBrowser editor)
        {
            editor.Document.ExecCommand("italic", false, null);
        }

        public static void Underline(this WebBrowser editor)
        {
            editor.Document.ExecCommand("underline", false, null);
        }

        public static void Undo(this WebBrowser editor)
        {
            editor.Document.ExecCommand("undo", false, null);
        }

        public static void Redo(this WebBrowser editor)
        {
            editor.Document.ExecCommand("redo", false, null);
        }

        public static void JustifyFull(this WebBrowser editor)
        {
            editor.Document.ExecCommand("JustifyFull", false, null);
        }

        public static void JustifyLeft(this WebBrowser editor)
        {
            editor.Document.ExecCommand("JustifyLeft", false, null);
        }

        public static void JustifyRight(this WebBrowser editor)
        {
            editor.Document.ExecCommand("JustifyRight", false, null);
        }

        public static void JustifyCenter(this WebBrowser editor)
        {
            editor.Document.ExecCommand("JustifyCenter", false, null);
        }

        /// <summary>
        /// Returns the state of a command such as "bold" for the current selection; no document or
        /// any COM error gives false.
        /// </summary>
        public static bool GetQueryState(this WebBrowser editor, string state)
        {
            try
            {
                if (DomDocument2(editor) != null)
                {
                    return DomDocument2(editor).queryCommandState(state);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Seeds the find form with the selected text, or null when nothing is selected;
        /// ReplaceText does the same for the replace form.
        /// </summary>
        public static void FindText(this WebBrowser editor)
        {
            String textToFind = null;
            var range = TextRange(editor);
            if (range != null)
            {
                if (!String.IsNullOrEmpty(range.text))
                {
                    textToFind = range.text;
                }
            }

            FindTextForm.FindText(editor, textToFind);
        }

        public static void ReplaceText(this WebBrowser editor)
        {
            String textToFind = null;
            var range = TextRange(editor);
            if (range != null)
            {
                if (!String.IsNullOrEmpty(range.text))
                {
                    textToFind = range.text;
                }
            }

            FindReplaceForm.FindText(editor, textToFind);
        }

        /// <summary>
        /// Range of the last accepted match; FindText collapses it to its end to continue after
        /// that match. Being static, it is one search position shared by every WebBrowser.
        /// </summary>
        static IHTMLTxtRange m_FindTextRange;
        /// <summary>
        /// Text of the last accepted match; a different search text discards the stored range and
        /// restarts from the top.
        /// </summary>
        static String m_LastText;

        /// <summary>
        /// Setting text replaces the range content with plain text; a null range or one with empty
        /// text is left alone, so a replace only happens once something has been found and
        /// selected.
        /// </summary>
        internal static void Replace(IHTMLTxtRange range, string replaceWith)
        {
            if (range != null && !String.IsNullOrEmpty(range.text))
            {
                range.text = replaceWith;
            }
        }

        /// <summary>
        /// 查询特定的元素
        /// </summary>
        /// <param name="range"></param>
        /// <param name="withTagName"></param>
        /// <param name="classNames"></param>
        /// <returns></returns>
        public static HTMLElementInfo FindParentElementByClassName(IHTMLTxtRange range, bool withTagName, params string[] classNames)
        {
            if (range != null)
            {
                // Starts from the element that contains the range and walks outward; matching is
                // done by the recursive helper.
                IHTMLElement parent = range.parentElement();

                return findParentElementByClassName(parent, withTagName, classNames);
            }

            return null;
        }

        /// <summary>
        /// Tests the element's className against the list with ContainsInTable; if that fails and
        /// withTagName is set, tests its tagName the same way, which lets "td" match a table cell.
        /// Otherwise it recurses to parentElement, returning null once the top is passed.
        /// </summary>
        private static HTMLElementInfo findParentElementByClassName(IHTMLElement parent, bool withTagName, string[] classNames)
        {
            if (parent != null)
            {
                if (parent.className.ContainsInTable(true, classNames))
                {
                    return new HTMLElementInfo { Element = parent, ClassName = parent.className, TagName = parent.tagName };
                }
                else
                {
                    if (withTagName)
                    {
                        if (parent.tagName.ContainsInTable(true, classNames))
                        {
                            return new HTMLElementInfo { Element = parent, ClassName = parent.className, TagName = parent.tagName };
                        }
                        else
                        {
                            return findParentElementByClassName(parent.parentElement, withTagName, classNames);
                        }
                    }
                    else
                    {
                        return findParentElementByClassName(parent.parentElement, withTagName, classNames);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Searches forward from the last accepted match, accepting a hit only if it lies inside an
        /// element whose class or tag is in the fixed list, then selects and scrolls to it. flag
        /// goes straight to findText. Returns the accepted range, or the stored range unchanged
        /// when text is null or empty.
        /// </summary>
        public static IHTMLTxtRange FindText(this WebBrowser editor, String text, int flag)
        {
            if (String.IsNullOrEmpty(text))
            {
                return m_FindTextRange;
            }

            // Focuses the browser so the selection made below is visible.
            editor.Select();

            IHTMLDocument2 doc2 = DomDocument2(editor);
            if (doc2 != null)
            {
                IHTMLBodyElement body = doc2.body as IHTMLBodyElement;
                if (body != null)
                {
                    // The length of the HTML source is used as the search span passed to findText.
                    int totalLength = editor.DocumentText.Length;

                    bool newRange = false;

                    /*
                       Thus, the best way to take care of this problem is:

                           Independently search text forward and backward.
                           The first search of text forward or backward must be done by IHTMLBodyElement::createTextRange() method.
                           After having found a text, later searches of text starting from the current position is done by IHTMLTxtRange::moveStart() method.
                    */

                    if (m_LastText != text)
                    {
                        // A new search text must not continue from the old text's position.
                        m_FindTextRange = null;
                    }

                    if (m_FindTextRange != null)
                    {
                        // Collapsing to the end makes the next findText start just after the
                        // previous match instead of finding it again.
                        m_FindTextRange.collapse(false);
                    }
                    else
                    {
                        //In this case, the search is performed from the head of text to forward direction. 
                        //It is the start search position when search direction is forward.
                        newRange = true;
                        m_FindTextRange = body.createTextRange();
                    }

                    if (m_FindTextRange != null)
                    {
                        bool bFind = false;

                        // Example: with a first match A outside the listed sections and a later
                        // match B inside one, a first search finds A, rejects it and, since the
                        // range is new, loops on to B and selects it.
                        if (m_FindTextRange.findText(text, totalLength, flag))
                        {
                            HTMLElementInfo result = FindParentElementByClassName(m_FindTextRange, true, "text", "podstawa-prawna", "preambula", "tytul", "srodtytul", "blok", "fragment", "td");
                            if (result != null && result.Element != null)
                            {
                                bFind= true;
                                m_FindTextRange.select();
                                m_FindTextRange.scrollIntoView(true);

                                m_LastText = text;
                            }
                            else
                            {
                                //przeszukanie okragu
                                if (!newRange)
                                {
                                    // From a continued position a rejected match is skipped by
                                    // calling FindText again: m_LastText still equals text, so
                                    // that call collapses past this match and searches on.
                                    IHTMLTxtRange winResult = editor.FindText(text, flag);
                                    if (winResult != null)
                                    {
                                        bFind = true;
                                    }
                                }
                                else
                                {
                                    // A first search from the top keeps looking for later matches
                                    // until one lies inside the allowed sections.
                                    while (!bFind)
                                    {
                                        m_FindTextRange.collapse(false);
                                        if (!m_FindTextRange.findText(text, totalLength, flag))
                                        {
                                            break;
                                        }
                                        result = FindParentElementByClassName(m_FindTextRange, true, "text", "podstawa-prawna", "preambula", "tytul", "srodtytul", "blok", "fragment", "td");
                                        if (result != null && result.Element != null)
                                        {
                                            bFind = true;
                                            m_FindTextRange.select();
                                            m_FindTextRange.scrollIntoView(true);
                                            m_LastText = text;
                                        }
                                    }
                                }

                            }
                        }

                        // No acceptable match remains after the current position.
                        if (!bFind)
                        {
                            // Clearing the range while m_LastText still holds the text makes the
                            // next call build a fresh range from the top, so the call below wraps
                            // around; e.g. repeating the search after B finds nothing past B,
                            // restarts at the top and reaches B again via A. From a new range
                            // there is nothing to wrap to and null is returned.
                            m_FindTextRange = null;

                            //przeszukanie okragu
                            if (!newRange)
                            {
                                editor.FindText(text, flag);
                            }
                        }
                    }
                }
            }

            return m_FindTextRange;
        }

        public static void Find(this WebBrowser editor)
        {
            String textToFind = null;
            var range = TextRange(editor);
            if (range != null)
            {
                if (!String.IsNullOrEmpty(range.text))
                {
                    textToFind = range.text;
                }
            }

            editor.Find(textToFind);
        }

        /// <summary>
        /// Opens the browser's own find dialog with Ctrl+F and, when there is text, pastes it with
        /// Ctrl+V; the text travels through the clipboard, so its previous contents are
        /// overwritten.
        /// </summary>
        public static void Find(this WebBrowser editor, string textToFind)
        {
            bool found = false;

            if (textToFind != null)
            {
                // Reset Clipboard and Copy selected text.
                Clipboard.SetText(textToFind);
                found = true;
            }
            else
            {
                var range = TextRange(editor);
                if (range != null)
                {
                    if (!String.IsNullOrEmpty(range.text))
                    {
                        Clipboard.SetText(range.text);
                        found = true;
                    }
                }
            }

            // The browser must have focus for the simulated keystrokes to reach it; SendWait
            // blocks until they have been processed.
            editor.Select();

            // Bring up Find window and paste selected text.
            SendKeys.SendWait("^f");
            if (found)
            {
                SendKeys.SendWait("^v");
            }
        }

        /// <summary>
        /// Like CanRedo and CanUnlink, reports whether the command is enabled right now, giving
        /// false without a document or on any COM error.
        /// </summary>
        public static bool CanUndo(this WebBrowser editor)
        {
            try
            {
                if (DomDocument2(editor) != null)
                {
                    return DomDocument2(editor).queryCommandEnabled("Undo");
                }
            }
            catch
            {
            }

            return false;
        }

        public static bool CanRedo(this WebBrowser editor)
        {
            try
            {
                if (DomDocument2(editor) != null)
                {
                    return DomDocument2(editor).queryCommandEnabled("Redo");
                }
            }
            catch
            {
            }

            return false;
        }

        public static bool CanUnlink(this WebBrowser editor)
        {
            try
            {
                if (DomDocument2(editor) != null)
                {
                    return DomDocument2(editor).queryCommandEnabled("UnLink");
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Only elements with an Id can be removed: the id is looked up again in the COM document
        /// and the found node is detached from its parent. Without a loaded Document the
        /// DomDocument access throws.
        /// </summary>
        public static void RemoveElement(this WebBrowser editor, HtmlElement e)
        {
            var doc = editor.Document.DomDocument as HTMLDocumentClass;
            if (doc != null && e.Id != null)
            {
                var targetElement = doc.getElementById(e.Id) as mshtml.IHTMLDOMNode;
                if (targetElement != null)
                {
                    targetElement.parentNode.removeChild(targetElement);
                }
            }
        }
    }

    /// <summary>
    /// Result of FindParentElementByClassName: the matched element plus its class and tag names as
    /// read when it matched.
    /// </summary>
    public sealed class HTMLElementInfo
    {
        public IHTMLElement Element { get; set; }
        public string ClassName { get; set; }
        public string TagName { get; set; }
    }

    public static class FileDialogHelper
    {
        /// <summary>
        /// Points the dialog at the configured default directory only when it is set and exists;
        /// otherwise InitialDirectory is left as it was. With CreateSubFolders on and subdir given,
        /// it prefers Default\subdir\doctype, or Default\subdir without doctype, if that folder
        /// exists. Example: Root, Export and Pdf give Root\Export\Pdf; if that folder is missing
        /// the dialog opens at Root, not Root\Export. Any error is swallowed.
        /// </summary>
        public static void SetInitialDirectory(FileDialog dlg, string subdir, string doctype)
        {
            try
            {
                VELVENEX.Configuration.ConfigFileElements.AdministrativeData ad = ConfigFile.GetAdministrativeData();

                if (ad != null && !String.IsNullOrEmpty(ad.DefaultDirectory) && IO.Directory.Exists(ad.DefaultDirectory))
                {
                    if (ad.CreateSubFolders && !String.IsNullOrEmpty(subdir))
                    {
                        string dir = System.IO.Path.Combine(ad.DefaultDirectory, subdir);

                        if (!String.IsNullOrEmpty(doctype))
                        {
                            dir = System.IO.Path.Combine(dir, doctype);
                        }

                        if (IO.Directory.Exists(dir))
                        {
                            dlg.InitialDirectory = dir;

                            return;
                        }
                    }

                    dlg.InitialDirectory = ad.DefaultDirectory;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts from the user's Personal folder so the dialog has a path even when no
        /// configuration is available or the configured directory is missing; a valid configured
        /// directory overrides it.
        /// </summary>
        public static void SetInitialDirectory(FolderBrowserDialog dlg)
        {
            try
            {
                dlg.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                VELVENEX.Configuration.ConfigFileElements.AdministrativeData ad = ConfigFile.GetAdministrativeData();

                if (ad != null && !String.IsNullOrEmpty(ad.DefaultDirectory) && IO.Directory.Exists(ad.DefaultDirectory))
                {
                    dlg.SelectedPath = ad.DefaultDirectory;
                }
            }
            catch
            {
            }
        }
    }
}
