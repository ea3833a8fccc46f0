/*
 * Edits one BinaryAttachmentElementFormatting through a panel of editors: LoadData copies the
 * object's values into the editors, and Save writes the editor values back into that same object
 * and returns it. The static GetControl builds a control, adds it to a container and docks it to
 * the top. GetFormatting later finds the control by element name among that container's direct
 * children and calls Save on it. Only the Alignment, FontSize and DrawBinaryHeader editors raise
 * OnEditValueChanged; the hidden spacing and indent editors are still loaded and saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CommonShared;
using CommonShared.Extensions;
using DevExpress.XtraEditors;
using Solmeren.Zipx.Package.Properties.Formatting;
using System.Windows.Forms;

namespace VELVENEX.Configuration.Export.Controls
{
    public partial class BinaryAttachmentElementFormattingControl : ElementFormatingControlBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public BinaryAttachmentElementFormattingControl()
        {
            // The editors must exist before their item lists are filled, so InitializeComponent
            // runs first.
            InitializeComponent();
            // The combo lists the enum's descriptions, not its names; LoadData shows a description
            // and Save converts the chosen description back to an enum value.
            this.Alignment.Properties.Items.AddRange(typeof(CommonShared.Enumerations.TextAlignment).GetDescriptions().ToArray());
            this.LineSpacing.Properties.Items.AddRange(typeof(CommonShared.Enumerations.LineSpacingValue).GetDescriptions().ToArray());
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="format"></param>
        /// <param name="elementName"></param>
        public BinaryAttachmentElementFormattingControl(BinaryAttachmentElementFormatting format, string elementName)
            : this()
        {
            // Controls built with the parameterless constructor have a null Format until
            // LoadData(format, elementName) is called, and both the private LoadData and Save read
            // Format.
            LoadData(format, elementName);
        }


        /// <summary>
        /// Obiekt zawierający informację o formatowaniu elementu jednostki
        /// </summary>
        public BinaryAttachmentElementFormatting Format { get; private set; }


        /// <summary>
        /// Nazwa elementu
        /// </summary>
        public string ElementName { get; private set; }

        /// <summary>
        /// Wczytuje ustawienia formatowania
        /// </summary>
        /// <param name="format"></param>
        /// <param name="elementName"></param>
        public void LoadData(BinaryAttachmentElementFormatting format, string elementName)
        {
            this.Format = format;
            ElementName = elementName;
            // The group caption shows the element name with its first letter uppercased.
            this.grMain.Text = elementName.UppercaseFirst();
            // The caption image is looked up by element name among the ImageList keys set in the
            // designer.
            this.grMain.CaptionImage = ElementImages.GetImageDataByName(elementName);
            LoadData();
        }

        /// <summary>
        /// Pushes every Format value into its editor, including the editors that the designer
        /// hides.
        /// </summary>
        private void LoadData()
        {
            this.Alignment.Text = Format.Alignment.GetDescription();
            this.LeftIndent.Value = Format.LeftIndent.ToDecimal();
            this.RightIndent.Value = Format.RightIndent.ToDecimal();
            this.SpaceBefore.Value = Format.SpaceBefore.ToDecimal();
            this.SpaceAfter.Value = Format.SpaceAfter.ToDecimal();
            this.LineSpacing.Text = Format.LineSpacing.GetDescription();
            this.DrawBinaryHeader.Checked = this.Format.DrawBinaryHeader;
            this.FontSize.Value = this.Format.FontSize.ToDecimal();
        }
        /// <summary>
        /// Pobiera aktualny stan formatowania
        /// </summary>
        public BinaryAttachmentElementFormatting Save()
        {
            // Alignment.Text must match one of the descriptions added in the constructor for this
            // conversion back to the enum.
            Format.Alignment = (CommonShared.Enumerations.TextAlignment)typeof(CommonShared.Enumerations.TextAlignment).GetEnumByDescriptionAttributeString(Alignment.Text);
            Format.LeftIndent = TypeExtensions.ToDouble(LeftIndent.Value);
            Format.RightIndent = TypeExtensions.ToDouble(RightIndent.Value);
            Format.SpaceBefore = SpaceBefore.Value.ToDouble(true);
            Format.SpaceAfter = SpaceAfter.Value.ToDouble(true);
            Format.LineSpacing = (CommonShared.Enumerations.LineSpacingValue)typeof(CommonShared.Enumerations.LineSpacingValue).GetEnumByDescriptionAttributeString(LineSpacing.Text);
            // StartFromNewPage is set to true on every save, whatever value the object held
            // before.
            Format.StartFromNewPage = true;

            // Save changes the Format object given to LoadData and returns that same instance, not
            // a copy.
            this.Format.DrawBinaryHeader = this.DrawBinaryHeader.Checked;
            // The font size editor accepts only whole numbers (digits-only mask, no floats), so it
            // is converted to an int.
            this.Format.FontSize = this.FontSize.Value.ToInt();
            return Format;
        }

        /// <summary>
        /// Pobiera formatowanie dla elementu
        /// </summary>
        /// <param name="elementName"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static BinaryAttachmentElementFormatting GetFormatting(string elementName, Control parent)
        {
            // Only the direct children of parent are checked, not nested containers.
            foreach (Control control in parent.Controls)
            {
                // The first control whose ElementName matches is saved and returned.
                if (control is BinaryAttachmentElementFormattingControl
                    && (control as BinaryAttachmentElementFormattingControl).ElementName == elementName)
                    return (control as BinaryAttachmentElementFormattingControl).Save();
            }
            // Returns null when parent holds no formatting control for this element name.
            return null;
        }

        /// <summary>
        /// Zwraca kontrolkę formatowania w określonym kontenerze
        /// </summary>
        /// <param name="format">Formatowanie</param>
        /// <param name="elementName"></param>
        /// <param name="parent">Kontener</param>
        /// <returns></returns>
        public static BinaryAttachmentElementFormattingControl GetControl(
            BinaryAttachmentElementFormatting format,
            string elementName,
            Control parent)
        {
            var result = new BinaryAttachmentElementFormattingControl(format, elementName);
            // The 10-pixel bottom padding leaves a gap between controls stacked in the same
            // container.
            result.Padding = new Padding(0, 0, 0, 10);
            parent.Controls.Add(result);
            result.Dock = DockStyle.Top;
            return result;
        }

        private void OnEditValueChanged(object sender, EventArgs e)
        {
            // The change is passed on to DoEditValueChanged, which the base class provides.
            DoEditValueChanged(sender, e);
        }

        /// <summary>
        /// Włącza/wyłącza widoczność ramki oraz nagłówka grupy
        /// </summary>
        [Description("Show or hide group panel caption.")]
        [Category("Behavior")]
        public bool GroupVisible
        {
            // Reports true only while the group shows the Default border.
            get { return grMain.BorderStyle == DevExpress.XtraEditors.Controls.BorderStyles.Default; }
            set
            {
                // Border and caption are switched together, so the getter, which checks only the
                // border, also reflects whether the caption is shown.
                if (value)
                {
                    grMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                    grMain.ShowCaption = true;
                }
                else
                {
                    grMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    grMain.ShowCaption = false;
                }
                // Invalidate repaints the control after the border and caption change.
                this.Invalidate();
            }
        }
    }
}
