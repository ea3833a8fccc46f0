using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Xml.Serialization;
using DevExpress.XtraBars;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.Office;
using DevExpress.XtraExport;
using DevExpress.XtraExport.Helpers;
using DevExpress.XtraPrinting;
using Aspose.Cells;
using DevExpress.XtraSplashScreen;
using Solmeren.Common;
using Solmeren.WindowsForms;
using Microsoft.Win32;
using VELVENEX.Project;
using VELVENEX.Configuration;
using VELVENEX.Configuration.Export.OxFormat;
#if APX_OPEN_LITE
#else
using NHunspell;
#endif
using DevExpress.XtraTreeList;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Utils;

namespace VELVENEX.UI
{
partial class ProjectFileWindow
{

		private void InitializeComponentPart5()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectFileWindow));
            DevExpress.Utils.SuperToolTip superToolTip31 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip32 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip33 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem23 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip34 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem24 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip35 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem23 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem25 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem24 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnInsertEq.SuperTip = superToolTip31;
            toolTipTitleItem19.Text = "Wstaw równanie (BETA)";
            this.btnInsertEq.SuperTip.Items.Add(toolTipTitleItem19);
            toolTipItem21.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image54")));
            toolTipItem21.Appearance.Options.UseImage = true;
            toolTipItem21.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem73.Image")));
            toolTipItem21.LeftIndent = 6;
            toolTipItem21.Text = "Wstawia obraz równania mimeTeX. Funkcja wymaga znajomości składnii math TeX. WIec" +
                "ej informacji mozna znaleźć na stronie www.forkosh.dreamhost.com";
            this.btnInsertEq.SuperTip.Items.Add(toolTipItem21);
            toolTipTitleItem20.LeftIndent = 6;
            toolTipTitleItem20.Text = "Uwaga! Funkcjonalność jest w fazie rozwojowej.";
            this.btnInsertEq.SuperTip.Items.Add(toolTipTitleItem20);
            this.btnInsertEq.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnPreview_ShowAlwaysNumber
            // 
            this.btnPreview_ShowAlwaysNumber.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnPreview_ShowAlwaysNumber.Caption = "Zawsze pokazuj numer";
            this.btnPreview_ShowAlwaysNumber.Id = 62;
            this.btnPreview_ShowAlwaysNumber.ImageIndex = 125;
            this.btnPreview_ShowAlwaysNumber.LargeImageIndex = 125;
            this.btnPreview_ShowAlwaysNumber.Name = "btnPreview_ShowAlwaysNumber";
            this.btnPreview_ShowAlwaysNumber.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPreview_ShowAlwaysNumber_ItemClick);
            // 
            // btnPreview_ShowAlwaysDate
            // 
            this.btnPreview_ShowAlwaysDate.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnPreview_ShowAlwaysDate.Caption = "Zawsze pokazuj datę";
            this.btnPreview_ShowAlwaysDate.Id = 63;
            this.btnPreview_ShowAlwaysDate.ImageIndex = 124;
            this.btnPreview_ShowAlwaysDate.LargeImageIndex = 124;
            this.btnPreview_ShowAlwaysDate.Name = "btnPreview_ShowAlwaysDate";
            this.btnPreview_ShowAlwaysDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPreview_ShowAlwaysDate_ItemClick);
            // 
            // btnRemoveSignatures
            // 
            this.btnRemoveSignatures.Caption = "Usuń podpisy";
            this.btnRemoveSignatures.Id = 64;
            this.btnRemoveSignatures.ImageIndex = 57;
            this.btnRemoveSignatures.LargeImageIndex = 57;
            this.btnRemoveSignatures.Name = "btnRemoveSignatures";
            this.btnRemoveSignatures.SuperTip = superToolTip32;
            toolTipTitleItem21.Text = "Usuń podpisy";
            superToolTip32.Items.Add(toolTipTitleItem21);
            toolTipItem22.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image55")));
            toolTipItem22.Appearance.Options.UseImage = true;
            toolTipItem22.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem74.Image")));
            toolTipItem22.LeftIndent = 6;
            toolTipItem22.Text = "Usuwa wszystkie sygnatury podpisu elektronicznego z dokumentu. Jeżeli dokument " +
                "jest zablokowany to ta funkcja zdejmuje blokadę z dokumentu.";
            superToolTip32.Items.Add(toolTipItem22);
            this.btnRemoveSignatures.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRemoveSignatures_ItemClick);
            // 
            // btnElement_GaldavelHyperlink
            // 
            this.btnElement_GaldavelHyperlink.Caption = "Link do podstawy prawnej";
            this.btnElement_GaldavelHyperlink.Description = "galdavel-link";
            this.btnElement_GaldavelHyperlink.Id = 65;
            this.btnElement_GaldavelHyperlink.ImageIndex = 62;
            this.btnElement_GaldavelHyperlink.LargeImageIndex = 62;
            this.btnElement_GaldavelHyperlink.Name = "btnElement_GaldavelHyperlink";
            this.btnElement_GaldavelHyperlink.SuperTip = superToolTip33;
            toolTipItem23.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image56")));
            toolTipItem23.Appearance.Options.UseImage = true;
            toolTipItem23.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem75.Image")));
            toolTipItem23.Text = "Tworzy element \"Link\" wskazujacy na odpowiedni adres treści aktu prawnego w syst" +
                "emie informacji prawnej. Element jest najcześciej stosowany w elementach \"podst" +
                "awa prawna\" i \"preambuła\"";
            superToolTip33.Items.Add(toolTipItem23);
            this.btnElement_GaldavelHyperlink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnFind
            // 
            this.btnFind.Caption = "Znajdź";
            this.btnFind.Id = 66;
            this.btnFind.ImageIndex = 70;
            this.btnFind.LargeImageIndex = 70;
            this.btnFind.Name = "btnFind";
            this.btnFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFind_ItemClick);
            // 
            // btnUndoTable
            // 
            this.btnUndoTable.Caption = "Przywróć";
            this.btnUndoTable.Id = 68;
            this.btnUndoTable.ImageIndexDisabled = 121;
            this.btnUndoTable.LargeImageIndex = 121;
            this.btnUndoTable.Name = "btnUndoTable";
            this.btnUndoTable.SuperTip = superToolTip34;
            toolTipTitleItem22.Text = "Przywróć";
            superToolTip34.Items.Add(toolTipTitleItem22);
            toolTipItem24.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image57")));
            toolTipItem24.Appearance.Options.UseImage = true;
            toolTipItem24.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem76.Image")));
            toolTipItem24.LeftIndent = 6;
            toolTipItem24.Text = "Pozwala na przywrócenie wcześniejszej wersji dokumentu <b>w ramach bieżącej sesj" +
                "i</b>.<br>Po zamknięciu Edytora, wszystkie informacje o wcześniejszych wersjach d" +
                "okumentu nie zostaną zapisywane.";
            superToolTip34.Items.Add(toolTipItem24);
            this.btnUndoTable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUndoTable_ItemClick);
            // 
            // btnFindReplace
            // 
            this.btnFindReplace.Caption = "Znajdź i zamień";
            this.btnFindReplace.Id = 69;
            this.btnFindReplace.ImageIndex = 71;
            this.btnFindReplace.LargeImageIndex = 71;
            this.btnFindReplace.Name = "btnFindReplace";
            this.btnFindReplace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFindReplace_ItemClick);
            // 
            // btnExportImage
            // 
            this.btnExportImage.Caption = "Obraz";
            this.btnExportImage.Id = 70;
            this.btnExportImage.ImageIndex = 11;
            this.btnExportImage.LargeImageIndex = 11;
            this.btnExportImage.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportPNG),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportJPG),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportBMP),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportTIF)});
            this.btnExportImage.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.LargeImagesText;
            this.btnExportImage.Name = "btnExportImage";
            // 
            // btnExportPNG
            // 
            this.btnExportPNG.Caption = "Obraz PNG";
            this.btnExportPNG.Id = 71;
            this.btnExportPNG.ImageIndex = 83;
            this.btnExportPNG.LargeImageIndex = 83;
            this.btnExportPNG.Name = "btnExportPNG";
            this.btnExportPNG.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnExportPNG.Tag = "PNG";
            this.btnExportPNG.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnExportJPG
            // 
            this.btnExportJPG.Caption = "Obraz JPG";
            this.btnExportJPG.Id = 72;
            this.btnExportJPG.ImageIndex = 83;
            this.btnExportJPG.LargeImageIndex = 83;
            this.btnExportJPG.Name = "btnExportJPG";
            this.btnExportJPG.Tag = "JPG";
            this.btnExportJPG.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnExportBMP
            // 
            this.btnExportBMP.Caption = "Obraz BMP";
            this.btnExportBMP.Id = 73;
            this.btnExportBMP.ImageIndex = 83;
            this.btnExportBMP.LargeImageIndex = 83;
            this.btnExportBMP.Name = "btnExportBMP";
            this.btnExportBMP.Tag = "BMP";
            this.btnExportBMP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnExportTIF
            // 
            this.btnExportTIF.Caption = "Obraz TIFF";
            this.btnExportTIF.Id = 74;
            this.btnExportTIF.ImageIndex = 83;
            this.btnExportTIF.LargeImageIndex = 83;
            this.btnExportTIF.Name = "btnExportTIF";
            this.btnExportTIF.Tag = "TIF";
            this.btnExportTIF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnSpellCkecker
            // 
            this.btnSpellCkecker.Caption = "Inicjalizacja...";
            this.btnSpellCkecker.Id = 75;
            this.btnSpellCkecker.ImageIndex = 66;
            this.btnSpellCkecker.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F7);
            this.btnSpellCkecker.LargeImageIndex = 66;
            this.btnSpellCkecker.Name = "btnSpellCkecker";
            this.btnSpellCkecker.SuperTip = superToolTip35;
            toolTipTitleItem23.Text = "Sprawdzanie pisowni (F7)";
            superToolTip35.Items.Add(toolTipTitleItem23);
            toolTipItem25.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image58")));
            toolTipItem25.Appearance.Options.UseImage = true;
            toolTipItem25.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem77.Image")));
            toolTipItem25.LeftIndent = 6;
            toolTipItem25.Text = "Pozwala na sprawdzenie pisowni tekstu w dokumencie.";
            superToolTip35.Items.Add(toolTipItem25);
            toolTipTitleItem24.LeftIndent = 6;
            toolTipTitleItem24.Text = "Opcja nie jest dostępna w wersji APX Open Lite.";
            superToolTip35.Items.Add(toolTipTitleItem24);
            this.btnSpellCkecker.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSpellCkecker_ItemClick);
            // 
            // btnSpellCheckDictionary
            // 
            this.btnSpellCheckDictionary.Caption = "Edytuj słownik";
            this.btnSpellCheckDictionary.Id = 76;
            this.btnSpellCheckDictionary.ImageIndex = 61;
            this.btnSpellCheckDictionary.LargeImageIndex = 61;
            this.btnSpellCheckDictionary.Name = "btnSpellCheckDictionary";
            this.btnSpellCheckDictionary.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            this.btnSpellCheckDictionary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSpellCheckDictionary_ItemClick);
            // 
            // btnHistoricalColors
            // 
            this.btnHistoricalColors.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnHistoricalColors.Caption = "Pokaż kolory";
            this.btnHistoricalColors.Id = 77;
            this.btnHistoricalColors.ImageIndex = 76;
            this.btnHistoricalColors.LargeImageIndex = 76;
            this.btnHistoricalColors.Name = "btnHistoricalColors";
            this.btnHistoricalColors.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHistoricalColors_ItemClick);
            // 
            // btnTest
            // 
            this.btnTest.Caption = "Test";
            this.btnTest.Id = 78;
            this.btnTest.ImageIndex = 5;
            this.btnTest.LargeImageIndex = 5;
            this.btnTest.Name = "btnTest";
            this.btnTest.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            this.btnTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTest_ItemClick);
            // 
            // btnExportFlash
            // 
            this.btnExportFlash.Caption = "Flash";
            this.btnExportFlash.Id = 81;
            this.btnExportFlash.ImageIndex = 134;
            this.btnExportFlash.LargeImageIndex = 134;
            this.btnExportFlash.Name = "btnExportFlash";
            this.btnExportFlash.Tag = "SWF";
            this.btnExportFlash.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnExportXAML
            // 
            this.btnExportXAML.Caption = "XAML";
            this.btnExportXAML.Id = 82;
            this.btnExportXAML.ImageIndex = 135;
            this.btnExportXAML.LargeImageIndex = 135;
            this.btnExportXAML.Name = "btnExportXAML";
            this.btnExportXAML.Tag = "XAML";
            this.btnExportXAML.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // lblFileInfo
            // 
            this.lblFileInfo.Caption = "...";
            this.lblFileInfo.Id = 83;
            this.lblFileInfo.Name = "lblFileInfo";
            this.lblFileInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // btnShowSourceEditor
            // 
            this.btnShowSourceEditor.Caption = "Edycja źródła HTML";
            this.btnShowSourceEditor.Description = "Otwiera edytor kodu HTML.";
            this.btnShowSourceEditor.Id = 84;
            this.btnShowSourceEditor.ImageIndex = 63;
            this.btnShowSourceEditor.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.OemQuestion))));
            this.btnShowSourceEditor.LargeImageIndex = 63;
            this.btnShowSourceEditor.Name = "btnShowSourceEditor";
            this.btnShowSourceEditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowSourceEditor_ItemClick);
            // 
            // btnUpdateDateAndNumber
            // 
            this.btnUpdateDateAndNumber.Caption = "Uzupełnij datę i numer";
            this.btnUpdateDateAndNumber.Id = 85;
            this.btnUpdateDateAndNumber.ImageIndex = 136;
            this.btnUpdateDateAndNumber.LargeImageIndex = 136;
            this.btnUpdateDateAndNumber.Name = "btnUpdateDateAndNumber";
            this.btnUpdateDateAndNumber.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUpdateDateAndNumber_ItemClick);
            // 
            // btnShowDocumentSettings
            // 
            this.btnShowDocumentSettings.Caption = "Ustawienia dokumentu";
            this.btnShowDocumentSettings.Id = 87;
            this.btnShowDocumentSettings.ImageIndex = 138;
            this.btnShowDocumentSettings.LargeImageIndex = 138;
            this.btnShowDocumentSettings.Name = "btnShowDocumentSettings";
            this.btnShowDocumentSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowDocumentSettings_ItemClick);
            // 
            // rpcLegalAct
            // 
            this.rpcLegalAct.Color = System.Drawing.Color.Silver;
            this.rpcLegalAct.Name = "rpcLegalAct";
            this.rpcLegalAct.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpFormatting,
            this.rpLegalActOptions,
            this.rpLegalActElements,
            this.rpLegalActElementsOutOfStandard,
            this.rpExport,
            this.rpAdmentments});
            this.rpcLegalAct.Text = "Akt prawny";
            // 
            // rpFormatting
            // 
            this.rpFormatting.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgClipboard01,
            this.rpgTextFormat,
            this.rpgRotateImage});
            this.rpFormatting.Name = "rpFormatting";
            this.rpFormatting.Text = "Formatowanie";
            // 
            // rpgClipboard01
            // 
            this.rpgClipboard01.ImageIndex = 44;
            this.rpgClipboard01.ItemLinks.Add(this.btnPaste);
            this.rpgClipboard01.ItemLinks.Add(this.btnCopy);
            this.rpgClipboard01.ItemLinks.Add(this.btnCut);
            this.rpgClipboard01.ItemLinks.Add(this.btnPasteAs);
            this.rpgClipboard01.Name = "rpgClipboard01";
            this.rpgClipboard01.ShowCaptionButton = false;
            this.rpgClipboard01.Text = "Schowek";
            // 
            // rpgTextFormat
            // 
            this.rpgTextFormat.ImageIndex = 116;
            this.rpgTextFormat.ItemLinks.Add(this.btnBold);
            this.rpgTextFormat.ItemLinks.Add(this.btnItalic);
            this.rpgTextFormat.ItemLinks.Add(this.btnUnderline);
            this.rpgTextFormat.ItemLinks.Add(this.btnSup, true);
            this.rpgTextFormat.ItemLinks.Add(this.btnSub);
            this.rpgTextFormat.ItemLinks.Add(this.btnUndo, true);
            this.rpgTextFormat.ItemLinks.Add(this.btnRedo);
            this.rpgTextFormat.ItemLinks.Add(this.btnUndoTable);
            this.rpgTextFormat.ItemLinks.Add(this.btnHorizontalJustifyLeft, true);
            this.rpgTextFormat.ItemLinks.Add(this.btnHorizontalJustifyCenter);
            this.rpgTextFormat.ItemLinks.Add(this.btnHorizontalJustifyRight);
            this.rpgTextFormat.ItemLinks.Add(this.btnHorizontalJustify);
            this.rpgTextFormat.ItemLinks.Add(this.btnVerticalTop, true);
            this.rpgTextFormat.ItemLinks.Add(this.btnVerticalCenter);
            this.rpgTextFormat.ItemLinks.Add(this.btnVerticalBottom);
            this.rpgTextFormat.Name = "rpgTextFormat";
            this.rpgTextFormat.ShowCaptionButton = false;
            this.rpgTextFormat.Text = "Formatowanie elementów tekstowych";
            // 
            // rpgRotateImage
            // 
            this.rpgRotateImage.ImageIndex = 39;
            this.rpgRotateImage.ItemLinks.Add(this.btnRotateLeft);
            this.rpgRotateImage.ItemLinks.Add(this.btnRotateRight);
            this.rpgRotateImage.Name = "rpgRotateImage";
            this.rpgRotateImage.ShowCaptionButton = false;
            this.rpgRotateImage.Text = "Obracanie obrazów";
            // 
            // rpLegalActOptions
            // 
            this.rpLegalActOptions.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgClipboard02,
            this.rpgEdit,
            this.rpgLegalActOptions,
            this.rpgSiging,
            this.rgpStandardView,
            this.rpgUtils,
            this.rpgPasteAs,
            this.rpgPreviewOptionsHtml,
            this.rpgPreviewOptions});
            this.rpLegalActOptions.Name = "rpLegalActOptions";
            this.rpLegalActOptions.Text = "Opcje aktu";
            // 
            // rpgClipboard02
            // 
            this.rpgClipboard02.ImageIndex = 44;
            this.rpgClipboard02.ItemLinks.Add(this.btnPaste);
            this.rpgClipboard02.ItemLinks.Add(this.btnCopy);
            this.rpgClipboard02.ItemLinks.Add(this.btnCut);
            this.rpgClipboard02.ItemLinks.Add(this.btnPasteAs);
            this.rpgClipboard02.Name = "rpgClipboard02";
            this.rpgClipboard02.ShowCaptionButton = false;
            this.rpgClipboard02.Text = "Schowek";
            // 
            // rpgEdit
            // 
            this.rpgEdit.ImageIndex = 189;
            this.rpgEdit.ItemLinks.Add(this.btnFind);
            this.rpgEdit.ItemLinks.Add(this.btnFindReplace);
            this.rpgEdit.ItemLinks.Add(this.btnSpellCkecker, true);
            this.rpgEdit.ItemLinks.Add(this.btnSpellCheckDictionary);
            this.rpgEdit.Name = "rpgEdit";
            this.rpgEdit.ShowCaptionButton = false;
            this.rpgEdit.Text = "Sprawdzanie";
            // 
            // rpgLegalActOptions
            // 
            this.rpgLegalActOptions.ImageIndex = 11;
            this.rpgLegalActOptions.ItemLinks.Add(this.btnLegalActMetric);
            this.rpgLegalActOptions.ItemLinks.Add(this.btnShowDocumentSettings);
            this.rpgLegalActOptions.ItemLinks.Add(this.btnElement_GaldavelHyperlink);
            this.rpgLegalActOptions.ItemLinks.Add(this.btnSigning, true);
            this.rpgLegalActOptions.ItemLinks.Add(this.btnNordariaSaveAndSign);
            this.rpgLegalActOptions.ItemLinks.Add(this.btnUpdateDateAndNumber);
            this.rpgLegalActOptions.ItemLinks.Add(this.btnSignInfo);
            this.rpgLegalActOptions.ItemLinks.Add(this.btnVerify);
            this.rpgLegalActOptions.ItemLinks.Add(this.btnRemoveSignatures);
            this.rpgLegalActOptions.ItemLinks.Add(this.btnBlockDocument, true);
            this.rpgLegalActOptions.ItemLinks.Add(this.btnShowXML, true);
            this.rpgLegalActOptions.ItemLinks.Add(this.btnShowPDF);
            this.rpgLegalActOptions.ItemLinks.Add(this.btnPrint);
            this.rpgLegalActOptions.Name = "rpgLegalActOptions";
            this.rpgLegalActOptions.ShowCaptionButton = false;
            this.rpgLegalActOptions.Text = "Podstawowe";
            // 
            // rpgSiging
            // 
            this.rpgSiging.ImageIndex = 69;
            this.rpgSiging.ItemLinks.Add(this.btnSigning);
            this.rpgSiging.ItemLinks.Add(this.btnNordariaSaveAndSign);
            this.rpgSiging.ItemLinks.Add(this.btnSignInfo);
            this.rpgSiging.ItemLinks.Add(this.btnVerify);
            this.rpgSiging.ItemLinks.Add(this.btnRemoveSignatures);
            this.rpgSiging.ItemLinks.Add(this.btnBlockDocument, true);
            this.rpgSiging.Name = "rpgSiging";
            this.rpgSiging.ShowCaptionButton = false;
            this.rpgSiging.Text = "Podpis";
            this.rpgSiging.Visible = false;
            // 
            // rgpStandardView
            // 
            this.rgpStandardView.ItemLinks.Add(this.btnShowXML);
            this.rgpStandardView.ItemLinks.Add(this.btnShowPDF);
            this.rgpStandardView.ItemLinks.Add(this.btnPrint);
            this.rgpStandardView.Name = "rgpStandardView";
            this.rgpStandardView.ShowCaptionButton = false;
            this.rgpStandardView.Text = "Podstawowe";
            this.rgpStandardView.Visible = false;
            // 
            // rpgUtils
            // 
            this.rpgUtils.ImageIndex = 12;
            this.rpgUtils.ItemLinks.Add(this.btnElement_FooterNoteNumber);
            this.rpgUtils.ItemLinks.Add(this.btnChangeNumber);
            this.rpgUtils.ItemLinks.Add(this.btnRenumberAll);
            this.rpgUtils.Name = "rpgUtils";
            this.rpgUtils.ShowCaptionButton = false;
            this.rpgUtils.Text = "Narzędzia";
            // 
            // rpgPasteAs
            // 
            this.rpgPasteAs.ImageIndex = 44;
            this.rpgPasteAs.ItemLinks.Add(this.btnPasteAsArticle);
            this.rpgPasteAs.ItemLinks.Add(this.btnPasteAsParagraph);
            this.rpgPasteAs.ItemLinks.Add(this.btnPasteAsSubParagraph, true);
            this.rpgPasteAs.ItemLinks.Add(this.btnPasteAsPoint);
            this.rpgPasteAs.ItemLinks.Add(this.btnPasteAsLetter);
            this.rpgPasteAs.ItemLinks.Add(this.btnPasteAsDash);
            this.rpgPasteAs.ItemLinks.Add(this.btnPasteAsSection);
            this.rpgPasteAs.ItemLinks.Add(this.btnPasteAsFootnote);
            this.rpgPasteAs.Name = "rpgPasteAs";
            this.rpgPasteAs.ShowCaptionButton = false;
            this.rpgPasteAs.Text = "Wklej jako";
            this.rpgPasteAs.Visible = false;
            // 
            // rpgPreviewOptionsHtml
            // 
            this.rpgPreviewOptionsHtml.ItemLinks.Add(this.btnPreview_FitToHeight);
            this.rpgPreviewOptionsHtml.ItemLinks.Add(this.btnPreview_FitToWidth);
            this.rpgPreviewOptionsHtml.ItemLinks.Add(this.btnPreview_ShowAlwaysNumber, true);
            this.rpgPreviewOptionsHtml.ItemLinks.Add(this.btnPreview_ShowAlwaysDate);
            this.rpgPreviewOptionsHtml.ItemLinks.Add(this.btnHistoricalColors);
            this.rpgPreviewOptionsHtml.Name = "rpgPreviewOptionsHtml";
            this.rpgPreviewOptionsHtml.ShowCaptionButton = false;
            this.rpgPreviewOptionsHtml.Text = "Podgląd";
            this.rpgPreviewOptionsHtml.Visible = false;
            // 
            // rpgPreviewOptions
            // 
            this.rpgPreviewOptions.ItemLinks.Add(this.btnPreview_ShowFindToolbar);
            this.rpgPreviewOptions.ItemLinks.Add(this.btnPreview_FitToHeight);
            this.rpgPreviewOptions.ItemLinks.Add(this.btnPreview_FitToOnePage);
            this.rpgPreviewOptions.ItemLinks.Add(this.btnPreview_FitToTwoPage);
            this.rpgPreviewOptions.ItemLinks.Add(this.btnPreview_FitToWidth);
            this.rpgPreviewOptions.ItemLinks.Add(this.btnPreview_ShowAlwaysNumber, true);
            this.rpgPreviewOptions.ItemLinks.Add(this.btnPreview_ShowAlwaysDate);
            this.rpgPreviewOptions.ItemLinks.Add(this.btnHistoricalColors);
            this.rpgPreviewOptions.Name = "rpgPreviewOptions";
            this.rpgPreviewOptions.ShowCaptionButton = false;
            this.rpgPreviewOptions.Text = "Podgląd";
            this.rpgPreviewOptions.Visible = false;
            // 
            // rpLegalActElements
            // 
            this.rpLegalActElements.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgStandardLegalActElements,
            this.rpgSystematicElements,
            this.rpgRedactionElements,
            this.rpgOtherRedationElements});
            this.rpLegalActElements.Name = "rpLegalActElements";
            this.rpLegalActElements.Text = "Jednostki";
            // 
            // rpgStandardLegalActElements
            // 
            this.rpgStandardLegalActElements.ImageIndex = 14;
            this.rpgStandardLegalActElements.ItemLinks.Add(this.btnLegalActMetric);
            this.rpgStandardLegalActElements.ItemLinks.Add(this.btnElement_Preambula);
            this.rpgStandardLegalActElements.ItemLinks.Add(this.btnElement_PodstawaPrawna);
            this.rpgStandardLegalActElements.Name = "rpgStandardLegalActElements";
            this.rpgStandardLegalActElements.ShowCaptionButton = false;
            this.rpgStandardLegalActElements.Text = "Podstawowe";
            // 
            // rpgSystematicElements
            // 
            this.rpgSystematicElements.ImageIndex = 20;
            this.rpgSystematicElements.ItemLinks.Add(this.btnElement_Czesc);
            this.rpgSystematicElements.ItemLinks.Add(this.btnElement_Ksiega);
            this.rpgSystematicElements.ItemLinks.Add(this.btnElement_Tyt);
            this.rpgSystematicElements.ItemLinks.Add(this.btnElement_Dzial);
            this.rpgSystematicElements.ItemLinks.Add(this.btnElement_Rozdzial);
            this.rpgSystematicElements.ItemLinks.Add(this.btnElement_Oddzial);
            this.rpgSystematicElements.Name = "rpgSystematicElements";
            this.rpgSystematicElements.ShowCaptionButton = false;
            this.rpgSystematicElements.Text = "Jednostki systematyzacyjne wyższego stopnia ";
            // 
            // rpgRedactionElements
            // 
            this.rpgRedactionElements.ImageIndex = 29;
            this.rpgRedactionElements.ItemLinks.Add(this.btnElement_Artykul);
            this.rpgRedactionElements.ItemLinks.Add(this.btnElement_Paragraf);
            this.rpgRedactionElements.ItemLinks.Add(this.btnElement_Ustep);
            this.rpgRedactionElements.ItemLinks.Add(this.btnElement_Punkt, true);
            this.rpgRedactionElements.ItemLinks.Add(this.btnElement_Litera);
            this.rpgRedactionElements.ItemLinks.Add(this.btnElement_Tiret);
            this.rpgRedactionElements.ItemLinks.Add(this.btnElement_Podpis, true);
            this.rpgRedactionElements.ItemLinks.Add(this.btnElement_Lista);
            this.rpgRedactionElements.Name = "rpgRedactionElements";
            this.rpgRedactionElements.ShowCaptionButton = false;
            this.rpgRedactionElements.Text = "Jednostki redakcyjne i elementy potomne";
            // 
            // rpgOtherRedationElements
            // 
            this.rpgOtherRedationElements.ImageIndex = 59;
            this.rpgOtherRedationElements.ItemLinks.Add(this.btnElement_Uwaga);
            this.rpgOtherRedationElements.ItemLinks.Add(this.btnElement_Wyspa);
            this.rpgOtherRedationElements.ItemLinks.Add(this.btnElement_Akapit);
            this.rpgOtherRedationElements.ItemLinks.Add(this.btnElement_Srodtytul);
            this.rpgOtherRedationElements.ItemLinks.Add(this.btnElement_FooterNoteNumber);
            this.rpgOtherRedationElements.ItemLinks.Add(this.btnElement_Uzasadnienie);
            this.rpgOtherRedationElements.Name = "rpgOtherRedationElements";
            this.rpgOtherRedationElements.ShowCaptionButton = false;
            this.rpgOtherRedationElements.Text = "Redakcyjne";
            // 
            // rpLegalActElementsOutOfStandard
            // 
            this.rpLegalActElementsOutOfStandard.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgResources,
            this.rpgNonStandardElements,
            this.rpgInsert,
            this.rpgImport});
            this.rpLegalActElementsOutOfStandard.Name = "rpLegalActElementsOutOfStandard";
            this.rpLegalActElementsOutOfStandard.Text = "Zasoby i dodatki";
            // 
            // rpgResources
            // 
            this.rpgResources.ImageIndex = 41;
            this.rpgResources.ItemLinks.Add(this.btnElement_Image);
            this.rpgResources.ItemLinks.Add(this.btnElement_Table);
            this.rpgResources.ItemLinks.Add(this.btnTableEditor);
            this.rpgResources.ItemLinks.Add(this.btnElement_Zalacznik, true);
            this.rpgResources.ItemLinks.Add(this.btnElement_NazwaZalacznika);
            this.rpgResources.ItemLinks.Add(this.btnElement_Zalacznik_bin);
            this.rpgResources.ItemLinks.Add(this.btnAppendLapxAsAttachment);
            this.rpgResources.ItemLinks.Add(this.btnElement_Wyspa);
            this.rpgResources.ItemLinks.Add(this.btnElement_Hyperlink, true);
            this.rpgResources.ItemLinks.Add(this.btnElement_GaldavelHyperlink);
            this.rpgResources.ItemLinks.Add(this.btnElement_ISAPHyperlink);
            this.rpgResources.ItemLinks.Add(this.btnUnlink);
            this.rpgResources.Name = "rpgResources";
            this.rpgResources.ShowCaptionButton = false;
            this.rpgResources.Text = "Zasoby";
            // 
            // rpgNonStandardElements
            // 
            this.rpgNonStandardElements.ImageIndex = 97;
            this.rpgNonStandardElements.ItemLinks.Add(this.btnElement_BigLetter);
            this.rpgNonStandardElements.ItemLinks.Add(this.btnElement_RomanLetter);
            this.rpgNonStandardElements.ItemLinks.Add(this.btnElement_EmDash);
            this.rpgNonStandardElements.ItemLinks.Add(this.btnElement_Enter, true);
            this.rpgNonStandardElements.ItemLinks.Add(this.btnElement_Spacja);
            this.rpgNonStandardElements.ItemLinks.Add(this.mnuPageBreak);
            this.rpgNonStandardElements.Name = "rpgNonStandardElements";
            this.rpgNonStandardElements.ShowCaptionButton = false;
            this.rpgNonStandardElements.Text = "Niestandardowe";
            // 
            // rpgInsert
            // 
            this.rpgInsert.ImageIndex = 73;
		}

}
}
