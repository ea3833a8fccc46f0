/*
 * Sets up ribbon items of the project window: captions, ribbon ids, image-list indexes, rich
 * tooltips and click handlers. Many items share one click handler and differ by their Description
 * string, such as the table buttons "insert-left" and "merge-right". Symbol buttons keep the hex
 * Unicode code point of their caption in Hint, for example § with 00a7.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using VELVENEX.Project;
using Solmeren.CommonClasses;
using VELVENEX.BlogEngine;
using Solmeren.WindowsForms.ControlLibrary;
using Solmeren.Skins;
using DevExpress.Utils;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Solmeren.Common;
using Solmeren.ProjectsCommon;
using VELVENEX.Configuration;
using VELVENEX.Configuration.Export;
using VELVENEX.Export;
using DevExpress.XtraGrid.Columns;
using VELVENEX.BlogEngine.Ustawodawca.Zmiany;
using VELVENEX.BlogEngine.Ustawodawca.Funkcje;
using VELVENEX.BlogEngine.Zbrodniarz;
using VELVENEX.UI.Viewer;
using VELVENEX.BlogEngine.RenderingEngine.Operations;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.API.Layout;
using DevExpress.XtraRichEdit.API.Native;
using Solmeren.Common.IO;
using VELVENEX.Project.BlogEngine.RenderingEngine;
using VELVENEX.Project.BlogEngine.RenderingEngine.Operations;
using VELVENEX.UI.Commands;
using VELVENEX.Configuration.Addons;
using VELVENEX.Project.Dokument.SaveStrategy;
using DB = VELVENEX.Project.Dokument.SaveStrategy.DatabaseSaveStrategy;
using Solmeren.CommonClasses.Ptk;

using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;
using VELVENEX.UI.Forms;
using Microsoft.Win32;
using Solmeren.Zipx;
using Solmeren.WindowsForms.Extensions;
using VELVENEX.Project.Builders;
using VELVENEX.BlogEngine.Ustawodawca.Validations;

namespace VELVENEX.UI {
    partial class ProjectFileWindow {
        /// <summary>
        /// Each tooltip is a title item, a body item and sometimes a second title giving an edition
        /// note, attached through SuperTip. Images and long texts come from the form's resource
        /// file.
        /// </summary>
        private void InitializeComponentPart4() {
            SuperToolTip superToolTip25 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem25 = new ToolTipTitleItem();
            ToolTipItem toolTipItem54 = new ToolTipItem();
            SuperToolTip superToolTip26 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem26 = new ToolTipTitleItem();
            ToolTipItem toolTipItem55 = new ToolTipItem();
            SuperToolTip superToolTip27 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem27 = new ToolTipTitleItem();
            ToolTipItem toolTipItem56 = new ToolTipItem();
            ToolTipTitleItem toolTipTitleItem28 = new ToolTipTitleItem();
            SuperToolTip superToolTip28 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem29 = new ToolTipTitleItem();
            ToolTipItem toolTipItem57 = new ToolTipItem();
            ToolTipTitleItem toolTipTitleItem30 = new ToolTipTitleItem();
            SuperToolTip superToolTip29 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem31 = new ToolTipTitleItem();
            ToolTipItem toolTipItem58 = new ToolTipItem();
            ToolTipTitleItem toolTipTitleItem32 = new ToolTipTitleItem();
            SuperToolTip superToolTip30 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem33 = new ToolTipTitleItem();
            ToolTipItem toolTipItem59 = new ToolTipItem();
            SuperToolTip superToolTip31 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem34 = new ToolTipTitleItem();
            ToolTipItem toolTipItem60 = new ToolTipItem();
            SuperToolTip superToolTip32 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem35 = new ToolTipTitleItem();
            ToolTipItem toolTipItem61 = new ToolTipItem();
            SuperToolTip superToolTip33 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem36 = new ToolTipTitleItem();
            ToolTipItem toolTipItem62 = new ToolTipItem();
            SuperToolTip superToolTip34 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem37 = new ToolTipTitleItem();
            ToolTipItem toolTipItem63 = new ToolTipItem();
            SuperToolTip superToolTip35 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem38 = new ToolTipTitleItem();
            ToolTipItem toolTipItem64 = new ToolTipItem();
            SuperToolTip superToolTip36 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem39 = new ToolTipTitleItem();
            ToolTipItem toolTipItem65 = new ToolTipItem();
            ToolTipTitleItem toolTipTitleItem40 = new ToolTipTitleItem();
            SuperToolTip superToolTip37 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem41 = new ToolTipTitleItem();
            ToolTipItem toolTipItem66 = new ToolTipItem();
            SuperToolTip superToolTip38 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem42 = new ToolTipTitleItem();
            ToolTipItem toolTipItem67 = new ToolTipItem();
            SuperToolTip superToolTip39 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem43 = new ToolTipTitleItem();
            ToolTipItem toolTipItem68 = new ToolTipItem();
            SuperToolTip superToolTip40 = new SuperToolTip();
            ToolTipItem toolTipItem69 = new ToolTipItem();
            SuperToolTip superToolTip41 = new SuperToolTip();
            ToolTipItem toolTipItem70 = new ToolTipItem();
            SuperToolTip superToolTip42 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem46 = new ToolTipTitleItem();
            ToolTipTitleItem toolTipTitleItem47 = new ToolTipTitleItem();
            ToolTipTitleItem toolTipTitleItem48 = new ToolTipTitleItem();
            ToolTipTitleItem toolTipTitleItem49 = new ToolTipTitleItem();
            ToolTipItem toolTipItem73 = new ToolTipItem();
            SuperToolTip superToolTip26a = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItemCytowanie = new ToolTipTitleItem();
            ToolTipItem toolTipItemCytowanie = new ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectFileWindow));
            // 
            // btnElement_Cytowanie
            // 
            toolTipTitleItemCytowanie.Text = "Cytowanie";
            toolTipItemCytowanie.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image40")));
            toolTipItemCytowanie.Appearance.Options.UseImage = true;
            toolTipItemCytowanie.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem54.Image")));
            toolTipItemCytowanie.LeftIndent = 6;
            toolTipItemCytowanie.Text = resources.GetString("toolTipItem54.Text");
            superToolTip26a.Items.Add(toolTipTitleItemCytowanie);
            superToolTip26a.Items.Add(toolTipItemCytowanie);
            this.btnElement_Cytowanie.SuperTip = superToolTip26a;
            this.btnElement_Cytowanie.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnUnlink
            // 
            this.btnUnlink.Caption = "Usuń link";
            this.btnUnlink.Id = 131;
            this.btnUnlink.ImageIndex = 91;
            this.btnUnlink.LargeImageIndex = 91;
            this.btnUnlink.Name = "btnUnlink";
            toolTipTitleItem25.Text = "Usuń link";
            toolTipItem54.LeftIndent = 6;
            toolTipItem54.Text = "Usuwa zaznaczony link.";
            superToolTip25.Items.Add(toolTipTitleItem25);
            superToolTip25.Items.Add(toolTipItem54);
            this.btnUnlink.SuperTip = superToolTip25;
            this.btnUnlink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUnlink_ItemClick);
            // 
            // btnAppendLapxAsAttachment
            // 
            this.btnAppendLapxAsAttachment.Caption = "Załącznik z pliku ZIPX";
            this.btnAppendLapxAsAttachment.Id = 176;
            this.btnAppendLapxAsAttachment.ImageIndex = 94;
            this.btnAppendLapxAsAttachment.LargeImageIndex = 94;
            this.btnAppendLapxAsAttachment.Name = "btnAppendLapxAsAttachment";
            toolTipTitleItem26.Text = "Wstaw plik ZIPX jako załącznik";
            toolTipItem55.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image41")));
            toolTipItem55.Appearance.Options.UseImage = true;
            toolTipItem55.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem56.Image")));
            toolTipItem55.LeftIndent = 6;
            toolTipItem55.Text = "Wstawia zawartość pliku ZIPX jako nowy załącznik w tym dokumencie. Z źródłowego do" +
                "kumentu usuwana jest metryka aktu. Tytuł aktu ustawiany jest jako tytuł załączn" +
                "ika. ";
            toolTipTitleItem27.LeftIndent = 6;
            toolTipTitleItem27.Text = "Opcja niedostępna w wersji APX Open Lite";
            superToolTip27.Items.Add(toolTipTitleItem26);
            superToolTip27.Items.Add(toolTipItem55);
            superToolTip27.Items.Add(toolTipTitleItem27);
            this.btnAppendLapxAsAttachment.SuperTip = superToolTip27;
            this.btnAppendLapxAsAttachment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAppendLapxAsAttachment_ItemClick);
            // 
            // btnAppendLapx
            // 
            this.btnAppendLapx.Caption = "Zawartość pliku ZIPX";
            this.btnAppendLapx.Id = 177;
            this.btnAppendLapx.ImageIndex = 75;
            this.btnAppendLapx.LargeImageIndex = 95;
            this.btnAppendLapx.Name = "btnAppendLapx";
            toolTipTitleItem28.Text = "Wstaw zawartość pliku ZIPX";
            toolTipItem56.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image42")));
            toolTipItem56.Appearance.Options.UseImage = true;
            toolTipItem56.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem57.Image")));
            toolTipItem56.LeftIndent = 6;
            toolTipItem56.Text = "Wstawia zawartość pliku ZIPX na koniec tego dokumentu. Ze źródłowego dokumentu us" +
                "uwana jest metryka aktu.";
            toolTipTitleItem29.LeftIndent = 6;
            toolTipTitleItem29.Text = "Opcja niedostępna w wersji APX Open Lite";
            superToolTip28.Items.Add(toolTipTitleItem28);
            superToolTip28.Items.Add(toolTipItem56);
            superToolTip28.Items.Add(toolTipTitleItem29);
            this.btnAppendLapx.SuperTip = superToolTip28;
            this.btnAppendLapx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAppendLapx_ItemClick);
            // 
            // btnInsertSymbol
            // 
            this.btnInsertSymbol.Caption = "Symbol";
            this.btnInsertSymbol.Id = 82;
            this.btnInsertSymbol.ImageIndex = 88;
            this.btnInsertSymbol.LargeImageIndex = 88;
            this.btnInsertSymbol.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertSymbol_1),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertSymbol_2),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertSymbol_3),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertSymbol_4),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertSymbol_5),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertSymbol_6),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertSymbol_7),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertSymbol_8),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertSymbol_9),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertSymbol_9),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertSymbol_10),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertSymbol_11),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertSymbol_12),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInsertSymbol_More, true)});
            this.btnInsertSymbol.MenuAppearance.AppearanceMenu.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnInsertSymbol.MenuAppearance.AppearanceMenu.Normal.Options.UseFont = true;
            this.btnInsertSymbol.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.LargeImagesText;
            this.btnInsertSymbol.Name = "btnInsertSymbol";
            this.btnInsertSymbol.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            // 
            // btnInsertSymbol_1
            // 
            this.btnInsertSymbol_1.Caption = "§";
            this.btnInsertSymbol_1.Hint = "00a7";
            this.btnInsertSymbol_1.Id = 83;
            this.btnInsertSymbol_1.Name = "btnInsertSymbol_1";
            this.btnInsertSymbol_1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertSymbol_ItemClick);
            // 
            // btnInsertSymbol_2
            // 
            this.btnInsertSymbol_2.Caption = "©";
            this.btnInsertSymbol_2.Hint = "00a9";
            this.btnInsertSymbol_2.Id = 84;
            this.btnInsertSymbol_2.Name = "btnInsertSymbol_2";
            this.btnInsertSymbol_2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertSymbol_ItemClick);
            // 
            // btnInsertSymbol_3
            // 
            this.btnInsertSymbol_3.Caption = "∑";
            this.btnInsertSymbol_3.Hint = "2211";
            this.btnInsertSymbol_3.Id = 85;
            this.btnInsertSymbol_3.Name = "btnInsertSymbol_3";
            this.btnInsertSymbol_3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertSymbol_ItemClick);
            // 
            // btnInsertSymbol_4
            // 
            this.btnInsertSymbol_4.Caption = "€";
            this.btnInsertSymbol_4.Hint = "20ac";
            this.btnInsertSymbol_4.Id = 86;
            this.btnInsertSymbol_4.Name = "btnInsertSymbol_4";
            this.btnInsertSymbol_4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertSymbol_ItemClick);
            // 
            // btnInsertSymbol_5
            // 
            this.btnInsertSymbol_5.Caption = "£";
            this.btnInsertSymbol_5.Hint = "00a3";
            this.btnInsertSymbol_5.Id = 87;
            this.btnInsertSymbol_5.Name = "btnInsertSymbol_5";
            this.btnInsertSymbol_5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertSymbol_ItemClick);
            // 
            // btnInsertSymbol_6
            // 
            this.btnInsertSymbol_6.Caption = "≤";
            this.btnInsertSymbol_6.Hint = "2264";
            this.btnInsertSymbol_6.Id = 88;
            this.btnInsertSymbol_6.Name = "btnInsertSymbol_6";
            this.btnInsertSymbol_6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertSymbol_ItemClick);
            // 
            // btnInsertSymbol_7
            // 
            this.btnInsertSymbol_7.Caption = "≥";
            this.btnInsertSymbol_7.Hint = "2265";
            this.btnInsertSymbol_7.Id = 89;
            this.btnInsertSymbol_7.Name = "btnInsertSymbol_7";
            this.btnInsertSymbol_7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertSymbol_ItemClick);
            // 
            // btnInsertSymbol_8
            // 
            this.btnInsertSymbol_8.Caption = "Ω";
            this.btnInsertSymbol_8.Hint = "2126";
            this.btnInsertSymbol_8.Id = 90;
            this.btnInsertSymbol_8.Name = "btnInsertSymbol_8";
            this.btnInsertSymbol_8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertSymbol_ItemClick);
            // 
            // btnInsertSymbol_9
            // 
            this.btnInsertSymbol_9.Caption = "™";
            this.btnInsertSymbol_9.Hint = "2122";
            this.btnInsertSymbol_9.Id = 91;
            this.btnInsertSymbol_9.Name = "btnInsertSymbol_9";
            this.btnInsertSymbol_9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertSymbol_ItemClick);
            // 
            // btnInsertSymbol_10
            // 
            this.btnInsertSymbol_10.Caption = "α";
            this.btnInsertSymbol_10.Hint = "03b1";
            this.btnInsertSymbol_10.Id = 92;
            this.btnInsertSymbol_10.Name = "btnInsertSymbol_10";
            this.btnInsertSymbol_10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertSymbol_ItemClick);
            // 
            // btnInsertSymbol_11
            // 
            this.btnInsertSymbol_11.Caption = "π";
            this.btnInsertSymbol_11.Hint = "03c0";
            this.btnInsertSymbol_11.Id = 93;
            this.btnInsertSymbol_11.Name = "btnInsertSymbol_11";
            this.btnInsertSymbol_11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertSymbol_ItemClick);
            // 
            // btnInsertSymbol_12
            // 
            this.btnInsertSymbol_12.Caption = "ø";
            this.btnInsertSymbol_12.Hint = "00f8";
            this.btnInsertSymbol_12.Id = 57;
            this.btnInsertSymbol_12.Name = "btnInsertSymbol_12";
            this.btnInsertSymbol_12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertSymbol_ItemClick);
            // 
            // btnInsertSymbol_More
            // 
            this.btnInsertSymbol_More.Caption = "Więcej symboli";
            this.btnInsertSymbol_More.Id = 94;
            this.btnInsertSymbol_More.ImageIndex = 88;
            this.btnInsertSymbol_More.Name = "btnInsertSymbol_More";
            this.btnInsertSymbol_More.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInsertSymbol_More_ItemClick);
            // 
            // btnImportExcel
            // 
            this.btnImportExcel.Caption = "Excel";
            this.btnImportExcel.Id = 96;
            this.btnImportExcel.ImageIndex = 60;
            this.btnImportExcel.LargeImageIndex = 60;
            this.btnImportExcel.Name = "btnImportExcel";
            toolTipTitleItem30.Text = "Import z Microsoft Office Excel";
            toolTipItem57.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image43")));
            toolTipItem57.Appearance.Options.UseImage = true;
            toolTipItem57.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem58.Image")));
            toolTipItem57.LeftIndent = 6;
            toolTipItem57.Text = "Importuj tabele programi Microsoft Office Excel 2003 i 2007. Tabele moga zostać z" +
                "aimportowane jako elementy aktu lub załaczniki.";
            toolTipTitleItem31.LeftIndent = 6;
            toolTipTitleItem31.Text = "Opcja dostępna w wersji APX Standard";
            superToolTip29.Items.Add(toolTipTitleItem30);
            superToolTip29.Items.Add(toolTipItem57);
            superToolTip29.Items.Add(toolTipTitleItem31);
            this.btnImportExcel.SuperTip = superToolTip29;
            this.btnImportExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImportExcel_ItemClick);
            // 
            // btnImportImages
            // 
            this.btnImportImages.Caption = "Obrazy";
            this.btnImportImages.Id = 163;
            this.btnImportImages.ImageIndex = 78;
            this.btnImportImages.LargeImageIndex = 78;
            this.btnImportImages.Name = "btnImportImages";
            this.btnImportImages.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImportImages_ItemClick);
            // 
            // btnOpenInRTFEditor
            // 
            this.btnOpenInRTFEditor.Caption = "Otwórz w edytorze RTF";
            this.btnOpenInRTFEditor.Id = 145;
            this.btnOpenInRTFEditor.ImageIndex = 18;
            this.btnOpenInRTFEditor.LargeImageIndex = 18;
            this.btnOpenInRTFEditor.Name = "btnOpenInRTFEditor";
            this.btnOpenInRTFEditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenInRTFEditor_ItemClick);
            // 
            // btnAmendment_AddToFolder
            // 
            this.btnAmendment_AddToFolder.Caption = "Dodaj do teczki roboczej";
            this.btnAmendment_AddToFolder.Id = 104;
            this.btnAmendment_AddToFolder.ImageIndex = 21;
            this.btnAmendment_AddToFolder.LargeImageIndex = 21;
            this.btnAmendment_AddToFolder.Name = "btnAmendment_AddToFolder";
            toolTipTitleItem32.Text = "Dodaj do teczki roboczej";
            toolTipItem58.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image44")));
            toolTipItem58.Appearance.Options.UseImage = true;
            toolTipItem58.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem59.Image")));
            toolTipItem58.LeftIndent = 6;
            toolTipItem58.Text = resources.GetString("toolTipItem59.Text");
            superToolTip30.Items.Add(toolTipTitleItem32);
            superToolTip30.Items.Add(toolTipItem58);
            this.btnAmendment_AddToFolder.SuperTip = superToolTip30;
            this.btnAmendment_AddToFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAmendment_AddToFolder_ItemClick);
            // 
            // btnAmendment_Folder
            // 
            this.btnAmendment_Folder.Caption = "Teczka robocza";
            this.btnAmendment_Folder.Id = 109;
            this.btnAmendment_Folder.ImageIndex = 22;
            this.btnAmendment_Folder.LargeImageIndex = 22;
            this.btnAmendment_Folder.Name = "btnAmendment_Folder";
            toolTipTitleItem33.Text = "Teczka robocza";
            toolTipItem59.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image45")));
            toolTipItem59.Appearance.Options.UseImage = true;
            toolTipItem59.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem60.Image")));
            toolTipItem59.LeftIndent = 6;
            toolTipItem59.Text = resources.GetString("toolTipItem60.Text");
            superToolTip31.Items.Add(toolTipTitleItem33);
            superToolTip31.Items.Add(toolTipItem59);
            this.btnAmendment_Folder.SuperTip = superToolTip31;
            this.btnAmendment_Folder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAmendment_Folder_ItemClick);
            // 
            // btnAmendment_RemoveFromFolder
            // 
            this.btnAmendment_RemoveFromFolder.Caption = "Usuń z teczki roboczej";
            this.btnAmendment_RemoveFromFolder.Id = 105;
            this.btnAmendment_RemoveFromFolder.ImageIndex = 24;
            this.btnAmendment_RemoveFromFolder.LargeImageIndex = 24;
            this.btnAmendment_RemoveFromFolder.Name = "btnAmendment_RemoveFromFolder";
            toolTipTitleItem34.Text = "Usuń z teczki roboczej";
            toolTipItem60.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image46")));
            toolTipItem60.Appearance.Options.UseImage = true;
            toolTipItem60.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem61.Image")));
            toolTipItem60.LeftIndent = 6;
            toolTipItem60.Text = "Teczka robocza przeznaczona jest do przechowywania informacji o nowelizowanych, ż" +
                "ródłowych aktach prawnych. Wybierz tę opcję aby usunąć źródłowy akt prawny w fo" +
                "rmacie *.zipx z teczki roboczej. ";
            superToolTip32.Items.Add(toolTipTitleItem34);
            superToolTip32.Items.Add(toolTipItem60);
            this.btnAmendment_RemoveFromFolder.SuperTip = superToolTip32;
            this.btnAmendment_RemoveFromFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAmendment_RemoveFromFolder_ItemClick);
            // 
            // btnAmendment_AddElement
            // 
            this.btnAmendment_AddElement.Caption = "Dodaj";
            this.btnAmendment_AddElement.Description = "dodaj";
            this.btnAmendment_AddElement.Id = 107;
            this.btnAmendment_AddElement.ImageIndex = 20;
            this.btnAmendment_AddElement.LargeImageIndex = 20;
            this.btnAmendment_AddElement.Name = "btnAmendment_AddElement";
            toolTipTitleItem35.Text = "Dodaj";
            toolTipItem61.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image47")));
            toolTipItem61.Appearance.Options.UseImage = true;
            toolTipItem61.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem62.Image")));
            toolTipItem61.LeftIndent = 6;
            toolTipItem61.Text = "Opcja pozwala na wstawienie znacznika nowelizacyjnego \"Dodaj\". Za pomocą tej opcj" +
                "i można dodawać całe elementy (jednostki redakcyjne, jednostki pomocnicze) za ws" +
                "kazanym elementem.";
            superToolTip33.Items.Add(toolTipTitleItem35);
            superToolTip33.Items.Add(toolTipItem61);
            this.btnAmendment_AddElement.SuperTip = superToolTip33;
            this.btnAmendment_AddElement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAmendmentElement_ItemClick);
            // 
            // btnAmendment_ReplaceElement
            // 
            this.btnAmendment_ReplaceElement.Caption = "Zastąp";
            this.btnAmendment_ReplaceElement.Description = "zastap";
            this.btnAmendment_ReplaceElement.Id = 106;
            this.btnAmendment_ReplaceElement.ImageIndex = 26;
            this.btnAmendment_ReplaceElement.LargeImageIndex = 26;
            this.btnAmendment_ReplaceElement.Name = "btnAmendment_ReplaceElement";
            toolTipTitleItem36.Text = "Zastąp";
            toolTipItem62.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image48")));
            toolTipItem62.Appearance.Options.UseImage = true;
            toolTipItem62.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem63.Image")));
            toolTipItem62.LeftIndent = 6;
            toolTipItem62.Text = "Opcja pozwala na wstawienie znacznika nowelizacyjnego \"Zastąp\". Za pomocą tej opc" +
                "ji można zastępować całe elementy (jednostki redakcyjne, jednostki pomocnicze).";
            superToolTip34.Items.Add(toolTipTitleItem36);
            superToolTip34.Items.Add(toolTipItem62);
            this.btnAmendment_ReplaceElement.SuperTip = superToolTip34;
            this.btnAmendment_ReplaceElement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAmendmentElement_ItemClick);
            // 
            // btnAmendment_RemoveElement
            // 
            this.btnAmendment_RemoveElement.Caption = "Uchyl";
            this.btnAmendment_RemoveElement.Description = "uchyl";
            this.btnAmendment_RemoveElement.Id = 108;
            this.btnAmendment_RemoveElement.ImageIndex = 23;
            this.btnAmendment_RemoveElement.LargeImageIndex = 23;
            this.btnAmendment_RemoveElement.Name = "btnAmendment_RemoveElement";
            toolTipTitleItem37.Text = "Uchyl";
            toolTipItem63.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image49")));
            toolTipItem63.Appearance.Options.UseImage = true;
            toolTipItem63.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem64.Image")));
            toolTipItem63.LeftIndent = 6;
            toolTipItem63.Text = "Opcja pozwala na wstawienie znacznika nowelizacyjnego \"Uchyl\". Za pomocą tej opcj" +
                "i można uchylać całe elementy (jednostki redakcyjne, jednostki pomocnicze).";
            superToolTip35.Items.Add(toolTipTitleItem37);
            superToolTip35.Items.Add(toolTipItem63);
            this.btnAmendment_RemoveElement.SuperTip = superToolTip35;
            this.btnAmendment_RemoveElement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAmendmentElement_ItemClick);
            // 
            // btnCreateUnifiedFile
            // 
            this.btnCreateUnifiedFile.Caption = "Utwórz akt ujednolicony";
            this.btnCreateUnifiedFile.Id = 156;
            this.btnCreateUnifiedFile.ImageIndex = 25;
            this.btnCreateUnifiedFile.LargeImageIndex = 25;
            this.btnCreateUnifiedFile.Name = "btnCreateUnifiedFile";
            toolTipTitleItem38.Text = "Utwórz akt ujednolicony";
            toolTipItem64.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image50")));
            toolTipItem64.Appearance.Options.UseImage = true;
            toolTipItem64.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem65.Image")));
            toolTipItem64.LeftIndent = 6;
            toolTipItem64.Text = "Tworzy plik projektu (.zipx) zawierający tekst ujednolicony aktu prawnego XML.";
            toolTipTitleItem39.LeftIndent = 6;
            toolTipTitleItem39.Text = "Opcja niedostepna w wersji APX Open Lite";
            superToolTip36.Items.Add(toolTipTitleItem38);
            superToolTip36.Items.Add(toolTipItem64);
            superToolTip36.Items.Add(toolTipTitleItem39);
            this.btnCreateUnifiedFile.SuperTip = superToolTip36;
            this.btnCreateUnifiedFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCreateUnifiedFile_ItemClick);
            // 
            // btnTable_DeleteCol
            // 
            this.btnTable_DeleteCol.Caption = "Usuń";
            this.btnTable_DeleteCol.Description = "delete-col";
            this.btnTable_DeleteCol.Id = 103;
            this.btnTable_DeleteCol.ImageIndex = 114;
            this.btnTable_DeleteCol.LargeImageIndex = 114;
            this.btnTable_DeleteCol.Name = "btnTable_DeleteCol";
            this.btnTable_DeleteCol.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTable_ItemClick);
            // 
            // btnTable_InsertColAfter
            // 
            this.btnTable_InsertColAfter.Caption = "Wstaw z prawej";
            this.btnTable_InsertColAfter.Description = "insert-right";
            this.btnTable_InsertColAfter.Id = 102;
            this.btnTable_InsertColAfter.ImageIndex = 111;
            this.btnTable_InsertColAfter.LargeImageIndex = 111;
            this.btnTable_InsertColAfter.Name = "btnTable_InsertColAfter";
            this.btnTable_InsertColAfter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTable_ItemClick);
            // 
            // btnTable_InsertColBefore
            // 
            this.btnTable_InsertColBefore.Caption = "Wstaw z lewej";
            this.btnTable_InsertColBefore.Description = "insert-left";
            this.btnTable_InsertColBefore.Id = 101;
            this.btnTable_InsertColBefore.ImageIndex = 110;
            this.btnTable_InsertColBefore.LargeImageIndex = 110;
            this.btnTable_InsertColBefore.Name = "btnTable_InsertColBefore";
            this.btnTable_InsertColBefore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTable_ItemClick);
            // 
            // btnTable_InsertRowAfter
            // 
            this.btnTable_InsertRowAfter.Caption = "Wstaw ponizej";
            this.btnTable_InsertRowAfter.Description = "insert-bottom";
            this.btnTable_InsertRowAfter.Id = 99;
            this.btnTable_InsertRowAfter.ImageIndex = 116;
            this.btnTable_InsertRowAfter.LargeImageIndex = 116;
            this.btnTable_InsertRowAfter.Name = "btnTable_InsertRowAfter";
            this.btnTable_InsertRowAfter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTable_ItemClick);
            // 
            // btnTable_InsertRowBefore
            // 
            this.btnTable_InsertRowBefore.Caption = "Wstaw powyżej";
            this.btnTable_InsertRowBefore.Description = "insert-top";
            this.btnTable_InsertRowBefore.Id = 98;
            this.btnTable_InsertRowBefore.ImageIndex = 117;
            this.btnTable_InsertRowBefore.LargeImageIndex = 117;
            this.btnTable_InsertRowBefore.Name = "btnTable_InsertRowBefore";
            this.btnTable_InsertRowBefore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTable_ItemClick);
            // 
            // btnTable_DeleteRow
            // 
            this.btnTable_DeleteRow.Caption = "Usuń";
            this.btnTable_DeleteRow.Description = "delete-row";
            this.btnTable_DeleteRow.Id = 97;
            this.btnTable_DeleteRow.ImageIndex = 115;
            this.btnTable_DeleteRow.LargeImageIndex = 115;
            this.btnTable_DeleteRow.Name = "btnTable_DeleteRow";
            this.btnTable_DeleteRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTable_ItemClick);
            // 
            // btnTable_MergeCellsHorizontally
            // 
            this.btnTable_MergeCellsHorizontally.Caption = "Scal poziomo (w prawo)";
            this.btnTable_MergeCellsHorizontally.Description = "merge-right";
            this.btnTable_MergeCellsHorizontally.Id = 128;
            this.btnTable_MergeCellsHorizontally.ImageIndex = 113;
            this.btnTable_MergeCellsHorizontally.LargeImageIndex = 113;
            this.btnTable_MergeCellsHorizontally.Name = "btnTable_MergeCellsHorizontally";
            this.btnTable_MergeCellsHorizontally.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTable_ItemClick);
            // 
            // btnTable_MergeCellsVertically
            // 
            this.btnTable_MergeCellsVertically.Caption = "Scal pionowo (w dół)";
            this.btnTable_MergeCellsVertically.Description = "merge-bottom";
            this.btnTable_MergeCellsVertically.Id = 127;
            this.btnTable_MergeCellsVertically.ImageIndex = 112;
            this.btnTable_MergeCellsVertically.LargeImageIndex = 112;
            this.btnTable_MergeCellsVertically.Name = "btnTable_MergeCellsVertically";
            this.btnTable_MergeCellsVertically.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTable_ItemClick);
            // 
            // mnuPageBreak
            // 
            this.mnuPageBreak.Caption = "Podział strony";
            this.mnuPageBreak.Id = 32;
            this.mnuPageBreak.ImageIndex = 85;
            this.mnuPageBreak.LargeImageIndex = 85;
            this.mnuPageBreak.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnElement_PodzialStrony),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnElement_PodzialStrony_Pionowa, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnElement_PodzialStrony_Pozioma)});
            this.mnuPageBreak.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.LargeImagesTextDescription;
            this.mnuPageBreak.Name = "mnuPageBreak";
            // 
            // btnElement_PodzialStrony_Pionowa
            // 
            this.btnElement_PodzialStrony_Pionowa.Caption = "Podział strony (orientacja pionowa)";
            this.btnElement_PodzialStrony_Pionowa.Description = "podzial-strony-pionowa";
            this.btnElement_PodzialStrony_Pionowa.Id = 33;
            this.btnElement_PodzialStrony_Pionowa.ImageIndex = 142;
            this.btnElement_PodzialStrony_Pionowa.LargeImageIndex = 162;
            this.btnElement_PodzialStrony_Pionowa.Name = "btnElement_PodzialStrony_Pionowa";
            this.btnElement_PodzialStrony_Pionowa.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.btnElement_PodzialStrony_Pionowa.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            superToolTip37.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem47.Text = "Podział strony (orientacja pionowa)";
            toolTipItem65.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image51")));
            toolTipItem65.Appearance.Options.UseImage = true;
            toolTipItem65.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem66.Image")));
            toolTipItem65.LeftIndent = 6;
            toolTipItem65.Text = resources.GetString("toolTipItem66.Text");
            superToolTip37.Items.Add(toolTipTitleItem47);
            superToolTip37.Items.Add(toolTipItem65);
            this.btnElement_PodzialStrony_Pionowa.SuperTip = superToolTip37;
            this.btnElement_PodzialStrony_Pionowa.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_PodzialStrony_Pozioma
            // 
            this.btnElement_PodzialStrony_Pozioma.Caption = "Podział strony (orientacja pozioma)";
            this.btnElement_PodzialStrony_Pozioma.Description = "podzial-strony-pozioma";
            this.btnElement_PodzialStrony_Pozioma.Id = 34;
            this.btnElement_PodzialStrony_Pozioma.ImageIndex = 142;
            this.btnElement_PodzialStrony_Pozioma.LargeImageIndex = 161;
            this.btnElement_PodzialStrony_Pozioma.Name = "btnElement_PodzialStrony_Pozioma";
            this.btnElement_PodzialStrony_Pozioma.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.btnElement_PodzialStrony_Pozioma.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            superToolTip26.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem48.Text = "Podział strony (orientacja pozioma)";
            toolTipItem73.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image52")));
            toolTipItem73.Appearance.Options.UseImage = true;
            toolTipItem73.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem67.Image")));
            toolTipItem73.LeftIndent = 6;
            toolTipItem73.Text = resources.GetString("toolTipItem67.Text");
            superToolTip26.Items.Add(toolTipTitleItem48);
            superToolTip26.Items.Add(toolTipItem73);
            this.btnElement_PodzialStrony_Pozioma.SuperTip = superToolTip26;
            this.btnElement_PodzialStrony_Pozioma.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnVerticalTop
            // 
            this.btnVerticalTop.Description = "valign-top";
            this.btnVerticalTop.Id = 36;
            this.btnVerticalTop.ImageIndex = 120;
            this.btnVerticalTop.LargeImageIndex = 120;
            this.btnVerticalTop.Name = "btnVerticalTop";
            this.btnVerticalTop.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem41.Text = "Wyrównaj do góry";
            toolTipItem67.LeftIndent = 6;
            toolTipItem67.Text = "Umożliwia wyrównanie tekstu do góry komórki. ";
            superToolTip38.Items.Add(toolTipTitleItem41);
            superToolTip38.Items.Add(toolTipItem67);
            this.btnVerticalTop.SuperTip = superToolTip38;
            this.btnVerticalTop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnVerticalCenter
            // 
            this.btnVerticalCenter.Description = "valign-center";
            this.btnVerticalCenter.Id = 37;
            this.btnVerticalCenter.ImageIndex = 119;
            this.btnVerticalCenter.LargeImageIndex = 119;
            this.btnVerticalCenter.Name = "btnVerticalCenter";
            this.btnVerticalCenter.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem42.Text = "Wyrównaj do środka";
            toolTipItem68.LeftIndent = 6;
            toolTipItem68.Text = "Umożliwia wyrównanie tekstu do środka komórki. ";
            superToolTip39.Items.Add(toolTipTitleItem42);
            superToolTip39.Items.Add(toolTipItem68);
            this.btnVerticalCenter.SuperTip = superToolTip39;
            this.btnVerticalCenter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnVerticalBottom
            // 
            this.btnVerticalBottom.Description = "valign-bottom";
            this.btnVerticalBottom.Id = 38;
            this.btnVerticalBottom.ImageIndex = 118;
            this.btnVerticalBottom.LargeImageIndex = 118;
            this.btnVerticalBottom.Name = "btnVerticalBottom";
            this.btnVerticalBottom.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem43.Text = "Wyrównaj do dołu";
            toolTipItem69.LeftIndent = 6;
            toolTipItem69.Text = "Umożliwia wyrównanie tekstu do dołu komórki. ";
            superToolTip40.Items.Add(toolTipTitleItem43);
            superToolTip40.Items.Add(toolTipItem69);
            this.btnVerticalBottom.SuperTip = superToolTip40;
            this.btnVerticalBottom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnSetColumnAlign_Left
            // 
            this.btnSetColumnAlign_Left.Caption = "Wyrównaj do lewej w kolumnie";
            this.btnSetColumnAlign_Left.Description = "column-left";
            this.btnSetColumnAlign_Left.Id = 40;
            this.btnSetColumnAlign_Left.ImageIndex = 108;
            this.btnSetColumnAlign_Left.LargeImageIndex = 108;
            this.btnSetColumnAlign_Left.Name = "btnSetColumnAlign_Left";
            this.btnSetColumnAlign_Left.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnSetColumnAlign_Left.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnSetColumnAlign_Center
            // 
            this.btnSetColumnAlign_Center.Caption = "Wyśrodkuj tekst w kolumnie";
            this.btnSetColumnAlign_Center.Description = "column-center";
            this.btnSetColumnAlign_Center.Id = 41;
            this.btnSetColumnAlign_Center.ImageIndex = 106;
            this.btnSetColumnAlign_Center.LargeImageIndex = 106;
            this.btnSetColumnAlign_Center.Name = "btnSetColumnAlign_Center";
            this.btnSetColumnAlign_Center.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnSetColumnAlign_Center.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnSetColumnAlign_Right
            // 
            this.btnSetColumnAlign_Right.Caption = "Wyrównaj do prawej w kolumnie";
            this.btnSetColumnAlign_Right.Description = "column-right";
            this.btnSetColumnAlign_Right.Id = 42;
            this.btnSetColumnAlign_Right.ImageIndex = 109;
            this.btnSetColumnAlign_Right.LargeImageIndex = 109;
            this.btnSetColumnAlign_Right.Name = "btnSetColumnAlign_Right";
            this.btnSetColumnAlign_Right.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnSetColumnAlign_Right.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnSetColumnAlign_Justify
            // 
            this.btnSetColumnAlign_Justify.Caption = "Wyjustuj tekst w kolumnie";
            this.btnSetColumnAlign_Justify.Description = "column-justify";
            this.btnSetColumnAlign_Justify.Id = 43;
            this.btnSetColumnAlign_Justify.ImageIndex = 107;
            this.btnSetColumnAlign_Justify.LargeImageIndex = 107;
            this.btnSetColumnAlign_Justify.Name = "btnSetColumnAlign_Justify";
            this.btnSetColumnAlign_Justify.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnPreview_FitToHeight
            // 
            this.btnPreview_FitToHeight.Caption = "100%";
            this.btnPreview_FitToHeight.Id = 51;
            this.btnPreview_FitToHeight.ImageIndex = 104;
            this.btnPreview_FitToHeight.LargeImageIndex = 104;
            this.btnPreview_FitToHeight.Name = "btnPreview_FitToHeight";
            this.btnPreview_FitToHeight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPreview_FitToHeight_ItemClick);
            // 
            // btnPreview_FitToOnePage
            // 
            this.btnPreview_FitToOnePage.Caption = "Jedna strona";
            this.btnPreview_FitToOnePage.Id = 52;
            this.btnPreview_FitToOnePage.ImageIndex = 102;
            this.btnPreview_FitToOnePage.LargeImageIndex = 102;
            this.btnPreview_FitToOnePage.Name = "btnPreview_FitToOnePage";
            this.btnPreview_FitToOnePage.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnPreview_FitToOnePage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPreview_FitToOnePage_ItemClick);
            // 
            // btnPreview_FitToTwoPage
            // 
            this.btnPreview_FitToTwoPage.Caption = "Dwie strony";
            this.btnPreview_FitToTwoPage.Id = 53;
            this.btnPreview_FitToTwoPage.ImageIndex = 103;
            this.btnPreview_FitToTwoPage.LargeImageIndex = 103;
            this.btnPreview_FitToTwoPage.Name = "btnPreview_FitToTwoPage";
            this.btnPreview_FitToTwoPage.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnPreview_FitToTwoPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPreview_FitToTwoPage_ItemClick);
            // 
            // btnPreview_FitToWidth
            // 
            this.btnPreview_FitToWidth.Caption = "Szerokość strony";
            this.btnPreview_FitToWidth.Id = 54;
            this.btnPreview_FitToWidth.ImageIndex = 100;
            this.btnPreview_FitToWidth.LargeImageIndex = 100;
            this.btnPreview_FitToWidth.Name = "btnPreview_FitToWidth";
            this.btnPreview_FitToWidth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPreview_FitToWidth_ItemClick);
            // 
            // btnPreview_ShowFindToolbar
            // 
            this.btnPreview_ShowFindToolbar.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnPreview_ShowFindToolbar.Caption = "Znajdź";
            this.btnPreview_ShowFindToolbar.Id = 55;
            this.btnPreview_ShowFindToolbar.ImageIndex = 105;
            this.btnPreview_ShowFindToolbar.LargeImageIndex = 105;
            this.btnPreview_ShowFindToolbar.Name = "btnPreview_ShowFindToolbar";
            this.btnPreview_ShowFindToolbar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPreview_ShowFindToolbar_ItemClick);
            // 
            // btnTableEditor
            // 
            this.btnTableEditor.Caption = "Edytor tabel (beta)";
            this.btnTableEditor.Id = 56;
            this.btnTableEditor.ImageIndex = 96;
            this.btnTableEditor.LargeImageIndex = 96;
            this.btnTableEditor.Name = "btnTableEditor";
            toolTipTitleItem40.Text = "Edytor tabel";
            toolTipItem66.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image53")));
            toolTipItem66.Appearance.Options.UseImage = true;
            toolTipItem66.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem71.Image")));
            toolTipItem66.LeftIndent = 6;
            toolTipItem66.Text = resources.GetString("toolTipItem71.Text");
            toolTipTitleItem49.LeftIndent = 6;
            toolTipTitleItem49.Text = "Opcja nie jest dostępna w wersji APX Open Lite";
            superToolTip42.Items.Add(toolTipTitleItem40);
            superToolTip42.Items.Add(toolTipItem66);
            superToolTip42.Items.Add(toolTipTitleItem49);
            this.btnTableEditor.SuperTip = superToolTip42;
            this.btnTableEditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTableEditor_ItemClick);
            // 
            // btnElement_EmDash
            // 
            this.btnElement_EmDash.Caption = "Pauza";
            this.btnElement_EmDash.Description = "pauza";
            this.btnElement_EmDash.Id = 58;
            this.btnElement_EmDash.ImageIndex = 84;
            this.btnElement_EmDash.LargeImageIndex = 84;
            this.btnElement_EmDash.Name = "btnElement_EmDash";
            toolTipTitleItem46.Text = "Pauza";
            toolTipItem70.LeftIndent = 6;
            toolTipItem70.Text = "Wstawia element rozpoczynajacy się od tzw. podwójnego myślinika.";
            superToolTip41.Items.Add(toolTipTitleItem46);
            superToolTip41.Items.Add(toolTipItem70);
            this.btnElement_EmDash.SuperTip = superToolTip41;
            this.btnElement_EmDash.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnInsertEq
            // 
            this.btnInsertEq.Caption = "Równanie";
            this.btnInsertEq.Description = "eq";
            this.btnInsertEq.Id = 59;
            this.btnInsertEq.ImageIndex = 87;
            this.btnInsertEq.LargeImageIndex = 87;
            this.btnInsertEq.Name = "btnInsertEq";
        }
    }
}
