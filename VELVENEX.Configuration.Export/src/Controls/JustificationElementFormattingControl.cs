/*
 * Edits a JustificationElementFormatting through a docked WinForms control. GetControl builds one
 * under a parent, and GetFormatting later finds it by element name and calls Save. Loading passes
 * the same format to the embedded attachment control and fills the checkboxes and letter-spacing
 * combo. Saving takes the embedded control's result and writes the justification fields over it.
 * Edit events from the checkboxes and combo go to the base class.
 */
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Enumerations;
using System;
using System.Windows.Forms;
using CommonShared.Extensions;
using System.Linq;
using CommonShared;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using Solmeren.Common;

namespace VELVENEX.Configuration.Export.Controls
{
    public partial class JustificationElementFormattingControl : ElementFormatingControlBase
    {

        public static JustificationElementFormattingControl GetControl(JustificationElementFormatting format, string elementName, Control parent)
        {
            var control = new JustificationElementFormattingControl(format, elementName);
            control.Padding = new Padding(0, 0, 0, 10);
            parent.Controls.Add(control);

            control.Dock = DockStyle.Top;
            return control;
        }
        public static JustificationElementFormatting GetFormatting(string elementName, Control parent)
        {

            // Only the parent's direct children are searched and the first name match wins, so two
            // controls with one element name would hide the second; with no match the result is
            // null.
            foreach (Control control in parent.Controls)
            {
                if (control is JustificationElementFormattingControl && (control as JustificationElementFormattingControl).ElementName == elementName)
                    return (control as JustificationElementFormattingControl).Save();
            }
            return null;
        }
        public JustificationElementFormatting Format { get; private set; }
        public string ElementName { get; private set; }

        public JustificationElementFormattingControl()
        {
            InitializeComponent();

			// The combo holds the enum's description strings, not its values, which is why loading
			// writes GetDescription text and saving parses the text back by description.
			LetterSpacing.Properties.Items.AddRange(typeof(LetterSpacingType).GetDescriptions().ToArray());
        }

        public JustificationElementFormattingControl(JustificationElementFormatting format, string elementName) : this()
        {
            LoadData(format, elementName);
        }

        private void LoadData(JustificationElementFormatting format, string elementName)
        {
            Format = format;
            ElementName = elementName;

            grMain.Text = elementName.UppercaseFirst();
            grMain.CaptionImage = ElementImages.GetImageDataByName(elementName);

            LoadData();
        }

        private void LoadData()
        {
            // The embedded attachment control gets the same Format instance and element name
            // before the justification-only editors are filled.
            likeAttachmentFormattingControl.LoadData(Format, ElementName);

            IsBold.Checked = Format.IsBold;
            IsCaps.Checked = Format.IsCaps;

            LetterSpacing.Text = Format.LetterSpacing.GetDescription();

            LikeAttachment.Checked = Format.LikeAttachment;
            GenerateJustificationWithMainDocument.Checked = Format.GenerateJustificationWithMainDocument;
        }

        public JustificationElementFormatting Save()
        {
            // Format is replaced by the embedded control's result, so the fields set below land on
            // that object and override any same-named values it carries.
            Format = likeAttachmentFormattingControl.Save() as JustificationElementFormatting;
            Format.IsCaps = IsCaps.Checked;
            Format.IsBold = IsBold.Checked;

            Format.LikeAttachment = LikeAttachment.Checked;
            Format.LetterSpacing = LetterSpacing.Text.GetEnumByDescriptionAttributeString<LetterSpacingType>();
            Format.GenerateJustificationWithMainDocument = GenerateJustificationWithMainDocument.Checked;

            return Format;
        }

        private void OnEditValueChanged(object sender, EventArgs e)
        {
            DoEditValueChanged(sender, e);
        }
    }
}
