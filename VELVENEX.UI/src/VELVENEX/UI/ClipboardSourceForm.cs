/*
 * Asks the user, in a modal dialog, how clipboard content from an office application should be
 * pasted, and returns the choice. GetSource builds and shows the form. Each button handler stores
 * its mode in the source field and sets DialogResult to OK, which closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using VELVENEX.Project.Excel;



namespace VELVENEX.UI
{
    public partial class ClipboardSourceForm : XtraForm
    {
        /// <summary>
        /// Starts as None and is read by GetSource only after an OK result.
        /// </summary>
        OfficeClipboardSource source = OfficeClipboardSource.None;

        public ClipboardSourceForm()
        {
            InitializeComponent();
        }

        public static OfficeClipboardSource GetSource(bool showTableButton, CompatibleApplication application)
        {
            using (var form = new ClipboardSourceForm())
            {
                form.Text = "Wklejanie z " + application.GetDescription();

                // A disabled table button can't be clicked, so Table can't be returned then.
                if (!showTableButton)
                    form.btnPasteAsTable.Enabled = false;

                // Closing the window any other way gives a non-OK result, so the method returns
                // None.
                if (form.ShowDialog() == DialogResult.OK)
                    return form.source;
            }

            return OfficeClipboardSource.None;
        }

        void btnPasteAsText_Click(object sender, EventArgs e)
        {
            this.source = OfficeClipboardSource.Text;
            // Assigning DialogResult on a modal form closes it and ends ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        void btnPasteAsTable_Click(object sender, EventArgs e)
        {
            this.source = OfficeClipboardSource.Table;
            this.DialogResult = DialogResult.OK;
        }

        void btnPasteAsImage_Click(object sender, EventArgs e)
        {
            this.source = OfficeClipboardSource.Image;
            this.DialogResult = DialogResult.OK;
        }

        void btnPasteAsTextFormatted_Click(object sender, EventArgs e)
        {
            this.source = OfficeClipboardSource.FormattedText;
            this.DialogResult = DialogResult.OK;
        }

        private void btnAnalizeText_Click(object sender, EventArgs e)
        {
            this.source = OfficeClipboardSource.AnalizeText;
            this.DialogResult = DialogResult.OK;
        }
    }

}
