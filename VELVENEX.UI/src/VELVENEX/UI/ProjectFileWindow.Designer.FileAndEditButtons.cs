namespace VELVENEX.UI {
    partial class ProjectFileWindow {
        
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart2() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VELVENEX.UI.ProjectFileWindow));
            DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip22 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem23 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem24 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip23 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem25 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem23 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem26 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip24 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem27 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem24 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem28 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip25 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem29 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem25 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem30 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip26 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem31 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem26 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem32 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip27 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem33 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem27 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem34 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip28 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem35 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem28 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip29 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem36 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem29 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip30 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem37 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem30 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip31 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem38 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem31 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip32 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem39 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem32 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem40 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip33 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem41 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem33 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip34 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem42 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem34 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip35 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem43 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem35 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip36 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem44 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem36 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip37 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem45 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem37 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip38 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem46 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem38 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip39 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem47 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem39 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip40 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem48 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem40 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip41 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem49 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem41 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip42 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem50 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem42 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip43 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem51 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem43 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip44 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem52 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem44 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip45 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem53 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem45 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraBars.LinkPersistInfo[] linksPersistInfo = new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPasteAsArticle),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPasteAsParagraph),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPasteAsSubParagraph, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPasteAsPoint),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPasteAsLetter),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPasteAsDash),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPasteAsSection, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPasteAsFootnote)};
            this.btnExportODT.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnExportWord
            // 
            this.btnExportWord.Caption = "Word";
            this.btnExportWord.Description = "Eksportuj akt prawny w postaci pliku programu Word";
            this.btnExportWord.Id = 134;
            this.btnExportWord.ImageIndex = 14;
            this.btnExportWord.LargeImageIndex = 14;
            this.btnExportWord.Name = "btnExportWord";
            toolTipTitleItem21.Text = "Word";
            toolTipItem21.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image5")));
            toolTipItem21.Appearance.Options.UseImage = true;
            toolTipItem21.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem7.Image")));
            toolTipItem21.LeftIndent = 6;
            toolTipItem21.Text = "Eksportuje plik do formatu dokumentu programu Word 97-2003. Plik ten można podda" +
                "wać dalszej edycji w aplikacjach Microsoft Office oraz Open Office 3.x";
            toolTipTitleItem22.LeftIndent = 6;
            toolTipTitleItem22.Text = "Opcja dostępna w wersji APX Standard";
            superToolTip21.Items.Add(toolTipTitleItem21);
            superToolTip21.Items.Add(toolTipItem21);
            superToolTip21.Items.Add(toolTipTitleItem22);
            this.btnExportWord.SuperTip = superToolTip21;
            this.btnExportWord.Tag = "DOC";
            this.btnExportWord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnExportWordML
            // 
            this.btnExportWordML.Caption = "Word XML";
            this.btnExportWordML.Description = "Eksportuj akt prawny w postaci pliku XML programu Word";
            this.btnExportWordML.Id = 133;
            this.btnExportWordML.ImageIndex = 16;
            this.btnExportWordML.LargeImageIndex = 16;
            this.btnExportWordML.Name = "btnExportWordML";
            toolTipTitleItem23.Text = "Word XML";
            toolTipItem22.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image6")));
            toolTipItem22.Appearance.Options.UseImage = true;
            toolTipItem22.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem8.Image")));
            toolTipItem22.LeftIndent = 6;
            toolTipItem22.Text = "Eksportuje plik do formatu XML programu Word 2003. Plik ten można poddawać dalsze" +
                "j edycji w aplikacjach Microsoft Office 2007, 2003 oraz Open Office 3.x";
            toolTipTitleItem24.LeftIndent = 6;
            toolTipTitleItem24.Text = "Opcja niedostepna w wersji APX Open Lite";
            superToolTip22.Items.Add(toolTipTitleItem23);
            superToolTip22.Items.Add(toolTipItem22);
            superToolTip22.Items.Add(toolTipTitleItem24);
            this.btnExportWordML.SuperTip = superToolTip22;
            this.btnExportWordML.Tag = "WordML";
            this.btnExportWordML.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnExportRTF
            // 
            this.btnExportRTF.Caption = "RTF";
            this.btnExportRTF.Description = "Eksportuj akt prawny w postaci pliku RTF";
            this.btnExportRTF.Id = 125;
            this.btnExportRTF.ImageIndex = 18;
            this.btnExportRTF.LargeImageIndex = 18;
            this.btnExportRTF.Name = "btnExportRTF";
            toolTipTitleItem25.Text = "Eksportuj do formatu RTF";
            toolTipItem23.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image7")));
            toolTipItem23.Appearance.Options.UseImage = true;
            toolTipItem23.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem9.Image")));
            toolTipItem23.LeftIndent = 6;
            toolTipItem23.Text = "Eksportuje plik do formatu RTF. Plik ten można poddawać dalszej edycji w aplikacja" +
                "ch Microsoft Office 2007, 2003 oraz Open Office 3.x";
            toolTipTitleItem26.LeftIndent = 6;
            toolTipTitleItem26.Text = "Opcja niedostepna w wersji APX Open Lite";
            superToolTip23.Items.Add(toolTipTitleItem25);
            superToolTip23.Items.Add(toolTipItem23);
            superToolTip23.Items.Add(toolTipTitleItem26);
            this.btnExportRTF.SuperTip = superToolTip23;
            this.btnExportRTF.Tag = "RTF";
            this.btnExportRTF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnExportHTML
            // 
            this.btnExportHTML.Caption = "HTML";
            this.btnExportHTML.Description = "Eksportuj akt prawny w postaci pliku HTML";
            this.btnExportHTML.Id = 7;
            this.btnExportHTML.ImageIndex = 10;
            this.btnExportHTML.LargeImageIndex = 10;
            this.btnExportHTML.Name = "btnExportHTML";
            toolTipTitleItem27.Text = "Zapisuje plik HTML";
            toolTipItem24.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image8")));
            toolTipItem24.Appearance.Options.UseImage = true;
            toolTipItem24.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem10.Image")));
            toolTipItem24.LeftIndent = 6;
            toolTipItem24.Text = "Zapisuje plik HTML podglądu wydruku aktu prawnego (dostepne w zakładce \"Podgląd\")" +
                ".";
            toolTipTitleItem28.LeftIndent = 6;
            toolTipTitleItem28.Text = "Opcja niedostepna w wersji APX Open Lite";
            superToolTip24.Items.Add(toolTipTitleItem27);
            superToolTip24.Items.Add(toolTipItem24);
            superToolTip24.Items.Add(toolTipTitleItem28);
            this.btnExportHTML.SuperTip = superToolTip24;
            this.btnExportHTML.Tag = "HTML";
            this.btnExportHTML.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnExportEPUB
            // 
            this.btnExportEPUB.Caption = "EPUB";
            this.btnExportEPUB.Description = "Eksportuj akt prawny w postaci pliku EPUB";
            this.btnExportEPUB.Id = 35;
            this.btnExportEPUB.ImageIndex = 9;
            this.btnExportEPUB.LargeImageIndex = 9;
            this.btnExportEPUB.Name = "btnExportEPUB";
            toolTipTitleItem29.Text = "Eksport do formatu EPUB";
            toolTipItem25.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image9")));
            toolTipItem25.Appearance.Options.UseImage = true;
            toolTipItem25.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem11.Image")));
            toolTipItem25.LeftIndent = 6;
            toolTipItem25.Text = "Eksportuje plik do formatu EPUB (skrót od electronic publication). EPUB jest stan" +
                "dardem służącym do publikowania elektronicznych książek w oparciu o język XML. ";
            toolTipTitleItem30.LeftIndent = 6;
            toolTipTitleItem30.Text = "Opcja niedostępna w wersji APX Open Lite";
            superToolTip25.Items.Add(toolTipTitleItem29);
            superToolTip25.Items.Add(toolTipItem25);
            superToolTip25.Items.Add(toolTipTitleItem30);
            this.btnExportEPUB.SuperTip = superToolTip25;
            this.btnExportEPUB.Tag = "EPUB";
            this.btnExportEPUB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnExportZIP
            // 
            this.btnExportZIP.Caption = "NORDARIA";
            this.btnExportZIP.Description = "Zapisz jako projekt aktu Edytora Aktów Prawnych MSWiA NORDARIA";
            this.btnExportZIP.Id = 13;
            this.btnExportZIP.ImageIndex = 8;
            this.btnExportZIP.LargeImageIndex = 8;
            this.btnExportZIP.Name = "btnExportZIP";
            toolTipTitleItem31.Text = "Eksport NORDARIA";
            toolTipItem26.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image10")));
            toolTipItem26.Appearance.Options.UseImage = true;
            toolTipItem26.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem12.Image")));
            toolTipItem26.LeftIndent = 6;
            toolTipItem26.Text = "Eksportuj do formatu archiwum ZIP zgodnego z edytorem MSWiA NORDARIA. Tak utworzony " +
                "plik możesz wczytać w NORDARIA i prowadzić dalsze prace nad aktem prawnym.";
            toolTipTitleItem32.LeftIndent = 6;
            toolTipTitleItem32.Text = "Plik ten jest eksportowany z pominięciem elementów podpisu elektronicznego.\r\n\r\nOpc" +
                "ja nie jest dostępna w wersji APX Open Lite";
            superToolTip26.Items.Add(toolTipTitleItem31);
            superToolTip26.Items.Add(toolTipItem26);
            superToolTip26.Items.Add(toolTipTitleItem32);
            this.btnExportZIP.SuperTip = superToolTip26;
            this.btnExportZIP.Tag = "NORDARIA";
            this.btnExportZIP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnExportXSP
            // 
            this.btnExportXSP.Caption = "XSP";
            this.btnExportXSP.Description = "Zapisuje akt prawny w formacie XSP (Xml SET Package).";
            this.btnExportXSP.Id = 44;
            this.btnExportXSP.ImageIndex = 17;
            this.btnExportXSP.LargeImageIndex = 17;
            this.btnExportXSP.Name = "btnExportXSP";
            toolTipTitleItem33.Text = "Zapisz w formacie XSP";
            toolTipItem27.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image11")));
            toolTipItem27.Appearance.Options.UseImage = true;
            toolTipItem27.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem13.Image")));
            toolTipItem27.LeftIndent = 6;
            toolTipItem27.Text = "Zapisuje akt prawny w formacie XSP (Xml SET Package). Ten rodzaj archiwum zawiera" +
                " plik XML zgodny ze schematem używanym przez system obsługi procesu legislacyjnego " +
                "w Kancelarii Sejmu RP.";
            toolTipTitleItem34.LeftIndent = 6;
            toolTipTitleItem34.Text = "Opcja nie jest dostępna w wersji APX Open Lite";
            superToolTip27.Items.Add(toolTipTitleItem33);
            superToolTip27.Items.Add(toolTipItem27);
            superToolTip27.Items.Add(toolTipTitleItem34);
            this.btnExportXSP.SuperTip = superToolTip27;
            this.btnExportXSP.Tag = "XSP";
            this.btnExportXSP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnShowPDF
            // 
            this.btnShowPDF.Caption = "PDF";
            this.btnShowPDF.Description = "Pokaż plik PDF aktu prawnego XML.";
            this.btnShowPDF.Id = 79;
            this.btnShowPDF.ImageIndex = 64;
            this.btnShowPDF.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F4);
            this.btnShowPDF.LargeImageIndex = 64;
            this.btnShowPDF.Name = "btnShowPDF";
            toolTipTitleItem35.Text = "Pokaż PDF";
            toolTipItem28.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image12")));
            toolTipItem28.Appearance.Options.UseImage = true;
            toolTipItem28.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem14.Image")));
            toolTipItem28.LeftIndent = 6;
            toolTipItem28.Text = "Wyświetla plik PDF aktu prawnego. Plik nie zawiera załączników binarnych, a jedy" +
                "nie łącza wzgledne do tych załączników. Opcja dostępna także za pomoca skrótu kl" +
                "awiszowego F4.";
            superToolTip28.Items.Add(toolTipTitleItem35);
            superToolTip28.Items.Add(toolTipItem28);
            this.btnShowPDF.SuperTip = superToolTip28;
            this.btnShowPDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowPDF_ItemClick);
            // 
            // btnPrint
            // 
            this.btnPrint.Caption = "Drukuj";
            this.btnPrint.Description = "Drukuj akt prawny XML.";
            this.btnPrint.Id = 78;
            this.btnPrint.ImageIndex = 49;
            this.btnPrint.LargeImageIndex = 49;
            this.btnPrint.Name = "btnPrint";
            toolTipTitleItem36.Text = "Drukuj";
            toolTipItem29.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image13")));
            toolTipItem29.Appearance.Options.UseImage = true;
            toolTipItem29.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem15.Image")));
            toolTipItem29.LeftIndent = 6;
            toolTipItem29.Text = "Pozwala na wydrukowanie pliku PDF aktu prawnego, na wskazanej w oknie dialogowym" +
                " drukarce.";
            superToolTip29.Items.Add(toolTipTitleItem36);
            superToolTip29.Items.Add(toolTipItem29);
            this.btnPrint.SuperTip = superToolTip29;
            this.btnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrint_ItemClick);
            // 
            // btnBlockDocument
            // 
            this.btnBlockDocument.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.btnBlockDocument.Caption = "Zablokuj";
            this.btnBlockDocument.Description = "Zablokuj akt prawny XML. Po wybraniu tej opcji, dokonywanie dalszych zmian w dok" +
                "umencie nie bedzie możliwe.";
            this.btnBlockDocument.DropDownControl = this.btnBlockDocumentPopupMenu;
            this.btnBlockDocument.Id = 30;
            this.btnBlockDocument.ImageIndex = 68;
            this.btnBlockDocument.LargeImageIndex = 68;
            this.btnBlockDocument.Name = "btnBlockDocument";
            toolTipTitleItem37.Text = "Zablokuj dokument";
            toolTipItem30.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image14")));
            toolTipItem30.Appearance.Options.UseImage = true;
            toolTipItem30.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem16.Image")));
            toolTipItem30.LeftIndent = 6;
            toolTipItem30.Text = "Blokuje wszelkie zmiany w treści dokumentu, jeszcze przed jego podpisaniem. W cel" +
                "u odblokowania dokumentu, należy utworzyć jego kopię (Narzędzia główne -> Utwórz" +
                " kopię projektu).";
            superToolTip30.Items.Add(toolTipTitleItem37);
            superToolTip30.Items.Add(toolTipItem30);
            this.btnBlockDocument.SuperTip = superToolTip30;
            this.btnBlockDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBlockDocument_ItemClick);
            // 
            // btnBlockDocumentPopupMenu
            // 
            this.btnBlockDocumentPopupMenu.ItemLinks.Add(this.btnSaveAsBlocked);
            this.btnBlockDocumentPopupMenu.Name = "btnBlockDocumentPopupMenu";
            this.btnBlockDocumentPopupMenu.Ribbon = this.ribbonControl;
            // 
            // btnSaveAsBlocked
            // 
            this.btnSaveAsBlocked.Caption = "Utwórz zablokowaną kopię";
            this.btnSaveAsBlocked.Id = 60;
            this.btnSaveAsBlocked.ImageIndex = 133;
            this.btnSaveAsBlocked.LargeImageIndex = 133;
            this.btnSaveAsBlocked.Name = "btnSaveAsBlocked";
            this.btnSaveAsBlocked.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveAsBlocked_ItemClick);
            // 
            // btnSigning
            // 
            this.btnSigning.Caption = "Podpisz";
            this.btnSigning.Description = "Podpisz akt prawny XML.";
            this.btnSigning.Id = 26;
            this.btnSigning.ImageIndex = 56;
            this.btnSigning.LargeImageIndex = 56;
            this.btnSigning.Name = "btnSigning";
            toolTipTitleItem38.Text = "Podpisz akt prawny\r\n";
            toolTipItem31.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image15")));
            toolTipItem31.Appearance.Options.UseImage = true;
            toolTipItem31.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem17.Image")));
            toolTipItem31.LeftIndent = 6;
            toolTipItem31.Text = "Podpisz akt prawny oraz wszystkie powiązane zasoby bezpiecznym podpisem elektron" +
                "icznym, walidowanym za pomocą kwalifikowanego certyfikatu. ";
            superToolTip31.Items.Add(toolTipTitleItem38);
            superToolTip31.Items.Add(toolTipItem31);
            this.btnSigning.SuperTip = superToolTip31;
            this.btnSigning.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSigning_ItemClick);
            // 
            // btnNordariaSaveAndSign
            // 
            this.btnNordariaSaveAndSign.Caption = "Podpisz jako NORDARIA";
            this.btnNordariaSaveAndSign.Description = "Eksportuj jako plik edytora MSWiA NORDARIA i podpisz.";
            this.btnNordariaSaveAndSign.Id = 27;
            this.btnNordariaSaveAndSign.ImageIndex = 55;
            this.btnNordariaSaveAndSign.LargeImageIndex = 55;
            this.btnNordariaSaveAndSign.Name = "btnNordariaSaveAndSign";
            toolTipTitleItem39.Text = "Podpisz jako NORDARIA";
            toolTipItem32.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image16")));
            toolTipItem32.Appearance.Options.UseImage = true;
            toolTipItem32.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem18.Image")));
            toolTipItem32.LeftIndent = 6;
            toolTipItem32.Text = "Eksportuje plik do formatu NORDARIA i podpisuje akt prawny oraz wszystkie powiązane z" +
                "asoby bezpiecznym podpisem elektronicznym, walidowanym za pomocą kwalifikowanego" +
                " certyfikatu. ";
            toolTipTitleItem40.LeftIndent = 6;
            toolTipTitleItem40.Text = "Opcja niedostępna w wersji APX Open Lite";
            superToolTip32.Items.Add(toolTipTitleItem39);
            superToolTip32.Items.Add(toolTipItem32);
            superToolTip32.Items.Add(toolTipTitleItem40);
            this.btnNordariaSaveAndSign.SuperTip = superToolTip32;
            this.btnNordariaSaveAndSign.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNordariaSaveAndSign_ItemClick);
            // 
            // btnCloseProject
            // 
            this.btnCloseProject.Caption = "Zamknij";
            this.btnCloseProject.Description = "Zamyka otwarty projekt aktu prawnego XML.";
            this.btnCloseProject.Id = 47;
            this.btnCloseProject.ImageIndex = 4;
            this.btnCloseProject.LargeImageIndex = 4;
            this.btnCloseProject.Name = "btnCloseProject";
            this.btnCloseProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCloseProject_ItemClick);
            // 
            // btnPaste
            // 
            this.btnPaste.Caption = "Wklej";
            this.btnPaste.Id = 0;
            this.btnPaste.ImageIndex = 73;
            this.btnPaste.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control));
            this.btnPaste.LargeImageIndex = 73;
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPaste_ItemClick);
            // 
            // btnCopy
            // 
            this.btnCopy.Caption = "Kopiuj";
            this.btnCopy.Id = 1;
            this.btnCopy.ImageIndex = 74;
            this.btnCopy.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control));
            this.btnCopy.LargeImageIndex = 74;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCopy_ItemClick);
            // 
            // btnCut
            // 
            this.btnCut.Caption = "Wytnij";
            this.btnCut.Id = 2;
            this.btnCut.ImageIndex = 75;
            this.btnCut.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control));
            this.btnCut.LargeImageIndex = 75;
            this.btnCut.Name = "btnCut";
            this.btnCut.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnCut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCut_ItemClick);
            // 
            // btnPasteAs
            // 
            this.btnPasteAs.Caption = "Wklej jako";
            this.btnPasteAs.Id = 3;
            this.btnPasteAs.ImageIndex = 73;
            this.btnPasteAs.LargeImageIndex = 73;
            this.btnPasteAs.LinksPersistInfo.AddRange(linksPersistInfo);
            this.btnPasteAs.Name = "btnPasteAs";
            this.btnPasteAs.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // btnPasteAsArticle
            // 
            this.btnPasteAsArticle.Caption = "Wklej jako artykuł";
            this.btnPasteAsArticle.Description = "artykul";
            this.btnPasteAsArticle.Id = 4;
            this.btnPasteAsArticle.ImageIndex = 73;
            this.btnPasteAsArticle.LargeImageIndex = 73;
            this.btnPasteAsArticle.Name = "btnPasteAsArticle";
            this.btnPasteAsArticle.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem41.Text = "Wklej jako";
            toolTipItem33.LeftIndent = 6;
            toolTipItem33.Text = "Wkleja zawartość schowka jako element \"Artykuł\". Funkcja dostępna jest także za p" +
                "omocą skrótu klawiszowego Ctrl+1";
            superToolTip33.Items.Add(toolTipTitleItem41);
            superToolTip33.Items.Add(toolTipItem33);
            this.btnPasteAsArticle.SuperTip = superToolTip33;
            this.btnPasteAsArticle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPasteAs_ItemClick);
            // 
            // btnPasteAsParagraph
            // 
            this.btnPasteAsParagraph.Caption = "Wklej jako paragraf";
            this.btnPasteAsParagraph.Description = "paragraf";
            this.btnPasteAsParagraph.Id = 5;
            this.btnPasteAsParagraph.ImageIndex = 73;
            this.btnPasteAsParagraph.LargeImageIndex = 73;
            this.btnPasteAsParagraph.Name = "btnPasteAsParagraph";
            this.btnPasteAsParagraph.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem42.Text = "Wklej jako";
            toolTipItem34.LeftIndent = 6;
            toolTipItem34.Text = "Wkleja zawartość schowka jako element \"Paragraf\". Funkcja dostępna jest także za" +
                " pomocą skrótu klawiszowego Ctrl+2";
            superToolTip34.Items.Add(toolTipTitleItem42);
            superToolTip34.Items.Add(toolTipItem34);
            this.btnPasteAsParagraph.SuperTip = superToolTip34;
            this.btnPasteAsParagraph.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPasteAs_ItemClick);
            // 
            // btnPasteAsSubParagraph
            // 
            this.btnPasteAsSubParagraph.Caption = "Wklej jako ustęp";
            this.btnPasteAsSubParagraph.Description = "ustep";
            this.btnPasteAsSubParagraph.Id = 6;
            this.btnPasteAsSubParagraph.ImageIndex = 73;
            this.btnPasteAsSubParagraph.LargeImageIndex = 73;
            this.btnPasteAsSubParagraph.Name = "btnPasteAsSubParagraph";
            this.btnPasteAsSubParagraph.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem43.Text = "Wklej jako";
            toolTipItem35.LeftIndent = 6;
            toolTipItem35.Text = "Wkleja zawartość schowka jako element \"Ustęp\". Funkcja dostępna jest także za pom" +
                "ocą skrótu klawiszowego Ctrl+3";
            superToolTip35.Items.Add(toolTipTitleItem43);
            superToolTip35.Items.Add(toolTipItem35);
            this.btnPasteAsSubParagraph.SuperTip = superToolTip35;
            this.btnPasteAsSubParagraph.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPasteAs_ItemClick);
            // 
            // btnPasteAsPoint
            // 
            this.btnPasteAsPoint.Caption = "Wklej jako punkt";
            this.btnPasteAsPoint.Description = "punkt";
            this.btnPasteAsPoint.Id = 7;
            this.btnPasteAsPoint.ImageIndex = 73;
            this.btnPasteAsPoint.LargeImageIndex = 73;
            this.btnPasteAsPoint.Name = "btnPasteAsPoint";
            this.btnPasteAsPoint.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem44.Text = "Wklej jako";
            toolTipItem36.LeftIndent = 6;
            toolTipItem36.Text = "Wkleja zawartość schowka jako element \"Punkt\". Funkcja dostępna jest także za po" +
                "mocą skrótu klawiszowego Ctrl+4";
            superToolTip36.Items.Add(toolTipTitleItem44);
            superToolTip36.Items.Add(toolTipItem36);
            this.btnPasteAsPoint.SuperTip = superToolTip36;
            this.btnPasteAsPoint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPasteAs_ItemClick);
            // 
            // btnPasteAsLetter
            // 
            this.btnPasteAsLetter.Caption = "Wklej jako literę";
            this.btnPasteAsLetter.Description = "litera";
            this.btnPasteAsLetter.Id = 8;
            this.btnPasteAsLetter.ImageIndex = 73;
            this.btnPasteAsLetter.LargeImageIndex = 73;
            this.btnPasteAsLetter.Name = "btnPasteAsLetter";
            this.btnPasteAsLetter.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem45.Text = "Wklej jako";
            toolTipItem37.LeftIndent = 6;
            toolTipItem37.Text = "Wkleja zawartość schowka jako element \"Litera\". Funkcja dostępna jest także za po" +
                "mocą skrótu klawiszowego Ctrl+5";
            superToolTip37.Items.Add(toolTipTitleItem45);
            superToolTip37.Items.Add(toolTipItem37);
            this.btnPasteAsLetter.SuperTip = superToolTip37;
            this.btnPasteAsLetter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPasteAs_ItemClick);
            // 
            // btnPasteAsDash
            // 
            this.btnPasteAsDash.Caption = "Wklej jako tiret";
            this.btnPasteAsDash.Description = "tiret";
            this.btnPasteAsDash.Id = 9;
            this.btnPasteAsDash.ImageIndex = 73;
            this.btnPasteAsDash.LargeImageIndex = 73;
            this.btnPasteAsDash.Name = "btnPasteAsDash";
            this.btnPasteAsDash.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem46.Text = "Wklej jako";
            toolTipItem38.LeftIndent = 6;
            toolTipItem38.Text = "Wkleja zawartość schowka jako element \"Tiret\". Funkcja dostępna jest także za pom" +
                "ocą skrótu klawiszowego Ctrl+6";
            superToolTip38.Items.Add(toolTipTitleItem46);
            superToolTip38.Items.Add(toolTipItem38);
            this.btnPasteAsDash.SuperTip = superToolTip38;
            this.btnPasteAsDash.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPasteAs_ItemClick);
            // 
            // btnPasteAsSection
            // 
            this.btnPasteAsSection.Caption = "Wklej jako akapit";
            this.btnPasteAsSection.Description = "akapit";
            this.btnPasteAsSection.Id = 10;
            this.btnPasteAsSection.ImageIndex = 73;
            this.btnPasteAsSection.LargeImageIndex = 73;
            this.btnPasteAsSection.Name = "btnPasteAsSection";
            this.btnPasteAsSection.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem47.Text = "Wklej jako";
            toolTipItem39.LeftIndent = 6;
            toolTipItem39.Text = "Wkleja zawartość schowka jako element \"Akapit\". Funkcja dostępna jest także za p" +
                "omocą skrótu klawiszowego Ctrl+7";
            superToolTip39.Items.Add(toolTipTitleItem47);
            superToolTip39.Items.Add(toolTipItem39);
            this.btnPasteAsSection.SuperTip = superToolTip39;
            this.btnPasteAsSection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPasteAs_ItemClick);
            // 
            // btnPasteAsFootnote
            // 
            this.btnPasteAsFootnote.Caption = "Wklej jako przypis";
            this.btnPasteAsFootnote.Description = "przypis";
            this.btnPasteAsFootnote.Id = 11;
            this.btnPasteAsFootnote.ImageIndex = 73;
            this.btnPasteAsFootnote.LargeImageIndex = 73;
            this.btnPasteAsFootnote.Name = "btnPasteAsFootnote";
            this.btnPasteAsFootnote.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem48.Text = "Wklej jako";
            toolTipItem40.LeftIndent = 6;
            toolTipItem40.Text = "Wkleja zawartość schowka jako element \"Przypis\". Funkcja dostępna jest także za p" +
                "omocą skrótu klawiszowego Ctrl+8";
            superToolTip40.Items.Add(toolTipTitleItem48);
            superToolTip40.Items.Add(toolTipItem40);
            this.btnPasteAsFootnote.SuperTip = superToolTip40;
            this.btnPasteAsFootnote.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPasteAs_ItemClick);
            // 
            // btnBold
            // 
            this.btnBold.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnBold.Caption = "Wytłuszczenie";
            this.btnBold.Description = "bold";
            this.btnBold.Id = 12;
            this.btnBold.ImageIndex = 126;
            this.btnBold.LargeImageIndex = 126;
            this.btnBold.Name = "btnBold";
            this.btnBold.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnBold.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnItalic
            // 
            this.btnItalic.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnItalic.Caption = "Kursywa";
            this.btnItalic.Description = "italic";
            this.btnItalic.Id = 13;
            this.btnItalic.ImageIndex = 127;
            this.btnItalic.LargeImageIndex = 127;
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnItalic.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnUnderline
            // 
            this.btnUnderline.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnUnderline.Caption = "Podkreślenie";
            this.btnUnderline.Description = "underline";
            this.btnUnderline.Id = 14;
            this.btnUnderline.ImageIndex = 128;
            this.btnUnderline.LargeImageIndex = 128;
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnUnderline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnSup
            // 
            this.btnSup.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnSup.Caption = "Indeks górny";
            this.btnSup.Description = "sup";
            this.btnSup.Id = 15;
            this.btnSup.ImageIndex = 130;
            this.btnSup.LargeImageIndex = 130;
            this.btnSup.Name = "btnSup";
            this.btnSup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnSub
            // 
            this.btnSub.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnSub.Caption = "Indeks dolny";
            this.btnSub.Description = "sub";
            this.btnSub.Id = 16;
            this.btnSub.ImageIndex = 129;
            this.btnSub.LargeImageIndex = 129;
            this.btnSub.Name = "btnSub";
            this.btnSub.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnUndo
            // 
            this.btnUndo.Caption = "Cofnij";
            this.btnUndo.Description = "undo";
            this.btnUndo.Id = 17;
            this.btnUndo.ImageIndex = 131;
            this.btnUndo.LargeImageIndex = 131;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnRedo
            // 
            this.btnRedo.Caption = "Powtórz";
            this.btnRedo.Description = "redo";
            this.btnRedo.Id = 18;
            this.btnRedo.ImageIndex = 132;
            this.btnRedo.LargeImageIndex = 132;
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.btnRedo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnHorizontalJustifyLeft
            // 
            this.btnHorizontalJustifyLeft.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnHorizontalJustifyLeft.Caption = "Do lewej";
            this.btnHorizontalJustifyLeft.Description = "align-left";
            this.btnHorizontalJustifyLeft.Id = 19;
            this.btnHorizontalJustifyLeft.ImageIndex = 108;
            this.btnHorizontalJustifyLeft.LargeImageIndex = 108;
            this.btnHorizontalJustifyLeft.Name = "btnHorizontalJustifyLeft";
            this.btnHorizontalJustifyLeft.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem49.Text = "Wyrównaj tekst do lewej";
            toolTipItem41.LeftIndent = 6;
            toolTipItem41.Text = "Umożliwia wyrównanie tekstu do lewej. ";
            superToolTip41.Items.Add(toolTipTitleItem49);
            superToolTip41.Items.Add(toolTipItem41);
            this.btnHorizontalJustifyLeft.SuperTip = superToolTip41;
            this.btnHorizontalJustifyLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnHorizontalJustifyCenter
            // 
            this.btnHorizontalJustifyCenter.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnHorizontalJustifyCenter.Caption = "Wyśrodkowany";
            this.btnHorizontalJustifyCenter.Description = "align-center";
            this.btnHorizontalJustifyCenter.Id = 20;
            this.btnHorizontalJustifyCenter.ImageIndex = 106;
            this.btnHorizontalJustifyCenter.LargeImageIndex = 106;
            this.btnHorizontalJustifyCenter.Name = "btnHorizontalJustifyCenter";
            this.btnHorizontalJustifyCenter.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem50.Text = "Do środka w poziomie";
            toolTipItem42.LeftIndent = 6;
            toolTipItem42.Text = "Umożliwia wyśrodkowanie tekstu. ";
            superToolTip42.Items.Add(toolTipTitleItem50);
            superToolTip42.Items.Add(toolTipItem42);
            this.btnHorizontalJustifyCenter.SuperTip = superToolTip42;
            this.btnHorizontalJustifyCenter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnHorizontalJustifyRight
            // 
            this.btnHorizontalJustifyRight.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnHorizontalJustifyRight.Caption = "Do prawej";
            this.btnHorizontalJustifyRight.Description = "align-right";
            this.btnHorizontalJustifyRight.Id = 21;
            this.btnHorizontalJustifyRight.ImageIndex = 109;
            this.btnHorizontalJustifyRight.LargeImageIndex = 109;
            this.btnHorizontalJustifyRight.Name = "btnHorizontalJustifyRight";
            this.btnHorizontalJustifyRight.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem51.Text = "Wyrównaj tekst do prawej";
            toolTipItem43.LeftIndent = 6;
            toolTipItem43.Text = "Umożliwia wyrównanie tekstu do prawej. ";
            superToolTip43.Items.Add(toolTipTitleItem51);
            superToolTip43.Items.Add(toolTipItem43);
            this.btnHorizontalJustifyRight.SuperTip = superToolTip43;
            this.btnHorizontalJustifyRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnHorizontalJustify
            // 
            this.btnHorizontalJustify.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnHorizontalJustify.Caption = "Tekst wyjustowany";
            this.btnHorizontalJustify.Description = "align-justify";
            this.btnHorizontalJustify.Id = 22;
            this.btnHorizontalJustify.ImageIndex = 107;
            this.btnHorizontalJustify.LargeImageIndex = 107;
            this.btnHorizontalJustify.Name = "btnHorizontalJustify";
            toolTipTitleItem52.Text = "Wyjustuj";
            toolTipItem44.LeftIndent = 6;
            toolTipItem44.Text = "Umożliwia wyrównanie tekstu do prawej i do lewej strony marginesu.";
            superToolTip44.Items.Add(toolTipTitleItem52);
            superToolTip44.Items.Add(toolTipItem44);
            this.btnHorizontalJustify.SuperTip = superToolTip44;
            this.btnHorizontalJustify.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetTextFormat_ItemClick);
            // 
            // btnRotateLeft
            // 
            this.btnRotateLeft.Caption = "Obróć o 90° w lewo";
            this.btnRotateLeft.Description = "left";
            this.btnRotateLeft.Id = 23;
            this.btnRotateLeft.ImageIndex = 122;
            this.btnRotateLeft.LargeImageIndex = 122;
            this.btnRotateLeft.Name = "btnRotateLeft";
            this.btnRotateLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRotateImage_ItemClick);
            // 
            // btnRotateRight
            // 
            this.btnRotateRight.Caption = "Obróć o 90° w prawo";
            this.btnRotateRight.Description = "right";
            this.btnRotateRight.Id = 24;
            this.btnRotateRight.ImageIndex = 123;
            this.btnRotateRight.LargeImageIndex = 123;
            this.btnRotateRight.Name = "btnRotateRight";
            this.btnRotateRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRotateImage_ItemClick);
            // 
            // btnLegalActMetric
            // 
            this.btnLegalActMetric.Caption = "Metryka";
            this.btnLegalActMetric.Id = 25;
            this.btnLegalActMetric.ImageIndex = 34;
            this.btnLegalActMetric.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control));
            this.btnLegalActMetric.LargeImageIndex = 34;
            this.btnLegalActMetric.Name = "btnLegalActMetric";
            toolTipTitleItem53.Text = "Metryka aktu";
            toolTipItem45.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image17")));
            toolTipItem45.Appearance.Options.UseImage = true;
            toolTipItem45.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem31.Image")));
            toolTipItem45.LeftIndent = 6;
            toolTipItem45.Text = resources.GetString("toolTipItem31.Text");
            superToolTip45.Items.Add(toolTipTitleItem53);
            superToolTip45.Items.Add(toolTipItem45);
            this.btnLegalActMetric.SuperTip = superToolTip45;
            this.btnLegalActMetric.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLegalActMetric_ItemClick);
            // 
            // btnSignInfo
            // 
            this.btnSignInfo.Caption = "Informacje o podpisach";
            this.btnSignInfo.Id = 28;
            this.btnSignInfo.ImageIndex = 53;
            this.btnSignInfo.LargeImageIndex = 53;
            this.btnSignInfo.Name = "btnSignInfo";
        }
    }
}
