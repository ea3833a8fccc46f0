/*
 * Shows the request's legal acts and their files as a tree on a wizard page and turns button
 * clicks into view events (show, save, sign) for the presenter created in OnLoad, which gets this
 * control as its view. Signing goes through SignRequestAsync: a SigningHelper does the work, and
 * both its Signed result and any exception are passed on as one SignCompleted event.
 * SetSignVisibility can be called from any thread. It moves itself onto the UI thread, then shows
 * or hides the sign button and sets the caption of the wizard's Next button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Common;
using Solmeren.Common.Responses;
using Solmeren.OfficeMailbox.Forms.Presentation.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.CommonClasses;
using Solmeren.CommonClasses.Networking;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using Solmeren.OfficeMailbox.Forms.Security;

namespace Solmeren.OfficeMailbox.Forms.Controls
{
    /// <summary>
    /// Kontrolka podsumowujaca, odpowiedzialna za podpisanie i wyslanie wniosku
    /// </summary>
    public class RequestSummaryControl : BaseWizardControl, IRequestSummaryControlView, IBaseRequestControl
    {
        /// <summary>
        /// Prezenter obslugujacy ta kontrolke.
        /// </summary>
        private RequestSummaryControlPresenter presenter;

        private IContainer components;
        private GroupControl grProposalFiles;
        private TreeView tvFiles;
        private SimpleButton btnSaveProposal;
        private LabelControl lblSaveProposal;
        private GroupControl grProposalActions;
        private SimpleButton btnSignRequest;
        private SimpleButton btnShowRequest;
        /// <summary>
        /// Its Checked state is sent as the bool payload of ShowRequest, so the handler knows
        /// whether the preview should leave out the signature.
        /// </summary>
        private CheckEdit cbHidePreviewSignature;

        /// <summary>
        /// Zdarzenie zachodzace, kiedy nalezy wyswietlic podglad wniosku.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ShowRequest;

        /// <summary>
        /// Zdarzenie zachodzace, gdy nalezy zapisac wniosek.
        /// </summary>
        public event EventHandler<EventArgs> SaveRequest;

        /// <summary>
        /// Zdarzenie zachodzace, kiedy nalezy podpisac wniosek
        /// </summary>
        public event EventHandler<EventArgs> SignRequest;

        /// <summary>
        /// Zdarzenie zachodzace, kiedy zakonczono podpisywanie wniosku
        /// </summary>
        public event EventHandler<EventArgs<ActionResult>> SignCompleted;

        /// <summary>
        /// Tworzy instancje kontrolki <see cref="RequestSummaryControl"/>
        /// </summary>
        public RequestSummaryControl()
        {
            InitializeComponent();
        }

        #region Irequestsummarycontrolview implementation

        /// <summary>
        /// Tworzy informacje o plikach wniosku.
        /// </summary>
        /// <param name="legalActs">Lista przepisow, dla ktorych tworzone jest drzewo.</param>
        public void PopulateRequestTree(LegalActInfoPreview[] legalActs)
        {
            // Clearing first means each call replaces the tree instead of adding to it.
            tvFiles.Nodes.Clear();
            foreach (LegalActInfoPreview info in legalActs)
            {
                TreeNode node = new TreeNode(info.Title);
                node.ImageIndex = 0;
                node.SelectedImageIndex = 0;

                // The files become a list so they can be read by index. The first file hangs under
                // the act node, and every later file hangs under that first file node, not beside
                // it. For example, act T with files A, B, C gives T → A → {B, C}. An act with no
                // files is added as a single node.
                var files = info.Files.ToList();
                if (files.Count() > 0)
                {
                    TreeNode child = CreateFileNode(files[0]);
                    node.Nodes.Add(child);
                    // 0 element juz jest dodany, dodajemy pozostale
                    for (int i = 1; i < files.Count; i++)
                    {
                        TreeNode child2 = CreateFileNode(files[i]);
                        child.Nodes.Add(child2);
                    }
                }
                tvFiles.Nodes.Add(node);
            }
            // Expanding all nodes shows the nested files without any clicks.
            tvFiles.ExpandAll();
        }

        /// <summary>
        /// Tworzy wezel opisujacy plik umowy.
        /// </summary>
        /// <param name="file">Plik umowy, dla ktorego nalezy stworzyc wezel drzewka.</param>
        /// <returns>Wezel drzewka opisujacy plik umowy.</returns>
        private TreeNode CreateFileNode(LegalActFileInfoPreview file)
        {
            // Tag keeps the preview object so a selected node can be traced back to its file.
            // Image index 1 marks files, while act nodes use 0.
            TreeNode child = new TreeNode(file.FileName);
            child.Tag = file;
            child.ImageIndex = 1;
            child.SelectedImageIndex = 1;
            return child;
        }

        /// <summary>
        /// Podpisuje wniosek i wysyla informacje o poprawnosci
        /// podpisu do zainteresowanego
        /// </summary>
        /// <param name="requestPath">Folder z wnioskiem</param>
        /// <param name="proxy">Ewentualne ustawienia proxy</param>
        public void SignRequestAsync(string requestPath, ProxySettings proxy)
        {
            // Any exception from signing is logged as critical and reported through SignCompleted
            // as an error, just like a failure the helper reports through Signed.
            try
            {
                // Only on a background thread are the wizard form's skins set up with true before
                // signing.
                if (System.Threading.Thread.CurrentThread.IsBackground)
                    GetWizardForm().InitializeSkins(true);
                SigningHelper signingHelper = new SigningHelper();
                // The handler is attached before Sign is called, so a Signed event raised during
                // Sign still reaches SignCompleted.
                signingHelper.Signed += new EventHandler<EventArgs<ActionResult>>(signingHelper_Signed);
                SolmerenLogger.Log(ErrorLevels.Debug, "Podpisuję async");
                signingHelper.Sign(requestPath, proxy);
                SolmerenLogger.Log(ErrorLevels.Debug, "Skończyłem podpisywanie async");
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Critical, ex);
                // The exception becomes an error ActionResult that carries its message. It goes
                // through the same handler, so listeners get failures the same way as normal
                // results.
                signingHelper_Signed(this, new EventArgs<ActionResult>(ActionResult.CreateError(ex.Message)));
            }
        }

        /// <summary>
        /// Ustawia widzialnosc kontrolki do podpisania wniosku.
        /// </summary>
        /// <param name="canBeSign"><see langword="true"/> jesli wniosek moze
        /// byc podpisany, <see langword="false"/> w przeciwnym wypadku.</param>
        public void SetSignVisibility(bool canBeSign)
        {
            if (InvokeRequired)
            {
                // Invoke blocks until the call has run again on the UI thread. The return stops
                // the rest of the method from touching controls off that thread.
                Invoke(new HandleSetSignVisibilityDelgate(SetSignVisibility), new object[] { canBeSign });
                return;
            }// if

            btnSignRequest.Visible = canBeSign;
            var wiz = GetWizard();
            if (wiz != null)
            {
                // If signing is not possible, Next reads "Wyślij", otherwise "Dalej". With no
                // wizard found, only the button's visibility changes.
                if (!canBeSign)
                    wiz.NextText = "&Wyślij";
                else
                    wiz.NextText = "&Dalej";
            }// if
        }

        /// <summary>
        /// Wyswietla podglad wniosku.
        /// </summary>
        /// <param name="filePath">Plik, ktorego zawartosc ma byc wyswietlona w podgladzie.</param>
        public void ShowRequestPreview(string filePath)
        {
            RequestPreviewForm form = new RequestPreviewForm(filePath);
            // ShowDialog is modal, so this call does not return until the preview is closed.
            form.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Event informujacy, jeste podpisano plik (async)
        /// </summary>
        void signingHelper_Signed(object sender, EventArgs<ActionResult> e)
        {
            // With no subscriber, the signing result is simply dropped.
            if (SignCompleted != null)
                SignCompleted(this, e);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The presenter is made before base.OnLoad raises Load, so it already exists when Load
            // handlers run. A second load would replace it.
            this.presenter = new RequestSummaryControlPresenter(this, GetMasterPresenter());
            base.OnLoad(e);
        }

        private void btnSaveProposal_Click(object sender, EventArgs e)
        {
            if (SaveRequest != null)
                SaveRequest(this, EventArgs.Empty);
        }

        private void btnSignRequest_Click(object sender, EventArgs e)
        {
            if (SignRequest != null)
                SignRequest(this, EventArgs.Empty);
        }

        private void btnShowRequest_Click(object sender, EventArgs e)
        {
            ShowRequestView();
        }

        internal void ShowRequestView()
        {
            // The preview request carries whether the "Nie pokazuj podpisu" box is checked at the
            // moment of the click.
            if (ShowRequest != null)
                ShowRequest.Invoke(this, new EventArgs<bool>(cbHidePreviewSignature.Checked));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// grProposalActions is docked to the bottom, 52 pixels high, and grProposalFiles fills
        /// what is left. The sign and save buttons are anchored bottom-right so they stay at the
        /// right edge when the control is resized.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RequestSummaryControl));
            this.grProposalFiles = new GroupControl();
            this.tvFiles = new TreeView();
            this.btnSaveProposal = new SimpleButton();
            this.lblSaveProposal = new LabelControl();
            this.grProposalActions = new GroupControl();
            this.btnShowRequest = new SimpleButton();
            this.btnSignRequest = new SimpleButton();
            this.cbHidePreviewSignature = new CheckEdit();
            ((ISupportInitialize)(this.grProposalFiles)).BeginInit();
            this.grProposalFiles.SuspendLayout();
            ((ISupportInitialize)(this.grProposalActions)).BeginInit();
            this.grProposalActions.SuspendLayout();
            ((ISupportInitialize)(this.cbHidePreviewSignature.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grProposalFiles
            // 
            this.grProposalFiles.Controls.Add(this.tvFiles);
            this.grProposalFiles.Dock = DockStyle.Fill;
            this.grProposalFiles.Location = new Point(0, 0);
            this.grProposalFiles.Name = "grProposalFiles";
            this.grProposalFiles.Size = new Size(1054, 545);
            this.grProposalFiles.TabIndex = 22;
            this.grProposalFiles.Text = "Pliki wniosku";
            // 
            // tvFiles
            // 
            this.tvFiles.Dock = DockStyle.Fill;
            this.tvFiles.Location = new Point(2, 22);
            this.tvFiles.Name = "tvFiles";
            this.tvFiles.Size = new Size(1050, 521);
            this.tvFiles.TabIndex = 0;
            // 
            // btnSaveProposal
            // 
            this.btnSaveProposal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSaveProposal.Image = (Image)resources.GetObject("btnSaveProposal.Image");
            this.btnSaveProposal.Location = new Point(927, 25);
            this.btnSaveProposal.Name = "btnSaveProposal";
            this.btnSaveProposal.Size = new Size(122, 23);
            this.btnSaveProposal.TabIndex = 2;
            this.btnSaveProposal.Text = "Zapisz plik wniosku";
            this.btnSaveProposal.Click += new EventHandler(this.btnSaveProposal_Click);
            // 
            // lblSaveProposal
            // 
            this.lblSaveProposal.Appearance.ForeColor = Color.DimGray;
            this.lblSaveProposal.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.lblSaveProposal.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.lblSaveProposal.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblSaveProposal.Enabled = false;
            this.lblSaveProposal.Location = new Point(5, 54);
            this.lblSaveProposal.Name = "lblSaveProposal";
            this.lblSaveProposal.Size = new Size(153, 129);
            this.lblSaveProposal.TabIndex = 3;
            // 
            // grProposalActions
            // 
            this.grProposalActions.Controls.Add(this.cbHidePreviewSignature);
            this.grProposalActions.Controls.Add(this.btnShowRequest);
            this.grProposalActions.Controls.Add(this.btnSignRequest);
            this.grProposalActions.Controls.Add(this.lblSaveProposal);
            this.grProposalActions.Controls.Add(this.btnSaveProposal);
            this.grProposalActions.Dock = DockStyle.Bottom;
            this.grProposalActions.Location = new Point(0, 545);
            this.grProposalActions.Name = "grProposalActions";
            this.grProposalActions.Size = new Size(1054, 52);
            this.grProposalActions.TabIndex = 20;
            this.grProposalActions.Text = "Akcje wniosku";
            // 
            // btnShowRequest
            // 
            this.btnShowRequest.Image = (Image)resources.GetObject("btnShowRequest.Image");
            this.btnShowRequest.Location = new Point(5, 24);
            this.btnShowRequest.Name = "btnShowRequest";
            this.btnShowRequest.Size = new Size(111, 23);
            this.btnShowRequest.TabIndex = 5;
            this.btnShowRequest.Text = "Pokaż wniosek";
            this.btnShowRequest.Click += new EventHandler(this.btnShowRequest_Click);
            // 
            // btnSignRequest
            // 
            this.btnSignRequest.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSignRequest.Image = (Image)resources.GetObject("btnSignRequest.Image");
            this.btnSignRequest.Location = new Point(797, 25);
            this.btnSignRequest.Name = "btnSignRequest";
            this.btnSignRequest.Size = new Size(124, 23);
            this.btnSignRequest.TabIndex = 4;
            this.btnSignRequest.Text = "Podpisz plik wniosku";
            this.btnSignRequest.Click += new EventHandler(this.btnSignRequest_Click);
            // 
            // cbHidePreviewSignature
            // 
            this.cbHidePreviewSignature.Location = new Point(123, 27);
            this.cbHidePreviewSignature.Name = "cbHidePreviewSignature";
            this.cbHidePreviewSignature.Properties.Caption = "Nie pokazuj podpisu";
            this.cbHidePreviewSignature.Size = new Size(124, 19);
            this.cbHidePreviewSignature.TabIndex = 6;
            // 
            // RequestSummaryControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grProposalFiles);
            this.Controls.Add(this.grProposalActions);
            this.Name = "RequestSummaryControl";
            this.Size = new Size(1054, 597);
            ((ISupportInitialize)(this.grProposalFiles)).EndInit();
            this.grProposalFiles.ResumeLayout(false);
            ((ISupportInitialize)(this.grProposalActions)).EndInit();
            this.grProposalActions.ResumeLayout(false);
            ((ISupportInitialize)(this.cbHidePreviewSignature.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Matches SetSignVisibility's signature so the method can re-invoke itself through
        /// Control.Invoke.
        /// </summary>
        private delegate void HandleSetSignVisibilityDelgate(bool canBeSign);
    }
}
