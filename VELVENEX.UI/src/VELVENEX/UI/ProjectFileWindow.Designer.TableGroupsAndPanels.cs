/*
 * Fills the ribbon groups with buttons, lays out the status bar and content panel, then ends
 * component initialization.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace VELVENEX.UI
{
    public partial class ProjectFileWindow : VelvenexBaseRibbonForm
    {
        #region Komponent designera
        
        /// <summary>
        /// Also wires the timer Tick and form lifecycle event handlers.
        /// </summary>
        private void InitializeComponentPart6()
        {
            rpgInsert.ItemLinks.Add(btnInsertEq);
            rpgInsert.ItemLinks.Add(btnInsertSymbol);
            rpgInsert.ItemLinks.Add(btnAppendLapx, true);
            rpgInsert.Name = "rpgInsert";
            rpgInsert.ShowCaptionButton = false;
            rpgInsert.Text = "Wstaw";

            rpgImport.ImageIndex = 75;
            rpgImport.ItemLinks.Add(btnImportExcel);
            rpgImport.ItemLinks.Add(btnImportImages);
            rpgImport.Name = "rpgImport";
            rpgImport.ShowCaptionButton = false;
            rpgImport.Text = "Import";

            rpExport.Groups.AddRange(new[]
            {
                rpgExport,
                rpgRTFEdit
            });
            rpExport.Name = "rpExport";
            rpExport.Text = "Eksport";

            rpgExport.ItemLinks.Add(btnExportPDF);
            rpgExport.ItemLinks.Add(btnExportDOCX);
            rpgExport.ItemLinks.Add(btnExportHTML);
            rpgExport.ItemLinks.Add(btnExportZIP);
            rpgExport.ItemLinks.Add(btnExportWord);
            rpgExport.ItemLinks.Add(btnExportWordML);
            rpgExport.ItemLinks.Add(btnExportRTF);
            rpgExport.ItemLinks.Add(btnExportODT);
            rpgExport.ItemLinks.Add(btnExportEPUB);
            rpgExport.ItemLinks.Add(btnExportXSP);
            rpgExport.ItemLinks.Add(btnExportFlash);
            rpgExport.ItemLinks.Add(btnExportXAML);
            rpgExport.ItemLinks.Add(btnExportImage);
            rpgExport.Name = "rpgExport";
            rpgExport.ShowCaptionButton = false;
            rpgExport.Text = "Eksport";

            rpgRTFEdit.ImageIndex = 121;
            rpgRTFEdit.ItemLinks.Add(btnOpenInRTFEditor);
            rpgRTFEdit.Name = "rpgRTFEdit";
            rpgRTFEdit.ShowCaptionButton = false;
            rpgRTFEdit.Text = "Edycja";

            //
            // rpAdmentments
            //
            rpAdmentments.Groups.AddRange(new[]
            {
                rpgWorkingFolder,
                rpgRevisionTags,
                rpgUnified
            });
            rpAdmentments.Name = "rpAdmentments";
            rpAdmentments.Text = "Nowelizacja";
            rpAdmentments.Visible = false;
            rpgWorkingFolder.ItemLinks.Add(btnAmendment_AddToFolder);
            rpgWorkingFolder.ItemLinks.Add(btnAmendment_RemoveFromFolder);
            rpgWorkingFolder.ItemLinks.Add(btnAmendment_Folder, true);
            rpgWorkingFolder.Name = "rpgWorkingFolder";
            rpgWorkingFolder.ShowCaptionButton = false;
            rpgWorkingFolder.Text = "Teczka robocza";
            rpgRevisionTags.ItemLinks.Add(btnAmendment_AddElement);
            rpgRevisionTags.ItemLinks.Add(btnAmendment_ReplaceElement);
            rpgRevisionTags.ItemLinks.Add(btnAmendment_RemoveElement);
            rpgRevisionTags.ItemLinks.Add(btnElement_Cytowanie, true);
            rpgRevisionTags.Name = "rpgRevisionTags";
            rpgRevisionTags.ShowCaptionButton = false;
            rpgRevisionTags.Text = "Znaczniki nowelizacyjne";
            //
            // rpgUnified
            //
            rpgUnified.ItemLinks.Add(btnCreateUnifiedFile);
            rpgUnified.Name = "rpgUnified";
            rpgUnified.ShowCaptionButton = false;
            rpgUnified.Text = "Ujednolicanie";
            this.rpcTables.Color = System.Drawing.Color.YellowGreen;
            this.rpcTables.Name = "rpcTables";
            this.rpcTables.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpTable});
            this.rpcTables.Text = "Narzędzia tabel";
            //
            // rpTable
            //
            this.rpTable.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgTable_Format,
            this.rpgTableColumns,
            this.rpgTable_Rows,
            this.rpcTable_Merge});
            this.rpTable.Name = "rpTable";
            this.rpTable.Text = "Układ";
            //
            // rpgTable_Format
            //
            this.rpgTable_Format.ItemLinks.Add(this.btnHorizontalJustifyLeft);
            this.rpgTable_Format.ItemLinks.Add(this.btnHorizontalJustifyCenter);
            this.rpgTable_Format.ItemLinks.Add(this.btnHorizontalJustifyRight);
            this.rpgTable_Format.ItemLinks.Add(this.btnHorizontalJustify);
            this.rpgTable_Format.ItemLinks.Add(this.btnVerticalTop, true);
            this.rpgTable_Format.ItemLinks.Add(this.btnVerticalCenter);
            this.rpgTable_Format.ItemLinks.Add(this.btnVerticalBottom);
            this.rpgTable_Format.ItemLinks.Add(this.btnSetColumnAlign_Left, true);
            this.rpgTable_Format.ItemLinks.Add(this.btnSetColumnAlign_Center);
            this.rpgTable_Format.ItemLinks.Add(this.btnSetColumnAlign_Right);
            this.rpgTable_Format.ItemLinks.Add(this.btnSetColumnAlign_Justify);
            this.rpgTable_Format.Name = "rpgTable_Format";
            this.rpgTable_Format.ShowCaptionButton = false;
            this.rpgTable_Format.Text = "Wyrównanie";
            //
            // rpgTableColumns
            //
            this.rpgTableColumns.ItemLinks.Add(this.btnTable_DeleteCol);
            this.rpgTableColumns.ItemLinks.Add(this.btnTable_InsertColAfter, true);
            this.rpgTableColumns.ItemLinks.Add(this.btnTable_InsertColBefore);
            this.rpgTableColumns.Name = "rpgTableColumns";
            this.rpgTableColumns.ShowCaptionButton = false;
            this.rpgTableColumns.Text = "Kolumny";
            //
            // rpgTable_Rows
            //
            this.rpgTable_Rows.ItemLinks.Add(this.btnTable_DeleteRow);
            this.rpgTable_Rows.ItemLinks.Add(this.btnTable_InsertRowBefore, true);
            this.rpgTable_Rows.ItemLinks.Add(this.btnTable_InsertRowAfter);
            this.rpgTable_Rows.Name = "rpgTable_Rows";
            this.rpgTable_Rows.ShowCaptionButton = false;
            this.rpgTable_Rows.Text = "Wiersze";
            //
            // rpcTable_Merge
            //
            this.rpcTable_Merge.ItemLinks.Add(this.btnTable_MergeCellsHorizontally);
            this.rpcTable_Merge.ItemLinks.Add(this.btnTable_MergeCellsVertically);
            this.rpcTable_Merge.Name = "rpcTable_Merge";
            this.rpcTable_Merge.ShowCaptionButton = false;
            this.rpcTable_Merge.Text = "Scalanie";

            rpMainPage.Groups.AddRange(new[]
            {
                rgProject
            });
            rpMainPage.Name = "rpMainPage";
            rpMainPage.Text = "Start";

            rgProject.ItemLinks.Add(btnSaveLapxFile);
            rgProject.ItemLinks.Add(btnCopyProject);
            rgProject.ItemLinks.Add(mnuExport);
            rgProject.ItemLinks.Add(btnCloseProject, true);
            rgProject.ItemLinks.Add(btnTest);
            rgProject.Name = "rgProject";
            rgProject.ShowCaptionButton = false;
            rgProject.Text = "Projekt";

            this.statusBar.ItemLinks.Add(this.lblFileInfo);
            this.statusBar.Location = new System.Drawing.Point(0, 206);
            this.statusBar.Name = "statusBar";
            this.statusBar.Ribbon = this.ribbonControl;
            this.statusBar.Size = new System.Drawing.Size(3042, 31);
            //
            // timer
            //
            this.timer.Interval = StandardTick;
            this.timer.Tick += timer_Tick;
            //
            // pnlContent
            //
            this.pnlContent.BorderStyle = BorderStyles.NoBorder;
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 144);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(3042, 62);
            this.pnlContent.TabIndex = 1;
            // 
            // popupMenu1
            // 
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbonControl;
            // 
            // popupMenu2
            // 
            this.popupMenu2.Name = "popupMenu2";
            this.popupMenu2.Ribbon = this.ribbonControl;
            // 
            // ProjectFileWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(3042, 237);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.ribbonControl);
            this.Name = "ProjectFileWindow";
            this.Ribbon = this.ribbonControl;
            this.StatusBar = this.statusBar;
            this.Text = "...";
            this.Activated += ProjectFileWindow_Activated;
            this.FormClosing += ProjectFileWindow_FormClosing;
            this.FormClosed += ProjectFileWindow_FormClosed;

            ((ISupportInitialize)(this.smallImages)).EndInit();
            ((ISupportInitialize)(this.largeImages)).EndInit();
            ((ISupportInitialize)(this.ribbonControl)).EndInit();
            ((ISupportInitialize)(this.applicationMenu)).EndInit();
            ((ISupportInitialize)(this.btnSavePopupMenu)).EndInit();
            ((ISupportInitialize)(this.btnBlockDocumentPopupMenu)).EndInit();
            ((ISupportInitialize)(this.pnlContent)).EndInit();
            ((ISupportInitialize)(this.popupMenu1)).EndInit();
            ((ISupportInitialize)(this.popupMenu2)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }

}
