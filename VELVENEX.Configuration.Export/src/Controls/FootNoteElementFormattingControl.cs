/*
 * Edits the formatting of a footnote element in a two-tab WinForms panel. The first tab embeds a
 * general ElementFormattingControl, and the second holds font family, font size and two footnote
 * check boxes. LoadData pushes a FootNoteElementFormatting into the embedded control and the
 * editors. Save pulls it back: the embedded control produces the object, then this control writes
 * its own fields onto it. The static helpers create one such panel per element inside a parent and
 * later find it again by ElementName to collect its result.
 */
using System;

using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Configuration.Export.Controls
{
    using System.Windows.Forms;

    using Solmeren;

    public class FootNoteElementFormattingControl : ElementFormatingControlBase
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl grMain;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private ElementFormattingControl elementFormattingControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit FontSize;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.FontEdit FontFamily;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private System.Windows.Forms.ImageList ElementImages;
        private DevExpress.XtraEditors.CheckEdit FootNotesOnCurrentPage;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.CheckEdit ContinuousNumbering;

        public static FootNoteElementFormattingControl GetControl(FootNoteElementFormatting format, string elementName, Control parent)
        {
            // The bottom padding of 10 leaves a gap between panels stacked in the same parent,
            // each docked to the top.
            var c = new FootNoteElementFormattingControl(format, elementName) { Padding = new Padding(0, 0, 0, 10) };
            parent.Controls.Add(c);
            c.Dock = DockStyle.Top;
            return c;
        }

        public static FootNoteElementFormatting GetFormatting(string elementName, Control parent)
        {
            // Only direct children of parent are searched. If several panels share an element
            // name, the first one in the collection is saved, and null comes back when none
            // matches.
            foreach (Control control in parent.Controls)
            {
                if (control is FootNoteElementFormattingControl && (control as FootNoteElementFormattingControl).ElementName == elementName)
                {
                    return (control as FootNoteElementFormattingControl).Save();
                }
            }

            return null;
        }

        public FootNoteElementFormatting Format { get; private set; }

        public string ElementName { get; private set; }

        /// <summary>
        /// Builds only the editors with their designer defaults (Arial, 14); LoadData must run
        /// before the panel shows a real format.
        /// </summary>
        public FootNoteElementFormattingControl()
        {
            InitializeComponent();
       }

        public FootNoteElementFormattingControl(FootNoteElementFormatting format, string elementName) 
            : this()
        {
            this.LoadData(format, elementName);  
        }

        public void LoadData(FootNoteElementFormatting format, string elementName)
        {
            this.Format = format;
            this.ElementName = elementName;
            this.LoadData();
        }

        private void LoadData()
        {
            // The element name gives both the caption text and the caption icon, which is looked
            // up among the ElementImages keys.
            this.grMain.Text = ElementName.UppercaseFirst();
            this.grMain.CaptionImage = this.ElementImages.GetImageDataByName(this.ElementName);
            // The embedded control is set to hide its font controls, so font family and size are
            // edited only on the second tab.
            this.elementFormattingControl.LoadData(Format, ElementName);
            this.FontFamily.Text = this.Format.FontFamily;
            this.FontSize.Value = this.Format.FontSize;
            this.FootNotesOnCurrentPage.Checked = this.Format.FootNotesOnCurrentPage;
            this.ContinuousNumbering.Checked = this.Format.ContinuousNumbering;
        }

        public FootNoteElementFormatting Save()
        {
            // Format is replaced by the object the embedded control returns, so the fields below
            // are written onto whatever object that call gives back.
            this.Format = this.elementFormattingControl.Save() as FootNoteElementFormatting;
            this.Format.FontFamily = this.FontFamily.Text;
            // The spin editor accepts whole numbers only (IsFloatValue off, mask N00), so the
            // decimal value converts to int without losing a fraction.
            this.Format.FontSize = FontSize.Value.ToInt();
            this.Format.FootNotesOnCurrentPage = this.FootNotesOnCurrentPage.Checked;
            this.Format.ContinuousNumbering = this.ContinuousNumbering.Checked;
            return this.Format;
        }

        /// <summary>
        /// All four editors on the second tab share this handler and pass each change on to the
        /// base class.
        /// </summary>
        private void OnEditValueChanged(object sender, System.EventArgs e)
        {
            DoEditValueChanged(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FootNoteElementFormattingControl));
            this.grMain = new DevExpress.XtraEditors.GroupControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.elementFormattingControl = new ElementFormattingControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.ContinuousNumbering = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.FootNotesOnCurrentPage = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.FontSize = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.FontFamily = new DevExpress.XtraEditors.FontEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.ElementImages = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)this.grMain).BeginInit();
            this.grMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.xtraTabControl1).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ContinuousNumbering.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.FootNotesOnCurrentPage.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.FontSize.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.FontFamily.Properties).BeginInit();
            this.SuspendLayout();

            // grMain
            this.grMain.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.grMain.Appearance.Options.UseBackColor = true;
            this.grMain.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.grMain.AppearanceCaption.Options.UseFont = true;
            this.grMain.Controls.Add(this.xtraTabControl1);
            this.grMain.Dock = DockStyle.Fill;
            this.grMain.Location = new System.Drawing.Point(0, 0);
            this.grMain.Name = "grMain";
            this.grMain.Padding = new Padding(5);
            this.grMain.Size = new System.Drawing.Size(529, 418);
            this.grMain.TabIndex = 2;
            this.grMain.Text = "Nazwa jednostki";

            // xtraTabControl1
            this.xtraTabControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraTabControl1.Appearance.Options.UseBackColor = true;
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(7, 25);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(515, 386);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.xtraTabPage1, this.xtraTabPage2 });

            // xtraTabPage1
            this.xtraTabPage1.Controls.Add(this.elementFormattingControl);
            this.xtraTabPage1.Image = VELVENEX.Configuration.Export.Properties.Resources.Options16;
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(509, 355);
            this.xtraTabPage1.Text = "Ogólne";

            // elementFormattingControl
            this.elementFormattingControl.AutoSize = true;
            this.elementFormattingControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.elementFormattingControl.Dock = DockStyle.Fill;
            this.elementFormattingControl.GroupVisible = false;
            this.elementFormattingControl.Location = new System.Drawing.Point(0, 0);
            this.elementFormattingControl.Name = "elementFormattingControl";
            this.elementFormattingControl.ShowFontControls = false;
            this.elementFormattingControl.Size = new System.Drawing.Size(509, 355);
            this.elementFormattingControl.TabIndex = 0;

            // xtraTabPage2
            this.xtraTabPage2.Controls.Add(this.ContinuousNumbering);
            this.xtraTabPage2.Controls.Add(this.labelControl5);
            this.xtraTabPage2.Controls.Add(this.FootNotesOnCurrentPage);
            this.xtraTabPage2.Controls.Add(this.labelControl1);
            this.xtraTabPage2.Controls.Add(this.labelControl3);
            this.xtraTabPage2.Controls.Add(this.FontSize);
            this.xtraTabPage2.Controls.Add(this.labelControl4);
            this.xtraTabPage2.Controls.Add(this.FontFamily);
            this.xtraTabPage2.Controls.Add(this.labelControl21);
            this.xtraTabPage2.Image = (System.Drawing.Image)resources.GetObject("xtraTabPage2.Image");
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(509, 355);
            this.xtraTabPage2.Text = "Inne";

            // ContinuousNumbering
            this.ContinuousNumbering.Location = new System.Drawing.Point(202, 95);
            this.ContinuousNumbering.Name = "ContinuousNumbering";
            this.ContinuousNumbering.Properties.Caption = "";
            this.ContinuousNumbering.Size = new System.Drawing.Size(30, 19);
            this.ContinuousNumbering.TabIndex = 36;
            this.ContinuousNumbering.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);

            // labelControl5
            this.labelControl5.Location = new System.Drawing.Point(20, 98);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(169, 13);
            this.labelControl5.TabIndex = 35;
            this.labelControl5.Text = "Stosuj ciągłą numerację przypisów:";

            // FootNotesOnCurrentPage
            this.FootNotesOnCurrentPage.EditValue = true;
            this.FootNotesOnCurrentPage.Location = new System.Drawing.Point(202, 70);
            this.FootNotesOnCurrentPage.Name = "FootNotesOnCurrentPage";
            this.FootNotesOnCurrentPage.Properties.Caption = "";
            this.FootNotesOnCurrentPage.Size = new System.Drawing.Size(30, 19);
            this.FootNotesOnCurrentPage.TabIndex = 32;
            this.FootNotesOnCurrentPage.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);

            // labelControl1
            this.labelControl1.Location = new System.Drawing.Point(20, 73);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(95, 13);
            this.labelControl1.TabIndex = 33;
            this.labelControl1.Text = "Przypisy na stronie:";

            // labelControl3
            this.labelControl3.Location = new System.Drawing.Point(20, 21);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(46, 13);
            this.labelControl3.TabIndex = 28;
            this.labelControl3.Text = "Czcionka:";

            // FontSize
            this.FontSize.EditValue = new decimal(new int[] { 14, 0, 0, 0 });
            this.FontSize.Location = new System.Drawing.Point(114, 44);
            this.FontSize.Name = "FontSize";
            this.FontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.FontSize.Properties.IsFloatValue = false;
            this.FontSize.Properties.Mask.EditMask = "N00";
            this.FontSize.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.FontSize.Size = new System.Drawing.Size(55, 20);
            this.FontSize.TabIndex = 29;
            this.FontSize.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);

            // labelControl4
            this.labelControl4.Location = new System.Drawing.Point(20, 47);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(42, 13);
            this.labelControl4.TabIndex = 30;
            this.labelControl4.Text = "Rozmiar:";

            // FontFamily
            this.FontFamily.EditValue = "Arial";
            this.FontFamily.Location = new System.Drawing.Point(114, 18);
            this.FontFamily.Name = "FontFamily";
            this.FontFamily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.FontFamily.Size = new System.Drawing.Size(208, 20);
            this.FontFamily.TabIndex = 27;
            this.FontFamily.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);

            // labelControl21
            this.labelControl21.Location = new System.Drawing.Point(175, 47);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(10, 13);
            this.labelControl21.TabIndex = 31;
            this.labelControl21.Text = "pt";

            // ElementImages
            this.ElementImages.ImageStream = (ImageListStreamer)resources.GetObject("ElementImages.ImageStream");
            this.ElementImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ElementImages.Images.SetKeyName(0, "tresc-przypisu");
            this.ElementImages.Images.SetKeyName(1, "Treść przypisów");

            // FootNoteElementFormattingControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grMain);
            this.Name = "FootNoteElementFormattingControl";
            this.Size = new System.Drawing.Size(529, 418);
            ((System.ComponentModel.ISupportInitialize)this.grMain).EndInit();
            this.grMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.xtraTabControl1).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.ContinuousNumbering.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.FootNotesOnCurrentPage.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.FontSize.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.FontFamily.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }
}
