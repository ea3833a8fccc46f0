/*
 * Backs a project editor control: context-menu actions that edit signature markup, switching
 * between the edit, preview, XML and two merged-text tabs (Tj and Th), zoom sliders, and refresh
 * buttons. A tab switch runs as a pair: SelectedPageChanging sets PageChanging, disables the tab
 * buttons and shows WaitForm while it rebuilds files; SelectedPageChanged clears the flag and
 * re-enables them. Leaving the edit tab on an unlocked project saves the editor version, converts
 * the temporary HTML to XML with Html2Xml and writes it to XmlFilePath. The preview and the merged
 * views are then built from that file. IsModified, PreviewMustByRefreshed and
 * CurrentRandomFilePath carry state between these handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Solmeren.Configuration;
using Solmeren.Collections.Generic;
using Solmeren.CommonClasses;
using Solmeren.Files;
using Solmeren.Files.Sftp;
using Solmeren.IO;
using Solmeren.ProjectsCommon.Attributes;
using Solmeren.ProjectsCommon.VELVENEX;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.WindowsForms.ControlLibrary.Forms;
using Solmeren.WindowsForms.Controls.LongOperations;
using Solmeren.WindowsForms.Forms;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.RootElements;
using Solmeren.Zipx.Package.RootElements.DocxFiles;
using Solmeren.Zipx.Package.RootElements.HtmlFiles;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.Utils;
using DevExpress.XtraTab;
using VELVENEX.Attachments;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Data.Zipx;
using VELVENEX.Export;
using VELVENEX.Export.XSP;
using VELVENEX.Project.Bestia;
using VELVENEX.Project.Doc;
using VELVENEX.Project.Nordaria;
using VELVENEX.Project.Excel;
using VELVENEX.Project.Words;
using VELVENEX.Project.Xml;
using ICSharpCode.TextEditor;
using EventArgs = System.EventArgs;
using File = System.IO.File;
using IOHelper = Solmeren.IO.IOHelper;

namespace VELVENEX.Project
{
    public partial class ProjectFileControl : ProjectFileControlBase
    {
        /// <summary>
        /// Inserts the given items into popupMenu just ahead of the first link of btnShowMetric,
        /// and changes the caption of mnuAppendElement. A null array does nothing. RecentIndex
        /// follows each item's position in the array, and it counts an item even when Insert
        /// returns null.
        /// </summary>
        private void AddContextElements(params BarButtonItem[] items)
        {
            if (items != null)
            {
                int itemAt = 0;
                mnuAppendElement.Caption = @"Dodaj inny element";
                // Every item is inserted before this same anchor, so the new links keep the order
                // of the array.
                BarItemLink insertbefore = btnShowMetric.Links[0];

                foreach (BarButtonItem b in items)
                {
                    BarItemLink result = popupMenu.ItemLinks.Insert(insertbefore, b);
                    if (result != null)
                    {
                        result.MostRecentlyUsed = true;
                        result.RecentIndex = itemAt;
                        // The leading "." marks the link as added here, which is how
                        // ClearContextElements later finds it.
                        result.UserCaption = @"." + result.Caption;
                    }
                    itemAt++;
                }
            }
        }

        /// <summary>
        /// Removes every popup link whose UserCaption starts with ".", as AddContextElements sets
        /// it. Matches are collected first and removed in a second loop, because removing from
        /// ItemLinks while it is being enumerated would invalidate the foreach.
        /// </summary>
        private void ClearContextElements()
        {
            List<BarItemLink> links = new List<BarItemLink>();
            foreach (BarItemLink v in popupMenu.ItemLinks)
            {
                if (v.UserCaption.StartsWith(@"."))
                {
                    links.Add(v);
                }
            }
            foreach (BarItemLink link in links)
            {
                popupMenu.ItemLinks.Remove(link);
            }
        }

        /// <summary>
        /// Flips the alignment text of CurrentElement. Trimmed "do-lewej" becomes "do-prawej", and
        /// anything else, including an empty string, becomes "do-lewej". A null text is left alone,
        /// but the document is still marked modified.
        /// </summary>
        private void btnSignatureOrientation_ItemClick(object sender, ItemClickEventArgs e)
        {
            string innerText = CurrentElement.InnerText;
            if (innerText != null)
            {
                // The value is trimmed before the comparison, so " do-lewej " is still recognised
                // as the left value.
                innerText = innerText.Trim();
                if (innerText == "do-lewej")
                {
                    CurrentElement.InnerText = "do-prawej";
                }
                else
                {
                    CurrentElement.InnerText = "do-lewej";
                }
            }
            IsModified = true;
        }

        private void btnSignatureListLegislativeBody_ItemClick(object sender, ItemClickEventArgs e)
        {
            string innerText = CurrentElement.InnerText;
            if (innerText != null)
            {
                innerText = innerText.Trim();
                // The input box edits innerText through ref. If the result is null or empty, the
                // element keeps its old text, yet IsModified below is set either way.
                SolmerenMessageBox.InputBox("Zmień nazwę oragnu poświadczającego", "Nazwa organu:", ref innerText);
                if (!string.IsNullOrEmpty(innerText))
                {
                    CurrentElement.InnerText = innerText;
                }
            }
            IsModified = true;
        }

        /// <summary>
        /// Asks for new signature data and, if it is not null, has getSignatureHtmlElement build
        /// the signature under RealParentElement. Nothing happens when no parent element is
        /// selected.
        /// </summary>
        private void btnAddSignatureToList_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (RealParentElement != null)
            {
                SignatureData sd = AuthorSignature.GetSignatureData(true);
                if (sd != null)
                {
                    getSignatureHtmlElement(sd, RealParentElement, RealParentElementName);
                    IsModified = true;
                }
            }
        }

        /// <summary>
        /// Edits the selected signature in place. The outer HTML is parsed into an XElement, child
        /// elements found by class are updated or appended from the SignatureData, and the result
        /// replaces the original markup.
        /// </summary>
        private void btnSignatureEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (RealParentElement != null)
            {
                bool withoutNameAndSurnameForced = false;
                try
                {
                    // If the signature sits inside a container of class "organ-poswiadczajacy",
                    // the dialog is opened with name and surname suppressed. Any exception from
                    // the lookup is swallowed and leaves the flag false.
                    if (HtmlElementExtensions.GetClassName(RealParentElement.Parent) == "organ-poswiadczajacy")
                    {
                        withoutNameAndSurnameForced = true;
                    }
                }
                catch
                {

                }
                SignatureData sd = AuthorSignature.GetSignatureData(RealParentElement, withoutNameAndSurnameForced);
                if (sd != null)
                {
                    XElement xel = RealParentElement.OuterHtml.ConvertTextToXElement();
                    if (xel != null)
                    {
                        // Elements of class "rodzaj-upowaznienia" and "podpis-funkcja" are updated
                        // if present and otherwise appended with a freshly generated id.
                        // "podpis-z-upowaznienia" is only updated, never created.
                        XElement xelAuth = xel.VELVENEX_GetElementByClassName("rodzaj-upowaznienia");
                        if (xelAuth != null)
                        {
                            xelAuth.Value = sd.AuthorizationType;
                        }
                        else
                        {
                            xel.Add(new XElement("span", new XAttribute("class", "rodzaj-upowaznienia"), new XAttribute("id", "".GenerateId()), new XText(sd.AuthorizationType)));
                        }
                        if (xel.VELVENEX_HasElementWhereClassName("podpis-z-upowaznienia"))
                        {
                            xel.VELVENEX_GetElementByClassName("podpis-z-upowaznienia").Value = sd.ApprovedBy;
                        }
                        if (xel.VELVENEX_HasElementWhereClassName("podpis-funkcja"))
                        {
                            xel.VELVENEX_GetElementByClassName("podpis-funkcja").Value = sd.Function;
                        }
                        else
                        {
                            xel.Add(new XElement("div", new XAttribute("class", "podpis-funkcja"), new XAttribute("id", "".GenerateId()), new XText(sd.Function)));
                        }

                        // Title, first name, surname, alignment and type all live under the
                        // "podpis-text" element, and each one follows the same rule: set its Value
                        // if found, otherwise append a span carrying that class.
                        XElement xelSignText = xel.VELVENEX_GetElementByClassName("podpis-text");
                        if (xelSignText.VELVENEX_HasElementWhereClassName("podpis-tytul"))
                        {
                            xelSignText.VELVENEX_GetElementByClassName("podpis-tytul").Value = sd.UniversityDegree;
                        }
                        else
                        {
                            xelSignText.Add(new XElement("span", new XAttribute("class", "podpis-tytul"), new XAttribute("id", "".GenerateId()), new XText(sd.UniversityDegree)));
                        }
                        if (xelSignText.VELVENEX_HasElementWhereClassName("podpis-imie"))
                        {
                            xelSignText.VELVENEX_GetElementByClassName("podpis-imie").Value = sd.FirstName;
                        }
                        else
                        {
                            xelSignText.Add(new XElement("span", new XAttribute("class", "podpis-imie"), new XAttribute("id", "".GenerateId()), new XText(sd.FirstName)));
                        }
                        if (xelSignText.VELVENEX_HasElementWhereClassName("podpis-nazwisko"))
                        {
                            xelSignText.VELVENEX_GetElementByClassName("podpis-nazwisko").Value = sd.Surname;
                        }
                        else
                        {
                            xelSignText.Add(new XElement("span", new XAttribute("class", "podpis-nazwisko"), new XAttribute("id", "".GenerateId()), new XText(sd.Surname)));
                        }
                        if (xelSignText.VELVENEX_HasElementWhereClassName("podpis-wyrownanie"))
                        {
                            xelSignText.VELVENEX_GetElementByClassName("podpis-wyrownanie").Value = sd.Align;
                        }
                        else
                        {
                            xelSignText.Add(new XElement("span", new XAttribute("class", "podpis-wyrownanie"), new XAttribute("id", "".GenerateId()), new XText(sd.Align)));
                        }
                        if (xelSignText.VELVENEX_HasElementWhereClassName("podpis-typ"))
                        {
                            xelSignText.VELVENEX_GetElementByClassName("podpis-typ").Value = sd.Type.GetElementName();
                        }
                        else
                        {
                            xelSignText.Add(new XElement("span", new XAttribute("class", "podpis-typ"), new XAttribute("id", "".GenerateId()), new XText(sd.Type.GetElementName())));
                        }

                        // Assigning OuterHtml replaces the whole element in the document, so the
                        // edits above take effect only at this point.
                        RealParentElement.OuterHtml = xel.ToString();
                        IsModified = true;
                    }
                }
            }
        }

        #region Utilities
        /// <summary>
        /// Shows the current project XML read-only in txtXML. The file is loaded with XmlResolver
        /// set to null, so no external DTDs or entities are fetched. It is rewritten with
        /// indentation to a sibling file; for example, project.xml produces project.view.xml in the
        /// same folder. That copy is displayed when it exists; otherwise the raw XML file is
        /// loaded.
        /// </summary>
        public void ReloadXml()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(ProjectFile.XmlFilePath);
            string viewFile = Path.Combine(Path.GetDirectoryName(ProjectFile.XmlFilePath), Path.GetFileNameWithoutExtension(ProjectFile.XmlFilePath) + ".view.xml");
            using (XmlTextWriter writer = new XmlTextWriter(viewFile, Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                doc.WriteTo(writer);
                writer.Close();
            }
            if (File.Exists(viewFile))
            {
                txtXML.LoadFile(viewFile);
                txtXML.Document.ReadOnly = true;
                return;
            }
            txtXML.LoadFile(ProjectFile.XmlFilePath);
            txtXML.Document.ReadOnly = true;
        }
        #endregion

        /// <summary>
        /// Deletes the random-named preview file and the folder beside it that shares its name
        /// without extension, for example &lt;ProjectDir&gt;\abc.html together with
        /// &lt;ProjectDir&gt;\abc. Nothing happens if no random path has been recorded, and every
        /// I/O error is swallowed.
        /// </summary>
        private void removePreview()
        {
            try
            {
                if (CurrentRandomFilePath == null)
                    return;
                string tempFileName = CurrentRandomFilePath ?? getPreviewFilePath(false);
                try
                {
                    if (File.Exists(tempFileName))
                        File.Delete(tempFileName);
                }
                catch
                {
                }
                string imgDir = Path.Combine(Path.GetDirectoryName(tempFileName), Path.GetFileNameWithoutExtension(tempFileName));
                if (Directory.Exists(imgDir))
                {
                    // Files are deleted one by one, each failure ignored, before the recursive
                    // directory delete; an exception there is caught by the outer handler.
                    foreach (string file in Directory.GetFiles(imgDir))
                    {
                        try
                        {
                            if (File.Exists(file))
                                File.Delete(file);
                        }
                        catch
                        {

                        }
                    }
                    Directory.Delete(imgDir, true);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the path the preview is written to for the current ViewerType. With
        /// randomFileName set, it is a generated id in ProjectDir plus .html, .xaml or .xps, and
        /// that path is stored in CurrentRandomFilePath so removePreview can delete it later.
        /// Otherwise it is one of the fixed temporary printable paths of ProjectFile. Any other
        /// viewer type gets no extension in the random case and an empty string in the fixed case.
        /// </summary>
        private string getPreviewFilePath(bool randomFileName)
        {
            string tempFileName = string.Empty;
            if (randomFileName)
            {
                tempFileName = Path.Combine(ProjectFile.ProjectDir, "".GenerateId());
                switch (ViewerType)
                {
                    case ViewerType.Webview:
                        tempFileName += ".html";
                        break;
                    case ViewerType.Reader:
                        tempFileName += ".xaml";
                        break;
                    case ViewerType.Xps:
                        tempFileName += ".xps";
                        break;
                }
                CurrentRandomFilePath = tempFileName;
            }
            else
            {
                switch (ViewerType)
                {
                    case ViewerType.Webview:
                        tempFileName = ProjectFile.TempPrintableHtmlFilePath;
                        break;
                    case ViewerType.Reader:
                        tempFileName = ProjectFile.TempPrintableXamlFilePath;
                        break;
                    case ViewerType.Xps:
                        tempFileName = ProjectFile.TempPrintableXPSFilePath;
                        break;
                }
            }

            return tempFileName;
        }

        /// <summary>
        /// Maps ViewerType to the export format used for the preview. Webview and any unlisted type
        /// give DocFixHtml, Reader gives Xaml and Xps gives XPS.
        /// </summary>
        private ExportSaveFormat getPreviewSaveFormat()
        {
            ExportSaveFormat saveFormat = ExportSaveFormat.DocFixHtml;
            switch (ViewerType)
            {
                case ViewerType.Webview:
                    saveFormat = ExportSaveFormat.DocFixHtml;
                    break;
                case ViewerType.Reader:
                    saveFormat = ExportSaveFormat.Xaml;
                    break;
                case ViewerType.Xps:
                    saveFormat = ExportSaveFormat.XPS;
                    break;
            }
            return saveFormat;
        }

        #region Tabs
        /// <summary>
        /// Runs before the tab changes and prepares the target page: it rebuilds the preview, XML
        /// or merged text as needed. PageChanging set here stays true until
        /// tabs_SelectedPageChanged clears it.
        /// </summary>
        private void tabs_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            try
            {
                // Refuses the switch while a long operation's wait form is up or an earlier switch
                // has not finished, which stops re-entrant rebuilds from rapid clicks.
                if (WaitForm.IsVisible() || PageChanging)
                {
                    e.Cancel = true;
                    return;
                }
                // The fixed preview path is read before any rebuild, so the existence checks below
                // ask whether a preview was already produced.
                string currentPreviewFilePath = getPreviewFilePath(false);
                PageChanging = true;
                setTabButtonsEnabled(false);
                WaitForm.Show();

                Cursor.Current = Cursors.WaitCursor;

                btnRenumberAll.Enabled = e.Page == tabEdit;
                btnShowPopup.Enabled = e.Page == tabEdit;

                // The tree move buttons and table undo are available only on the edit tab. On that
                // tab, undo depends on whether UndoTable.xml exists.
                if (e.Page != tabEdit)
                {
                    btnMoveDownElementOnTree.Enabled = false;
                    btnMoveLeftOnTree.Enabled = false;
                    btnMoveRightOnTree.Enabled = false;
                    btnMoveUpElementOnTree.Enabled = false;
                    btnUndoTable.Enabled = false;
                }
                else
                {
                    setUndoTableButtonEnabled();
                }


                // The tree stays disabled for the whole switch; tabs_SelectedPageChanged
                // re-enables it for the edit, preview and XML tabs.
                tv.Enabled = false;
                if (e.PrevPage == tabEdit)
                {
                    // For a locked project, nothing is regenerated from the editor. The preview is
                    // built only when its file is missing; otherwise the existing file is reloaded
                    // into the viewer.
                    if (ProjectFile.IsLocked)
                    {
                        if (e.Page == tabPreview)
                        {
                            if (!File.Exists(currentPreviewFilePath))
                            {
                                DoProgress("Tworzenie pliku podglądu...");
                                SavePrintableVersion(true, Options);
                            }
                            else
                            {
                                reloadViewerAfterTransfer();
                            }
                            PreviewMustByRefreshed = false;
                        }
                    }
                    else
                    {
                        if (e.Page == tabPreview)
                        {
                            // A missing or blank viewer forces IsModified so the full regeneration
                            // below runs, because there is nothing yet to show.
                            if (HtmlViewersEnabled)
                            {
                                if (HtmlViewer == null)
                                {
                                    IsModified = true;
                                }
                                else if (HtmlViewer.IsBlank)
                                {
                                    IsModified = true;
                                }
                            }
                            else
                            if ((Viewer == null) || (Viewer.IsBlank))
                            {
                                IsModified = true;
                            }
                            // Regeneration order matters: the editor is saved to TempHtmlFilePath,
                            // that HTML is converted to XML and saved, and only then is the
                            // printable version built from the new XML. If the conversion returns
                            // null, nothing is saved and PreviewMustByRefreshed keeps its value.
                            if (IsModified)
                            {
                                DoProgress("Tworzenie zmian...");
                                SaveEditorVersion(false);
                                DoProgress("Tworzenie pliku XML...");

                                XElement xel = Html2Xml.GetXmlAsync(File.ReadAllText(ProjectFile.TempHtmlFilePath, Encoding.UTF8), CurrentProjectInfo, false);
                                if (xel != null)
                                {
                                    DoProgress("Zapisywanie pliku XML...");
                                    xel.Save(ProjectFile.XmlFilePath);
                                    SavePrintableVersion(true, Options, false, true);
                                    PreviewMustByRefreshed = false;
                                }
                            }
                            else
                            {
                                // Without edits, the preview is rebuilt only if something else
                                // flagged it stale. After that, the viewer scrolls to the element
                                // selected in the editor, and lookup failures are ignored.
                                if (PreviewMustByRefreshed)
                                {
                                    SavePrintableVersion(true, Options);
                                    PreviewMustByRefreshed = false;
                                }

                                if (CurrentElement != null)
                                {
                                    try
                                    {
                                        selectPreviewPageInternal(CurrentElement.Id);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                        }
                        // Switching to the XML tab always regenerates the XML from the editor,
                        // whether or not IsModified is set, so the text shown matches the editor.
                        if (e.Page == tabXML)
                        {
                            {
                                DoProgress("Tworzenie zmian...");
                                SaveEditorVersion(false);
                                DoProgress("Tworzenie pliku XML...");
                                XElement xel = Html2Xml.GetXmlAsync(File.ReadAllText(ProjectFile.TempHtmlFilePath, Encoding.UTF8), CurrentProjectInfo, false);
                                if (xel != null)
                                {
                                    DoProgress("Zapisywanie pliku XML...");
                                    xel.Save(ProjectFile.XmlFilePath);

                                    ReloadXml();
                                }
                            }
                        }
                    }
                }

                // When coming from a view that never edits the document, the preview is built only
                // if its file is missing; otherwise it is just reloaded.
                if ((e.PrevPage == tabXML) || (e.PrevPage == tabTJ) || (e.PrevPage == tabTH))
                {
                    if (e.Page == tabPreview)
                    {
                        bool status = File.Exists(currentPreviewFilePath);
                        if (!status)
                        {
                            DoProgress("Tworzenie pliku podglądu...");
                            SavePrintableVersion(true, Options);
                        }
                        else
                        {
                            reloadViewerAfterTransfer();
                        }
                    }
                }

                if (e.Page == tabXML)
                {
                    ReloadXml();
                }
                else if (e.Page == tabTJ)
                {
                    // With no folder item chosen, the first entry is selected. That fires the
                    // SelectedIndexChanged handler, which returns early because PageChanging is
                    // already true.
                    if (txtFolderItems.SelectedIndex == -1)
                    {
                        txtFolderItems.SelectedIndex = 0;
                    }
                    quickMerge(SuteViewType.Tj, e.PrevPage, txtFolderItems.SelectedValue as FolderItem);
                }
                else if (e.Page == tabTH)
                {
                    if (txtFolderItemsTh.SelectedIndex == -1)
                    {
                        txtFolderItemsTh.SelectedIndex = 0;
                    }
                    quickMerge(SuteViewType.Th, e.PrevPage, txtFolderItemsTh.SelectedValue as FolderItem);
                }
                else if ((e.Page == tabPreview) && (ApplicationType != APXType.Html))
                {
                    // On the preview tab, the document options button is shown only while the
                    // project is unlocked. This is skipped for the Html application type.
                    btnShowDocumentOptions.Visible = (!ProjectFile.IsLocked);
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                // The status text, cursor and wait form are reset even when an exception was shown
                // or the switch was refused. PageChanging is not reset here.
                DoProgress("Gotowe");
                Cursor.Current = Cursors.Default;
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// Enables table undo only if UndoTable.xml exists in the project folder. The Html
        /// application type leaves the button untouched, and file-check errors are ignored.
        /// </summary>
        private void setUndoTableButtonEnabled()
        {
            try
            {
                if (ApplicationType != APXType.Html)
                {
                    btnUndoTable.Enabled = File.Exists(Path.Combine(ProjectFile.ProjectDir, "UndoTable.xml"));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Five copies of the tab buttons exist, one per set, and all are toggled together so none
        /// can start a second switch while one is running.
        /// </summary>
        private void setTabButtonsEnabled(bool flag)
        {
            btnTabEdit.Enabled = flag;
            btnTabPreview.Enabled = flag;
            btnTabXml.Enabled = flag;
            btnTabTj.Enabled = flag;
            btnTabTh.Enabled = flag;

            btnTabEdit2.Enabled = flag;
            btnTabPreview2.Enabled = flag;
            btnTabXml2.Enabled = flag;
            btnTabTj2.Enabled = flag;
            btnTabTh2.Enabled = flag;

            btnTabEdit3.Enabled = flag;
            btnTabPreview3.Enabled = flag;
            btnTabXml3.Enabled = flag;
            btnTabTj3.Enabled = flag;
            btnTabTh3.Enabled = flag;

            btnTabEdit4.Enabled = flag;
            btnTabPreview4.Enabled = flag;
            btnTabXml4.Enabled = flag;
            btnTabTj4.Enabled = flag;
            btnTabTh4.Enabled = flag;

            btnTabEdit5.Enabled = flag;
            btnTabPreview5.Enabled = flag;
            btnTabXml5.Enabled = flag;
            btnTabTj5.Enabled = flag;
            btnTabTh5.Enabled = flag;
        }

        /// <summary>
        /// The button's Tag holds the target tab index, converted with ToInt. Setting the index
        /// starts the Changing/Changed pair.
        /// </summary>
        private void btnTab_Click(object sender, EventArgs e)
        {
            tabs.SelectedTabPageIndex = (sender as SimpleButton).Tag.ToInt();
        }

        /// <summary>
        /// Completes a tab switch. It forwards the event to pageChanged subscribers, restores the
        /// tree for the edit, preview and XML tabs, and clears PageChanging so later switches are
        /// accepted.
        /// </summary>
        private void tabs_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (pageChanged != null)
            {
                pageChanged(sender, new EventArgs<TabPageChangedEventArgs>(e));
            }
            tv.Enabled = (e.Page == tabEdit) || (e.Page == tabPreview) || (e.Page == tabXML);
            setUndoTableButtonEnabled();
            setTabButtonsEnabled(true);
            PageChanging = false;
        }

        /// <summary>
        /// Path of the XML produced by the last merge. It is replaced only when that file exists,
        /// so a failed merge leaves the previous path.
        /// </summary>
        public string CurrentMergedXmlFilePath { get; private set; }

        /// <summary>
        /// Decides whether the Tj or Th view needs a new merge. Coming from the edit tab always
        /// remerges; from any other tab the merge is skipped when the target viewer already has
        /// content (a non-null Url, or a non-blank viewer). Before merging, unsaved edits of an
        /// unlocked project are saved.
        /// </summary>
        private void quickMerge(SuteViewType type, XtraTabPage prevPage, FolderItem item)
        {
            if (prevPage != tabEdit)
            {
                if (HtmlViewersEnabled)
                {
                    if (type == SuteViewType.Tj)
                    {
                        if (HtmlViewerTj.Url != null)
                            return;
                    }
                    else
                    {
                        if (HtmlViewerTh.Url != null)
                            return;
                    }
                }
                else
                {
                    if (type == SuteViewType.Tj)
                    {
                        if (!ViewerTj.IsBlank)
                            return;
                    }
                    else
                    {
                        if (!ViewerTh.IsBlank)
                            return;
                    }
                }
            }
            if ((IsModified) && (!ProjectFile.IsLocked)) Save(false, false, false, false);
            quickMerge(type, item);
        }

        /// <summary>
        /// Builds the merged text for one folder item and shows it in the Tj or Th viewer. A null
        /// item falls back to GetFolderItemFirst; if there is still none, it returns after only
        /// posting the progress text.
        /// </summary>
        private void quickMerge(SuteViewType type, FolderItem item)
        {
            DoProgress(string.Format("Tworzenie tekstu {0}...", type == SuteViewType.Tj ? "ujednoliconego" : "historycznego"));
            if (item == null)
                item = GetFolderItemFirst();
            if (item == null)
                return;
            string fileName = Path.Combine(ProjectFile.ProjectDir, item.FileName);
            // If the item's file is not in the project folder, every attachment of the zipx is
            // extracted there first.
            if (!File.Exists(fileName))
            {
                ProjectFile.ZipxFile.ExtractAttachments(ProjectFile.ProjectDir);
            }
            // The file-based viewer releases its current file, and the project file is closed,
            // before QuickMerge runs and writes the new output.
            if (!HtmlViewersEnabled)
            {
                if (type == SuteViewType.Tj)
                {
                    ViewerTj.CloseFile();
                }
                else
                {
                    ViewerTh.CloseFile();
                }
            }
            ProjectFile.Close(true);


            string tmpFileXml = string.Empty;

            // QuickMerge returns the path of the printable output, HTML for HTML viewers and XAML
            // otherwise, and reports the merged XML path through tmpFileXml.
            string tmpPrintable = ZipxUtils.QuickMerge(
                fileName,
                Options,
                type,
                HtmlViewersEnabled ? ExportSaveFormat.DocFixHtml : ExportSaveFormat.Xaml,
                out tmpFileXml,
                new[] { ProjectFile.OriginalFileName });

            if (!string.IsNullOrEmpty(tmpFileXml) && File.Exists(tmpFileXml))
            {
                CurrentMergedXmlFilePath = tmpFileXml;
            }
            // TjXmlFilePath or ThXmlFilePath takes tmpFileXml even when it is empty or the file is
            // missing, unlike CurrentMergedXmlFilePath above.
            if (type == SuteViewType.Tj)
            {
                TjXmlFilePath = tmpFileXml;
            }
            else
            {
                ThXmlFilePath = tmpFileXml;
            }
            if (HtmlViewersEnabled)
            {
                // Before the HTML output is shown, FixPreview applies the form's background colour
                // as a hex string.
                HtmlFile.FixPreview(tmpPrintable, getFormBackgroundColor().ToHex());
                if (type == SuteViewType.Tj)
                {
                    HtmlViewerTj.Navigate(tmpPrintable);
                }
                else
                {
                    HtmlViewerTh.Navigate(tmpPrintable);
                }
            }
            else
            {
                if (type == SuteViewType.Tj)
                {
                    ViewerTj.LoadFile(tmpPrintable);
                    ViewerTj.HideToolbars();
                }
                else
                {
                    ViewerTh.LoadFile(tmpPrintable);
                    ViewerTh.HideToolbars();
                }
            }
            updateViewerApperance();

        }
        #endregion

        #region Zoom
        /// <summary>
        /// Applies the preview slider to the file-based Viewer if one exists, otherwise to
        /// HtmlViewer.
        /// </summary>
        private void zoomControl_EditValueChanged(object sender, EventArgs e)
        {
            if (Viewer != null)
                SetZoom(Viewer, zoomControl);
            else
                SetZoom(HtmlViewer, zoomControl);
        }

        private void zoomTrackBarControl1_EditValueChanged(object sender, EventArgs e)
        {
            if (ViewerTj != null)
                SetZoom(ViewerTj, zoomControlTJ);
            else
                SetZoom(HtmlViewerTj, zoomControlTJ);
        }

        private void zoomControlTh_EditValueChanged(object sender, EventArgs e)
        {
            if (ViewerTh != null)
                SetZoom(ViewerTh, zoomControlTh);
            else
                SetZoom(HtmlViewerTh, zoomControlTh);
        }

        private void zoomEdit_EditValueChanged(object sender, EventArgs e)
        {
            setEditorZoom();
        }

        /// <summary>
        /// Maps the editor zoom slider position to a percentage for wb: 0..5 give 75, 80, 85, 90,
        /// 95, 100; 6..10 give 110, 120, 150, 180, 200. For example, position 8 zooms to 150. Any
        /// other value leaves the zoom unchanged.
        /// </summary>
        private void setEditorZoom()
        {
            int value = zoomEdit.EditValue.ToInt();
            switch (value)
            {
                case 0:
                    wb.Zoom(75);
                    break;
                case 1:
                    wb.Zoom(80);
                    break;
                case 2:
                    wb.Zoom(85);
                    break;
                case 3:
                    wb.Zoom(90);
                    break;
                case 4:
                    wb.Zoom(95);
                    break;
                case 5:
                    wb.Zoom(100);
                    break;
                case 6:
                    wb.Zoom(110);
                    break;
                case 7:
                    wb.Zoom(120);
                    break;
                case 8:
                    wb.Zoom(150);
                    break;
                case 9:
                    wb.Zoom(180);
                    break;
                case 10:
                    wb.Zoom(200);
                    break;
            }
        }

        /// <summary>
        /// Maps a slider position 0..10 to a viewer zoom: 10-point steps from 50 to 100 (positions
        /// 0..5), then 50-point steps to 350. For example, position 6 gives 150 and position 10
        /// gives 350. A null viewer or an out-of-range value does nothing.
        /// </summary>
        private void SetZoom(IBrowserControl v, ZoomTrackBarControl z)
        {
            if (v != null)
            {
                int value = z.EditValue.ToInt();
                switch (value)
                {
                    case 0:
                        v.SetZoom(50);
                        break;
                    case 1:
                        v.SetZoom(60);
                        break;
                    case 2:
                        v.SetZoom(70);
                        break;
                    case 3:
                        v.SetZoom(80);
                        break;
                    case 4:
                        v.SetZoom(90);
                        break;
                    case 5:
                        v.SetZoom(100);
                        break;
                    case 6:
                        v.SetZoom(150);
                        break;
                    case 7:
                        v.SetZoom(200);
                        break;
                    case 8:
                        v.SetZoom(250);
                        break;
                    case 9:
                        v.SetZoom(300);
                        break;
                    case 10:
                        v.SetZoom(350);
                        break;
                }
            }
        }
        #endregion

        #region Other...
        /// <summary>
        /// Rebuilds the Tj or Th view on demand. For an unlocked project, the XML is regenerated
        /// from the editor first. The merge is then always redone, using the first folder item
        /// rather than the current selection.
        /// </summary>
        public void RefreshTjTh(SuteViewType type)
        {
            try
            {
                WaitForm.Show();
                if (!ProjectFile.IsLocked)
                {
                    DoProgress("Tworzenie zmian...");
                    SaveEditorVersion(false);
                    DoProgress("Tworzenie pliku XML...");
                    XElement xel = Html2Xml.GetXmlAsync(File.ReadAllText(ProjectFile.TempHtmlFilePath, Encoding.UTF8), CurrentProjectInfo, false);
                    if (xel != null)
                    {
                        DoProgress("Zapisywanie pliku XML...");
                        xel.Save(ProjectFile.XmlFilePath);
                    }
                }
                quickMerge(type, null);
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                DoProgress("Gotowe");
                Cursor.Current = Cursors.Default;
                WaitForm.Hide();
            }
        }
        #endregion

        #region Refresh buttons
        /// <summary>
        /// The button is disabled while the printable version is rebuilt, blocking repeated clicks.
        /// It is re-enabled in finally, even after an error.
        /// </summary>
        private void btnRefreshPreview_Click(object sender, EventArgs e)
        {
            btnRefreshPreview.Enabled = false;
            WaitForm.Show();
            try
            {
                SavePrintableVersion(true, Options, false, true);
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                WaitForm.Hide();
                btnRefreshPreview.Enabled = true;
            }
        }

        private void btnRefreshTj_Click(object sender, EventArgs e)
        {
            RefreshTjTh(SuteViewType.Tj);
        }

        private void btnRefreshTh_Click(object sender, EventArgs e)
        {
            RefreshTjTh(SuteViewType.Th);
        }

        /// <summary>
        /// Selecting another folder item remerges it at once, with no check for existing viewer
        /// content. Changes made during a tab switch or while the project is loading are ignored.
        /// </summary>
        private void txtFolderItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PageChanging || IsProjectLoading)
                return;
            quickMerge(SuteViewType.Tj, txtFolderItems.SelectedValue as FolderItem);
        }

        /// <summary>
        /// Th counterpart of the handler above, with the same guard against tab switches and
        /// project loading.
        /// </summary>
        private void txtFolderItemsTh_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PageChanging || IsProjectLoading)
                return;
            quickMerge(SuteViewType.Th, txtFolderItemsTh.SelectedValue as FolderItem);
        }
        #endregion
    }
}
