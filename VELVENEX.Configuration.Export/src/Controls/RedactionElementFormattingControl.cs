/*
 * A DevExpress user control for editing how one element of a legal act is formatted. The "Ogólne"
 * tab hosts an inner ElementFormattingControl, and the "Numerowanie" tab holds the number's
 * position, prefix, postfix, bold flag and custom number. GetControl creates one control per
 * element and docks it into a parent, and GetFormatting later finds it by element name and calls
 * Save. LoadData must supply a format and a name before Save runs, and Save writes the numbering
 * editors onto the object the inner control returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonShared;
using CommonShared.Enumerations;
using DevExpress.XtraEditors;
using System.Linq;
using CommonShared.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using DevExpress.XtraTab;
using VELVENEX.Configuration.Export.Properties;

namespace VELVENEX.Configuration.Export.Controls
{
    public class RedactionElementFormattingControl : ElementFormatingControlBase
    {
        private IContainer components;
        private XtraTabControl tabs;
        protected XtraTabPage xtraTabPage1;
        protected XtraTabPage xtraTabPage2;
        protected ElementFormattingControl elementFormattingControl;
        protected LabelControl labelControl1;
        protected ImageList ElementImages;
        protected GroupControl grNumber;
        protected ComboBoxEdit Number_Position;
        protected TextEdit Number_Postfix;
        protected LabelControl labelControl3;
        protected TextEdit Number_Prefix;
        protected LabelControl labelControl2;
        protected CheckEdit Number_IsBold;
        protected LabelControl labelControl10;
        protected LabelControl lblCustomNumber;
        protected ComboBoxEdit Number_CustomNumber;
        /// <summary>
        /// Hides the base factory. The control is added to the parent before docking at the top,
        /// and its 10-pixel bottom padding separates stacked controls.
        /// </summary>
        public new static RedactionElementFormattingControl GetControl(RedactionElementFormatting format, string elementName, Control parent)
        {
            RedactionElementFormattingControl c = new RedactionElementFormattingControl(format, elementName)
            {
                Padding = new Padding(0, 0, 0, 10)
            };
            parent.Controls.Add(c);
            c.Dock = DockStyle.Top;
            return c;
        }

        /// <summary>
        /// Only direct children of the parent are searched. The first control with a matching name
        /// is saved and returned, and null is returned when none matches.
        /// </summary>
        public static RedactionElementFormatting GetFormatting(string elementName, Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is RedactionElementFormattingControl && (control as RedactionElementFormattingControl).ElementName == elementName)
                    return (control as RedactionElementFormattingControl).Save();
            }
            return null;
        }

        public RedactionElementFormatting Format { get; private set; }
        public string ElementName { get; private set; }

        public RedactionElementFormattingControl()
        {
            InitializeComponent();
            // The combo lists the description strings of NumberPosition. Save maps the chosen text
            // back through the same descriptions, so any text set here must be one of them.
            Number_Position.Properties.Items.AddRange(typeof(NumberPosition).GetDescriptions().ToArray());
        }

        public RedactionElementFormattingControl(RedactionElementFormatting format, string elementName) : this()
        {
            LoadData(format, elementName);
        }

        public void LoadData(RedactionElementFormatting format, string elementName)
        {
            Format = format;
            ElementName = elementName;
            LoadData();
        }

        private void LoadData()
        {
            // Typing is passed as the fallback unit, and that unit's description becomes the group
            // caption.
            RedactionalUnit unit = ElementName.GetEnumByElementName<RedactionalUnit>(RedactionalUnit.Typing);
            grNumber.Text = unit.GetDescription();

            // The lookup key is the element name, matched against the image keys set in
            // InitializeComponent.
            grNumber.CaptionImage = ElementImages.GetImageDataByName(ElementName);

            // With a null format, the editors keep their defaults and the inner control is not
            // loaded.
            if (Format.IsNotNull())
            {
                elementFormattingControl.LoadData(Format, ElementName);
                Number_Position.Text = Format.NrPosition.GetDescription();
                Number_IsBold.Checked = Format.NrIsBold;
                Number_Postfix.Text = Format.NrPostfix;
                Number_Prefix.Text = Format.NrPrefix;
                Number_CustomNumber.Text = Format.CustomNumber;
            }
        }

        public RedactionElementFormatting Save()
        {
            // Format is replaced by the inner control's result, which must be a
            // RedactionElementFormatting for the assignments below.
            Format = elementFormattingControl.Save() as RedactionElementFormatting;
            Format.NrIsBold = Number_IsBold.Checked;

            // An empty combo, with nothing chosen, is stored as None.
            if (Number_Position.Text.IsNotNullOrEmpty())
            {
                Format.NrPosition = (NumberPosition)typeof(NumberPosition).GetEnumByDescriptionAttributeString(Number_Position.Text);
            }
            else
            {
                Format.NrPosition = NumberPosition.None;
            }

            Format.NrPostfix = Number_Postfix.Text;
            Format.NrPrefix = Number_Prefix.Text;
            Format.CustomNumber = Number_CustomNumber.Text;

            return Format;
        }

        private void Number_Prefix_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+Space puts "[]" on the clipboard, replacing its contents, and pastes it
            // into whichever editor raised the event. The prefix and postfix editors share this
            // handler.
            if (e.Control && e.Shift && e.KeyCode == Keys.Space)
            {
                Clipboard.SetText("[]");
                (sender as TextEdit).Paste();
            }
        }

        /// <summary>
        /// All five numbering editors are wired to this handler, which passes each change to the
        /// base class.
        /// </summary>
        private void OnEditValueChanged(object sender, System.EventArgs e)
        {
            DoEditValueChanged(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The custom-number label and combo start hidden, and nothing in this class shows them.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(RedactionElementFormattingControl));
            this.tabs = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.elementFormattingControl = new VELVENEX.Configuration.Export.Controls.ElementFormattingControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.lblCustomNumber = new DevExpress.XtraEditors.LabelControl();
            this.Number_CustomNumber = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.Number_Position = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.Number_Prefix = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.Number_Postfix = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.Number_IsBold = new DevExpress.XtraEditors.CheckEdit();
            this.grNumber = new DevExpress.XtraEditors.GroupControl();
            this.ElementImages = new System.Windows.Forms.ImageList();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
            this.tabs.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Number_CustomNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Number_Position.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Number_Prefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Number_Postfix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Number_IsBold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grNumber)).BeginInit();
            this.grNumber.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabs
            // 
            this.tabs.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabs.Appearance.Options.UseBackColor = true;
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(7, 25);
            this.tabs.Name = "tabs";
            this.tabs.SelectedTabPage = this.xtraTabPage1;
            this.tabs.Size = new System.Drawing.Size(488, 365);
            this.tabs.TabIndex = 0;
            this.tabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.elementFormattingControl);
            this.xtraTabPage1.Image = global::VELVENEX.Configuration.Export.Properties.Resources.Options16;
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(482, 334);
            this.xtraTabPage1.Text = "Ogólne";
            // 
            // elementFormattingControl
            // 
            this.elementFormattingControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.elementFormattingControl.AutoSize = true;
            this.elementFormattingControl.Dock = DockStyle.Fill;
            this.elementFormattingControl.GroupVisible = false;
            this.elementFormattingControl.LeftIndentWithPriorVisible = true;
            this.elementFormattingControl.Location = new System.Drawing.Point(0, 0);
            this.elementFormattingControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.elementFormattingControl.Name = "elementFormattingControl";
            this.elementFormattingControl.ShowFontControls = false;
            this.elementFormattingControl.Size = new System.Drawing.Size(482, 334);
            this.elementFormattingControl.TabIndex = 0;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.lblCustomNumber);
            this.xtraTabPage2.Controls.Add(this.Number_CustomNumber);
            this.xtraTabPage2.Controls.Add(this.labelControl1);
            this.xtraTabPage2.Controls.Add(this.Number_Position);
            this.xtraTabPage2.Controls.Add(this.labelControl2);
            this.xtraTabPage2.Controls.Add(this.Number_Prefix);
            this.xtraTabPage2.Controls.Add(this.labelControl3);
            this.xtraTabPage2.Controls.Add(this.Number_Postfix);
            this.xtraTabPage2.Controls.Add(this.labelControl10);
            this.xtraTabPage2.Controls.Add(this.Number_IsBold);
            this.xtraTabPage2.Image = global::VELVENEX.Configuration.Export.Properties.Resources.Numbering16;
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(482, 334);
            this.xtraTabPage2.Text = "Numerowanie";
            // 
            // lblCustomNumber
            // 
            this.lblCustomNumber.Location = new System.Drawing.Point(14, 119);
            this.lblCustomNumber.Name = "lblCustomNumber";
            this.lblCustomNumber.Size = new System.Drawing.Size(79, 13);
            this.lblCustomNumber.TabIndex = 43;
            this.lblCustomNumber.Text = "Custom number:";
            this.lblCustomNumber.Visible = false;
            // 
            // Number_CustomNumber
            // 
            this.Number_CustomNumber.Location = new System.Drawing.Point(128, 116);
            this.Number_CustomNumber.Name = "Number_CustomNumber";
            this.Number_CustomNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Number_CustomNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.Number_CustomNumber.Size = new System.Drawing.Size(130, 20);
            this.Number_CustomNumber.TabIndex = 44;
            this.Number_CustomNumber.Visible = false;
            this.Number_CustomNumber.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(50, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Położenie:";
            // 
            // Number_Position
            // 
            this.Number_Position.Location = new System.Drawing.Point(128, 13);
            this.Number_Position.Name = "Number_Position";
            this.Number_Position.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Number_Position.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.Number_Position.Size = new System.Drawing.Size(130, 20);
            this.Number_Position.TabIndex = 1;
            this.Number_Position.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 42);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 13);
            this.labelControl2.TabIndex = 37;
            this.labelControl2.Text = "Prefiks:";
            // 
            // Number_Prefix
            // 
            this.Number_Prefix.Location = new System.Drawing.Point(128, 39);
            this.Number_Prefix.Name = "Number_Prefix";
            this.Number_Prefix.Size = new System.Drawing.Size(100, 20);
            this.Number_Prefix.TabIndex = 38;
            this.Number_Prefix.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            this.Number_Prefix.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Number_Prefix_KeyUp);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(14, 68);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(37, 13);
            this.labelControl3.TabIndex = 39;
            this.labelControl3.Text = "Postfix:";
            // 
            // Number_Postfix
            // 
            this.Number_Postfix.Location = new System.Drawing.Point(128, 65);
            this.Number_Postfix.Name = "Number_Postfix";
            this.Number_Postfix.Size = new System.Drawing.Size(100, 20);
            this.Number_Postfix.TabIndex = 40;
            this.Number_Postfix.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            this.Number_Postfix.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Number_Prefix_KeyUp);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(14, 94);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(71, 13);
            this.labelControl10.TabIndex = 41;
            this.labelControl10.Text = "Wytłuszczony:";
            // 
            // Number_IsBold
            // 
            this.Number_IsBold.Location = new System.Drawing.Point(126, 91);
            this.Number_IsBold.Name = "Number_IsBold";
            this.Number_IsBold.Properties.Caption = "";
            this.Number_IsBold.Size = new System.Drawing.Size(36, 19);
            this.Number_IsBold.TabIndex = 42;
            this.Number_IsBold.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // grNumber
            // 
            this.grNumber.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.grNumber.Appearance.Options.UseBackColor = true;
            this.grNumber.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.grNumber.AppearanceCaption.Options.UseFont = true;
            this.grNumber.Controls.Add(this.tabs);
            this.grNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grNumber.Location = new System.Drawing.Point(0, 0);
            this.grNumber.Name = "grNumber";
            this.grNumber.Padding = new System.Windows.Forms.Padding(5);
            this.grNumber.Size = new System.Drawing.Size(502, 397);
            this.grNumber.TabIndex = 1;
            this.grNumber.Text = "Nazwa jednostki";
            // 
            // ElementImages
            // 
            this.ElementImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ElementImages.ImageStream")));
            this.ElementImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ElementImages.Images.SetKeyName(0, "srodtytul");
            this.ElementImages.Images.SetKeyName(1, "artykul");
            this.ElementImages.Images.SetKeyName(2, "paragraf");
            this.ElementImages.Images.SetKeyName(3, "wielka-litera");
            this.ElementImages.Images.SetKeyName(4, "cyfra-rzymska");
            this.ElementImages.Images.SetKeyName(5, "podstawa-prawna");
            this.ElementImages.Images.SetKeyName(6, "preambula");
            this.ElementImages.Images.SetKeyName(7, "ustep");
            this.ElementImages.Images.SetKeyName(8, "punkt");
            this.ElementImages.Images.SetKeyName(9, "litera");
            this.ElementImages.Images.SetKeyName(10, "tiret");
            this.ElementImages.Images.SetKeyName(11, "podwojne-tiret");
            this.ElementImages.Images.SetKeyName(12, "potrojne-tiret");
            this.ElementImages.Images.SetKeyName(13, "poczworne-tiret");
            this.ElementImages.Images.SetKeyName(14, "popiatne-tiret");
            // 
            // RedactionElementFormattingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grNumber);
            this.Name = "RedactionElementFormattingControl";
            this.Size = new System.Drawing.Size(502, 397);
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
            this.tabs.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Number_CustomNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Number_Position.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Number_Prefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Number_Postfix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Number_IsBold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grNumber)).EndInit();
            this.grNumber.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
