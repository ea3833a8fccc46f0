/*
 * Shows a worksheet attachment's bytes in a spreadsheet control that fills the tab, under a top
 * strip of buttons. The buttons turn clicks into the Delete, AcceptChanges and RejectChanges
 * events, with this control as sender. The owner listens to those events, sets InternalRelation,
 * and switches locking and button visibility through IsLocked and the two Show methods.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSpreadsheet;
using Legislator.Configuration.Models;
using Legislator.Forms.Controllers;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Common.Controls;

namespace VELVENEX.Editor.Excel.Controls
{
    /// <summary>
    /// The tab content of a worksheet attachment (.lws): the sheet itself, editable in place, with
    /// the delete and accept/reject buttons of an attachment.
    /// </summary>
    public class ExcelAttachmentControl : XtraUserControl, IBinaryAttachmentControl
    {
        private readonly SimpleButton btnDelete = new SimpleButton { Text = "Usuń załącznik", Dock = DockStyle.Right, Width = 120 };
        /// <summary>
        /// Accept and reject start hidden; only ShowTrackingChangesButtons(true) shows them.
        /// </summary>
        private readonly SimpleButton btnAcceptChanges = new SimpleButton { Text = "Akceptuj", Dock = DockStyle.Right, Width = 100, Visible = false };
        private readonly SimpleButton btnRejectChanges = new SimpleButton { Text = "Odrzuć", Dock = DockStyle.Right, Width = 100, Visible = false };

        public event EventHandler Delete;
        public event EventHandler<AcceptanceTypeData> AcceptChanges;
        public event EventHandler<AcceptanceTypeData> RejectChanges;

        public ExcelAttachmentControl(byte[] data, IMessageBoxControllerSingleton messageBoxController, IZipxConfiguration zipxConf)
        {
            this.MessageBoxController = messageBoxController;
            this.ZipxConf = zipxConf;

            this.Spreadsheet = new SpreadsheetControl { Dock = DockStyle.Fill };
            // Null or empty data skips loading and leaves the control with the document it starts
            // with. Otherwise the bytes are read as an OpenXml workbook, and nothing here catches
            // a failed load, so its exception leaves the constructor.
            if (data != null && data.Length > 0)
            {
                using (var stream = new MemoryStream(data))
                {
                    this.Spreadsheet.Document.LoadDocument(stream, DevExpress.Spreadsheet.DocumentFormat.OpenXml);
                }
            }

            var buttons = new PanelControl { Dock = DockStyle.Top, Height = 28 };
            // All three buttons dock right, and the highest-index control docks first. Delete
            // therefore ends at the far right, and left to right they read Accept, Reject, Delete.
            buttons.Controls.AddRange(new Control[] { this.btnAcceptChanges, this.btnRejectChanges, this.btnDelete });
            this.btnDelete.Click += (sender, e) => this.Delete?.Invoke(this, EventArgs.Empty);
            this.btnAcceptChanges.Click += (sender, e) => this.AcceptChanges?.Invoke(this, new AcceptanceTypeData { CauseRequired = false, Kind = UnitTrackingChangeStatus.Accepted, Name = "Akceptacja" });
            // Rejection is the only action whose event data sets CauseRequired.
            this.btnRejectChanges.Click += (sender, e) => this.RejectChanges?.Invoke(this, new AcceptanceTypeData { CauseRequired = true, Kind = UnitTrackingChangeStatus.Rejected, Name = "Odrzucenie" });

            // The sheet is added before the top panel, so the panel docks first and the sheet
            // fills the remaining area.
            this.Controls.Add(this.Spreadsheet);
            this.Controls.Add(buttons);
        }

        public IMessageBoxControllerSingleton MessageBoxController { get; }

        public IZipxConfiguration ZipxConf { get; }

        public SpreadsheetControl Spreadsheet { get; }

        public InternalRelation InternalRelation { get; set; }

        /// <summary>
        /// This property is write-only. Locking makes the sheet read-only and disables all three
        /// buttons but leaves their visibility alone. The Show methods never touch Enabled, so a
        /// button shown while the control is locked stays disabled until IsLocked is set to false.
        /// </summary>
        public bool IsLocked
        {
            set
            {
                this.Spreadsheet.ReadOnly = value;
                this.btnDelete.Enabled = !value;
                this.btnAcceptChanges.Enabled = !value;
                this.btnRejectChanges.Enabled = !value;
            }
        }

        public void ShowTrackingChangesButtons(bool flag)
        {
            this.btnAcceptChanges.Visible = flag;
            this.btnRejectChanges.Visible = flag;
        }

        public void ShowDeleteButton(bool flag)
        {
            this.btnDelete.Visible = flag;
        }
    }
}
