/*
 * Syncs the legal-act ribbon of ProjectFileWindow with the current project, ProjectControl, the
 * selected tab and the open file's APXType, setting Enabled, Visible, Visibility, Down, captions
 * and tips of its buttons, groups and pages. Each page has its own refresh method, and each takes
 * flags computed by its caller, such as isLocked and canInsertText. RefreshRibbon_CopyAndPaste is
 * called from two of them. In an MDI child, pages and groups are changed on MainForm's merged
 * ribbon, found by category text, page text and group name, and not on the local objects. The
 * formatting refresh works out the paragraph alignment and hands it to
 * refreshHorizontalJustifyButtons.
 */
using System.IO;
using System.Windows.Forms;

using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.ProjectsCommon.VELVENEX;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

using VELVENEX.Configuration;
using VELVENEX.Project;
using VELVENEX.Project.ProjectFileControl;

using Application = System.Windows.Forms.Application;

namespace VELVENEX.UI
{
    public partial class ProjectFileWindow : VelvenexBaseRibbonForm
    {
        #region Local utils

        #region RefreshRibbon_rpLegalActOptions

        /// <summary>
        /// Refreshes the "options" page of the legal-act category. Most button flags need
        /// CurrentProject to be non-null and isLocked to be false. ProjectControl is read further
        /// down without a null check, so it must be set before this is called.
        /// </summary>
        private void RefreshRibbon_rpLegalActOptions(
            APXType appType,
            bool isLocked,
            bool canInsertText,
            bool canInsertFooterNote)
        {
            // Refreshes the shared copy and paste buttons first, so they follow the same lock
            // state as the rest of this page.
            RefreshRibbon_CopyAndPaste(isLocked);

            //Tools
            btnLegalActMetric.Enabled = CurrentProject != null && !isLocked;
            // Metric and document settings need an open, unlocked project. No tab check applies,
            // so they stay enabled on every tab.
            btnShowDocumentSettings.Enabled = CurrentProject != null && !isLocked;

            // Hyperlink insertion follows only the caller's canInsertText flag, with no project or
            // lock check here.
            btnElement_GaldavelHyperlink.Enabled = canInsertText;
            // Find and replace works only in the editor tab. On the preview or historical tab it
            // is disabled even for an unlocked project.
            btnFindReplace.Enabled = CurrentProject != null && CurrentProject != null &&
                                     SelectedTab == ProjectControlTabs.ProjectFileEditor && !isLocked;
            // The spell checker also needs SpellCheckerController to report that it is
            // initialized. If that check fails, the button stays disabled on the editor tab too.
            btnSpellCkecker.Enabled = CurrentProject != null && CurrentProject != null &&
                                      SelectedTab == ProjectControlTabs.ProjectFileEditor && !isLocked &&
                                      SpellCheckerController.IsInitializedSpellChecker;
            // Blocking the document is possible only when the project is not already locked.
            btnBlockDocument.Enabled = CurrentProject != null && CurrentProject != null && !isLocked;
            // The child form's ribbon is merged into the parent's, so in an MDI child the visible
            // group is the merged one. Setting the local rpgSiging would not change what the user
            // sees. The signing group is shown on every tab except the editor.
            if (IsMdiChild)
                this.MainForm
                    .Ribbon.MergedCategories[rpcLegalAct.Text]
                    .Pages[rpLegalActOptions.Text]
                    .Groups[rpgSiging.Name].Visible = CurrentProject != null && CurrentProject != null &&
                                                      SelectedTab != ProjectControlTabs.ProjectFileEditor;
            else
                rpgSiging.Visible = CurrentProject != null && CurrentProject != null &&
                                    SelectedTab != ProjectControlTabs.ProjectFileEditor;
            // Signing is disabled while ProjectControl is saving, so no signature starts during a
            // write.
            btnSigning.Enabled = CurrentProject != null && ProjectControl != null && !ProjectControl.Saving;
            // Save-and-sign also needs an unsigned project and a file type other than Capx. A Capx
            // file or an already signed project disables it.
            btnNordariaSaveAndSign.Enabled = CurrentProject != null && ProjectControl != null &&
                                         !ProjectControl.Saving && !CurrentProject.IsSigned &&
                                         appType != APXType.Capx;
            // Goes by the project's own IsLocked property, not by the isLocked parameter, to
            // decide whether the remove button exists at all.
            btnRemoveSignatures.Visibility = CurrentProject != null && CurrentProject.IsLocked
                                                 ? BarItemVisibility.Always
                                                 : BarItemVisibility.Never;

            // Signature info and verify are shown and enabled only for a signed project. Verify
            // copies both values from btnSignInfo, so the two buttons always agree.
            btnSignInfo.Visibility = CurrentProject != null && CurrentProject.IsSigned
                                         ? BarItemVisibility.Always
                                         : BarItemVisibility.Never;
            btnSignInfo.Enabled = btnSignInfo.Visibility == BarItemVisibility.Always;
            btnVerify.Visibility = btnSignInfo.Visibility;
            btnVerify.Enabled = btnSignInfo.Enabled;

            // Picks the signing icon and the remove button's text. Unlocked gives image 56 and
            // IsNotSignedTip. Locked and signed gives image 72 and IsSignedTip. Locked but
            // unsigned keeps 56 and only relabels the remove button.
            if (isLocked)
            {
                btnSigning.ImageIndex = 56;
                btnSigning.LargeImageIndex = 56;
                // Reads CurrentProject without a null check, so this branch needs a loaded project
                // whenever isLocked is true.
                if (CurrentProject.IsSigned)
                {
                    btnSigning.ImageIndex = 72;
                    btnSigning.LargeImageIndex = 72;
                    btnSigning.SuperTip = IsSignedTip;

                    // The remove button's SuperTip must hold at least two items: a
                    // ToolTipTitleItem at index 0 and a ToolTipItem at index 1. Any other layout
                    // makes these casts throw.
                    var st = btnRemoveSignatures.SuperTip;
                    ((ToolTipTitleItem)st.Items[0]).Text = "Usuń podpisy";
                    ((ToolTipItem)st.Items[1]).Text =
                        "Usuwa wszystkie sygnatury podpisu elektronicznego z dokumentu. Jeżeli dokument jest zablokowany to ta funkcja zdejmuje blokadę z dokumentu.";

                    btnRemoveSignatures.Caption = "Usuń podpisy";
                }
                else
                {
                    // For a locked but unsigned document, the same button is relabelled as lock
                    // removal, with a matching tip.
                    btnRemoveSignatures.Caption = "Usuń blokadę";
                    var st = btnRemoveSignatures.SuperTip;
                    ((ToolTipTitleItem)st.Items[0]).Text = "Usuń blokadę";
                    ((ToolTipItem)st.Items[1]).Text = "Usuwa blokadę z tego dokumentu.";
                }
            }
            else
            {
                btnSigning.ImageIndex = 56;
                btnSigning.LargeImageIndex = 56;
                btnSigning.SuperTip = IsNotSignedTip;
            }

            // Number changing is allowed only when the project is not saving and ProjectControl
            // reports that the current element's number can be changed.
            btnChangeNumber.Enabled = CurrentProject != null && CurrentProject != null && !ProjectControl.Saving &&
                                      ProjectControl.CanChangeElementNumber;

            // || binds tighter than ?:, so the whole disjunction is the condition. With no project
            // or during a save the result is false. Otherwise it is canInsertFooterNote.
            btnElement_FooterNoteNumber.Enabled = CurrentProject == null || CurrentProject == null
                                                  || ProjectControl.Saving ? false : canInsertFooterNote;

            // The two header toggles are synced from the options only when XPS preview is on, the
            // project is unlocked and Options exists. Otherwise they keep their previous Down
            // state.
            if (ProjectControl.XpsPreviewEnabled && !isLocked && ProjectControl.Options != null)
            {
                btnPreview_ShowAlwaysNumber.Down = ProjectControl.Options.LegalActHeader.Number.ShowAlways;
                btnPreview_ShowAlwaysDate.Down = ProjectControl.Options.LegalActHeader.Date.ShowAlways;
            }

            // Printing is hidden when the configuration's administrative data sets
            // HidePrintButton. Missing administrative data (null) leaves the button allowed.
            var hidePrintButton = false;
            var administrativeData = ConfigFile.GetAdministrativeData();
            if (administrativeData != null)
            {
                hidePrintButton = administrativeData.HidePrintButton;
            }
            // Example: a non-Capx project, not saving, with HidePrintButton false, gives Always. A
            // Capx file, a save in progress, or HidePrintButton true each give Never.
            btnPrint.Visibility = CurrentProject != null && !ProjectControl.Saving && appType != APXType.Capx &&
                                  !hidePrintButton
                                      ? BarItemVisibility.Always
                                      : BarItemVisibility.Never;

            // Group visibility for the MDI case is written to MainForm's merged ribbon. Nothing is
            // written while no categories are merged yet.
            if (IsMdiChild)
            {
                if (MainForm.Ribbon.MergedCategories.Count > 0)
                {
                    // The standard-view group appears on every tab except the editor. The options,
                    // clipboard and edit groups below appear only on the editor tab, and the
                    // clipboard group also needs an unlocked project.
                    MainForm
                        .Ribbon.MergedCategories[rpcLegalAct.Text]
                        .Pages[rpLegalActOptions.Text]
                        .Groups[rgpStandardView.Name].Visible = CurrentProject != null && ProjectControl != null &&
                                                                SelectedTab != ProjectControlTabs.ProjectFileEditor;

                    MainForm
                        .Ribbon.MergedCategories[rpcLegalAct.Text]
                        .Pages[rpLegalActOptions.Text]
                        .Groups[rpgLegalActOptions.Name].Visible = CurrentProject != null &&
                                                                   SelectedTab == ProjectControlTabs.ProjectFileEditor;

                    MainForm
                        .Ribbon.MergedCategories[rpcLegalAct.Text]
                        .Pages[rpLegalActOptions.Text]
                        .Groups[rpgClipboard02.Name].Visible = CurrentProject != null &&
                                                               SelectedTab == ProjectControlTabs.ProjectFileEditor &&
                                                               !isLocked;

                    MainForm
                        .Ribbon.MergedCategories[rpcLegalAct.Text]
                        .Pages[rpLegalActOptions.Text]
                        .Groups[rpgEdit.Name].Visible = CurrentProject != null &&
                                                        SelectedTab == ProjectControlTabs.ProjectFileEditor;
                }
            }
            else
            {
                // The same visibility rules as the MDI branch, applied to the form's own groups.
                rgpStandardView.Visible = CurrentProject != null && ProjectControl != null &&
                                          SelectedTab != ProjectControlTabs.ProjectFileEditor;
                rpgLegalActOptions.Visible = CurrentProject != null && SelectedTab == ProjectControlTabs.ProjectFileEditor;
                rpgClipboard02.Visible = CurrentProject != null && SelectedTab == ProjectControlTabs.ProjectFileEditor &&
                                         !isLocked;
                rpgEdit.Visible = CurrentProject != null && SelectedTab == ProjectControlTabs.ProjectFileEditor;
            }

            // These toggles are shown only on their own tab: number and date on the legal-act
            // preview, historical colours on the historical tab.
            btnPreview_ShowAlwaysNumber.Visibility = SelectedTab == ProjectControlTabs.LegalActPreview
                                                         ? BarItemVisibility.Always
                                                         : BarItemVisibility.Never;
            btnPreview_ShowAlwaysDate.Visibility = SelectedTab == ProjectControlTabs.LegalActPreview
                                                       ? BarItemVisibility.Always
                                                       : BarItemVisibility.Never;
            btnHistoricalColors.Visibility = SelectedTab == ProjectControlTabs.Historical
                                                 ? BarItemVisibility.Always
                                                 : BarItemVisibility.Never;
            // Fit-to-width is drawn as a large button when HTML viewers are enabled, and as a
            // small button with text otherwise.
            btnPreview_FitToWidth.RibbonStyle = ProjectControl.HtmlViewersEnabled
                                                    ? RibbonItemStyles.Default
                                                    : RibbonItemStyles.SmallWithText;

            if (ProjectControl != null && ProjectControl.Options != null)
            {
                // The toggle shows colours as on (Down) unless the historical options disable
                // them.
                btnHistoricalColors.Down = !ProjectControl.Options.Historyczny.DisableColors;
            }
        }
        #endregion RefreshRibbon_rpLegalActOptions

