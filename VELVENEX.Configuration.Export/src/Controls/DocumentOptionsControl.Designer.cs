using System;
namespace VELVENEX.Configuration.Export.Controls
{
    partial class DocumentOptionsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentOptionsControl));
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            this.navBar = new DevExpress.XtraNavBar.NavBarControl();
            this.grLegalActFormatting = new DevExpress.XtraNavBar.NavBarGroup();
            this.grLegalActFormattingContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.xtraScrollableControl2 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ShowCommentsInPDF = new DevExpress.XtraEditors.CheckEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.btnImport = new DevExpress.XtraBars.BarButtonItem();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnCustomButton = new DevExpress.XtraBars.BarButtonItem();
            this.settingsList = new DevExpress.XtraBars.BarEditItem();
            this.settingsListCombo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.AutoScaleImages = new DevExpress.XtraEditors.CheckEdit();
            this.EmptyDateAndNumberInProjectStatus = new DevExpress.XtraEditors.CheckEdit();
            this.UseWord2007ToCreatePdfFile = new DevExpress.XtraEditors.CheckEdit();
            this.NlAsNewParagraph = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl61 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.Footer_ShowPageTotalText = new DevExpress.XtraEditors.CheckEdit();
            this.Footer_RestartPageNumberingForAttachments = new DevExpress.XtraEditors.CheckEdit();
            this.Footer_ShowLine = new DevExpress.XtraEditors.CheckEdit();
            this.Footer_DifferentOddAndEvenPages = new DevExpress.XtraEditors.CheckEdit();
            this.Footer_Visible = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl48 = new DevExpress.XtraEditors.LabelControl();
            this.Footer_FontSize = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl51 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl50 = new DevExpress.XtraEditors.LabelControl();
            this.Footer_FontFamily = new DevExpress.XtraEditors.FontEdit();
            this.labelControl49 = new DevExpress.XtraEditors.LabelControl();
            this.Footer_ShowPageTotal = new DevExpress.XtraEditors.CheckEdit();
            this.Footer_IdVisible = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl59 = new DevExpress.XtraEditors.LabelControl();
            this.Footer_StatusVisible = new DevExpress.XtraEditors.CheckEdit();
            this.Footer_PageStartingNumber = new DevExpress.XtraEditors.SpinEdit();
            this.Footer_PageNumberVisible = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.PageSetup_MarginLeft = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl40 = new DevExpress.XtraEditors.LabelControl();
            this.PageSetup_MarginBottom = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl44 = new DevExpress.XtraEditors.LabelControl();
            this.PageSetup_MarginTop = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl43 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl65 = new DevExpress.XtraEditors.LabelControl();
            this.PageSetup_MarginRight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl64 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl42 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl63 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl41 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl62 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl38 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl39 = new DevExpress.XtraEditors.LabelControl();
            this.PageSetup_PaperSize = new DevExpress.XtraEditors.RadioGroup();
            this.PageSetup_Orientation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblPageSetup_Orientation = new DevExpress.XtraEditors.LabelControl();
            this.PageSetup_ColumnsSpacing = new DevExpress.XtraEditors.SpinEdit();
            this.PageSetup_Columns = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl37 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.LegalActFormatting_FontFamily = new DevExpress.XtraEditors.FontEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.LegalActFormatting_Alignment = new DevExpress.XtraEditors.ComboBoxEdit();
            this.LegalActFormatting_FontSize = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.grLegalActHeaderContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.grStampSettings = new DevExpress.XtraEditors.GroupControl();
            this.labelControl75 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl73 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl74 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl72 = new DevExpress.XtraEditors.LabelControl();
            this.StampSettings_FontSize = new DevExpress.XtraEditors.SpinEdit();
            this.StampSettings_FontFamily = new DevExpress.XtraEditors.FontEdit();
            this.labelControl68 = new DevExpress.XtraEditors.LabelControl();
            this.StampSettings_SpaceBefore = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl69 = new DevExpress.XtraEditors.LabelControl();
            this.StampSettings_LineSpacing = new DevExpress.XtraEditors.ComboBoxEdit();
            this.StampSettings_SpaceAfter = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl70 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl71 = new DevExpress.XtraEditors.LabelControl();
            this.StampSettings_Text = new DevExpress.XtraEditors.MemoEdit();
            this.StampSettings_ShowEmblem = new DevExpress.XtraEditors.CheckEdit();
            this.StampSettings_Visible = new DevExpress.XtraEditors.CheckEdit();
            this.grTitleOptions = new DevExpress.XtraEditors.GroupControl();
            this.labelControl87 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl88 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl85 = new DevExpress.XtraEditors.LabelControl();
            this.LegalActTitleFontFamily = new DevExpress.XtraEditors.FontEdit();
            this.labelControl86 = new DevExpress.XtraEditors.LabelControl();
            this.LegalActTitleFontSize = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl55 = new DevExpress.XtraEditors.LabelControl();
            this.Title_SpaceBefore = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl56 = new DevExpress.XtraEditors.LabelControl();
            this.Title_LineSpacing = new DevExpress.XtraEditors.ComboBoxEdit();
            this.Title_SpaceAfter = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl57 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl58 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl47 = new DevExpress.XtraEditors.LabelControl();
            this.Title_Alignment = new DevExpress.XtraEditors.ComboBoxEdit();
            this.Title_IsCaps = new DevExpress.XtraEditors.CheckEdit();
            this.Title_IsBold = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl45 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl46 = new DevExpress.XtraEditors.LabelControl();
            this.grDateOptions = new DevExpress.XtraEditors.GroupControl();
            this.labelControl89 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl90 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl84 = new DevExpress.XtraEditors.LabelControl();
            this.LegalActDateFontFamily = new DevExpress.XtraEditors.FontEdit();
            this.labelControl83 = new DevExpress.XtraEditors.LabelControl();
            this.LegalActDateFontSize = new DevExpress.XtraEditors.SpinEdit();
            this.DateOptions_WithoutYearWhenDateIsEmpty = new DevExpress.XtraEditors.CheckEdit();
            this.DateOptions_YearShortcut = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.DateOptions_SpaceAfter = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.DateOptions_SpaceBefore = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.DateOptions_ShowAlways = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.DateOptions_IsCaps = new DevExpress.XtraEditors.CheckEdit();
            this.DateOptions_IsBold = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.grNumberOptions = new DevExpress.XtraEditors.GroupControl();
            this.labelControl91 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl92 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl66 = new DevExpress.XtraEditors.LabelControl();
            this.LegalActNumberFontFamily = new DevExpress.XtraEditors.FontEdit();
            this.labelControl67 = new DevExpress.XtraEditors.LabelControl();
            this.LegalActNumberFontSize = new DevExpress.XtraEditors.SpinEdit();
            this.NumberOptions_DontShowPrefix = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.NumberOptions_NumberPosition = new DevExpress.XtraEditors.RadioGroup();
            this.NumberOptions_ShowAlways = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.NumberOptions_IsCaps = new DevExpress.XtraEditors.CheckEdit();
            this.NumberOptions_IsBold = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.grLegislativeBodyOptions = new DevExpress.XtraEditors.GroupControl();
            this.labelControl93 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl94 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl76 = new DevExpress.XtraEditors.LabelControl();
            this.LegislativeBodyFontFamily = new DevExpress.XtraEditors.FontEdit();
            this.labelControl82 = new DevExpress.XtraEditors.LabelControl();
            this.LegislativeBodyFontSize = new DevExpress.XtraEditors.SpinEdit();
            this.LegislativeBodyOptions_AdditionalBreakLine = new DevExpress.XtraEditors.CheckEdit();
            this.LegislativeBodyOptions_Visible = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.LegislativeBodyOptions_IsCaps = new DevExpress.XtraEditors.CheckEdit();
            this.LegislativeBodyOptions_IsBold = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.grLegalActTypeOptions = new DevExpress.XtraEditors.GroupControl();
            this.labelControl96 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl97 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl95 = new DevExpress.XtraEditors.LabelControl();
            this.LegalActTypeFontFamily = new DevExpress.XtraEditors.FontEdit();
            this.labelControl81 = new DevExpress.XtraEditors.LabelControl();
            this.LegalActTypeFontSize = new DevExpress.XtraEditors.SpinEdit();
            this.LegalActTypeOptions_IsBold = new DevExpress.XtraEditors.CheckEdit();
            this.LegalActTypeOptions_IsCaps = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.pnlMetric = new DevExpress.XtraEditors.PanelControl();
            this.LegalActHeader_DateEmptySpace = new DevExpress.XtraEditors.ComboBoxEdit();
            this.LegalActHeader_DateEmptySpaceCount = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl79 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl80 = new DevExpress.XtraEditors.LabelControl();
            this.LegalActHeader_Type = new DevExpress.XtraEditors.ComboBoxEdit();
            this.LegalActHeader_ShowEmblem = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.LegalActHeader_Alignment = new DevExpress.XtraEditors.ComboBoxEdit();
            this.LegalActHeader_CityName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lblLegalActHeader_CityName = new DevExpress.XtraEditors.LabelControl();
            this.LegalActHeader_NumberEmptySpace = new DevExpress.XtraEditors.ComboBoxEdit();
            this.LegalActHeader_NumberEmptySpaceCount = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.grProjectNoteOptionsContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.scProjectNote = new DevExpress.XtraEditors.XtraScrollableControl();
            this.ProjectNote_Visible = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.ProjectNote_RightIndent = new DevExpress.XtraEditors.SpinEdit();
            this.ProjectNote_HeaderText = new DevExpress.XtraEditors.TextEdit();
            this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
            this.ProjectNote_DetailedText = new DevExpress.XtraEditors.TextEdit();
            this.ProjectNote_LeftIndent = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.ProjectNote_HeaderVisible = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.ProjectNote_Alignment = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ProjectNote_HeaderIsUnderline = new DevExpress.XtraEditors.CheckEdit();
            this.ProjectNote_FontSize = new DevExpress.XtraEditors.SpinEdit();
            this.ProjectNote_HeaderIsItalics = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            this.ProjectNote_HeaderIsBold = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.ProjectNote_FontFamily = new DevExpress.XtraEditors.FontEdit();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.scHigherOrderElements = new DevExpress.XtraEditors.XtraScrollableControl();
            this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.scRedactionElementsFormatting = new DevExpress.XtraEditors.XtraScrollableControl();
            this.navBarGroupControlContainer3 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.scElements = new DevExpress.XtraEditors.XtraScrollableControl();
            this.navBarGroupControlContainer4 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.scOtherElements = new DevExpress.XtraEditors.XtraScrollableControl();
            this.navBarGroupControlContainer5 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.scAmendments = new DevExpress.XtraEditors.XtraScrollableControl();
            this.grLegalActHeader = new DevExpress.XtraNavBar.NavBarGroup();
            this.grProjectNoteOptions = new DevExpress.XtraNavBar.NavBarGroup();
            this.grHigherOrderElements = new DevExpress.XtraNavBar.NavBarGroup();
            this.grRedactionElementsFormatting = new DevExpress.XtraNavBar.NavBarGroup();
            this.grElements = new DevExpress.XtraNavBar.NavBarGroup();
            this.grOtherElements = new DevExpress.XtraNavBar.NavBarGroup();
            this.grAmendments = new DevExpress.XtraNavBar.NavBarGroup();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
            this.navBar.SuspendLayout();
            this.grLegalActFormattingContainer.SuspendLayout();
            this.xtraScrollableControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShowCommentsInPDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsListCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoScaleImages.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptyDateAndNumberInProjectStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseWord2007ToCreatePdfFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NlAsNewParagraph.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Footer_ShowPageTotalText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Footer_RestartPageNumberingForAttachments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Footer_ShowLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Footer_DifferentOddAndEvenPages.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Footer_Visible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Footer_FontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Footer_FontFamily.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Footer_ShowPageTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Footer_IdVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Footer_StatusVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Footer_PageStartingNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Footer_PageNumberVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PageSetup_MarginLeft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PageSetup_MarginBottom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PageSetup_MarginTop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PageSetup_MarginRight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PageSetup_PaperSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PageSetup_Orientation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PageSetup_ColumnsSpacing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PageSetup_Columns.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActFormatting_FontFamily.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActFormatting_Alignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActFormatting_FontSize.Properties)).BeginInit();
            this.grLegalActHeaderContainer.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grStampSettings)).BeginInit();
            this.grStampSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StampSettings_FontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StampSettings_FontFamily.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StampSettings_SpaceBefore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StampSettings_LineSpacing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StampSettings_SpaceAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StampSettings_Text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StampSettings_ShowEmblem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StampSettings_Visible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grTitleOptions)).BeginInit();
            this.grTitleOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActTitleFontFamily.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActTitleFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Title_SpaceBefore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Title_LineSpacing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Title_SpaceAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Title_Alignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Title_IsCaps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Title_IsBold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grDateOptions)).BeginInit();
            this.grDateOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActDateFontFamily.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActDateFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateOptions_WithoutYearWhenDateIsEmpty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateOptions_YearShortcut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateOptions_SpaceAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateOptions_SpaceBefore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateOptions_ShowAlways.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateOptions_IsCaps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateOptions_IsBold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grNumberOptions)).BeginInit();
            this.grNumberOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActNumberFontFamily.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActNumberFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOptions_DontShowPrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOptions_NumberPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOptions_ShowAlways.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOptions_IsCaps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOptions_IsBold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grLegislativeBodyOptions)).BeginInit();
            this.grLegislativeBodyOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyFontFamily.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyOptions_AdditionalBreakLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyOptions_Visible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyOptions_IsCaps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegislativeBodyOptions_IsBold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grLegalActTypeOptions)).BeginInit();
            this.grLegalActTypeOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActTypeFontFamily.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActTypeFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActTypeOptions_IsBold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActTypeOptions_IsCaps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMetric)).BeginInit();
            this.pnlMetric.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_DateEmptySpace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_DateEmptySpaceCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_Type.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_ShowEmblem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_Alignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_CityName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_NumberEmptySpace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LegalActHeader_NumberEmptySpaceCount.Properties)).BeginInit();
            this.grProjectNoteOptionsContainer.SuspendLayout();
            this.scProjectNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectNote_Visible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectNote_RightIndent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectNote_HeaderText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectNote_DetailedText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectNote_LeftIndent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectNote_HeaderVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectNote_Alignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectNote_HeaderIsUnderline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectNote_FontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectNote_HeaderIsItalics.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectNote_HeaderIsBold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectNote_FontFamily.Properties)).BeginInit();
            this.navBarGroupControlContainer1.SuspendLayout();
            this.navBarGroupControlContainer2.SuspendLayout();
            this.navBarGroupControlContainer3.SuspendLayout();
            this.navBarGroupControlContainer4.SuspendLayout();
            this.navBarGroupControlContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.SuspendLayout();
            // 
            // navBar
            // 
            this.navBar.ActiveGroup = this.grRedactionElementsFormatting;
            this.navBar.ContentButtonHint = null;
            this.navBar.Controls.Add(this.grLegalActFormattingContainer);
            this.navBar.Controls.Add(this.grLegalActHeaderContainer);
            this.navBar.Controls.Add(this.grProjectNoteOptionsContainer);
            this.navBar.Controls.Add(this.navBarGroupControlContainer1);
            this.navBar.Controls.Add(this.navBarGroupControlContainer2);
            this.navBar.Controls.Add(this.navBarGroupControlContainer3);
            this.navBar.Controls.Add(this.navBarGroupControlContainer4);
            this.navBar.Controls.Add(this.navBarGroupControlContainer5);
            this.navBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.grLegalActFormatting,
            this.grLegalActHeader,
            this.grProjectNoteOptions,
            this.grHigherOrderElements,
            this.grRedactionElementsFormatting,
            this.grElements,
            this.grOtherElements,
            this.grAmendments});
            this.navBar.LargeImages = this.imageCollection;
            this.navBar.Location = new System.Drawing.Point(0, 0);
            this.navBar.Name = "navBar";
            this.navBar.NavigationPaneMaxVisibleGroups = 0;
            this.navBar.NavigationPaneOverflowPanelUseSmallImages = false;
            this.navBar.OptionsNavPane.ExpandedWidth = 571;
            this.navBar.OptionsNavPane.ShowExpandButton = false;
            this.navBar.OptionsNavPane.ShowOverflowButton = false;
            this.navBar.OptionsNavPane.ShowSplitter = false;
            this.navBar.Size = new System.Drawing.Size(571, 932);
            this.navBar.SkinExplorerBarViewScrollStyle = DevExpress.XtraNavBar.SkinExplorerBarViewScrollStyle.ScrollBar;
            this.navBar.TabIndex = 3;
            this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.SkinNavigationPaneViewInfoRegistrator();
            // 
            // grLegalActFormatting
            // 
            this.grLegalActFormatting.Caption = "Ustawienia dokumentu";
            this.grLegalActFormatting.ControlContainer = this.grLegalActFormattingContainer;
            this.grLegalActFormatting.GroupClientHeight = 517;
            this.grLegalActFormatting.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.grLegalActFormatting.LargeImageIndex = 1;
            this.grLegalActFormatting.Name = "grLegalActFormatting";
            this.grLegalActFormatting.SmallImageIndex = 0;
            // 
            // grLegalActFormattingContainer
            // 
            this.grLegalActFormattingContainer.Controls.Add(this.xtraScrollableControl2);
            this.grLegalActFormattingContainer.Name = "grLegalActFormattingContainer";
            this.grLegalActFormattingContainer.Size = new System.Drawing.Size(571, 848);
            this.grLegalActFormattingContainer.TabIndex = 0;
            // 
            // xtraScrollableControl2
            // 
            this.xtraScrollableControl2.Controls.Add(this.panelControl1);
            this.xtraScrollableControl2.Controls.Add(this.panelControl7);
            this.xtraScrollableControl2.Controls.Add(this.panelControl6);
            this.xtraScrollableControl2.Controls.Add(this.panelControl5);
            this.xtraScrollableControl2.Controls.Add(this.panelControl3);
            this.xtraScrollableControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl2.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl2.Name = "xtraScrollableControl2";
            this.xtraScrollableControl2.Size = new System.Drawing.Size(571, 848);
            this.xtraScrollableControl2.TabIndex = 72;
            this.xtraScrollableControl2.Scroll += new DevExpress.XtraEditors.XtraScrollEventHandler(this.xtraScrollableControl_Scroll);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tableLayoutPanel1);
            this.panelControl1.Controls.Add(this.labelControl61);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 679);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(5);
            this.panelControl1.Size = new System.Drawing.Size(571, 168);
            this.panelControl1.TabIndex = 92;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.ShowCommentsInPDF, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.AutoScaleImages, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.EmptyDateAndNumberInProjectStatus, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.UseWord2007ToCreatePdfFile, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.NlAsNewParagraph, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 18);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(561, 142);
            this.tableLayoutPanel1.TabIndex = 92;
            // 
            // ShowCommentsInPDF
            // 
            this.ShowCommentsInPDF.Location = new System.Drawing.Point(3, 111);
            this.ShowCommentsInPDF.MenuManager = this.barManager;
            this.ShowCommentsInPDF.Name = "ShowCommentsInPDF";
            this.ShowCommentsInPDF.Properties.AutoHeight = false;
            this.ShowCommentsInPDF.Properties.Caption = "Pokazuj komentarze w pliku PDF";
            this.ShowCommentsInPDF.Size = new System.Drawing.Size(374, 21);
            this.ShowCommentsInPDF.TabIndex = 92;
            this.ShowCommentsInPDF.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnImport,
            this.btnSave,
            this.btnCustomButton,
            this.settingsList});
            this.barManager.MainMenu = this.bar2;
            this.barManager.MaxItemId = 4;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.settingsListCombo});
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnImport),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCustomButton),
            new DevExpress.XtraBars.LinkPersistInfo(((DevExpress.XtraBars.BarLinkUserDefines)((DevExpress.XtraBars.BarLinkUserDefines.PaintStyle | DevExpress.XtraBars.BarLinkUserDefines.Width))), this.settingsList, "", true, true, true, 74, null, DevExpress.XtraBars.BarItemPaintStyle.Standard)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // btnImport
            // 
            this.btnImport.Caption = "Importuj";
            this.btnImport.Glyph = global::VELVENEX.Configuration.Export.Properties.Resources.Open16;
            this.btnImport.Id = 0;
            this.btnImport.ImageIndex = 7;
            this.btnImport.LargeImageIndex = 7;
            this.btnImport.Name = "btnImport";
            toolTipTitleItem7.Text = "Importuj szablon formatowania";
            toolTipItem7.Appearance.Image = global::VELVENEX.Configuration.Export.Properties.Resources.Open16;
            toolTipItem7.Appearance.Options.UseImage = true;
            toolTipItem7.Image = global::VELVENEX.Configuration.Export.Properties.Resources.Open16;
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = resources.GetString("toolTipItem1.Text");
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.btnImport.SuperTip = superToolTip7;
            this.btnImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImport_ItemClick);
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Eksportuj";
            this.btnSave.Glyph = global::VELVENEX.Configuration.Export.Properties.Resources.Save16;
            this.btnSave.Id = 1;
            this.btnSave.ImageIndex = 8;
            this.btnSave.LargeImageIndex = 8;
            this.btnSave.Name = "btnSave";
            toolTipTitleItem8.Text = "Zapisz szablon formatowania";
            toolTipItem8.Appearance.Image = global::VELVENEX.Configuration.Export.Properties.Resources.Save16;
            toolTipItem8.Appearance.Options.UseImage = true;
            toolTipItem8.Image = global::VELVENEX.Configuration.Export.Properties.Resources.Save16;
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Zapisuje szablon formatowania aktu prawnego XML do pliku LAPC. Plik taki można u" +
    "dostepnić innym użytkownikom w celu ujednolicenia ustawień formatowania aktów pr" +
    "awnych w formacie XML.";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.btnSave.SuperTip = superToolTip8;
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnCustomButton
            // 
            this.btnCustomButton.Glyph = global::VELVENEX.Configuration.Export.Properties.Resources.Apply16;
            this.btnCustomButton.Id = 2;
            this.btnCustomButton.ImageIndex = 9;
            this.btnCustomButton.LargeImageIndex = 9;
            this.btnCustomButton.Name = "btnCustomButton";
            this.btnCustomButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnCustomButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCustomButton_ItemClick);
            // 
            // settingsList
            // 
            this.settingsList.AutoFillWidth = true;
            this.settingsList.AutoFillWidthInMenu = DevExpress.Utils.DefaultBoolean.True;
            this.settingsList.Caption = "Szablony predefiniowane:";
            this.settingsList.Edit = this.settingsListCombo;
            this.settingsList.Id = 3;
            this.settingsList.Name = "settingsList";
            this.settingsList.EditValueChanged += new System.EventHandler(this.settingsList_EditValueChanged);
            // 
            // settingsListCombo
            // 
            this.settingsListCombo.AutoHeight = false;
            this.settingsListCombo.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.settingsListCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.settingsListCombo.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Nazwa szablonu"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Path", "Ściezka", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default)});
            this.settingsListCombo.Name = "settingsListCombo";
            this.settingsListCombo.NullText = "Wybierz...";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(571, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 956);
            this.barDockControlBottom.Size = new System.Drawing.Size(571, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 932);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(571, 24);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 932);
            // 
            // AutoScaleImages
            // 
            this.AutoScaleImages.Location = new System.Drawing.Point(3, 3);
            this.AutoScaleImages.MenuManager = this.barManager;
            this.AutoScaleImages.Name = "AutoScaleImages";
            this.AutoScaleImages.Properties.AutoHeight = false;
            this.AutoScaleImages.Properties.Caption = "Automatycznie skaluj obrazy do wielkości strony";
            this.AutoScaleImages.Size = new System.Drawing.Size(374, 21);
            this.AutoScaleImages.TabIndex = 85;
            this.AutoScaleImages.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // EmptyDateAndNumberInProjectStatus
            // 
            this.EmptyDateAndNumberInProjectStatus.Location = new System.Drawing.Point(3, 30);
            this.EmptyDateAndNumberInProjectStatus.MenuManager = this.barManager;
            this.EmptyDateAndNumberInProjectStatus.Name = "EmptyDateAndNumberInProjectStatus";
            this.EmptyDateAndNumberInProjectStatus.Properties.AutoHeight = false;
            this.EmptyDateAndNumberInProjectStatus.Properties.Caption = "Dla dokumentów ze statusem \'Projekt\' stosuj pustą datę i numer aktu";
            this.EmptyDateAndNumberInProjectStatus.Size = new System.Drawing.Size(374, 21);
            this.EmptyDateAndNumberInProjectStatus.TabIndex = 91;
            this.EmptyDateAndNumberInProjectStatus.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // UseWord2007ToCreatePdfFile
            // 
            this.UseWord2007ToCreatePdfFile.Location = new System.Drawing.Point(3, 84);
            this.UseWord2007ToCreatePdfFile.MenuManager = this.barManager;
            this.UseWord2007ToCreatePdfFile.Name = "UseWord2007ToCreatePdfFile";
            this.UseWord2007ToCreatePdfFile.Properties.AutoHeight = false;
            this.UseWord2007ToCreatePdfFile.Properties.Caption = "Używaj aplikacji Microsoft Office Word 2007 / 2010 do generowania pliku PDF.";
            this.UseWord2007ToCreatePdfFile.Size = new System.Drawing.Size(424, 21);
            this.UseWord2007ToCreatePdfFile.TabIndex = 79;
            this.UseWord2007ToCreatePdfFile.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // NlAsNewParagraph
            // 
            this.NlAsNewParagraph.Location = new System.Drawing.Point(3, 57);
            this.NlAsNewParagraph.MenuManager = this.barManager;
            this.NlAsNewParagraph.Name = "NlAsNewParagraph";
            this.NlAsNewParagraph.Properties.AutoHeight = false;
            this.NlAsNewParagraph.Properties.Caption = "Zamieniaj znak nowej linii na podział akapitu";
            this.NlAsNewParagraph.Size = new System.Drawing.Size(374, 21);
            this.NlAsNewParagraph.TabIndex = 90;
            this.NlAsNewParagraph.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl61
            // 
            this.labelControl61.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl61.Appearance.Options.UseFont = true;
            this.labelControl61.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl61.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl61.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelControl61.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl61.LineVisible = true;
            this.labelControl61.Location = new System.Drawing.Point(5, 5);
            this.labelControl61.Name = "labelControl61";
            this.labelControl61.Size = new System.Drawing.Size(561, 13);
            this.labelControl61.TabIndex = 84;
            this.labelControl61.Text = "Inne";
            // 
            // panelControl7
            // 
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.Footer_ShowPageTotalText);
            this.panelControl7.Controls.Add(this.Footer_RestartPageNumberingForAttachments);
            this.panelControl7.Controls.Add(this.Footer_ShowLine);
            this.panelControl7.Controls.Add(this.Footer_DifferentOddAndEvenPages);
            this.panelControl7.Controls.Add(this.Footer_Visible);
            this.panelControl7.Controls.Add(this.labelControl48);
            this.panelControl7.Controls.Add(this.Footer_FontSize);
            this.panelControl7.Controls.Add(this.labelControl51);
            this.panelControl7.Controls.Add(this.labelControl50);
            this.panelControl7.Controls.Add(this.Footer_FontFamily);
            this.panelControl7.Controls.Add(this.labelControl49);
            this.panelControl7.Controls.Add(this.Footer_ShowPageTotal);
            this.panelControl7.Controls.Add(this.Footer_IdVisible);
            this.panelControl7.Controls.Add(this.labelControl59);
            this.panelControl7.Controls.Add(this.Footer_StatusVisible);
            this.panelControl7.Controls.Add(this.Footer_PageStartingNumber);
            this.panelControl7.Controls.Add(this.Footer_PageNumberVisible);
            this.panelControl7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl7.Location = new System.Drawing.Point(0, 375);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Padding = new System.Windows.Forms.Padding(5);
            this.panelControl7.Size = new System.Drawing.Size(571, 304);
            this.panelControl7.TabIndex = 96;
            // 
            // Footer_ShowPageTotalText
            // 
            this.Footer_ShowPageTotalText.EditValue = true;
            this.Footer_ShowPageTotalText.Location = new System.Drawing.Point(16, 277);
            this.Footer_ShowPageTotalText.Name = "Footer_ShowPageTotalText";
            this.Footer_ShowPageTotalText.Properties.Caption = "Pokazuj tekst \"Strona\":";
            this.Footer_ShowPageTotalText.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.Footer_ShowPageTotalText.Size = new System.Drawing.Size(260, 19);
            this.Footer_ShowPageTotalText.TabIndex = 89;
            this.Footer_ShowPageTotalText.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // Footer_RestartPageNumberingForAttachments
            // 
            this.Footer_RestartPageNumberingForAttachments.Location = new System.Drawing.Point(16, 176);
            this.Footer_RestartPageNumberingForAttachments.Name = "Footer_RestartPageNumberingForAttachments";
            this.Footer_RestartPageNumberingForAttachments.Properties.Caption = "Rozpocznij ponowne numerowanie stron:";
            this.Footer_RestartPageNumberingForAttachments.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.Footer_RestartPageNumberingForAttachments.Size = new System.Drawing.Size(223, 19);
            this.Footer_RestartPageNumberingForAttachments.TabIndex = 88;
            this.Footer_RestartPageNumberingForAttachments.ToolTip = "Dla załączników oraz uzasadnienia " +
    "rozpocznij ponowne numerowanie stron.";
            this.Footer_RestartPageNumberingForAttachments.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // Footer_ShowLine
            // 
            this.Footer_ShowLine.EditValue = true;
            this.Footer_ShowLine.Location = new System.Drawing.Point(16, 252);
            this.Footer_ShowLine.Name = "Footer_ShowLine";
            this.Footer_ShowLine.Properties.Caption = "Pokazuj linię:";
            this.Footer_ShowLine.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.Footer_ShowLine.Size = new System.Drawing.Size(260, 19);
            this.Footer_ShowLine.TabIndex = 87;
            this.Footer_ShowLine.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // Footer_DifferentOddAndEvenPages
            // 
            this.Footer_DifferentOddAndEvenPages.Location = new System.Drawing.Point(16, 227);
            this.Footer_DifferentOddAndEvenPages.Name = "Footer_DifferentOddAndEvenPages";
            this.Footer_DifferentOddAndEvenPages.Properties.Caption = "Inna na stronach parzystych i nieparzystych:";
            this.Footer_DifferentOddAndEvenPages.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.Footer_DifferentOddAndEvenPages.Size = new System.Drawing.Size(260, 19);
            this.Footer_DifferentOddAndEvenPages.TabIndex = 85;
            this.Footer_DifferentOddAndEvenPages.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // Footer_Visible
            // 
            this.Footer_Visible.Location = new System.Drawing.Point(57, 3);
            this.Footer_Visible.Name = "Footer_Visible";
            this.Footer_Visible.Properties.Caption = "Widoczna";
            this.Footer_Visible.Size = new System.Drawing.Size(68, 19);
            this.Footer_Visible.TabIndex = 75;
            this.Footer_Visible.TabStop = false;
            this.Footer_Visible.CheckedChanged += new System.EventHandler(this.Footer_Visible_CheckedChanged);
            this.Footer_Visible.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl48
            // 
            this.labelControl48.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl48.Appearance.Options.UseFont = true;
            this.labelControl48.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl48.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl48.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelControl48.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl48.LineVisible = true;
            this.labelControl48.Location = new System.Drawing.Point(5, 5);
            this.labelControl48.Name = "labelControl48";
            this.labelControl48.Size = new System.Drawing.Size(561, 13);
            this.labelControl48.TabIndex = 66;
            this.labelControl48.Text = "Stopka";
            // 
            // Footer_FontSize
            // 
            this.Footer_FontSize.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.Footer_FontSize.Location = new System.Drawing.Point(182, 50);
            this.Footer_FontSize.Name = "Footer_FontSize";
            this.Footer_FontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.Footer_FontSize.Properties.IsFloatValue = false;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }

        #endregion
    }
}
