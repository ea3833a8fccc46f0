namespace VELVENEX.Editor.Core.Controls
{
    partial class TableOfContentTreeControl
    {
        private global::System.ComponentModel.IContainer components = null;
        private global::System.Collections.Generic.Dictionary<global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit, int> images;
        private global::System.Windows.Forms.ImageList imageList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        }

        public event global::System.EventHandler<global::System.EventArgs> RefreshContent;

        public TableOfContentTreeControl()
        {
            InitializeComponent();
            InitializeImages();
            AddRefreshButton();
        }

        private global::DevExpress.XtraBars.BarButtonItem refreshButtonItem;

        public bool ShowRefreshButton
        {
            get { return refreshButtonItem.Visibility == global::DevExpress.XtraBars.BarItemVisibility.Always; }
            set { refreshButtonItem.Visibility = value ? global::DevExpress.XtraBars.BarItemVisibility.Always : global::DevExpress.XtraBars.BarItemVisibility.Never; }
        }

        private void AddRefreshButton()
        {
            var item = new global::DevExpress.XtraBars.BarButtonItem(barManager, "Odśwież");
            refreshButtonItem = item;
            item.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(btnRefresh_ItemClick);
            item.Glyph = VELVENEX.Editor.Core.Properties.Resources.refresh;
            item.LargeGlyph = VELVENEX.Editor.Core.Properties.Resources.refresh_32x32;
            item.SuperTip = new global::DevExpress.Utils.SuperToolTip();
            item.SuperTip.Items.AddTitle("Odśwież");
            item.SuperTip.Items.AddSeparator();
            var ti = item.SuperTip.Items.Add(
                "Odświeża strukturę dokumentu.\r\nTworzy dokument XML i na jego podstawie buduje hierarchiczny układ elementów dokumentu głównego oraz załączników.");
            ti.Image = VELVENEX.Editor.Core.Properties.Resources.refresh_32x32;
            base.AddCustomButton(item);
        }

        private void InitializeImages()
        {
            imageList = new global::System.Windows.Forms.ImageList();
            images = new global::System.Collections.Generic.Dictionary<global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit, int>();

            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Part.ToString(), VELVENEX.Editor.Core.Properties.Resources.czesc);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Division.ToString(), VELVENEX.Editor.Core.Properties.Resources.dzial);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Subdivision.ToString(), VELVENEX.Editor.Core.Properties.Resources.oddzial);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Chapter.ToString(), VELVENEX.Editor.Core.Properties.Resources.rozdzial);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Book.ToString(), VELVENEX.Editor.Core.Properties.Resources.ksiega);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Preambule.ToString(), VELVENEX.Editor.Core.Properties.Resources.preambula_16);

            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.LegalBase.ToString(), VELVENEX.Editor.Core.Properties.Resources.podstawaPrawna_16);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Title.ToString(), VELVENEX.Editor.Core.Properties.Resources.tytul);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Article.ToString(), VELVENEX.Editor.Core.Properties.Resources.artykul);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Paragraph.ToString(), VELVENEX.Editor.Core.Properties.Resources.paragraf);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Letter.ToString(), VELVENEX.Editor.Core.Properties.Resources.litera);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Point.ToString(), VELVENEX.Editor.Core.Properties.Resources.punkt);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Subparagraph.ToString(), VELVENEX.Editor.Core.Properties.Resources.ustep);

            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Annex.ToString(), VELVENEX.Editor.Core.Properties.Resources.zalacznik);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.BinaryAnnex.ToString(), VELVENEX.Editor.Core.Properties.Resources.zalacznik_binarny);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.DescriptiveAnnex.ToString(), VELVENEX.Editor.Core.Properties.Resources.zalacznik_opisowy16);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Justification.ToString(), VELVENEX.Editor.Core.Properties.Resources.uzasadnienie);

            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Citation.ToString(), VELVENEX.Editor.Core.Properties.Resources.cytowanie16);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Table.ToString(), VELVENEX.Editor.Core.Properties.Resources.tabelka_16);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Tiret.ToString(), VELVENEX.Editor.Core.Properties.Resources.tiret_16);

            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.AttachmentSignature.ToString(), VELVENEX.Editor.Core.Properties.Resources.podpis_16);
            imageList.Images.Add(global::Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.ChangingSignature.ToString(), VELVENEX.Editor.Core.Properties.Resources.podpis_16);
            treeView.ImageList = imageList;
        }

        protected override global::System.Windows.Forms.TreeNode GetTreeNode(
            global::VELVENEX.Editor.Core.Data.TableOfContentTreeElement item)
        {
            var node = base.GetTreeNode(item);
            node.SelectedImageKey = node.ImageKey = item.Unit.ToString();
            return node;
        }

        public global::System.Windows.Forms.TreeNode GetTreeNodeByItem(VELVENEX.Editor.Core.Data.TableOfContentTreeElement item)
        {
            return GetTreeNode(item);
        }

        private void btnRefresh_ItemClick(object sender, global::DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (RefreshContent != null)
                RefreshContent(this, global::System.EventArgs.Empty);
        }
    }
}