        #region RefreshRibbon_rpLegalActElementsOutOfStandard

        /// <summary>
        /// Odświeżenie elementów zakładki "Elementy ponadstandardowe" kategorii "Akt prawny".
        /// </summary>
        /// <param name="appType">Typ otwartego pliku aplikacji.</param>
        /// <param name="isLocked">Czy otwarty plik aplikacji jest zablokowany?.</param>
        /// <param name="canInsertText">Czy bieżący element może zostać rozszerzony o tekst?.</param>
        private void RefreshRibbon_rpLegalActElementsOutOfStandard(
            APXType appType,
            bool isLocked,
            bool canInsertText)
        {
            // Unlink follows the editor's own CanUnlink answer for the current selection.
            btnUnlink.Enabled = ProjectControl.Editor.CanUnlink();
            btnElement_Hyperlink.Enabled = canInsertText;
            btnElement_ISAPHyperlink.Enabled = canInsertText;
            btnElement_GaldavelHyperlink.Enabled = canInsertText;

            //Clipboard
            btnAppendLapxAsAttachment.Visibility = CurrentProject != null && appType != APXType.Capx
                                                       ? BarItemVisibility.Always
                                                       : BarItemVisibility.Never;
            btnAppendLapx.Visibility = CurrentProject != null && appType != APXType.Capx
                                           ? BarItemVisibility.Always
                                           : BarItemVisibility.Never;

            //Add elements of LegalAct
            btnInsertSymbol.Enabled = CurrentProject == null || ProjectControl == null
                                      || ProjectControl.Saving ? false : canInsertText;
            btnInsertEq.Enabled = CurrentProject == null || ProjectControl == null
                                  || ProjectControl.Saving ? false : canInsertText;
            btnElement_Image.Enabled = CurrentProject == null || ProjectControl == null
                                       || ProjectControl.Saving ? false : canInsertText;

            // Importing needs a project that is not saving, the editor tab, insertable text and a
            // non-Capx file. The table editor and Excel import both build on this flag.
            var importAvailable = CurrentProject != null && !ProjectControl.Saving &&
                                  SelectedTab == ProjectControlTabs.ProjectFileEditor && canInsertText &&
                                  appType != APXType.Capx;
            // Excel import is also hidden when the real parent element is "tabela". The table
            // editor stays visible there.
            btnImportExcel.Visibility = importAvailable && ProjectControl.RealParentElementName != "tabela"
                                            ? BarItemVisibility.Always
                                            : BarItemVisibility.Never;
            // The table button depends only on canInsertText, so it can show on any tab.
            btnElement_Table.Visibility = canInsertText
                                              ? BarItemVisibility.Always
                                              : BarItemVisibility.Never;
            btnTableEditor.Visibility = importAvailable
                                            ? BarItemVisibility.Always
                                            : BarItemVisibility.Never;

            // Image import needs a current element in ProjectControl and a non-Capx file.
            btnImportImages.Visibility =
                ProjectControl.CurrentElement != null && appType != APXType.Capx
                    ? BarItemVisibility.Always
                    : BarItemVisibility.Never;

            // Both page-break buttons are hidden for Capx files and shown for every other file
            // type.
            btnElement_PodzialStrony_Pionowa.Visibility =
                appType != APXType.Capx
                    ? BarItemVisibility.Always
                    : BarItemVisibility.Never;
            btnElement_PodzialStrony_Pozioma.Visibility =
                appType != APXType.Capx
                    ? BarItemVisibility.Always
                    : BarItemVisibility.Never;

            // The import group is shown for any open non-Capx project. In an MDI child it is
            // changed through the merged ribbon, and no check is made that merged categories
            // exist.
            if (IsMdiChild)
                MainForm
                    .Ribbon.MergedCategories[rpcLegalAct.Text]
                    .Pages[rpLegalActElementsOutOfStandard.Text]
                    .Groups[rpgImport.Name].Visible = CurrentProject != null && appType != APXType.Capx;
            else
                rpgImport.Visible = CurrentProject != null && appType != APXType.Capx;
        }
        #endregion RefreshRibbon_rpLegalActElementsOutOfStandard

