namespace VELVENEX.UI
{
    partial class ProjectFileWindow
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectFileWindow));
            DevExpress.Utils.SuperToolTip superToolTip83 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem92 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem134 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip84 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem93 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem135 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip85 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem94 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem136 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem71 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem95 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip86 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem96 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem137 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip87 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem97 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem138 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem98 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip88 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem99 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem139 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem100 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip89 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem101 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem140 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip90 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem102 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem141 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip91 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem103 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip92 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem104 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip93 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem105 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip94 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem106 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip95 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem107 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip96 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem108 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip97 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem109 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip98 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem110 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip99 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem111 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip100 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem112 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip101 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem113 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip102 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem114 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip103 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem115 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem142 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip104 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem116 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem143 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip105 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem117 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem144 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip106 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem118 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem145 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip107 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem119 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem146 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip108 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem120 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem147 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip109 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem121 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem148 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip110 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem122 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem149 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip111 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem123 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem150 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip112 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem124 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem151 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip113 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem125 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem152 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip114 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem126 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip115 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem127 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip116 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem128 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem153 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem129 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip117 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem130 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem154 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip118 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem131 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem155 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem132 = new DevExpress.Utils.ToolTipTitleItem();
            toolTipTitleItem92.Text = "Informacja o podpisie";
            toolTipItem134.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image18")));
            toolTipItem134.Appearance.Options.UseImage = true;
            toolTipItem134.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem32.Image")));
            toolTipItem134.LeftIndent = 6;
            toolTipItem134.Text = "Wyświetla szczegółowe informacje o podpisanym dokumencie w tym informacje o znak" +
                "owaniu czasem.";
            superToolTip83.Items.Add(toolTipTitleItem92);
            superToolTip83.Items.Add(toolTipItem134);
            this.btnSignInfo.SuperTip = superToolTip83;
            this.btnSignInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSignInfo_ItemClick);
            // 
            // btnVerify
            // 
            this.btnVerify.Caption = "Weryfikuj podpisy";
            this.btnVerify.Id = 29;
            this.btnVerify.ImageIndex = 54;
            this.btnVerify.LargeImageIndex = 54;
            this.btnVerify.Name = "btnVerify";
            toolTipTitleItem93.Text = "Weryfikuj podpis";
            toolTipItem135.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image19")));
            toolTipItem135.Appearance.Options.UseImage = true;
            toolTipItem135.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem33.Image")));
            toolTipItem135.LeftIndent = 6;
            toolTipItem135.Text = "Weryfikuje podpis lub podpisy elektroniczne dokumentu.";
            superToolTip84.Items.Add(toolTipTitleItem93);
            superToolTip84.Items.Add(toolTipItem135);
            this.btnVerify.SuperTip = superToolTip84;
            this.btnVerify.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnVerify_ItemClick);
            // 
            // btnShowXML
            // 
            this.btnShowXML.Caption = "XML";
            this.btnShowXML.Id = 15;
            this.btnShowXML.ImageIndex = 67;
            this.btnShowXML.LargeImageIndex = 67;
            this.btnShowXML.Name = "btnShowXML";
            toolTipTitleItem94.Text = "Zapisz plik XML";
            toolTipItem136.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image20")));
            toolTipItem136.Appearance.Options.UseImage = true;
            toolTipItem136.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem34.Image")));
            toolTipItem136.LeftIndent = 6;
            toolTipItem136.Text = "Zapisuje plik XML aktu prawnego zgodnego ze rekomendowanym przez MSWiA schematem" +
                " dla elektronicznych postaci aktów prawnych. \r\n\r\nUwaga! Plik ten nie zawiera za" +
                "łączników.";
            toolTipTitleItem95.LeftIndent = 6;
            toolTipTitleItem95.Text = "http://epuap.gov.pl/wps/portal/epuap/pi";
            superToolTip85.Items.Add(toolTipTitleItem94);
            superToolTip85.Items.Add(toolTipItem136);
            superToolTip85.Items.Add(toolTipSeparatorItem71);
            superToolTip85.Items.Add(toolTipTitleItem95);
            this.btnShowXML.SuperTip = superToolTip85;
            this.btnShowXML.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowXML_ItemClick);
            // 
            // btnElement_FooterNoteNumber
            // 
            this.btnElement_FooterNoteNumber.Caption = "Przypis";
            this.btnElement_FooterNoteNumber.Description = "przypis";
            this.btnElement_FooterNoteNumber.Id = 72;
            this.btnElement_FooterNoteNumber.ImageIndex = 41;
            this.btnElement_FooterNoteNumber.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.P))));
            this.btnElement_FooterNoteNumber.LargeImageIndex = 41;
            this.btnElement_FooterNoteNumber.Name = "btnElement_FooterNoteNumber";
            toolTipTitleItem96.Text = "Przypis";
            toolTipItem137.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image21")));
            toolTipItem137.Appearance.Options.UseImage = true;
            toolTipItem137.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem35.Image")));
            toolTipItem137.LeftIndent = 6;
            toolTipItem137.Text = "Pozwala wprowadzić przypis końcowy. Przypisy końcowe można umieszczać w dowolnym " +
                "elemencie tekstowym oraz tytułach. Opcja dostępna jest z poziomu menu kontekstoweg" +
                "o lub skrótu CTRL+Shift+P";
            superToolTip86.Items.Add(toolTipTitleItem96);
            superToolTip86.Items.Add(toolTipItem137);
            this.btnElement_FooterNoteNumber.SuperTip = superToolTip86;
            this.btnElement_FooterNoteNumber.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnChangeNumber
            // 
            this.btnChangeNumber.Caption = "Zmień numerację";
            this.btnChangeNumber.Id = 76;
            this.btnChangeNumber.ImageIndex = 69;
            this.btnChangeNumber.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.N))));
            this.btnChangeNumber.LargeImageIndex = 69;
            this.btnChangeNumber.Name = "btnChangeNumber";
            this.btnChangeNumber.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem97.Text = "Zmień numerację";
            toolTipItem138.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image22")));
            toolTipItem138.Appearance.Options.UseImage = true;
            toolTipItem138.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem36.Image")));
            toolTipItem138.LeftIndent = 6;
            toolTipItem138.Text = "Zmienia numerację zaznaczonego elementu w oknie edycji. Opcja dostępna jest także" +
                " z poziomu menu kontekstowego lub skrótu CTRL+Shift+N.";
            toolTipTitleItem98.LeftIndent = 6;
            toolTipTitleItem98.Text = "Uwaga! funkcja nie zmienia numeracji pozostałych elementów aktu prawnego.";
            superToolTip87.Items.Add(toolTipTitleItem97);
            superToolTip87.Items.Add(toolTipItem138);
            superToolTip87.Items.Add(toolTipTitleItem98);
            this.btnChangeNumber.SuperTip = superToolTip87;
            this.btnChangeNumber.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnChangeNumber_ItemClick);
            // 
            // btnRenumberAll
            // 
            this.btnRenumberAll.Caption = "Przenumeruj wszystko";
            this.btnRenumberAll.Id = 77;
            this.btnRenumberAll.ImageIndex = 65;
            this.btnRenumberAll.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.R))));
            this.btnRenumberAll.LargeImageIndex = 65;
            this.btnRenumberAll.Name = "btnRenumberAll";
            this.btnRenumberAll.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem99.Text = "Przenumeruj wszystko";
            toolTipItem139.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image23")));
            toolTipItem139.Appearance.Options.UseImage = true;
            toolTipItem139.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem37.Image")));
            toolTipItem139.LeftIndent = 6;
            toolTipItem139.Text = resources.GetString("toolTipItem37.Text");
            toolTipTitleItem100.LeftIndent = 6;
            toolTipTitleItem100.Text = "Uwaga! Tej operacji nie można cofnąć.";
            superToolTip88.Items.Add(toolTipTitleItem99);
            superToolTip88.Items.Add(toolTipItem139);
            superToolTip88.Items.Add(toolTipTitleItem100);
            this.btnRenumberAll.SuperTip = superToolTip88;
            this.btnRenumberAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRenumberAll_ItemClick);
            // 
            // btnElement_Preambula
            // 
            this.btnElement_Preambula.Caption = "Preambuła";
            this.btnElement_Preambula.Description = "preambula";
            this.btnElement_Preambula.Id = 17;
            this.btnElement_Preambula.ImageIndex = 19;
            this.btnElement_Preambula.LargeImageIndex = 40;
            this.btnElement_Preambula.Name = "btnElement_Preambula";
            toolTipTitleItem101.Text = "Preambuła";
            toolTipItem140.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image24")));
            toolTipItem140.Appearance.Options.UseImage = true;
            toolTipItem140.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem38.Image")));
            toolTipItem140.LeftIndent = 6;
            toolTipItem140.Text = "W elemencie \"Preambuła\" należy umieszczać tekst przewodni, cele i okoliczności wy" +
                "dania aktu prawngo.";
            superToolTip89.Items.Add(toolTipTitleItem101);
            superToolTip89.Items.Add(toolTipItem140);
            this.btnElement_Preambula.SuperTip = superToolTip89;
            this.btnElement_Preambula.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_PodstawaPrawna
            // 
            this.btnElement_PodstawaPrawna.Caption = "Podstawa prawna";
            this.btnElement_PodstawaPrawna.Description = "podstawa-prawna";
            this.btnElement_PodstawaPrawna.Id = 139;
            this.btnElement_PodstawaPrawna.ImageIndex = 39;
            this.btnElement_PodstawaPrawna.LargeImageIndex = 39;
            this.btnElement_PodstawaPrawna.Name = "btnElement_PodstawaPrawna";
            toolTipTitleItem102.Text = "Podstawa prawna";
            toolTipItem141.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image25")));
            toolTipItem141.Appearance.Options.UseImage = true;
            toolTipItem141.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem39.Image")));
            toolTipItem141.LeftIndent = 6;
            toolTipItem141.Text = "W elemencie \"Podstawa prawna\" powinno się umieszczać informacje o podstawie prawn" +
                "ej wydania aktu.";
            superToolTip90.Items.Add(toolTipTitleItem102);
            superToolTip90.Items.Add(toolTipItem141);
            this.btnElement_PodstawaPrawna.SuperTip = superToolTip90;
            this.btnElement_PodstawaPrawna.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Czesc
            // 
            this.btnElement_Czesc.Caption = "Część";
            this.btnElement_Czesc.Description = "czesc";
            this.btnElement_Czesc.Id = 19;
            this.btnElement_Czesc.ImageIndex = 30;
            this.btnElement_Czesc.LargeImageIndex = 30;
            this.btnElement_Czesc.Name = "btnElement_Czesc";
            toolTipTitleItem103.Text = "Część";
            superToolTip91.Items.Add(toolTipTitleItem103);
            this.btnElement_Czesc.SuperTip = superToolTip91;
            this.btnElement_Czesc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Ksiega
            // 
            this.btnElement_Ksiega.Caption = "Księga";
            this.btnElement_Ksiega.Description = "ksiega";
            this.btnElement_Ksiega.Id = 20;
            this.btnElement_Ksiega.ImageIndex = 32;
            this.btnElement_Ksiega.LargeImageIndex = 32;
            this.btnElement_Ksiega.Name = "btnElement_Ksiega";
            toolTipTitleItem104.Text = "Księga";
            superToolTip92.Items.Add(toolTipTitleItem104);
            this.btnElement_Ksiega.SuperTip = superToolTip92;
            this.btnElement_Ksiega.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Tyt
            // 
            this.btnElement_Tyt.Caption = "Tyt";
            this.btnElement_Tyt.Description = "tyt";
            this.btnElement_Tyt.Id = 18;
            this.btnElement_Tyt.ImageIndex = 46;
            this.btnElement_Tyt.LargeImageIndex = 46;
            this.btnElement_Tyt.Name = "btnElement_Tyt";
            toolTipTitleItem105.Text = "Tyt";
            superToolTip93.Items.Add(toolTipTitleItem105);
            this.btnElement_Tyt.SuperTip = superToolTip93;
            this.btnElement_Tyt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Rozdzial
            // 
            this.btnElement_Rozdzial.Caption = "Rozdział";
            this.btnElement_Rozdzial.Description = "rozdzial";
            this.btnElement_Rozdzial.Id = 22;
            this.btnElement_Rozdzial.ImageIndex = 43;
            this.btnElement_Rozdzial.LargeImageIndex = 43;
            this.btnElement_Rozdzial.Name = "btnElement_Rozdzial";
            toolTipTitleItem106.Text = "Rozdział";
            superToolTip94.Items.Add(toolTipTitleItem106);
            this.btnElement_Rozdzial.SuperTip = superToolTip94;
            this.btnElement_Rozdzial.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Oddzial
            // 
            this.btnElement_Oddzial.Caption = "Oddział";
            this.btnElement_Oddzial.Description = "oddzial";
            this.btnElement_Oddzial.Id = 23;
            this.btnElement_Oddzial.ImageIndex = 35;
            this.btnElement_Oddzial.LargeImageIndex = 35;
            this.btnElement_Oddzial.Name = "btnElement_Oddzial";
            toolTipTitleItem107.Text = "Oddział";
            superToolTip95.Items.Add(toolTipTitleItem107);
            this.btnElement_Oddzial.SuperTip = superToolTip95;
            this.btnElement_Oddzial.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Dzial
            // 
            this.btnElement_Dzial.Caption = "Dział";
            this.btnElement_Dzial.Description = "dzial";
            this.btnElement_Dzial.Id = 21;
            this.btnElement_Dzial.ImageIndex = 31;
            this.btnElement_Dzial.LargeImageIndex = 31;
            this.btnElement_Dzial.Name = "btnElement_Dzial";
            toolTipTitleItem108.Text = "Dział";
            superToolTip96.Items.Add(toolTipTitleItem108);
            this.btnElement_Dzial.SuperTip = superToolTip96;
            this.btnElement_Dzial.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Artykul
            // 
            this.btnElement_Artykul.Caption = "Artykuł";
            this.btnElement_Artykul.Description = "artykul";
            this.btnElement_Artykul.Id = 25;
            this.btnElement_Artykul.ImageIndex = 29;
            this.btnElement_Artykul.LargeImageIndex = 29;
            this.btnElement_Artykul.Name = "btnElement_Artykul";
            toolTipTitleItem109.Text = "Artykuł";
            superToolTip97.Items.Add(toolTipTitleItem109);
            this.btnElement_Artykul.SuperTip = superToolTip97;
            this.btnElement_Artykul.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Paragraf
            // 
            this.btnElement_Paragraf.Caption = "Paragraf";
            this.btnElement_Paragraf.Description = "paragraf";
            this.btnElement_Paragraf.Id = 26;
            this.btnElement_Paragraf.ImageIndex = 37;
            this.btnElement_Paragraf.LargeImageIndex = 37;
            this.btnElement_Paragraf.Name = "btnElement_Paragraf";
            toolTipTitleItem110.Text = "Paragraf";
            superToolTip98.Items.Add(toolTipTitleItem110);
            this.btnElement_Paragraf.SuperTip = superToolTip98;
            this.btnElement_Paragraf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Ustep
            // 
            this.btnElement_Ustep.Caption = "Ustęp";
            this.btnElement_Ustep.Description = "ustep";
            this.btnElement_Ustep.Id = 33;
            this.btnElement_Ustep.ImageIndex = 47;
            this.btnElement_Ustep.LargeImageIndex = 47;
            this.btnElement_Ustep.Name = "btnElement_Ustep";
            toolTipTitleItem111.Text = "Ustęp";
            superToolTip99.Items.Add(toolTipTitleItem111);
            this.btnElement_Ustep.SuperTip = superToolTip99;
            this.btnElement_Ustep.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Punkt
            // 
            this.btnElement_Punkt.Caption = "Punkt";
            this.btnElement_Punkt.Description = "punkt";
            this.btnElement_Punkt.Id = 30;
            this.btnElement_Punkt.ImageIndex = 42;
            this.btnElement_Punkt.LargeImageIndex = 42;
            this.btnElement_Punkt.Name = "btnElement_Punkt";
            toolTipTitleItem112.Text = "Punkt";
            superToolTip100.Items.Add(toolTipTitleItem112);
            this.btnElement_Punkt.SuperTip = superToolTip100;
            this.btnElement_Punkt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Litera
            // 
            this.btnElement_Litera.Caption = "Litera";
            this.btnElement_Litera.Description = "litera";
            this.btnElement_Litera.Id = 31;
            this.btnElement_Litera.ImageIndex = 33;
            this.btnElement_Litera.LargeImageIndex = 33;
            this.btnElement_Litera.Name = "btnElement_Litera";
            toolTipTitleItem113.Text = "Litera";
            superToolTip101.Items.Add(toolTipTitleItem113);
            this.btnElement_Litera.SuperTip = superToolTip101;
            this.btnElement_Litera.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Tiret
            // 
            this.btnElement_Tiret.Caption = "Tiret";
            this.btnElement_Tiret.Description = "tiret";
            this.btnElement_Tiret.Id = 32;
            this.btnElement_Tiret.ImageIndex = 45;
            this.btnElement_Tiret.LargeImageIndex = 45;
            this.btnElement_Tiret.Name = "btnElement_Tiret";
            toolTipTitleItem114.Text = "Tiret";
            superToolTip102.Items.Add(toolTipTitleItem114);
            this.btnElement_Tiret.SuperTip = superToolTip102;
            this.btnElement_Tiret.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Podpis
            // 
            this.btnElement_Podpis.Caption = "Podpis";
            this.btnElement_Podpis.Description = "podpis";
            this.btnElement_Podpis.Id = 36;
            this.btnElement_Podpis.ImageIndex = 38;
            this.btnElement_Podpis.LargeImageIndex = 38;
            this.btnElement_Podpis.Name = "btnElement_Podpis";
            toolTipTitleItem115.Text = "Podpis";
            toolTipItem142.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image26")));
            toolTipItem142.Appearance.Options.UseImage = true;
            toolTipItem142.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem40.Image")));
            toolTipItem142.LeftIndent = 6;
            toolTipItem142.Text = resources.GetString("toolTipItem40.Text");
            superToolTip103.Items.Add(toolTipTitleItem115);
            superToolTip103.Items.Add(toolTipItem142);
            this.btnElement_Podpis.SuperTip = superToolTip103;
            this.btnElement_Podpis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Lista
            // 
            this.btnElement_Lista.Caption = "Organ poświadczający";
            this.btnElement_Lista.Description = "lista";
            this.btnElement_Lista.Id = 110;
            this.btnElement_Lista.ImageIndex = 36;
            this.btnElement_Lista.LargeImageIndex = 36;
            this.btnElement_Lista.Name = "btnElement_Lista";
            toolTipTitleItem116.Text = "Organ poświadczający";
            toolTipItem143.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image27")));
            toolTipItem143.Appearance.Options.UseImage = true;
            toolTipItem143.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem41.Image")));
            toolTipItem143.LeftIndent = 6;
            toolTipItem143.Text = "Organ, którego czlonkowie poswiadczają zgodność elektronicznego aktu z oryginałem" +
                ". Zawiera listę podpisów członków tego organu.";
            superToolTip104.Items.Add(toolTipTitleItem116);
            superToolTip104.Items.Add(toolTipItem143);
            this.btnElement_Lista.SuperTip = superToolTip104;
            this.btnElement_Lista.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Uwaga
            // 
            this.btnElement_Uwaga.Caption = "Uwaga";
            this.btnElement_Uwaga.Enabled = false;
            this.btnElement_Uwaga.Id = 34;
            this.btnElement_Uwaga.Name = "btnElement_Uwaga";
            this.btnElement_Uwaga.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnElement_Uwaga.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Wyspa
            // 
            this.btnElement_Wyspa.Caption = "Wyspa";
            this.btnElement_Wyspa.Description = "wyspa";
            this.btnElement_Wyspa.Id = 35;
            this.btnElement_Wyspa.ImageIndex = 137;
            this.btnElement_Wyspa.LargeImageIndex = 137;
            this.btnElement_Wyspa.Name = "btnElement_Wyspa";
            this.btnElement_Wyspa.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Srodtytul
            // 
            this.btnElement_Srodtytul.Caption = "Śródtytuł";
            this.btnElement_Srodtytul.Description = "srodtytul";
            this.btnElement_Srodtytul.Id = 24;
            this.btnElement_Srodtytul.ImageIndex = 44;
            this.btnElement_Srodtytul.LargeImageIndex = 44;
            this.btnElement_Srodtytul.Name = "btnElement_Srodtytul";
            toolTipTitleItem117.Text = "Śródtytuł";
            toolTipItem144.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image28")));
            toolTipItem144.Appearance.Options.UseImage = true;
            toolTipItem144.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem42.Image")));
            toolTipItem144.LeftIndent = 6;
            toolTipItem144.Text = "Element tekstowy reprezentowany jako tekst wyposrodkowany i wytłuszczony. Nie nal" +
                "ezy zagnieżdzać elementów w śródtytule.";
            superToolTip105.Items.Add(toolTipTitleItem117);
            superToolTip105.Items.Add(toolTipItem144);
            this.btnElement_Srodtytul.SuperTip = superToolTip105;
            this.btnElement_Srodtytul.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Uzasadnienie
            // 
            this.btnElement_Uzasadnienie.Caption = "Uzasadnienie";
            this.btnElement_Uzasadnienie.Description = "uzasadnienie";
            this.btnElement_Uzasadnienie.Id = 74;
            this.btnElement_Uzasadnienie.ImageIndex = 48;
            this.btnElement_Uzasadnienie.LargeImageIndex = 48;
            this.btnElement_Uzasadnienie.Name = "btnElement_Uzasadnienie";
            toolTipTitleItem118.Text = "Uzasadnienie";
            toolTipItem145.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image29")));
            toolTipItem145.Appearance.Options.UseImage = true;
            toolTipItem145.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem43.Image")));
            toolTipItem145.LeftIndent = 6;
            toolTipItem145.Text = resources.GetString("toolTipItem43.Text");
            superToolTip106.Items.Add(toolTipTitleItem118);
            superToolTip106.Items.Add(toolTipItem145);
            this.btnElement_Uzasadnienie.SuperTip = superToolTip106;
            this.btnElement_Uzasadnienie.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Akapit
            // 
            this.btnElement_Akapit.Caption = "Akapit";
            this.btnElement_Akapit.Description = "akapit";
            this.btnElement_Akapit.Id = 60;
            this.btnElement_Akapit.ImageIndex = 28;
            this.btnElement_Akapit.LargeImageIndex = 28;
            this.btnElement_Akapit.Name = "btnElement_Akapit";
            toolTipTitleItem119.Text = "Akapit";
            toolTipItem146.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image30")));
            toolTipItem146.Appearance.Options.UseImage = true;
            toolTipItem146.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem44.Image")));
            toolTipItem146.LeftIndent = 6;
            toolTipItem146.Text = "Element tekstowy zawierajacy tekst ogólny. W elemencie tym mozna umieszczać obra" +
                "zy i wyliczenia np. punkty.";
            superToolTip107.Items.Add(toolTipTitleItem119);
            superToolTip107.Items.Add(toolTipItem146);
            this.btnElement_Akapit.SuperTip = superToolTip107;
            this.btnElement_Akapit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Image
            // 
            this.btnElement_Image.Caption = "Obraz";
            this.btnElement_Image.Description = "obraz";
            this.btnElement_Image.Id = 37;
            this.btnElement_Image.ImageIndex = 83;
            this.btnElement_Image.LargeImageIndex = 83;
            this.btnElement_Image.Name = "btnElement_Image";
            superToolTip108.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem120.Text = "Obraz";
            toolTipItem147.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image31")));
            toolTipItem147.Appearance.Options.UseImage = true;
            toolTipItem147.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem45.Image")));
            toolTipItem147.LeftIndent = 6;
            toolTipItem147.Text = resources.GetString("toolTipItem45.Text");
            superToolTip108.Items.Add(toolTipTitleItem120);
            superToolTip108.Items.Add(toolTipItem147);
            this.btnElement_Image.SuperTip = superToolTip108;
            this.btnElement_Image.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Table
            // 
            this.btnElement_Table.Caption = "Tabela";
            this.btnElement_Table.Description = "tabela";
            this.btnElement_Table.Id = 44;
            this.btnElement_Table.ImageIndex = 89;
            this.btnElement_Table.LargeImageIndex = 89;
            this.btnElement_Table.Name = "btnElement_Table";
            superToolTip109.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem121.Text = "Tabela";
            toolTipItem148.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image32")));
            toolTipItem148.Appearance.Options.UseImage = true;
            toolTipItem148.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem46.Image")));
            toolTipItem148.LeftIndent = 6;
            toolTipItem148.Text = resources.GetString("toolTipItem46.Text");
            superToolTip109.Items.Add(toolTipTitleItem121);
            superToolTip109.Items.Add(toolTipItem148);
            this.btnElement_Table.SuperTip = superToolTip109;
            this.btnElement_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Zalacznik
            // 
            this.btnElement_Zalacznik.Caption = "Załącznik";
            this.btnElement_Zalacznik.Description = "zalacznik";
            this.btnElement_Zalacznik.Id = 40;
            this.btnElement_Zalacznik.ImageIndex = 92;
            this.btnElement_Zalacznik.LargeImageIndex = 92;
            this.btnElement_Zalacznik.Name = "btnElement_Zalacznik";
            toolTipTitleItem122.Text = "Załacznik";
            toolTipItem149.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image33")));
            toolTipItem149.Appearance.Options.UseImage = true;
            toolTipItem149.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem47.Image")));
            toolTipItem149.LeftIndent = 6;
            toolTipItem149.Text = "Tworzy element załącznik. Do tego elementu mozna dodać zawartość tekstową, tabele" +
                " i obrazy. W trybie podglądu PDF, załacznik jest zawsze wyświetlany od nowej stro" +
                "ny.";
            superToolTip110.Items.Add(toolTipTitleItem122);
            superToolTip110.Items.Add(toolTipItem149);
            this.btnElement_Zalacznik.SuperTip = superToolTip110;
            this.btnElement_Zalacznik.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_NazwaZalacznika
            // 
            this.btnElement_NazwaZalacznika.Caption = "Nazwa załacznika";
            this.btnElement_NazwaZalacznika.Description = "nazwa-zalacznika";
            this.btnElement_NazwaZalacznika.Id = 146;
            this.btnElement_NazwaZalacznika.ImageIndex = 82;
            this.btnElement_NazwaZalacznika.LargeImageIndex = 82;
            this.btnElement_NazwaZalacznika.Name = "btnElement_NazwaZalacznika";
            this.btnElement_NazwaZalacznika.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Zalacznik_bin
            // 
            this.btnElement_Zalacznik_bin.Caption = "Załącznik binarny";
            this.btnElement_Zalacznik_bin.Description = "zalacznik_bin";
            this.btnElement_Zalacznik_bin.Id = 39;
            this.btnElement_Zalacznik_bin.ImageIndex = 93;
            this.btnElement_Zalacznik_bin.LargeImageIndex = 93;
            this.btnElement_Zalacznik_bin.Name = "btnElement_Zalacznik_bin";
            toolTipTitleItem123.Text = "Załącznik binarny";
            toolTipItem150.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image34")));
            toolTipItem150.Appearance.Options.UseImage = true;
            toolTipItem150.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem48.Image")));
            toolTipItem150.LeftIndent = 6;
            toolTipItem150.Text = resources.GetString("toolTipItem48.Text");
            superToolTip111.Items.Add(toolTipTitleItem123);
            superToolTip111.Items.Add(toolTipItem150);
            this.btnElement_Zalacznik_bin.SuperTip = superToolTip111;
            this.btnElement_Zalacznik_bin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Hyperlink
            // 
            this.btnElement_Hyperlink.Caption = "Link";
            this.btnElement_Hyperlink.Description = "link";
            this.btnElement_Hyperlink.Id = 38;
            this.btnElement_Hyperlink.ImageIndex = 79;
            this.btnElement_Hyperlink.LargeImageIndex = 79;
            this.btnElement_Hyperlink.Name = "btnElement_Hyperlink";
            toolTipTitleItem124.Text = "Link";
            toolTipItem151.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image35")));
            toolTipItem151.Appearance.Options.UseImage = true;
            toolTipItem151.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem49.Image")));
            toolTipItem151.LeftIndent = 6;
            toolTipItem151.Text = "Tworzy link (hiperłacze) do wybranego zasobu w sieci np. przywołanie innej uchwał" +
                "y opublikowanej na stronach BIP lub innego publikatora.";
            superToolTip112.Items.Add(toolTipTitleItem124);
            superToolTip112.Items.Add(toolTipItem151);
            this.btnElement_Hyperlink.SuperTip = superToolTip112;
            this.btnElement_Hyperlink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_ISAPHyperlink
            // 
            this.btnElement_ISAPHyperlink.Caption = "ISAP Link";
            this.btnElement_ISAPHyperlink.Description = "isap-link";
            this.btnElement_ISAPHyperlink.Id = 126;
            this.btnElement_ISAPHyperlink.ImageIndex = 80;
            this.btnElement_ISAPHyperlink.LargeImageIndex = 80;
            this.btnElement_ISAPHyperlink.Name = "btnElement_ISAPHyperlink";
            toolTipTitleItem125.Text = "ISAP Link";
            toolTipItem152.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image36")));
            toolTipItem152.Appearance.Options.UseImage = true;
            toolTipItem152.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem50.Image")));
            toolTipItem152.LeftIndent = 6;
            toolTipItem152.Text = resources.GetString("toolTipItem50.Text");
            superToolTip113.Items.Add(toolTipTitleItem125);
            superToolTip113.Items.Add(toolTipItem152);
            this.btnElement_ISAPHyperlink.SuperTip = superToolTip113;
            this.btnElement_ISAPHyperlink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_BigLetter
            // 
            this.btnElement_BigLetter.Caption = "Wielka litera";
            this.btnElement_BigLetter.Description = "wielka-litera";
            this.btnElement_BigLetter.Id = 123;
            this.btnElement_BigLetter.ImageIndex = 97;
            this.btnElement_BigLetter.LargeImageIndex = 97;
            this.btnElement_BigLetter.Name = "btnElement_BigLetter";
            toolTipTitleItem126.Text = "Wielka litera";
            superToolTip114.Items.Add(toolTipTitleItem126);
            this.btnElement_BigLetter.SuperTip = superToolTip114;
            this.btnElement_BigLetter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_RomanLetter
            // 
            this.btnElement_RomanLetter.Caption = "Cyfra Rzymska";
            this.btnElement_RomanLetter.Description = "cyfra-rzymska";
            this.btnElement_RomanLetter.Id = 124;
            this.btnElement_RomanLetter.ImageIndex = 86;
            this.btnElement_RomanLetter.LargeImageIndex = 86;
            this.btnElement_RomanLetter.Name = "btnElement_RomanLetter";
            toolTipTitleItem127.Text = "Cyfra rzymska";
            superToolTip115.Items.Add(toolTipTitleItem127);
            this.btnElement_RomanLetter.SuperTip = superToolTip115;
            this.btnElement_RomanLetter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Enter
            // 
            this.btnElement_Enter.Caption = "Wstaw znak nowej linii";
            this.btnElement_Enter.Description = "nl";
            this.btnElement_Enter.Id = 136;
            this.btnElement_Enter.ImageIndex = 77;
            this.btnElement_Enter.LargeImageIndex = 77;
            this.btnElement_Enter.Name = "btnElement_Enter";
            superToolTip116.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem128.Text = "Wstaw znak nowej linii";
            toolTipItem153.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image37")));
            toolTipItem153.Appearance.Options.UseImage = true;
            toolTipItem153.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem51.Image")));
            toolTipItem153.LeftIndent = 6;
            toolTipItem153.Text = "Wstawia znak nowej linii jako makrodefinicję <b>|</b>.\r\nW miejscu wystąpienia wst" +
                "awia znacznik <color=blue><nl/></color>";
            toolTipTitleItem129.LeftIndent = 6;
            toolTipTitleItem129.Text = "Skrót klawiszowy <color=red>Ctrl+Enter</color>";
            superToolTip116.Items.Add(toolTipTitleItem128);
            superToolTip116.Items.Add(toolTipItem153);
            superToolTip116.Items.Add(toolTipTitleItem129);
            this.btnElement_Enter.SuperTip = superToolTip116;
            this.btnElement_Enter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_PodzialStrony
            // 
            this.btnElement_PodzialStrony.Caption = "Podział strony (Kontynuacja)";
            this.btnElement_PodzialStrony.Description = "podzial-strony";
            this.btnElement_PodzialStrony.Id = 160;
            this.btnElement_PodzialStrony.ImageIndex = 142;
            this.btnElement_PodzialStrony.LargeImageIndex = 160;
            this.btnElement_PodzialStrony.Name = "btnElement_PodzialStrony";
            this.btnElement_PodzialStrony.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.btnElement_PodzialStrony.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            superToolTip117.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem130.Text = "Podział strony (Kontynuacja)";
            toolTipItem154.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image38")));
            toolTipItem154.Appearance.Options.UseImage = true;
            toolTipItem154.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem52.Image")));
            toolTipItem154.LeftIndent = 6;
            toolTipItem154.Text = "Wstawia znacznik podziału strony jako makrodefinicja <b>[Podział strony]</b>.\r\n\r\nW po" +
                "dglądzie, pliku wynikowym PDF wstawia znak podziału strony w miejscu wystapienia ma" +
                "krodefinicji.";
            superToolTip117.Items.Add(toolTipTitleItem130);
            superToolTip117.Items.Add(toolTipItem154);
            this.btnElement_PodzialStrony.SuperTip = superToolTip117;
            this.btnElement_PodzialStrony.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Spacja
            // 
            this.btnElement_Spacja.Caption = "Twarda spacja";
            this.btnElement_Spacja.Description = "space";
            this.btnElement_Spacja.Id = 154;
            this.btnElement_Spacja.ImageIndex = 90;
            this.btnElement_Spacja.LargeImageIndex = 90;
            this.btnElement_Spacja.Name = "btnElement_Spacja";
            superToolTip118.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem131.Text = "Twarda spacja";
            toolTipItem155.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image39")));
            toolTipItem155.Appearance.Options.UseImage = true;
            toolTipItem155.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem53.Image")));
            toolTipItem155.LeftIndent = 6;
            toolTipItem155.Text = resources.GetString("toolTipItem53.Text");
            toolTipTitleItem132.LeftIndent = 6;
            toolTipTitleItem132.Text = "Skrót klawiszowy <color=red>Ctrl+Shift+Spacja</color>";
            superToolTip118.Items.Add(toolTipTitleItem131);
            superToolTip118.Items.Add(toolTipItem155);
            superToolTip118.Items.Add(toolTipTitleItem132);
            this.btnElement_Spacja.SuperTip = superToolTip118;
            this.btnElement_Spacja.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnElement_ItemClick);
            // 
            // btnElement_Cytowanie
            // 
            this.btnElement_Cytowanie.Caption = "Cytowanie";
            this.btnElement_Cytowanie.Description = "cytowanie";
            this.btnElement_Cytowanie.Id = 112;
            this.btnElement_Cytowanie.ImageIndex = 19;
            this.btnElement_Cytowanie.LargeImageIndex = 19;
            this.btnElement_Cytowanie.Name = "btnElement_Cytowanie";
        }
    }
}
