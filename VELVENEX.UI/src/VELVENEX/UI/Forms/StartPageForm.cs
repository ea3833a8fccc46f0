/*
 * Shows a start page that hosts a backstage file menu filling the whole form and passes its file,
 * import and "new" events to the main form's handlers. The constructor builds the designer layout
 * first, then creates the menu control and subscribes to its events. The menu's content is
 * refreshed each time the form is activated.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using VELVENEX.UI.Controls;

namespace VELVENEX.UI.Forms
{    
    public partial class StartPageForm : DevExpress.XtraEditors.XtraForm
    {
        public StartPageForm ()
        {
            // Designer setup runs first so that the form's size and its Activated and Load hooks
            // exist before the menu control is added.
            InitializeComponent();
            InitializeStartPageControl();
        }

        public MenuFileBackstageViewControl MenuFile { get; private set; }

        private void InitializeStartPageControl ()
        {
            // The menu is created without a ribbon and docked to fill the form, with its
            // file-handling buttons turned off and news shown.
            this.MenuFile = new MenuFileBackstageViewControl((RibbonControl)null)
                {Dock = DockStyle.Fill, Visible = true, FileHandlingButtonsVisibility = false, ShowNews = true};

            // MainForm.Instance must already be set when this form is constructed, because every
            // subscription below reads it; each event is then handled by the main form rather than
            // here.
            this.MenuFile.SaveAsButtonClicked += MainForm.Instance.MenuFile_SaveAsButtonClicked;
            this.MenuFile.SaveButtonClicked += MainForm.Instance.MenuFile_SaveButtonClicked;
            this.MenuFile.OpenButtonClicked += MainForm.Instance.MenuFile_OpenButtonClicked;
            this.MenuFile.OpenRecentlyUsedFile += MainForm.Instance.MenuFile_OpenRecentlyUsedFile;
            this.MenuFile.CloseButtonClicked += MainForm.Instance.MenuFile_CloseButtonClicked;
            this.MenuFile.OptionsButtonClicked += MainForm.Instance.MenuFile_OptionsButtonClicked;
            this.MenuFile.ExitButtonClicked += MainForm.Instance.MenuFile_ExitButtonClicked;
            this.MenuFile.NewButtonClicked += MainForm.Instance.MenuFile_NewButtonClicked;
            this.MenuFile.MenuHidden += MainForm.Instance.MenuFile_MenuHidden;
            this.MenuFile.ImportBudgetResolutionClicked += MainForm.Instance.MenuFile_ImportBudgetResolutionClicked;
            this.MenuFile.ImportNordaria += MainForm.Instance.MenuFile_ImportNordaria;
            this.MenuFile.ImportLapx += MainForm.Instance.MenuFile_ImportLapx;
            this.MenuFile.ImportXml += MainForm.Instance.MenuFile_ImportXml;
            this.MenuFile.NewAmendmentLegalActButtonClicked
                += MainForm.Instance.MenuFile_NewAmendmentLegalActButtonClicked;
            this.MenuFile.NewTrackingChangesAmendmentLegalActButtonClicked
                += MainForm.Instance.MenuFile_NewTrackingChangesAmendmentLegalActButtonClicked;
            this.MenuFile.NewTjButtonClicked += MainForm.Instance.MenuFile_NewTjButtonClicked;
            this.MenuFile.SOLLALORButtonClicked += MainForm.Instance.MenuFile_SOLLALORButtonClicked;
            this.MenuFile.UPEButtonClicked += MainForm.Instance.MenuFile_UPEButtonClicked;
        
            // Once added to Controls, the menu belongs to the form and is disposed along with it.
            this.Controls.Add(MenuFile);
        }

        private void StartPageForm_Activated (object sender, EventArgs e)
        {
            // Activated fires whenever the form regains focus, so the menu is refreshed on every
            // return to the start page and not only once at load.
            MenuFile.RefreshContent();
        }

        private void StartPageForm_Load (object sender, EventArgs e)
        {

        }
    }
}
