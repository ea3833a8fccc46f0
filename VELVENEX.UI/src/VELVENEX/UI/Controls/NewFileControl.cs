/*
 * Presents a backstage page with two groups of large buttons, one for creating new legal act
 * documents and one for importing them from other formats. The control does no work itself: each
 * click handler hides the menu and asks the host menu object passed to the constructor to raise
 * the matching request. The requests are then carried out by whatever handles them on the host.
 * The designer method docks the first header, the new-document panel, the second header and the
 * import panel from top to bottom.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Solmeren.Controls.Extensions;
using VELVENEX.Editor.Plugins;
using Solmeren.ProjectsCommon.LegalAct;

namespace VELVENEX.UI.Controls
{
    public class NewFileControl : XtraUserControl
    {
      /// <summary>
      /// The host menu given to the second constructor; every click handler calls it, so the
      /// parameterless constructor suits only the designer.
      /// </summary>
      IMenuFileBackstageViewControl mfrc;

      private IContainer components;
      private DevExpress.XtraEditors.LabelControl lblMruHeader;
      private System.Windows.Forms.AppMenuBox btnImportBudgetResolution;
      private System.Windows.Forms.AppMenuBox btnNewLapxFile;
      private System.Windows.Forms.AppMenuBox btnImportNORDARIA;
      private System.Windows.Forms.AppMenuBox btnImportXML;
      private System.Windows.Forms.AppMenuBox btnNewAmendmentLegalAct;
      private System.Windows.Forms.Panel pnlNew;
      private System.Windows.Forms.AppMenuBox btnTJ;
      private DevExpress.XtraEditors.LabelControl labelControl1;
      private System.Windows.Forms.Panel pnlImport;
      private System.Windows.Forms.AppMenuBox btnNewTrackingChangesAmendmentLegalAct;
      private System.Windows.Forms.AppMenuBox btnImportLapx;

      public NewFileControl()
      {
        InitializeComponent();
      }

      public NewFileControl(IMenuFileBackstageViewControl menuFile)
        : this()
      {
        this.mfrc = menuFile;
      }


      /// <summary>
      /// The menu is hidden before the request is raised, so the backstage view is already closed
      /// when the host handles it; every handler below keeps the same order.
      /// </summary>
      void btnNewLapxFile_Click(object sender, EventArgs e)
      {
        this.mfrc.HideMenu();
        this.mfrc.RaiseNewButtonClick();
      }

      void btnImportBudgetResolution_Click(object sender, EventArgs e)
      {
        this.mfrc.HideMenu();
        this.mfrc.RaiseImportBudgetResolutionClick();
      }

      void btnImportNORDARIA_Click(object sender, EventArgs e)
      {
        this.mfrc.HideMenu();
        this.mfrc.RaiseImportNordaria();
      }

      void btnImportXML_Click(object sender, EventArgs e)
      {
        this.mfrc.HideMenu();
        this.mfrc.RaiseImportXml();
      }

      void btnNewAmendmentLegalAct_Click(object sender, EventArgs e)
      {
        this.mfrc.HideMenu();
        this.mfrc.RaiseNewAmendmentLegalAct();
      }

      void btnTJ_Click(object sender, EventArgs e)
      {
        this.mfrc.HideMenu();
        this.mfrc.RaiseNewTj();
      }

      void btnNewTrackingChangesAmendmentLegalAct_Click(object sender, EventArgs e)
      {
        this.mfrc.HideMenu();
        this.mfrc.RaiseNewTrackingChangesAmendmentLegalAct();
      }

      void btnImportLapx_Click(object sender, EventArgs e)
      {
        this.mfrc.HideMenu();
        this.mfrc.RaiseImportLapx();
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
        // The components container is disposed only on the disposing path and only when it is
        // non-null; base disposal then releases the child controls.
        if (disposing && (components != null))
        {
          components.Dispose();
        }
        base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(NewFileControl));
        this.lblMruHeader = new DevExpress.XtraEditors.LabelControl();
        this.pnlNew = new System.Windows.Forms.Panel();
        this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
        this.pnlImport = new System.Windows.Forms.Panel();
        this.btnImportLapx = new System.Windows.Forms.AppMenuBox();
        this.btnImportBudgetResolution = new System.Windows.Forms.AppMenuBox();
        this.btnImportNORDARIA = new System.Windows.Forms.AppMenuBox();
        this.btnImportXML = new System.Windows.Forms.AppMenuBox();
        this.btnNewTrackingChangesAmendmentLegalAct = new System.Windows.Forms.AppMenuBox();
        this.btnTJ = new System.Windows.Forms.AppMenuBox();
        this.btnNewLapxFile = new System.Windows.Forms.AppMenuBox();
        this.btnNewAmendmentLegalAct = new System.Windows.Forms.AppMenuBox();
        this.pnlNew.SuspendLayout();
        this.pnlImport.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblMruHeader
        // 
        this.lblMruHeader.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
        this.lblMruHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblMruHeader.Dock = DockStyle.Top;
        this.lblMruHeader.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
        this.lblMruHeader.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
        this.lblMruHeader.LineVisible = true;
        this.lblMruHeader.Location = new System.Drawing.Point(0, 0);
        this.lblMruHeader.Name = "lblMruHeader";
        this.lblMruHeader.Padding = new Padding(5, 0, 0, 0);
        this.lblMruHeader.Size = new System.Drawing.Size(844, 32);
        this.lblMruHeader.TabIndex = 4;
        this.lblMruHeader.Text = "   Utwórz nowe akty prawne";
        // 
        // pnlNew
        // 
        this.pnlNew.Controls.Add(this.btnNewTrackingChangesAmendmentLegalAct);
        this.pnlNew.Controls.Add(this.btnTJ);
        this.pnlNew.Controls.Add(this.btnNewLapxFile);
        this.pnlNew.Controls.Add(this.btnNewAmendmentLegalAct);
        this.pnlNew.Dock = DockStyle.Top;
        this.pnlNew.Location = new System.Drawing.Point(0, 32);
        this.pnlNew.Name = "pnlNew";
        this.pnlNew.Size = new System.Drawing.Size(844, 265);
        this.pnlNew.TabIndex = 20;
        // 
        // labelControl1
        // 
        this.labelControl1.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
        this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl1.Dock = DockStyle.Top;
        this.labelControl1.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
        this.labelControl1.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
        this.labelControl1.LineVisible = true;
        this.labelControl1.Location = new System.Drawing.Point(0, 297);
        this.labelControl1.Name = "labelControl1";
        this.labelControl1.Padding = new Padding(5, 0, 0, 0);
        this.labelControl1.Size = new System.Drawing.Size(844, 32);
        this.labelControl1.TabIndex = 21;
        this.labelControl1.Text = "   Importuj do nowych aktów prawnych ";
        // 
        // pnlImport
        // 
        this.pnlImport.Controls.Add(this.btnImportLapx);
        this.pnlImport.Controls.Add(this.btnImportBudgetResolution);
        this.pnlImport.Controls.Add(this.btnImportNORDARIA);
        this.pnlImport.Controls.Add(this.btnImportXML);
        this.pnlImport.Dock = DockStyle.Fill;
        this.pnlImport.Location = new System.Drawing.Point(0, 329);
        this.pnlImport.Name = "pnlImport";
        this.pnlImport.Size = new System.Drawing.Size(844, 203);
        this.pnlImport.TabIndex = 22;
        // 
        // btnImportLapx
        // 
        this.btnImportLapx.DescriptionText = "Importuj akt prawny z pliku LAPX z poprzednich wersji Edytora Aktów Prawnych XML i VELVENEX XML Legislator.";
        this.btnImportLapx.HeaderText = "Importuj akt prawny z LAPX";
        this.btnImportLapx.Image = ((Image)(resources.GetObject("btnImportLapx.Image")));
        this.btnImportLapx.Location = new System.Drawing.Point(13, 24);
        this.btnImportLapx.Name = "btnImportLapx";
        this.btnImportLapx.Size = new System.Drawing.Size(350, 79);
        this.btnImportLapx.TabIndex = 19;
        this.btnImportLapx.Text = "appMenuBox1";
        this.btnImportLapx.Click += new EventHandler(this.btnImportLapx_Click);
        // 
        // btnImportBudgetResolution
        // 
        this.btnImportBudgetResolution.DescriptionText = "Importuj dokument planistyczny XML programu Besti@ do systemu Legislator jako nową uchwałę budżetową.";
        this.btnImportBudgetResolution.HeaderText = "Importuj uchwałę budżetową";
        this.btnImportBudgetResolution.Image = ((Image)(resources.GetObject("btnImportBudgetResolution.Image")));
        this.btnImportBudgetResolution.Location = new System.Drawing.Point(369, 24);
        this.btnImportBudgetResolution.Name = "btnImportBudgetResolution";
        this.btnImportBudgetResolution.Size = new System.Drawing.Size(350, 79);
        this.btnImportBudgetResolution.TabIndex = 15;
        this.btnImportBudgetResolution.Text = "appMenuBox1";
        this.btnImportBudgetResolution.Click += new EventHandler(this.btnImportBudgetResolution_Click);
        // 
        // btnImportNORDARIA
        // 
        this.btnImportNORDARIA.DescriptionText = "Importuj archiwum ZIP rządowego programu NORDARIA jako nowy dokument systemu Legislator.";
        this.btnImportNORDARIA.HeaderText = "Importuj akt prawny z NORDARIA";
        this.btnImportNORDARIA.Image = ((Image)(resources.GetObject("btnImportNORDARIA.Image")));
        this.btnImportNORDARIA.Location = new System.Drawing.Point(369, 109);
        this.btnImportNORDARIA.Name = "btnImportNORDARIA";
        this.btnImportNORDARIA.Size = new System.Drawing.Size(350, 79);
        this.btnImportNORDARIA.TabIndex = 17;
        this.btnImportNORDARIA.Text = "appMenuBox1";
        this.btnImportNORDARIA.Click += new EventHandler(this.btnImportNORDARIA_Click);
        // 
        // btnImportXML
        // 
        this.btnImportXML.DescriptionText = "Importuj akt prawny z pojedyńczego pliku XML np. obwieszczenie komisarza wyborczego lub uchwałę budżetową utworzoną w innym programie.";
        this.btnImportXML.HeaderText = "Importuj akt prawny z XML";
        this.btnImportXML.Image = ((Image)(resources.GetObject("btnImportXML.Image")));
        this.btnImportXML.Location = new System.Drawing.Point(13, 109);
        this.btnImportXML.Name = "btnImportXML";
        this.btnImportXML.Size = new System.Drawing.Size(350, 79);
        this.btnImportXML.TabIndex = 18;
        this.btnImportXML.Text = "appMenuBox1";
        this.btnImportXML.Click += new EventHandler(this.btnImportXML_Click);
        // 
        // btnNewTrackingChangesAmendmentLegalAct
        // 
        this.btnNewTrackingChangesAmendmentLegalAct.DescriptionText = "Utwórz nowy akt zmieniający w trybie śledzenia zmian treści tekstu źródłowego lub ostatniego tekstu ujednoliconego.";
        this.btnNewTrackingChangesAmendmentLegalAct.HeaderText = "Nowy w trybie śledzenia zmian";
        this.btnNewTrackingChangesAmendmentLegalAct.Image = ((Image)(resources.GetObject("btnNewTrackingChangesAmendmentLegalAct.Image")));
        this.btnNewTrackingChangesAmendmentLegalAct.Location = new System.Drawing.Point(369, 96);
        this.btnNewTrackingChangesAmendmentLegalAct.Name = "btnNewTrackingChangesAmendmentLegalAct";
        this.btnNewTrackingChangesAmendmentLegalAct.Size = new System.Drawing.Size(350, 79);
        this.btnNewTrackingChangesAmendmentLegalAct.TabIndex = 21;
        this.btnNewTrackingChangesAmendmentLegalAct.Click += new EventHandler(this.btnNewTrackingChangesAmendmentLegalAct_Click);
        // 
        // btnTJ
        // 
        this.btnTJ.DescriptionText = "Utwórz nowy plik dokumentu zawierający obwieszczenie o ogłoszeniu tekstu jednolitego aktu prawnego.";
        this.btnTJ.HeaderText = "Nowe obieszczenie t.j.";
        this.btnTJ.Image = ((Image)(resources.GetObject("btnTJ.Image")));
        this.btnTJ.Location = new System.Drawing.Point(369, 181);
        this.btnTJ.Name = "btnTJ";
        this.btnTJ.Size = new System.Drawing.Size(350, 79);
        this.btnTJ.TabIndex = 20;
        this.btnTJ.Text = "appMenuBox1";
        this.btnTJ.Click += new EventHandler(this.btnTJ_Click);
        // 
        // btnNewLapxFile
        // 
        this.btnNewLapxFile.DescriptionText = "Utwórz nowy plik dokumentu aktu prawnego w formacie ZIPX. Dodawaj treść aktu, obrazy i tabele oraz inne zasoby.";
        this.btnNewLapxFile.HeaderText = "Nowy akt prawny";
        this.btnNewLapxFile.Image = ((Image)(resources.GetObject("btnNewLapxFile.Image")));
        this.btnNewLapxFile.Location = new System.Drawing.Point(13, 13);
        this.btnNewLapxFile.Name = "btnNewLapxFile";
        this.btnNewLapxFile.Size = new System.Drawing.Size(339, 77);
        this.btnNewLapxFile.TabIndex = 14;
        this.btnNewLapxFile.Text = "appMenuBox1";
        this.btnNewLapxFile.Click += new EventHandler(this.btnNewLapxFile_Click);
        // 
        // btnNewAmendmentLegalAct
        // 
        this.btnNewAmendmentLegalAct.DescriptionText = "Utwórz nowy plik dokumentu aktu prawnego zawierający zmiany do innych aktów prawnych.";
        this.btnNewAmendmentLegalAct.HeaderText = "Nowy akt zmieniający";
        this.btnNewAmendmentLegalAct.Image = ((Image)(resources.GetObject("btnNewAmendmentLegalAct.Image")));
        this.btnNewAmendmentLegalAct.Location = new System.Drawing.Point(369, 11);
        this.btnNewAmendmentLegalAct.Name = "btnNewAmendmentLegalAct";
        this.btnNewAmendmentLegalAct.Size = new System.Drawing.Size(350, 79);
        this.btnNewAmendmentLegalAct.TabIndex = 19;
        this.btnNewAmendmentLegalAct.Text = "appMenuBox1";
        this.btnNewAmendmentLegalAct.Click += new EventHandler(this.btnNewAmendmentLegalAct_Click);
        // 
        // NewFileControl
        // 
        this.Appearance.BackColor = Color.Transparent;
        this.Appearance.ForeColor = Color.Black;
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.pnlImport);
        this.Controls.Add(this.labelControl1);
        this.Controls.Add(this.pnlNew);
        this.Controls.Add(this.lblMruHeader);
        this.Margin = new Padding(0);
        this.Name = "NewFileControl";
        this.Size = new System.Drawing.Size(844, 532);
        this.pnlNew.ResumeLayout(false);
        this.pnlImport.ResumeLayout(false);
        this.ResumeLayout(false);
      }

      #endregion

    }
}
