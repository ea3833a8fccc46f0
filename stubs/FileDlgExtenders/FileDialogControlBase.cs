// Stand-in for the FileDlgExtenders library (a user control that extends the standard file
// dialog with a panel of its own). Only the members its callers use: the standard dialog is shown
// first, then the panel is shown in a small window of its own for the chosen file.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FileDlgExtenders
{
    public enum FileDialogType
    {
        OpenFileDlg,
        SaveFileDlg
    }

    public class FileDialogControlBase : UserControl
    {
        private FileDialog m_Dialog;
        private FileDialogType m_Type = FileDialogType.OpenFileDlg;

        /// <summary>
        /// The standard dialog behind this control; it is made again when FileDlgType changes.
        /// </summary>
        public FileDialog MSDialog
        {
            get
            {
                if (m_Dialog == null)
                {
                    m_Dialog = m_Type == FileDialogType.SaveFileDlg ? (FileDialog)new SaveFileDialog() : new OpenFileDialog();
                }
                return m_Dialog;
            }
        }

        public FileDialogType FileDlgType
        {
            get { return m_Type; }
            set
            {
                if (m_Type != value)
                {
                    m_Type = value;
                    m_Dialog = null;
                }
            }
        }

        public string FileDlgInitialDirectory
        {
            get { return MSDialog.InitialDirectory; }
            set { MSDialog.InitialDirectory = value; }
        }

        public string FileDlgFilter
        {
            get { return MSDialog.Filter; }
            set { MSDialog.Filter = value; }
        }

        public string FileDlgDefaultExt
        {
            get { return MSDialog.DefaultExt; }
            set { MSDialog.DefaultExt = value; }
        }

        /// <summary>
        /// The file chosen in the last ShowDialog; empty before that.
        /// </summary>
        public string FileName { get; private set; } = string.Empty;

        /// <summary>
        /// Called with the chosen file before the panel is shown.
        /// </summary>
        protected virtual void OnFileNameChanged(string fileName)
        {
        }

        public DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            DialogResult result = owner == null ? MSDialog.ShowDialog() : MSDialog.ShowDialog(owner);
            if (result != DialogResult.OK)
            {
                return result;
            }

            FileName = MSDialog.FileName;
            OnFileNameChanged(FileName);

            using (Form host = new Form())
            {
                host.Text = System.IO.Path.GetFileName(FileName);
                host.FormBorderStyle = FormBorderStyle.FixedDialog;
                host.StartPosition = FormStartPosition.CenterParent;
                host.MinimizeBox = host.MaximizeBox = false;
                host.ShowInTaskbar = false;

                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
                Button cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
                Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30, Padding = new Padding(4) };
                buttons.Controls.Add(ok);
                buttons.Controls.Add(cancel);

                Control parent = Parent;
                Dock = DockStyle.Fill;
                host.ClientSize = new Size(Math.Max(Width, 300), Height + buttons.Height);
                host.Controls.Add(this);
                host.Controls.Add(buttons);
                host.AcceptButton = ok;
                host.CancelButton = cancel;

                result = owner == null ? host.ShowDialog() : host.ShowDialog(owner);
                host.Controls.Remove(this);
                if (parent != null)
                {
                    parent.Controls.Add(this);
                }
            }
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Dialog != null)
            {
                m_Dialog.Dispose();
                m_Dialog = null;
            }
            base.Dispose(disposing);
        }
    }
}