        #region RefreshRibbon_rpFormatting

        /// <summary>
        /// Odświeżenie elementów zakładki "Formatowanie" kategorii "Akt prawny".
        /// </summary>
        /// <param name="appType">Typ otwartego pliku aplikacji.</param>
        /// <param name="isLocked">Czy otwarty plik aplikacji jest zablokowany?.</param>
        private void RefreshRibbon_rpFormatting(
            APXType appType,
            bool isLocked)
        {
            // The formatting page is shown only on the editor tab for an unlocked file. For
            // example, a locked file on the editor tab hides the page.
            var formattingTabVisibility = SelectedTab == ProjectControlTabs.ProjectFileEditor && !isLocked;
            if (IsMdiChild)
            {
                if (MainForm.Ribbon.MergedCategories.Count > 0)
                {
                    MainForm
                        .Ribbon.MergedCategories[rpcLegalAct.Text]
                        .Pages[rpFormatting.Text].Visible = formattingTabVisibility;
                }
            }
            else
            {
                rpFormatting.Visible = formattingTabVisibility;
            }

            // With the page hidden, the rest is skipped: the clipboard refresh, undo and redo, and
            // every editor query that follows.
            if (!formattingTabVisibility) return;
            //Clipboard
            RefreshRibbon_CopyAndPaste(isLocked);

            btnRedo.Enabled = ProjectControl.Editor.CanRedo();
            btnUndo.Enabled = ProjectControl.Editor.CanUndo();

            try
            {
                // Undo-table is offered only when an "UndoTable.xml" file exists in the project
                // directory and the file is not Capx. Any exception leaves the button's visibility
                // unchanged.
                btnUndoTable.Visibility = File.Exists(Path.Combine(this.ProjectControl.ProjectFile.ProjectDir, "UndoTable.xml")) && appType != APXType.Capx ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
            catch
            {
                
            }

            // Rotation buttons and their group appear only while an image is selected in a
            // non-Capx file.
            btnRotateLeft.Visibility = ProjectControl.IsImageSelected && appType != APXType.Capx
                                           ? BarItemVisibility.Always
                                           : BarItemVisibility.Never;
            btnRotateRight.Visibility = ProjectControl.IsImageSelected && appType != APXType.Capx
                                            ? BarItemVisibility.Always
                                            : BarItemVisibility.Never;

            if (IsMdiChild)
                MainForm
                    .Ribbon.MergedCategories[rpcLegalAct.Text]
                    .Pages[rpFormatting.Text]
                    .Groups[rpgRotateImage.Name].Visible = ProjectControl.IsImageSelected &&
                                                           appType != APXType.Capx;
            else
                rpgRotateImage.Visible = ProjectControl.IsImageSelected &&
                                         appType != APXType.Capx;

            // Processes queued window messages in the middle of the refresh, so pending event
            // handlers run before the editor is read again.
            Application.DoEvents();

            var justification = HorizontalJustificationValues.Unspecified;
            if (ProjectControl.CurrentElement != null)
            {
                // An element with no InnerText but with an Id is replaced by the element the
                // editor's document now holds under that Id, so its attributes are read from the
                // live node.
                if (ProjectControl.CurrentElement.InnerText == null &&
                    ProjectControl.CurrentElement.Id != null)
                {
                    ProjectControl.CurrentElement =
                        ProjectControl.Editor.Document.GetElementById(ProjectControl.CurrentElement.Id);
                }

                try
                {
                    // The element's own align attribute wins. The real parent's attribute is read
                    // only when the element's is null or empty. Values are trimmed and lowercased,
                    // so " Center " gives Center, and "middle" counts as Justify. Any other value,
                    // or an exception, leaves the justification Unspecified.
                    var align = ProjectControl.CurrentElement.GetAttribute("align");
                    if (!string.IsNullOrEmpty(align))
                    {
                        switch (align.Trim().ToLower())
                        {
                            case "left":
                                justification = HorizontalJustificationValues.Left;
                                break;

                            case "right":
                                justification = HorizontalJustificationValues.Right;
                                break;

                            case "center":
                                justification = HorizontalJustificationValues.Center;
                                break;

                            case "middle":
                            case "justify":
                                justification = HorizontalJustificationValues.Justify;
                                break;
                        }
                    }
                    else if (ProjectControl.RealParentElement != null)
                    {
                        align = ProjectControl.RealParentElement.GetAttribute("align");
                        if (!string.IsNullOrEmpty(align))
                        {
                            switch (align.Trim().ToLower())
                            {
                                case "left":
                                    justification = HorizontalJustificationValues.Left;
                                    break;

                                case "right":
                                    justification = HorizontalJustificationValues.Right;
                                    break;

                                case "center":
                                    justification = HorizontalJustificationValues.Center;
                                    break;

                                case "middle":
                                case "justify":
                                    justification = HorizontalJustificationValues.Justify;
                                    break;
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            // Unspecified is passed when no current element exists, when no align value matches,
            // or after an exception. The helper then asks the editor instead.
            this.refreshHorizontalJustifyButtons(justification);

            Application.DoEvents();

            // Style toggles mirror the editor's query state for each command, for example Down
            // when the selection is bold.
            btnBold.Down = ProjectControl.Editor.GetQueryState("Bold");
            btnItalic.Down = ProjectControl.Editor.GetQueryState("Italic");
            btnUnderline.Down = ProjectControl.Editor.GetQueryState("Underline");

            btnSub.Down = ProjectControl.Editor.GetQueryState("Subscript");
            btnSup.Down = ProjectControl.Editor.GetQueryState("Superscript");

            Application.DoEvents();

            // Horizontal alignment buttons are shown only inside "tabela" or "akapit" parents of
            // an unlocked file. The vertical ones need a "tabela" parent.
            if ((ProjectControl.RealParentElementName == "tabela" ||
                 ProjectControl.RealParentElementName == "akapit") &&
                !isLocked)
            {
                btnHorizontalJustifyCenter.Visibility = BarItemVisibility.Always;
                btnHorizontalJustify.Visibility = BarItemVisibility.Always;
                btnHorizontalJustifyLeft.Visibility = BarItemVisibility.Always;
                btnHorizontalJustifyRight.Visibility = BarItemVisibility.Always;

                if (ProjectControl.RealParentElementName == "tabela")
                {
                    btnVerticalBottom.Visibility = BarItemVisibility.Always;
                    btnVerticalTop.Visibility = BarItemVisibility.Always;
                    btnVerticalCenter.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    btnVerticalBottom.Visibility = BarItemVisibility.Never;
                    btnVerticalTop.Visibility = BarItemVisibility.Never;
                    btnVerticalCenter.Visibility = BarItemVisibility.Never;
                }
            }
            else
            {
                btnHorizontalJustifyCenter.Visibility = BarItemVisibility.Never;
                btnHorizontalJustify.Visibility = BarItemVisibility.Never;
                btnHorizontalJustifyLeft.Visibility = BarItemVisibility.Never;
                btnHorizontalJustifyRight.Visibility = BarItemVisibility.Never;

                // When the parent is "tabela" but the file is locked, the vertical buttons keep
                // their earlier visibility. For any other parent they are hidden.
                if (ProjectControl.RealParentElementName != "tabela")
                {
                    btnVerticalBottom.Visibility = BarItemVisibility.Never;
                    btnVerticalTop.Visibility = BarItemVisibility.Never;
                    btnVerticalCenter.Visibility = BarItemVisibility.Never;
                }
            }
        }
        #endregion RefreshRibbon_rpFormatting

        #endregion

        #region Utils region

        /// <summary>
        /// Sets the Down state of the four horizontal alignment buttons. A known format presses
        /// exactly one button, for example Center presses only btnHorizontalJustifyCenter.
        /// Unspecified falls back to the editor's JustifyCenter, JustifyFull, JustifyLeft and
        /// JustifyRight query states, so several buttons or none may end up pressed.
        /// </summary>
        private void refreshHorizontalJustifyButtons(
            HorizontalJustificationValues format)
        {
            if (format == HorizontalJustificationValues.Unspecified)
            {
                btnHorizontalJustifyCenter.Down =
                    ProjectControl.Editor.GetQueryState("JustifyCenter");
                btnHorizontalJustify.Down =
                    ProjectControl.Editor.GetQueryState("JustifyFull");
                btnHorizontalJustifyLeft.Down =
                    ProjectControl.Editor.GetQueryState("JustifyLeft");
                btnHorizontalJustifyRight.Down =
                    ProjectControl.Editor.GetQueryState("JustifyRight");
                return;
            }

            switch (format)
            {
                case HorizontalJustificationValues.Center:
                    btnHorizontalJustifyCenter.Down = true;
                    btnHorizontalJustify.Down = false;
                    btnHorizontalJustifyLeft.Down = false;
                    btnHorizontalJustifyRight.Down = false;
                    break;
                case HorizontalJustificationValues.Justify:
                    btnHorizontalJustifyCenter.Down = false;
                    btnHorizontalJustify.Down = true;
                    btnHorizontalJustifyLeft.Down = false;
                    btnHorizontalJustifyRight.Down = false;
                    break;

                case HorizontalJustificationValues.Left:
                    btnHorizontalJustifyCenter.Down = false;
                    btnHorizontalJustify.Down = false;
                    btnHorizontalJustifyLeft.Down = true;
                    btnHorizontalJustifyRight.Down = false;
                    break;

                case HorizontalJustificationValues.Right:
                    btnHorizontalJustifyCenter.Down = false;
                    btnHorizontalJustify.Down = false;
                    btnHorizontalJustifyLeft.Down = false;
                    btnHorizontalJustifyRight.Down = true;
                    break;
            }
        }

        #endregion Utils region
    }
}
