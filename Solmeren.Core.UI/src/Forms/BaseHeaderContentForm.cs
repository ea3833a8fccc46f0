/*
 * Builds a DevExpress form laid out as a bold header label, a button strip and a content area. Its
 * message boxes use the form's title as their caption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Core.UI.Views;

namespace Solmeren.Core.UI.Forms
{
    /// <summary>
    /// Form with a header line on top, a menu panel below it for the form's buttons and a content
    /// panel filling the rest.
    /// </summary>
    public class BaseHeaderContentForm : XtraForm, IBaseHeaderFormView
    {
        private LabelControl lblHeader;
        protected PanelControl pnlMenu;
        protected PanelControl pnlContent;

        public string Header
        {
            get { return lblHeader.Text; }
        }

        public BaseHeaderContentForm()
            : this(string.Empty)
        {
        }

        public BaseHeaderContentForm(string header)
        {
            // The label must exist before its text is set, so InitializeComponent runs first.
            InitializeComponent();
            lblHeader.Text = header;
        }

        public void ShowErrorMessage(String message)
        {
            XtraMessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowInfoMessage(String message)
        {
            XtraMessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Controls are docked starting from the last one added. The header takes the top 29
        /// pixels, the menu the next 32, and the content fills the remaining 315 of the 376-pixel
        /// client height.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeader = new LabelControl();
            this.pnlMenu = new PanelControl();
            this.pnlContent = new PanelControl();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblHeader.Dock = DockStyle.Top;
            this.lblHeader.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
            this.lblHeader.Location = new Point(0, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Padding = new Padding(5, 0, 0, 0);
            this.lblHeader.Size = new Size(559, 29);
            // 
            // pnlMenu
            // 
            this.pnlMenu.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMenu.Dock = DockStyle.Top;
            this.pnlMenu.Location = new Point(0, 29);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new Size(559, 32);
            // 
            // pnlContent
            // 
            this.pnlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.Location = new Point(0, 61);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new Size(559, 315);
            // 
            // BaseHeaderContentForm
            // 
            this.ClientSize = new Size(559, 376);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.lblHeader);
            this.Name = "BaseHeaderContentForm";
            this.ResumeLayout(false);
        }
    }
}
