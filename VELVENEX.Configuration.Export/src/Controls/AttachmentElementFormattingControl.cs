/*
 * Binds one AttachmentElementFormatting object to a panel of DevExpress editors. LoadData copies
 * each formatting value into its editor, and Save writes the editor values back into that same
 * object and returns it. GetControl builds a control and docks it into a parent. GetFormatting
 * finds a control among a parent's direct children by element name and saves it. Each editor's
 * EditValueChanged event goes through OnEditValueChanged to the base class's DoEditValueChanged.
 * LoadData, or the two-argument constructor, must run before Save, because Save dereferences
 * Format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CommonShared.Enumerations;

using CommonShared.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Solmeren.Zipx.Package.Properties.Formatting;


using System.Resources;
using System.Xml.XPath;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Common.LegalActXml.Enumerations;

namespace VELVENEX.Configuration.Export.Controls
{
    public partial class AttachmentElementFormattingControl : ElementFormatingControlBase
    {

        public static AttachmentElementFormattingControl GetControl(AttachmentElementFormatting format, String elementName, Control parent)
        {
            // The 10-pixel bottom padding keeps a gap between controls docked one after another in
            // the same parent.
            var ctrl = new AttachmentElementFormattingControl(format, elementName) { Padding = new Padding(0, 0, 0, 10) };

            parent.Controls.Add(ctrl);
            ctrl.Dock = DockStyle.Top;

            return ctrl;
        }

        /// <summary>
        /// Only the parent's direct children are searched, and the first control whose ElementName
        /// matches is saved. Returns null when no child matches.
        /// </summary>
        public static AttachmentElementFormatting GetFormatting(string elementName, Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if ((c as AttachmentElementFormattingControl) != null && (c as AttachmentElementFormattingControl).ElementName == elementName)
                {
                    return (c as AttachmentElementFormattingControl).Save();
                }
            }
            return null;
        }

        public AttachmentElementFormatting Format { get; private set; }

        public String ElementName { get; private set; }

        /// <summary>
        /// Show or hide group panel caption.
        /// </summary>
        [System.ComponentModel.Description("Show or hide group panel caption."), Category("Behavior")]
        public Boolean GroupVisible
        {
            get
            {
                // Visibility is read from the border style alone. The setter changes the border
                // and the caption together, so the two stay in step.
                return grMain.BorderStyle == BorderStyles.Default;
            }
            set
            {
                if (value == true)
                {
                    grMain.BorderStyle = BorderStyles.Default;
                    grMain.ShowCaption = true;
                }
                else
                {
                    grMain.BorderStyle = BorderStyles.NoBorder;
                    grMain.ShowCaption = false;
                }
                Invalidate();
            }
        }


        /// <summary>
        /// Show or hide 'start from new page' checkbox with label.
        /// </summary>
        [System.ComponentModel.Description("Show or hide 'start from new page' checkbox with label."), Category("Behavior")]
        public Boolean StartFromNewPageVisible
        {
            get
            {
                return StartFromNewPage.Visible;
            }
            set
            {
                StartFromNewPage.Visible = value;
                Invalidate();
            }
        }


        /// <summary>
        /// Konstruktor
        /// </summary>
        public AttachmentElementFormattingControl()
        {
            InitializeComponent();

            // The combo items are the enums' description strings. LoadData selects an item by
            // description, and Save maps the selected text back to an enum value.
            Alignment.Properties.Items.AddRange(typeof(TextAlignment).GetDescriptions().ToArray<String>());
            LineSpacing.Properties.Items.AddRange(typeof(LineSpacingValue).GetDescriptions().ToArray<String>());
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public AttachmentElementFormattingControl(AttachmentElementFormatting format, String elementName) : this()
        {
            LoadData(format, elementName);
        }


        public void LoadData(AttachmentElementFormatting format, String elementName)
        {
            Format = format;
            ElementName = elementName;


            // ElementName is parsed as a RedactionalUnit value, and that value's description
            // becomes the group caption.
            grMain.Text = System.EnumExtensions.GetEnumByValue<Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit>(ElementName).GetDescription();
            
            // The caption image is looked up by element name among the ElementImages keys set in
            // the designer.
            grMain.CaptionImage = ElementImages.GetImageDataByName(elementName);
            
            
            LoadData();
        }


        /// <summary>
        /// Copies every Format value into its editor. Format must be non-null here.
        /// </summary>
        private void LoadData()
        {
            Alignment.Text = Format.Alignment.GetDescription();

            LeftIndent.Value = Format.LeftIndent.ToDecimal();
            RightIndent.Value = Format.RightIndent.ToDecimal();
            SpaceBefore.Value = Format.SpaceBefore.ToDecimal();
            SpaceAfter.Value = Format.SpaceAfter.ToDecimal();
            LineSpacing.Text = Format.LineSpacing.GetDescription();



            StartFromNewPage.Checked = Format.StartFromNewPage;
            // Changing Checked raises MinistryAutoHeader_CheckedChanged, which enables or disables
            // the header font-size editor.
            MinistryAutoHeader.Checked = Format.MinistryAutoHeader;
            MinistryAutoHeaderFontSize.Value = Format.MinistryAutoHeaderFontSize;
            UpperFirstLetterLegalActType.Checked = Format.UpperFirstLetterLegalActType;

            FontFamily.Text = Format.FontFamily;
            FontSize.Value = Format.FontSize;

            HeaderFontFamily.Text = Format.HeaderFontFamily;
            HeaderFontSize.Value = Format.HeaderFontSize;

        }


        /// <summary>
        /// Mutates the Format instance given to LoadData instead of creating a new one, so any
        /// caller holding that reference also sees the edited values.
        /// </summary>
        public AttachmentElementFormatting Save()
        {
            // Maps the displayed description back to a TextAlignment value, the reverse of the
            // GetDescription call in LoadData.
            Format.Alignment = ((TextAlignment)typeof(TextAlignment).GetEnumByDescriptionAttributeString(Alignment.Text));
            
            Format.LeftIndent = LeftIndent.Value.ToDouble();
            Format.RightIndent = RightIndent.Value.ToDouble();
            Format.SpaceBefore = SpaceBefore.Value.ToDouble(true);
            Format.SpaceAfter = SpaceAfter.Value.ToDouble(true);
            Format.LineSpacing = ((LineSpacingValue)typeof(LineSpacingValue).GetEnumByDescriptionAttributeString(LineSpacing.Text));



            Format.StartFromNewPage = StartFromNewPage.Checked;
            Format.MinistryAutoHeader = MinistryAutoHeader.Checked;
            // Font-size spin editors accept whole numbers only (IsFloatValue is false, mask N00),
            // so converting to int does not drop a fraction entered through them.
            Format.MinistryAutoHeaderFontSize = MinistryAutoHeaderFontSize.Value.ToInt();
            Format.UpperFirstLetterLegalActType = UpperFirstLetterLegalActType.Checked;

            Format.FontFamily = FontFamily.Text;
            Format.FontSize = FontSize.Value.ToInt();

            Format.HeaderFontFamily = HeaderFontFamily.Text;
            Format.HeaderFontSize = HeaderFontSize.Value.ToInt();
            return Format;

        }

        private void StartFromNewPage_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void MinistryAutoHeader_CheckedChanged(object sender, EventArgs e)
        {
            // The header font size is editable only while automatic headers are switched on.
            MinistryAutoHeaderFontSize.Enabled = MinistryAutoHeader.Checked;
        }

        /// <summary>
        /// A single handler shared by every editor. It forwards the event unchanged to the base
        /// class.
        /// </summary>
        private void OnEditValueChanged(object sender, EventArgs e)
        {
            DoEditValueChanged(sender, e);
        }

    }
}
