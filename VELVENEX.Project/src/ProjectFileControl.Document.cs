/*
 * Inserts numbered structural units and maintains the "metryczka" block in the HTML editor
 * document. Public Insert* wrappers feed insertEditorialElement (paragraf, artykul) or
 * insertHigherOrderElement (ksiega, czesc, tyt, dzial, rozdzial, oddzial, uzasadnienie). Those
 * methods pick a real parent and count existing units in its project XML, or in the whole
 * written-out document when there is no usable parent. They get the number and text from NrForm as
 * a '$'-separated string, build child elements with appendTextElement, reload the editor and move
 * CurrentElement to the result. CreateAndShowMetric runs the ProjectFileMetric dialog, saves
 * Options and then inserts or rebuilds the metryczka from the ProjectFile Temp* values. After an
 * accepted dialog it also refreshes whichever preview tab is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Linq;
using Aspose.Words;
using Aspose.Words.Saving;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using Solmeren.Zipx.General;
using Solmeren.Common;
using Solmeren.Security;
using Solmeren.Security.Forms;
using Solmeren.WindowsForms.Splash;
using VELVENEX.Data;
using VELVENEX.Project.Xml;
using VELVENEX.Configuration;
using VELVENEX.Configuration.Export;
using VELVENEX.Project.Zipx;
using VELVENEX.Project.Doc;
using VELVENEX.Project.NORDARIA;

namespace VELVENEX.Project
{
    public partial class ProjectFileControl : ProjectFileControlBase
    {
        /// <summary>
        /// Shortest overload: uses CurrentElement as the parent, with no preset text and a derived
        /// number.
        /// </summary>
        private HtmlElement insertEditorialElement(string cName, string cDisplayName, string prefix)
        {
            return insertEditorialElement(this.CurrentElement, cName, cDisplayName, prefix, string.Empty);
        }

        private HtmlElement insertEditorialElement(HtmlElement parent, string cName, string cDisplayName, string prefix)
        {
            return insertEditorialElement(parent, cName, cDisplayName, prefix, string.Empty);
        }

        private HtmlElement insertEditorialElement(HtmlElement parent, string cName, string cDisplayName, string prefix, string insertText)
        {
            return insertEditorialElement(parent, cName, cDisplayName, prefix, insertText, null, false);
        }

        /// <summary>
        /// values from NrForm or the preset array are read as: [0] derived number, [1] text, [2]
        /// "0" to keep the parent (anything else means a null parent), [4] "true"/"false" for
        /// wrapping the text in a ustep. A preset insertText always produces {count, text, "0", "",
        /// "false"}, so the dialog is skipped and the parent is kept.
        /// </summary>
        private HtmlElement insertEditorialElement(HtmlElement parent, string cName, string cDisplayName, string prefix, string insertText, string number, bool textAsSubParagraph)
        {
            // With SmartItemAppending on, a parent of the same class is not refused. sameType is
            // set and the new unit is later moved next to that parent.
            bool smartAppending = ConfigFile.GetAdministrativeData().SmartItemAppending;
            HtmlElement newElement = null;
            try
            {
                var count = 1;
                // "-1" is treated like null, so the number is derived by counting instead of being
                // given.
                if (number == "-1") number = null;
                parent = getRealParent(parent);
                var className = parent == null ? string.Empty : parent.GetClassName();
                // These classes cannot hold a numbered unit, so the parent is dropped and the unit
                // goes through the no-parent path.
                if (className == "metryczka" || className == "metryka" || className == "tabela" || className == "nazwa-zalacznika" || className == "do-aktu")
                {
                    parent = null;
                }
                string parentClassName = parent != null ? className : string.Empty;
                bool sameType = false;
                string parentId = parent == null ? null : parent.Id;
                // Without smart appending, a parent of the same class is refused with a warning,
                // and the element falls back to the no-parent path.
                if (smartAppending == false)
                {
                    if (parentClassName == cName)
                    {
                        VelvenexMessageBox.ShowWarning("Uwaga! Nie można dodać elementu " + cName + " do " + parentClassName + ".\r\nElement " + cName + " zostanie dodany na końcu dokumentu.");
                        parentClassName = string.Empty;
                        parent = null;
                    }
                }
                else
                {
                    if (parentClassName == cName)
                    {
                        sameType = true;
                    }
                }
                // Counting runs only when no explicit number was passed; an explicit number later
                // overrides values[0] in the nr text.
                if (number == null)
                {
                    if (parent != null && !string.IsNullOrEmpty(parentClassName))
                    {
                        if (sameType)
                        {
                            // Same-class parent: its own XHTML is parsed directly and its cName
                            // elements are counted with VELVENEX_GetElementCount, plus one.
                            XElement parsed = XElementEx.ParseEx(Html2Xhtml.ConvertTextToString(parent.OuterHtml.Trim()));
                            count = parsed.VELVENEX_GetElementCount(cName) + 1;
                        }
                        else
                        {
                            // Other parent: its HTML is converted to project XML with Html2Xml,
                            // and cName units are counted inside that subtree.
                            XElement converted = Html2Xml.GetXmlAsync(Html2Xhtml.ConvertTextToString(parent.OuterHtml.Trim()), this.CurrentProjectInfo, true);
                            count = converted.VELVENEX_GetElementsCount(cName) + 1;
                        }
                    }
                    else
                    {
                        // No parent: the whole editor document is written to a file and converted,
                        // so the count covers every unit. For example, three artykul elements give
                        // count 4.
                        string documentPath = WriteHtmlDocument();
                        XElement document = Html2Xml.GetXmlAsync(Html2Xhtml.ConvertFromFileToString(documentPath), CurrentProjectInfo, true);
                        count = document.VELVENEX_GetElementsCount(cName) + 1;
                    }
                }
                string[] values = null;
                // Under smart appending an empty text becomes "-", which takes the preset branch
                // below, so NrForm is never shown.
                if (smartAppending && string.IsNullOrEmpty(insertText))
                {
                    insertText = "-";
                }
                if (string.IsNullOrEmpty(insertText))
                {
                    // The dialog returns one '$'-separated string. A result without '$' splits
                    // into a single entry, and the Length check below then skips the insertion.
                    values = NrForm.GetNumberAndText(cDisplayName, parentClassName, count.ToString()).Split('$');
                }
                else
                {
                    values = new string[] { count.ToString(), insertText, "0", string.Empty, "false" };
                }
                if (values.Length > 1)
                {
                    DoProgress("TIMER");
                    // values[2] other than "0" passes a null parent, the same fallback used when
                    // the parent is refused above.
                    newElement = appendTextElement(cName, string.Empty, values[2] == "0" ? parent : null);
                    // nr text is the prefix, a space and the number, for example "§ 4" for
                    // paragraf or "Artykuł 4" for artykul.
                    appendTextElement("nr", prefix + " " + (number == null ? values[0] : number), newElement);
                    // Convert.ToBoolean accepts only "true"/"false" (any case). Other values throw
                    // a FormatException, which is shown by the general catch below.
                    bool asSubParagraph = Convert.ToBoolean(values[4]);
                    if (textAsSubParagraph) asSubParagraph = true;
                    HtmlElement paragraph = null;
                    // Sub-paragraph form: a ustep div holding an "nrl" span "1. " and a text span,
                    // instead of a plain text child.
                    if (asSubParagraph)
                    {
                        paragraph = appendTextElement("ustep", string.Empty, newElement, "div");
                        appendTextElement("nrl", "1. ", paragraph, "span");
                        appendTextElement("text", values[1], paragraph, "span");
                        newElement.AppendChild(paragraph);
                    }
                    else
                    {
                        appendTextElement("text", values[1], newElement);
                    }
                    // A failure in FixNbsp is swallowed, so a completed insertion is not reported
                    // as an error.
                    try
                    {
                        newElement.FixNbsp();
                    }
                    catch { }
                    CurrentElement = newElement;
                    // During pasted-text analysis the reload third argument is always false.
                    // Otherwise it is true only when the number was derived.
                    if (!IsPastedTextAnalize)
                    {
                        reload(true, false, number == null);
                    }
                    else
                    {
                        reload(true, false, false);
                    }
                    if (smartAppending)
                    {
                        // Both elements are looked up again by Id in Editor.Document after the
                        // reload, and the new unit is moved relative to the same-class parent.
                        if (sameType && parentId != null)
                        {
                            HtmlElement targetElement = Editor.Document.GetElementById(parentId);
                            HtmlElement movedElement = Editor.Document.GetElementById(newElement.Id);
                            CurrentElement = targetElement;
                            MoveHtmlElement(movedElement, targetElement, 2, 0);
                        }
                    }
                    // In all other cases the selection moves to the ustep (when
                    // textAsSubParagraph) or the new unit, re-fetched by Id and falling back to
                    // the local reference.
                    if (!(smartAppending && sameType && parentId != null))
                    {
                        HtmlElement chosenElement = textAsSubParagraph ? paragraph : newElement;
                        CurrentElement = Editor.Document.GetElementById(chosenElement.Id) ?? chosenElement;
                    }
                }
            }
            catch (COMException cex)
            {
                // COM errors are reported only when the new element already exists, because its
                // OuterHtml is passed along.
                if (newElement != null) catchCOMException(newElement.OuterHtml, cex);
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex,"Błąd podczas dodawania elementu " + cDisplayName + ".\r\nOpis błędu:\r\n\r\n" + ex.Message);            }
            // On any failure CurrentElement is still returned, so callers get the previous
            // selection or a partly built unit.
            return CurrentElement;
        }

        /// <summary>
        /// Paragraph wrappers use class "paragraf" with prefix "§". The int overload passes the
        /// number as text with empty insertText, so the dialog still runs unless smart appending is
        /// on.
        /// </summary>
        public HtmlElement InsertParagraph() { return InsertParagraph(CurrentElement); }
        public HtmlElement InsertParagraph(int num) { return InsertParagraph(CurrentElement, string.Empty, num.ToString(), false); }
        public HtmlElement InsertParagraph(HtmlElement parent) { return insertEditorialElement(parent, "paragraf", "Paragraf", "§"); }
        public HtmlElement InsertParagraph(HtmlElement parent, string insertText) { return insertEditorialElement(parent, "paragraf", "Paragraf", "§", insertText); }
        public HtmlElement InsertParagraph(HtmlElement parent, string insertText, string number, bool textAsSubParagraph) { return insertEditorialElement(parent, "paragraf", "Paragraf", "§", insertText, number, textAsSubParagraph); }
        /// <summary>
        /// Article wrappers mirror the paragraph ones with class "artykul" and prefix "Artykuł".
        /// </summary>
        public HtmlElement InsertArticle() { return InsertArticle(CurrentElement); }
        public HtmlElement InsertArticle(int num) { return InsertArticle(CurrentElement, string.Empty, num.ToString(), false); }
        public HtmlElement InsertArticle(HtmlElement parent) { return insertEditorialElement(parent, "artykul", "Artykuł", "Artykuł"); }
        public HtmlElement InsertArticle(HtmlElement parent, string insertText) { return insertEditorialElement(parent, "artykul", "Artykuł", "Artykuł", insertText); }
        public HtmlElement InsertArticle(HtmlElement parent, string insertText, string number, bool textAsSubParagraph) { return insertEditorialElement(parent, "artykul", "Artykuł", "Artykuł", insertText, number, textAsSubParagraph); }

        /// <summary>
        /// Convenience overloads default to an empty title and UNDEFINED_NUM, which triggers
        /// counting.
        /// </summary>
        private void insertHigherOrderElement(string cName, string cDisplayName)
        {
            insertHigherOrderElement(CurrentElement, cName, cDisplayName, string.Empty);
        }

        private HtmlElement insertHigherOrderElement(HtmlElement parent, string cName, string cDisplayName)
        {
            return insertHigherOrderElement(parent, cName, cDisplayName, string.Empty);
        }

        private HtmlElement insertHigherOrderElement(HtmlElement parent, string cName, string cDisplayName, string title)
        {
            return insertHigherOrderElement(parent, cName, cDisplayName, title, UNDEFINED_NUM);
        }

        /// <summary>
        /// Inserts book, part, title, division, chapter, subdivision, justification or attachment
        /// units. num UNDEFINED_NUM means derive the number by counting existing units.
        /// </summary>
        private HtmlElement insertHigherOrderElement(HtmlElement parent, string cName, string cDisplayName, string title, int num)
        {
            HtmlElement newElement = null;
            try
            {
                // Parent filtering is the same as for editorial elements: these container classes
                // are replaced by a null parent.
                parent = getRealParent(parent);
                var className = parent == null ? string.Empty : parent.GetClassName();
                if (className == "metryczka" || className == "metryka" || className == "tabela" || className == "nazwa-zalacznika" || className == "do-aktu")
                {
                    parent = null;
                }
                string parentClassName = parent != null ? className : string.Empty;
                // A same-class parent is refused with a warning, except for zalacznik, which may
                // sit inside another zalacznik.
                if (parentClassName == cName && cName != "zalacznik")
                {
                    VelvenexMessageBox.ShowWarning("Uwaga! Nie można dodać elementu " + cName + " do " + parentClassName + ".\r\nElement " + cName + " zostanie dodany na końcu dokumentu.");
                    parentClassName = string.Empty;
                    parent = null;
                }
                // zalacznik units are counted with VELVENEX_GetDescendantsCount using
                // "zalacznik_bin" as the second argument. Every other class is counted with
                // VELVENEX_GetElementsCount. One is then added in both cases.
                if (num == UNDEFINED_NUM)
                {
                    if (parent != null && !string.IsNullOrEmpty(parentClassName))
                    {
                        XElement converted = Html2Xml.GetXmlAsync(Html2Xhtml.ConvertTextToString(parent.OuterHtml.Trim()), this.CurrentProjectInfo, true);
                        num = (cName == "zalacznik" ? converted.VELVENEX_GetDescendantsCount(cName, "zalacznik_bin") : converted.VELVENEX_GetElementsCount(cName)) + 1;
                    }
                    else
                    {
                        string documentPath = WriteHtmlDocument();
                        XElement document = Html2Xml.GetXmlAsync(Html2Xhtml.ConvertFromFileToString(documentPath), CurrentProjectInfo, true);
                        num = (cName == "zalacznik" ? document.VELVENEX_GetDescendantsCount(cName, "zalacznik_bin") : document.VELVENEX_GetElementsCount(cName)) + 1;
                    }
                }
                // The number is raised to 1 when below it, so an explicit 0 or a negative value is
                // offered to the dialog as 1.
                if (num < 1)
                {
                    num = 1;
                }
                // The dialog is always shown here, pre-filled with the number and title. values[3]
                // carries the title.
                string[] values = NrForm.GetNumberAndText(cDisplayName, parentClassName, num.ToString(), title).Split('$');
                if (values.Length > 1)
                {
                    DoProgress("Tworzenie elementu...");
                    newElement = appendTextElement(cName, string.Empty, values[2] == "0" ? parent : null);
                    // nr text is the display name, a space and the number, for example "Rozdział
                    // 2".
                    appendTextElement("nr", cDisplayName + " " + values[0], newElement);
                    // uzasadnienie gets no tytul. Every other unit gets one, with "Tytuł" as a
                    // placeholder when the dialog title is blank.
                    if (cName != "uzasadnienie")
                    {
                        appendTextElement("tytul", values[3].Trim() == string.Empty ? "Tytuł" : values[3].Trim(), newElement);
                    }
                    // A text child is added only when the dialog returned non-blank text.
                    if (values[1].Trim() != string.Empty)
                    {
                        appendTextElement("text", values[1], newElement);
                    }
                    newElement.FixNbsp();
                    CurrentElement = newElement;
                    reload(false);
                }
            }
            catch (COMException cex)
            {
                if (newElement != null) catchCOMException(newElement.OuterHtml, cex);
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex,"Błąd podczas dodawania elementu" + cDisplayName + ".\r\nOpis błędu:\r\n\r\n" + ex.Message);            }
            finally
            {
                // The progress text is reset on every path, including a cancelled dialog and an
                // error.
                DoProgress("Gotowe");
            }
            return CurrentElement;
        }

        /// <summary>
        /// Each unit type has four wrappers; the parameterless ones use CurrentElement and
        /// UNDEFINED_NUM. Classes: ksiega, czesc, tyt, dzial, rozdzial, oddzial.
        /// </summary>
        public HtmlElement InsertBook() { return InsertBook(CurrentElement); }
        public HtmlElement InsertBook(int num) { return InsertBook(CurrentElement, num); }
        public HtmlElement InsertBook(HtmlElement parent) { return InsertBook(parent, UNDEFINED_NUM); }
        public HtmlElement InsertBook(HtmlElement parent, int num) { return insertHigherOrderElement(parent, "ksiega", "Księga", string.Empty, num); }
        public HtmlElement InsertPart() { return InsertPart(CurrentElement); }
        public HtmlElement InsertPart(int num) { return InsertPart(CurrentElement, num); }
        public HtmlElement InsertPart(HtmlElement parent) { return InsertPart(parent, UNDEFINED_NUM); }
        public HtmlElement InsertPart(HtmlElement parent, int num) { return insertHigherOrderElement(parent, "czesc", "Część", string.Empty, num); }
        public HtmlElement InsertTitle() { return InsertTitle(CurrentElement); }
        public HtmlElement InsertTitle(int num) { return InsertTitle(CurrentElement, num); }
        public HtmlElement InsertTitle(HtmlElement parent) { return InsertTitle(parent, UNDEFINED_NUM); }
        public HtmlElement InsertTitle(HtmlElement parent, int num) { return insertHigherOrderElement(parent, "tyt", "Tytuł", string.Empty, num); }
        public HtmlElement InsertDivision() { return InsertDivision(CurrentElement); }
        public HtmlElement InsertDivision(int num) { return InsertDivision(CurrentElement, num); }
        public HtmlElement InsertDivision(HtmlElement parent) { return InsertDivision(parent, UNDEFINED_NUM); }
        public HtmlElement InsertDivision(HtmlElement parent, int num) { return insertHigherOrderElement(parent, "dzial", "Dział", string.Empty, num); }
        public HtmlElement InsertChapter() { return InsertChapter(CurrentElement); }
        public HtmlElement InsertChapter(int num) { return InsertChapter(CurrentElement, num); }
        public HtmlElement InsertChapter(HtmlElement parent) { return InsertChapter(parent, UNDEFINED_NUM); }
        public HtmlElement InsertChapter(HtmlElement parent, int num) { return insertHigherOrderElement(parent, "rozdzial", "Rozdział", string.Empty, num); }
        public HtmlElement InsertSubDivision() { return InsertSubDivision(CurrentElement); }
        public HtmlElement InsertSubDivision(int num) { return InsertSubDivision(CurrentElement, num); }
        public HtmlElement InsertSubDivision(HtmlElement parent) { return InsertSubDivision(parent, UNDEFINED_NUM); }
        public HtmlElement InsertSubDivision(HtmlElement parent, int num) { return insertHigherOrderElement(parent, "oddzial", "Oddział", string.Empty, num); }
        /// <summary>
        /// uzasadnienie always passes a null parent, so it never nests inside the current element.
        /// </summary>
        public HtmlElement InsertJustification() { return insertHigherOrderElement(null, "uzasadnienie", "Uzasadnienie"); }

        /// <summary>
        /// Returns true only when the dialog is accepted, Options are saved and the editor is
        /// updated. On cancel or error it returns false and, for a new project, closes ProjectFile
        /// with true.
        /// </summary>
        public bool CreateAndShowMetric(bool create, bool documentOptionsTabSelected, bool metricTabVisible)
        {
            bool accepted = false;
            try
            {
                if (ProjectFile == null)
                    throw new Exception("Krytyczny wyjątek. Brak referencji do projektu aktu prawnego.");
                WaitForm.Show();
                using (ProjectFileMetric pfmc = new ProjectFileMetric(create, this.ApplicationType, metricTabVisible))
                {
                    if (create)
                        pfmc.Text = "Tworzenie nowego projektu";
                    if (documentOptionsTabSelected)
                        pfmc.ShowDocumentOptions();
                    // When editing an existing project with the metric tab shown, the editor's
                    // current tytul is copied into TempLegalActTitle before the dialog loads the
                    // project.
                    if (!create)
                    {
                        if (metricTabVisible)
                        {
                            updateMetricTitle();
                        }
                    }
                    pfmc.ParentProjectFileControl = this;
                    pfmc.LoadProject(ProjectFile, Options, documentOptionsTabSelected);
                    // The dialog is shown again until OK is followed by a successful SaveProject.
                    // A save exception is shown and the same dialog instance reopens. accepted
                    // stays true after any OK, so the finally block also runs its refresh when a
                    // later cancel returns false.
                    while (true)
                    {
                        WaitForm.Hide();
                        Application.DoEvents();
                        if (pfmc.ShowDialog() == DialogResult.OK)
                        {
                            accepted = true;
                            try
                            {
                                WaitForm.Show();
                                Options = pfmc.SaveProject();
                                // The ae event is raised only when the metric tab is shown and
                                // something is subscribed.
                                if (metricTabVisible && ae != null)
                                {
                                    ae(this, new EventArgs());
                                }
                                break;
                            }
                            catch (Exception x)
                            {
                                VelvenexMessageBox.ShowException(x);
                            }
                        }
                        else
                        {
                            if (create)
                            {
                                ProjectFile.Close(true);
                            }
                            return false;
                        }
                    }
                    // An absent metryczka is created and filled from the Temp* values. An existing
                    // one is rebuilt from them, and any extra copies are removed.
                    if (metricTabVisible)
                    {
                        HtmlElement metric = null;
                        if (!elementExists("metryczka"))
                        {
                            metric = appendTextElement("metryczka", "", null);
                            InsertMetric(metric);
                        }
                        else
                        {
                            metric = rebuildMetric();
                            RemoveMetricDuplicate();
                        }
                        CurrentElement = metric;
                    }
                    // A new project gets a full reload. An existing one saves the editor version
                    // and rebuilds the tree instead.
                    if (create)
                    {
                        reload(false);
                    }
                    else
                    {
                        SaveEditorVersion(false);
                        BuildTree();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex,"Błąd podczas dodawania elementu.\r\nOpis błędu:\r\n\r\n" + ex.Message);
                if (create)
                {
                    ProjectFile.Close(true);
                }
            }
            finally
            {
                // After acceptance the open tab is refreshed: the print preview is regenerated, or
                // the Tj/Th viewer file is closed. For Tj/Th the SuteCurrentXml export is written
                // next to it and the file reopened; for example "act.xps" is exported to
                // "act.xml".
                if (accepted)
                {
                    if (txtUserDefinedList.Visible) { txtUserDefinedList.SelectedIndex = -1; }
                    if (tabs.SelectedTabPage == tabPreview)
                    {
                        SavePrintableVersion(true, this.Options);
                    }
                    if (tabs.SelectedTabPage == tabTJ)
                    {
                        string path = this.ViewerTj.FilePath;
                        if (string.IsNullOrEmpty(path) == false)
                        {
                            this.ViewerTj.CloseFile();
                            string path2 = path.Replace(".xps", ".xml");
                            VELVENEX.Export.Controller.Export(ExportSaveFormat.SuteCurrentXml, path2, this.Options, path, true, Solmeren.ProjectsCommon.Sute.SuteViewType.Tj);
                            this.ViewerTj.LoadFile(path); 
                        }
                    }
                    if (tabs.SelectedTabPage == tabTH)
                    {
                        string path = this.ViewerTh.FilePath;
                        if (string.IsNullOrEmpty(path) == false)
                        {
                            this.ViewerTh.CloseFile();
                            string path2 = path.Replace(".xps", ".xml");
                            VELVENEX.Export.Controller.Export(ExportSaveFormat.SuteCurrentXml, path2, this.Options, path, true, Solmeren.ProjectsCommon.Sute.SuteViewType.Th);
                            this.ViewerTh.LoadFile(path);
                        }
                    }
                    IsModified = true;
                }
                // WaitForm is hidden on every exit, including the early return on cancel.
                WaitForm.Hide();
            }
            // Reached only after the catch block, so any exception yields false.
            return false;
        }

        private void updateMetricTitle()
        {
            // The editor is saved to the temp HTML file first, so Saver.Load reads the current
            // content.
            Application.DoEvents();
            SaveEditorVersion(true);
            XElement d = VELVENEX.Project.Xml.Saver.Load(ProjectFile.TempHtmlFilePath);
            if (d != null)
            {
                // The first element of class metryczka is used. Its tytul inner text, when
                // non-empty, becomes TempLegalActTitle and the method returns.
                XElement metric = d.DescendantsAndSelf().Where(xe => xe.VELVENEX_GetClassName() == "metryczka").FirstOrDefault();
                if (metric != null)
                {
                    var titleElement = metric.VELVENEX_GetElementByClassName("tytul");
                    var title = titleElement.InnerText();
                    if(!string.IsNullOrEmpty(title))
                    {
                        ProjectFile.TempLegalActTitle = title;
                        return;
                    }
                    // When the inner text is empty, the tytul element's Value() is stored instead.
                    ProjectFile.TempLegalActTitle = metric.VELVENEX_GetElementByClassName("tytul").Value();
                }
            }
        }

        public XElement GetHtmlMetric()
        {
            // Any failure while converting the editor's metryczka, or its absence, yields null.
            try
            {
                HtmlElement d = getElementByClassName("metryczka");
                if (d != null)
                {
                    return Html2Xhtml.ConvertTextToXElement(d.OuterHtml);
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Rebuilds the editor's metryczka in place from the Temp* values and returns the element
        /// re-fetched by Id. Without a metryczka, or an Id, the original reference (possibly null)
        /// is returned. IsModified is set in every case.
        /// </summary>
        public HtmlElement rebuildMetric()
        {
            HtmlElement metryczkaElement = getElementByClassName("metryczka");
            try
            {
                if (metryczkaElement != null)
                {
                    XElement metryczkaOriginal = Html2Xhtml.ConvertTextToXElement(metryczkaElement.OuterHtml);
                    if (metryczkaOriginal != null)
                    {
                        XElement r = rebuildMetric(metryczkaOriginal);
                        if (r != null)
                        {
                            Application.DoEvents();
                            if (metryczkaElement.Id != null)
                            {
                                // The xmlns declarations from the XHTML conversion are stripped
                                // before the markup is written back as HTML.
                                metryczkaElement.OuterHtml = r.ToString().Remove("xmlns=\"http://www.w3.org/1999/xhtml\"", "xmlns=\"\"");
                                Application.DoEvents();
                                // After OuterHtml is replaced, the old reference no longer points
                                // into the document, so the new node is fetched by its Id.
                                return Editor.GetElementById(metryczkaElement.Id);
                            }
                        }
                    }
                }
            }
            finally
            {
                IsModified = true;
            }
            return metryczkaElement;
        }

        /// <summary>
        /// Builds a new metryczka div in the order nazwa, numer, organ-wydajacy, data, tytul. Ids
        /// are taken from the matching children of the old metric, with a freshly generated id
        /// passed as the fallback. The tytul is taken from the old metric, not from the Temp*
        /// values. IsModified is set even if building throws.
        /// </summary>
        public XElement rebuildMetric(XElement metric)
        {
            try
            {
                XElement metryczkaNew = new XElement("div");
                metryczkaNew.AddConfigurationElementAttribute("id", metric.Attribute("id").Value(StringExtensions.GenerateId(string.Empty)));
                metryczkaNew.AddConfigurationElementAttribute("class", "metryczka");
                metryczkaNew.AddConfigurationElementAttribute("visible", ProjectFile.TempShowMetric.ToString().ToLower());
                XElement nazwaOriginal = null;
                // nazwa text is the description of TempLegalActType; its id comes from the old
                // nazwa child.
                XElement nazwaAktu = metryczkaNew.AddConfigurationElementElement("span", ProjectFile.TempLegalActType.GetDescription(), "nazwa");
                nazwaAktu.Add(new XAttribute("id", metric.VELVENEX_GetElementByClassName("nazwa").Attribute("id").Value(StringExtensions.GenerateId(string.Empty))));
                // numer is added only when a number is set, as "NR " plus the number; for example
                // "12" gives "NR 12".
                if (!string.IsNullOrEmpty(ProjectFile.TempLegalActNumber))
                {
                    XElement numerAktu = metryczkaNew.AddConfigurationElementElement("span", "NR " + ProjectFile.TempLegalActNumber, "numer");
                    nazwaOriginal = metric.VELVENEX_GetElementByClassName("numer");
                    if (nazwaOriginal != null)
                    {
                        numerAktu.Add(new XAttribute("id", nazwaOriginal.Attribute("id").Value(StringExtensions.GenerateId(string.Empty))));
                    }
                    else
                    {
                        numerAktu.Add(new XAttribute("id", StringExtensions.GenerateId(string.Empty)));
                    }
                }
                // organ-wydajacy text is the genitive name of TempLegislativeBody when set,
                // otherwise the old element's text. A przypis child of the old element is cloned
                // across.
                XElement pub = metric.VELVENEX_GetElementByClassName("organ-wydajacy");
                string organAdresName = string.Empty;
                if (pub != null)
                {
                    organAdresName = pub.InnerText();
                }
                XElement organWydajacy = metryczkaNew.AddConfigurationElementElement("div", ProjectFile.TempLegislativeBody != null ? ProjectFile.TempLegislativeBody.NameGenitive : organAdresName, "organ-wydajacy");
                organWydajacy.Add(new XAttribute("id", pub != null ? pub.Attribute("id").Value(StringExtensions.GenerateId(string.Empty)) : StringExtensions.GenerateId(string.Empty)));
                if (pub != null)
                {
                    XElement przy = pub.VELVENEX_GetElementByClassName("przypis");
                    if (przy != null)
                    {
                        organWydajacy.Add(przy.Clone());
                    }
                }
                // The date is added only when TempLegalActDate differs from DateTime.MinValue,
                // formatted through GetDateName with "z dnia".
                if (ProjectFile.TempLegalActDate != DateTime.MinValue)
                {
                    XElement dataAktu = metryczkaNew.AddConfigurationElementElement("div", ProjectFile.TempLegalActDate.GetDateName("z dnia"), "data");
                    nazwaOriginal = metric.VELVENEX_GetElementByClassName("data");
                    if (nazwaOriginal != null)
                    {
                        dataAktu.Add(new XAttribute("id", nazwaOriginal.Attribute("id").Value(StringExtensions.GenerateId(string.Empty))));
                    }
                    else
                    {
                        dataAktu.Add(new XAttribute("id", StringExtensions.GenerateId(string.Empty)));
                    }
                }
                XElement tytulAktu = metric.VELVENEX_GetElementByClassName("tytul");
                if (tytulAktu != null)
                {
                    // A blank tytul, or one reading only "w sprawie", is replaced in the source
                    // metric with TempLegalActTitle when that is non-empty, and is then cloned.
                    // Without a tytul in the old metric the rebuilt one has none.
                    if (tytulAktu.Value().Trim() == string.Empty || tytulAktu.Value().Trim() == "w sprawie ".Trim())
                    {
                        if (!string.IsNullOrEmpty(this.ProjectFile.TempLegalActTitle))
                        {
                            tytulAktu.RemoveNodes();
                            tytulAktu.Add(new XText(ProjectFile.TempLegalActTitle));
                        }
                    }
                    metryczkaNew.Add(tytulAktu.Clone());
                }
                return metryczkaNew;
            }
            finally
            {
                IsModified = true;
            }
        }

        /// <summary>
        /// Fills a given or newly appended metryczka from the Temp* values. Unlike rebuildMetric it
        /// appends children and does not reuse old ids.
        /// </summary>
        public HtmlElement InsertMetric(HtmlElement metryczka)
        {
            if (metryczka == null)
                metryczka = appendTextElement("metryczka", "", null);
            metryczka.SetAttribute("visible", ProjectFile.TempShowMetric.ToString().ToLower());
            appendTextElement("nazwa", ProjectFile.TempLegalActType.GetDescription(), metryczka, "span");
            if (!string.IsNullOrEmpty(ProjectFile.TempLegalActNumber))
                appendTextElement("numer", " NR " + ProjectFile.TempLegalActNumber, metryczka, "span");
            // A missing legislative body defaults to the first configured one, and that default is
            // stored back into ProjectFile.
            if (ProjectFile.TempLegislativeBody == null)
            {
                ProjectFile.TempLegislativeBody = VELVENEX.Configuration.ConfigFile.GetLegislativeBodyDataFirst();
            }
            string adr = ProjectFile.TempLegislativeBody.NameGenitive;
            appendTextElement("organ-wydajacy", adr, metryczka);
            if (ProjectFile.TempLegalActDate != DateTime.MinValue)
                appendTextElement("data", ProjectFile.TempLegalActDate.GetDateName("z dnia"), metryczka);
            appendTextElement("tytul", ProjectFile.TempLegalActTitle, metryczka);
            // FixSpaces is applied to the finished inner HTML, and an id is generated only if the
            // element has none.
            metryczka.InnerHtml = ProjectFile.FixSpaces(metryczka.InnerHtml);
            if (string.IsNullOrEmpty(metryczka.Id))
            {
                metryczka.Id = StringExtensions.GenerateId(string.Empty);
            }
            return metryczka;
        }

        /// <summary>
        /// Keeps the first metryczka and removes every later one. Null entries are skipped, but the
        /// index still advances for them, so only position 0 is kept.
        /// </summary>
        private void RemoveMetricDuplicate()
        {
            HtmlElement[] hes = getElementsByClassName("metryczka");
            if (hes == null) return;
            if (hes.Length == 1) return;
            int index = 0;
            foreach (var he in hes)
            {
                if (he != null)
                {
                    if (index > 0)
                    {
                        Editor.RemoveElement(he);
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// The toolbar button opens the metric dialog for an existing project with the metric tab
        /// shown.
        /// </summary>
        private void btnShowMetric_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreateAndShowMetric(false, false, true);
        }
      

        /// <summary>
        /// Deletion is handed to DeleteSelectedElement, which acts on the current selection.
        /// </summary>
        private void btnDeleteElement_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeleteSelectedElement();
        }
    }
}
