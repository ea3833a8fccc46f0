/*
 * Wizard page where the user picks a saved request file: the button raises SelectFile, and the
 * read-only box shows the path set through FilePath.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.OfficeMailbox.Forms.Presentation.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;

namespace Solmeren.OfficeMailbox.Forms.Controls
{
    /// <summary>
    /// Strona wyboru zapisanego pliku wniosku (paczki archiwalnej) do podpisania i wysłania.
    /// </summary>
    public class SelectArchivePackageFileControl : BaseWizardControl, ISelectArchivePackageFileControlView
    {
        private SelectArchivePackageFileControlPresenter presenter;
        private readonly TextEdit txtFilePath;
        private readonly SimpleButton btnSelect;

        public event EventHandler<EventArgs> SelectFile;

        public SelectArchivePackageFileControl()
        {
            Controls.Add(new LabelControl { Text = "Plik wniosku:", Location = new Point(16, 16), AutoSize = true });
            txtFilePath = new TextEdit { Location = new Point(16, 40), Width = 420 };
            // Read-only so the path can only change through the select button.
            txtFilePath.Properties.ReadOnly = true;
            btnSelect = new SimpleButton { Text = "Wybierz...", Location = new Point(444, 38) };
            // OnValidateInput runs after the handlers return, even with no subscriber or a
            // cancelled choice, so validation sees any path set during selection.
            btnSelect.Click += (s, e) => { if (SelectFile != null) SelectFile(this, EventArgs.Empty); OnValidateInput(); };
            Controls.Add(txtFilePath);
            Controls.Add(btnSelect);
        }

        public string FilePath
        {
            set { txtFilePath.Text = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Created before base.OnLoad, so the presenter exists when Load subscribers run.
            this.presenter = new SelectArchivePackageFileControlPresenter(this, GetMasterPresenter());
            base.OnLoad(e);
        }
    }
}
