using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Configuration.Export.Controls
{
    public class TableElementFormattingControl : XtraUserControl
    {
        private IContainer components;
        private GroupControl grMain;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage2;
        private LabelControl labelControl3;
        private SpinEdit TableFontSize;
        private LabelControl labelControl4;
        private FontEdit TableFontFamily;
        private LabelControl labelControl21;
        private ImageList ElementImages;
        private CheckEdit InsertTableWithHtml;
        private LabelControl labelControl1;

        #region Method


        public static TableElementFormattingControl GetControl(TableElementFormatting format, string elementName, Control parent)
        {
            TableElementFormattingControl c = new TableElementFormattingControl(format, elementName) { Padding = new Padding(0, 0, 0, 10) };
            parent.Controls.Add(c);
            c.Dock = DockStyle.Top;

            return c;
        }

        public static TableElementFormatting GetFormatting(string elementName, Control parent)
        {
            foreach (Control c in parent.Controls)
                if (c is TableElementFormattingControl && (c as TableElementFormattingControl).ElementName == elementName)
                    return (c as TableElementFormattingControl).Save();

            return null;
        }

        public TableElementFormatting Format { get; private set; }
        public string ElementName { get; private set; }

        public TableElementFormattingControl()
        {
            InitializeComponent();
        }

        public TableElementFormattingControl(TableElementFormatting format, string elementName)
            : this()
        {
            LoadData(format, elementName);
        }

        #endregion


        #region Load&Save data



        public void LoadData(TableElementFormatting format, string elementName)
        {
            Format = format;
            this.ElementName = elementName;

            this.LoadData();
        }

        private void LoadData()
        {
            this.grMain.Text = ElementName.UppercaseFirst();
            grMain.CaptionImage = ElementImages.GetImageDataByName(ElementName);

            this.TableFontFamily.Text = Format.FontFamily;
            this.TableFontSize.Value = Format.FontSize;
            this.InsertTableWithHtml.Checked = Format.InsertTableWithHtml;

        }







        public TableElementFormatting Save()
        {
            Format.FontFamily = this.TableFontFamily.Text;
            Format.FontSize = this.TableFontSize.Value.ToInt();
            Format.InsertTableWithHtml = this.InsertTableWithHtml.Checked;

            return Format;
        }





        #endregion


        #region Component Designer generated code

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
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TableElementFormattingControl));
            this.grMain = new GroupControl();
            this.xtraTabControl1 = new XtraTabControl();
            this.xtraTabPage2 = new XtraTabPage();
            this.labelControl1 = new LabelControl();
            this.InsertTableWithHtml = new CheckEdit();
            this.labelControl3 = new LabelControl();
            this.TableFontSize = new SpinEdit();
            this.labelControl4 = new LabelControl();
            this.TableFontFamily = new FontEdit();
            this.labelControl21 = new LabelControl();
            this.ElementImages = new ImageList(this.components);
            ((ISupportInitialize)(this.grMain)).BeginInit();
            this.grMain.SuspendLayout();
            ((ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((ISupportInitialize)(this.InsertTableWithHtml.Properties)).BeginInit();
            ((ISupportInitialize)(this.TableFontSize.Properties)).BeginInit();
            ((ISupportInitialize)(this.TableFontFamily.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grMain
            // 
            this.grMain.Appearance.BackColor = Color.Transparent;
            this.grMain.Appearance.Options.UseBackColor = true;
            this.grMain.AppearanceCaption.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.grMain.AppearanceCaption.Options.UseFont = true;
            this.grMain.Controls.Add(this.xtraTabControl1);
            this.grMain.Dock = DockStyle.Fill;
            this.grMain.Location = new Point(0, 0);
            this.grMain.Name = "grMain";
            this.grMain.Padding = new Padding(5);
            this.grMain.Size = new Size(377, 218);
            this.grMain.TabIndex = 3;
            this.grMain.Text = "Nazwa jednostki";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Appearance.BackColor = Color.Transparent;
            this.xtraTabControl1.Appearance.Options.UseBackColor = true;
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.Location = new Point(7, 25);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage2;
            this.xtraTabControl1.Size = new Size(363, 186);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
            this.xtraTabPage2});
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.labelControl1);
            this.xtraTabPage2.Controls.Add(this.InsertTableWithHtml);
            this.xtraTabPage2.Controls.Add(this.labelControl3);
            this.xtraTabPage2.Controls.Add(this.TableFontSize);
            this.xtraTabPage2.Controls.Add(this.labelControl4);
            this.xtraTabPage2.Controls.Add(this.TableFontFamily);
            this.xtraTabPage2.Controls.Add(this.labelControl21);
            this.xtraTabPage2.Image = ((Image)(resources.GetObject("xtraTabPage2.Image")));
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new Size(357, 155);
            this.xtraTabPage2.Text = "Czcionka";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Italic);
            this.labelControl1.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new Point(19, 104);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(265, 39);
            this.labelControl1.TabIndex = 33;
            this.labelControl1.Text = "Tabele z dużą ilością scalonych komórek są mogą być \r\nnieprawidłowo wyświetlane,ale szerokość komórek jest \r\ndostosowywana do zawartości.";
            // 
            // InsertTableWithHtml
            // 
            this.InsertTableWithHtml.Location = new Point(18, 79);
            this.InsertTableWithHtml.Name = "InsertTableWithHtml";
            this.InsertTableWithHtml.Properties.Caption = "Używaj HTML do generowania tabel";
            this.InsertTableWithHtml.Size = new Size(304, 19);
            this.InsertTableWithHtml.TabIndex = 32;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new Point(20, 21);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(46, 13);
            this.labelControl3.TabIndex = 28;
            this.labelControl3.Text = "Czcionka:";
            // 
            // TableFontSize
            // 
            this.TableFontSize.EditValue = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.TableFontSize.Location = new Point(114, 44);
            this.TableFontSize.Name = "TableFontSize";
            this.TableFontSize.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.TableFontSize.Properties.IsFloatValue = false;
            this.TableFontSize.Properties.Mask.EditMask = "N00";
            this.TableFontSize.Properties.SpinStyle = SpinStyles.Horizontal;
            this.TableFontSize.Size = new Size(55, 20);
            this.TableFontSize.TabIndex = 29;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new Point(20, 47);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(42, 13);
            this.labelControl4.TabIndex = 30;
            this.labelControl4.Text = "Rozmiar:";
            // 
            // TableFontFamily
            // 
            this.TableFontFamily.EditValue = "Arial";
            this.TableFontFamily.Location = new Point(114, 18);
            this.TableFontFamily.Name = "TableFontFamily";
            this.TableFontFamily.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.TableFontFamily.Size = new Size(208, 20);
            this.TableFontFamily.TabIndex = 27;
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new Point(175, 47);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new Size(10, 13);
            this.labelControl21.TabIndex = 31;
            this.labelControl21.Text = "pt";
            // 
            // ElementImages
            // 
            this.ElementImages.ImageStream = ((ImageListStreamer)(resources.GetObject("ElementImages.ImageStream")));
            this.ElementImages.TransparentColor = Color.Transparent;
            this.ElementImages.Images.SetKeyName(0, "Tabela bez obramowania");
            this.ElementImages.Images.SetKeyName(1, "Tabela z obramowaniem");
            // 
            // TableElementFormattingControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grMain);
            this.MinimumSize = new Size(350, 150);
            this.Name = "TableElementFormattingControl";
            this.Size = new Size(377, 218);
            ((ISupportInitialize)(this.grMain)).EndInit();
            this.grMain.ResumeLayout(false);
            ((ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((ISupportInitialize)(this.InsertTableWithHtml.Properties)).EndInit();
            ((ISupportInitialize)(this.TableFontSize.Properties)).EndInit();
            ((ISupportInitialize)(this.TableFontFamily.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
