/*
 * Builds the start page that sits inside the editor's main window. InitializeContent shows a fixed
 * HTML notice in an embedded browser, and three header buttons send that browser to external legal
 * sites. A side panel shows licence details, read once from configuration when the control is
 * built, plus an update section. CheckUpdate arms a one-shot timer. On its tick, checkUpdate
 * either reuses the cached update XML saved earlier that day or downloads a fresh copy, and
 * showUpdateInfo then sets the labels, the download links and the install link from it. Installing
 * writes out an embedded updater, starts it and closes the main form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.CommonClasses;
using Solmeren.WindowsForms.ControlLibrary;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.Utils;
using Solmeren.Zipx;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Editor.Core.Util;
using VELVENEX.Editor.ZALNOLIO;
using VELVENEX.Editor.UI.Document;
using VELVENEX.Security;
using VELVENEX.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using VELVENEX.UI.Document;
using VELVENEX.UI.Forms;
using VELVENEX.UI.Properties;
using VELVENEX.Editor.Sollalor;
using VELVENEX.Editor.Common;

namespace VELVENEX.UI.Controls.StartPageControls
{
    public class LegislatorStartPageControl : StartPageControlBase
    {
        /// <summary>
        /// Widest logo, in pixels, kept at full size; wider logos are scaled down to this width
        /// with their aspect ratio kept. It is a float, so the ratio computed from it is never cut
        /// to zero by integer division.
        /// </summary>
        private const float REGISTERLOGO_MAXWIDTH = 300;
        private IContainer components = null;
        PanelControl pnlAll;
        private PanelControl pnlContent;
        private PanelControl pnlInfo;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private LabelControl lblMruHeader;
        private LabelControl labelControl1;
        private Panel pnlUpdateStatus;
        private PictureBox pcUpdateStatus;
        private Panel pnlPDFs;
        private LabelControl labelControl5;
        private PictureBox pictureBox6;
        private LabelControl labelControl4;
        private PictureBox pictureBox5;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        private LinkLabel lblMSI;
        private Label label2;
        private LinkLabel lblZIP;
        private LabelControl lblUpdateStatus;
        private Panel panel2;
        private LabelControl lblLicenseInfo;
        private PictureBox pcInstitutionLogo;
        private LabelControl lblLicenseInfoHeader;
        private LabelControl labelControl8;
        private LabelControl labelControl9;
        private LinkLabel lblInstallNow;
        private LabelControl labelControl12;
        private PictureBox pictureBox7;
        private LabelControl labelControl11;
        private PictureBox pictureBox4;
        private LabelControl labelControl10;
        private PictureBox pictureBox1;
        private LabelControl labelControl6;
        private LabelControl lblLink1;
        private LabelControl lblLink2;
        private LabelControl lblLink3;
        /// <summary>
        /// One-shot trigger for the update check: it fires 2000 ms after CheckUpdate enables it,
        /// and its tick handler disables it again first.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private PanelControl pnlFooter;
        private PanelControl pnlHtmlLite;
        private WebBrowserControl browser;
        /// <summary>
        /// Starts as the running assembly's version; showUpdateInfo overwrites it with the version
        /// from the update XML. The ZIP and MSI links build their file names from it, so before any
        /// check they point at the current version.
        /// </summary>
        private string latestVersion = Program.AssemblyInformation.Version;
        /// <summary>
        /// Builds the layout and then fills the licence panel. The update check does not start
        /// here; a caller must invoke CheckUpdate.
        /// </summary>
        public LegislatorStartPageControl()
        {
                  
            InitializeComponent();
            InitializeLicenseInfo();
            
        }

        /// <summary>
        /// Disposes the container that owns the timer before the base class disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout. The order of Controls.Add matters for docking, because controls
        /// added later are docked first. The right info panel stacks the downloads panel (hidden),
        /// then the update section, then the licence panel filling the rest. The content panel
        /// holds the browser host above a 25-pixel footer. The three coloured link labels are
        /// anchored top-right over the header row.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            pnlAll = new PanelControl();
            pnlContent = new PanelControl();
            pnlHtmlLite = new PanelControl();
            pnlFooter = new PanelControl();
            pnlInfo = new PanelControl();
            panel2 = new Panel();
            lblLicenseInfo = new LabelControl();
            pcInstitutionLogo = new PictureBox();
            lblLicenseInfoHeader = new LabelControl();
            pnlUpdateStatus = new Panel();
            lblInstallNow = new LinkLabel();
            labelControl8 = new LabelControl();
            lblMSI = new LinkLabel();
            label2 = new Label();
            lblZIP = new LinkLabel();
            lblUpdateStatus = new LabelControl();
            pcUpdateStatus = new PictureBox();
            pnlPDFs = new Panel();
            labelControl12 = new LabelControl();
            pictureBox7 = new PictureBox();
            labelControl11 = new LabelControl();
            pictureBox4 = new PictureBox();
            labelControl10 = new LabelControl();
            pictureBox1 = new PictureBox();
            labelControl6 = new LabelControl();
            labelControl9 = new LabelControl();
            labelControl5 = new LabelControl();
            pictureBox6 = new PictureBox();
            labelControl4 = new LabelControl();
            pictureBox5 = new PictureBox();
            labelControl3 = new LabelControl();
            labelControl2 = new LabelControl();
            pictureBox2 = new PictureBox();
            pictureBox3 = new PictureBox();
            labelControl1 = new LabelControl();
            lblMruHeader = new LabelControl();
            lblLink1 = new LabelControl();
            lblLink2 = new LabelControl();
            lblLink3 = new LabelControl();
            timer = new System.Windows.Forms.Timer(components);
            ((ISupportInitialize)pnlAll).BeginInit();
            pnlAll.SuspendLayout();
            ((ISupportInitialize)pnlContent).BeginInit();
            pnlContent.SuspendLayout();
            ((ISupportInitialize)pnlHtmlLite).BeginInit();
            ((ISupportInitialize)pnlFooter).BeginInit();
            ((ISupportInitialize)pnlInfo).BeginInit();
            pnlInfo.SuspendLayout();
            panel2.SuspendLayout();
            ((ISupportInitialize)pcInstitutionLogo).BeginInit();
            pnlUpdateStatus.SuspendLayout();
            ((ISupportInitialize)pcUpdateStatus).BeginInit();
            pnlPDFs.SuspendLayout();
            ((ISupportInitialize)pictureBox7).BeginInit();
            ((ISupportInitialize)pictureBox4).BeginInit();
            ((ISupportInitialize)pictureBox1).BeginInit();
            ((ISupportInitialize)pictureBox6).BeginInit();
            ((ISupportInitialize)pictureBox5).BeginInit();
            ((ISupportInitialize)pictureBox2).BeginInit();
            ((ISupportInitialize)pictureBox3).BeginInit();
            SuspendLayout();
            // 
            // pnlAll
            // 
            pnlAll.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlAll.Controls.Add(pnlContent);
            pnlAll.Controls.Add(pnlInfo);
            pnlAll.Dock = DockStyle.Fill;
            pnlAll.Location = new Point(0, 32);
            pnlAll.Name = "pnlAll";
            pnlAll.Size = new Size(1013, 677);
            pnlAll.TabIndex = 1;
            // 
            // pnlContent
            // 
            pnlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlContent.Controls.Add(pnlHtmlLite);
            pnlContent.Controls.Add(pnlFooter);
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.Location = new Point(0, 0);
            pnlContent.Name = "pnlContent";
            pnlContent.Size = new Size(774, 677);
            pnlContent.TabIndex = 1;
            // 
            // pnlHtmlLite
            // 
            pnlHtmlLite.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlHtmlLite.Dock = DockStyle.Fill;
            pnlHtmlLite.Location = new Point(0, 0);
            pnlHtmlLite.Name = "pnlHtmlLite";
            pnlHtmlLite.Size = new Size(774, 652);
            pnlHtmlLite.TabIndex = 1;
            // 
            // pnlFooter
            // 
            pnlFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlFooter.Dock = DockStyle.Bottom;
            pnlFooter.Location = new Point(0, 652);
            pnlFooter.Name = "pnlFooter";
            pnlFooter.Size = new Size(774, 25);
            pnlFooter.TabIndex = 0;
            // 
            // pnlInfo
            // 
            pnlInfo.Appearance.BackColor = Color.White;
            pnlInfo.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pnlInfo.Appearance.Options.UseBackColor = true;
            pnlInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlInfo.Controls.Add(panel2);
            pnlInfo.Controls.Add(pnlUpdateStatus);
            pnlInfo.Controls.Add(pnlPDFs);
            pnlInfo.Controls.Add(labelControl1);
            pnlInfo.Dock = DockStyle.Right;
            pnlInfo.Location = new Point(774, 0);
            pnlInfo.Name = "pnlInfo";
            pnlInfo.Size = new Size(239, 677);
            pnlInfo.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.Controls.Add(lblLicenseInfo);
            panel2.Controls.Add(pcInstitutionLogo);
            panel2.Controls.Add(lblLicenseInfoHeader);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(16, 420);
            panel2.Name = "panel2";
            panel2.Size = new Size(223, 257);
            panel2.TabIndex = 9;
            // 
            // lblLicenseInfo
            // 
            lblLicenseInfo.AllowHtmlString = true;
            lblLicenseInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            lblLicenseInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            lblLicenseInfo.AutoSizeMode = LabelAutoSizeMode.None;
            lblLicenseInfo.Dock = DockStyle.Fill;
            lblLicenseInfo.Location = new Point(0, 124);
            lblLicenseInfo.Name = "lblLicenseInfo";
            lblLicenseInfo.Size = new Size(223, 133);
            lblLicenseInfo.TabIndex = 3;
            // 
            // pcInstitutionLogo
            // 
            pcInstitutionLogo.BackColor = Color.Transparent;
            pcInstitutionLogo.Dock = DockStyle.Top;
            pcInstitutionLogo.Location = new Point(0, 26);
            pcInstitutionLogo.Name = "pcInstitutionLogo";
            pcInstitutionLogo.Size = new Size(223, 98);
            pcInstitutionLogo.SizeMode = PictureBoxSizeMode.Zoom;
            pcInstitutionLogo.TabIndex = 2;
            pcInstitutionLogo.TabStop = false;
            // 
            // lblLicenseInfoHeader
            // 
            lblLicenseInfoHeader.AllowHtmlString = true;
            lblLicenseInfoHeader.AutoSizeMode = LabelAutoSizeMode.None;
            lblLicenseInfoHeader.Dock = DockStyle.Top;
            lblLicenseInfoHeader.LineLocation = LineLocation.Bottom;
            lblLicenseInfoHeader.LineOrientation = LabelLineOrientation.Horizontal;
            lblLicenseInfoHeader.LineVisible = true;
            lblLicenseInfoHeader.Location = new Point(0, 0);
            lblLicenseInfoHeader.Name = "lblLicenseInfoHeader";
            lblLicenseInfoHeader.Size = new Size(223, 26);
            lblLicenseInfoHeader.TabIndex = 7;
            lblLicenseInfoHeader.Text = "    <b>Licencjonowanie</b>";
            // 
            // pnlUpdateStatus
            // 
            pnlUpdateStatus.Controls.Add(lblInstallNow);
            pnlUpdateStatus.Controls.Add(labelControl8);
            pnlUpdateStatus.Controls.Add(lblMSI);
            pnlUpdateStatus.Controls.Add(label2);
            pnlUpdateStatus.Controls.Add(lblZIP);
            pnlUpdateStatus.Controls.Add(lblUpdateStatus);
            pnlUpdateStatus.Controls.Add(pcUpdateStatus);
            pnlUpdateStatus.Dock = DockStyle.Top;
            pnlUpdateStatus.Location = new Point(16, 284);
            pnlUpdateStatus.Name = "pnlUpdateStatus";
            pnlUpdateStatus.Size = new Size(223, 136);
            pnlUpdateStatus.TabIndex = 8;
            // 
            // lblInstallNow
            // 
            lblInstallNow.AutoSize = true;
            lblInstallNow.Location = new Point(171, 63);
            lblInstallNow.Name = "lblInstallNow";
            lblInstallNow.Size = new Size(40, 13);
            lblInstallNow.TabIndex = 9;
            lblInstallNow.TabStop = true;
            lblInstallNow.Text = "Instaluj";
            lblInstallNow.Visible = false;
            lblInstallNow.LinkClicked += lblInstallNow_LinkClicked;
            // 
            // labelControl8
            // 
            labelControl8.AllowHtmlString = true;
            labelControl8.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl8.Dock = DockStyle.Top;
            labelControl8.LineLocation = LineLocation.Bottom;
            labelControl8.LineOrientation = LabelLineOrientation.Horizontal;
            labelControl8.LineVisible = true;
            labelControl8.Location = new Point(0, 0);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new Size(223, 26);
            labelControl8.TabIndex = 8;
            labelControl8.Text = "    <b>Aktualizacje</b>";
            // 
            // lblMSI
            // 
            lblMSI.AutoSize = true;
            lblMSI.Location = new Point(7, 107);
            lblMSI.Name = "lblMSI";
            lblMSI.Size = new Size(182, 13);
            lblMSI.TabIndex = 6;
            lblMSI.TabStop = true;
            lblMSI.Text = "Najnowsza wersja jako instalator MSI";
            lblMSI.LinkClicked += lblMSI_LinkClicked;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            label2.Location = new Point(6, 74);
            label2.Name = "label2";
            label2.Size = new Size(67, 13);
            label2.TabIndex = 5;
            label2.Text = "Pobieranie";
            // 
            // lblZIP
            // 
            lblZIP.AutoSize = true;
            lblZIP.Location = new Point(7, 91);
            lblZIP.Name = "lblZIP";
            lblZIP.Size = new Size(183, 13);
            lblZIP.TabIndex = 4;
            lblZIP.TabStop = true;
            lblZIP.Text = "Najnowsza wersja jako archiwum ZIP";
            lblZIP.LinkClicked += lblZIP_LinkClicked;
            // 
            // lblUpdateStatus
            // 
            lblUpdateStatus.AllowHtmlString = true;
            lblUpdateStatus.Location = new Point(32, 32);
            lblUpdateStatus.Name = "lblUpdateStatus";
            lblUpdateStatus.Size = new Size(147, 26);
            lblUpdateStatus.TabIndex = 3;
            lblUpdateStatus.Text = "<b>Pobieranie informacji</b><br>o nowych wersjach systemu...";
            // 
            // pcUpdateStatus
            // 
            pcUpdateStatus.BackColor = Color.Transparent;
            pcUpdateStatus.Image = Resources.NeedToUpdate416;
            pcUpdateStatus.Location = new Point(9, 32);
            pcUpdateStatus.Name = "pcUpdateStatus";
            pcUpdateStatus.Size = new Size(16, 16);
            pcUpdateStatus.SizeMode = PictureBoxSizeMode.AutoSize;
            pcUpdateStatus.TabIndex = 2;
            pcUpdateStatus.TabStop = false;
            // 
            // pnlPDFs
            // 
            pnlPDFs.Controls.Add(labelControl12);
            pnlPDFs.Controls.Add(pictureBox7);
            pnlPDFs.Controls.Add(labelControl11);
            pnlPDFs.Controls.Add(pictureBox4);
            pnlPDFs.Controls.Add(labelControl10);
            pnlPDFs.Controls.Add(pictureBox1);
            pnlPDFs.Controls.Add(labelControl6);
            pnlPDFs.Controls.Add(labelControl9);
            pnlPDFs.Controls.Add(labelControl5);
            pnlPDFs.Controls.Add(pictureBox6);
            pnlPDFs.Controls.Add(labelControl4);
            pnlPDFs.Controls.Add(pictureBox5);
            pnlPDFs.Controls.Add(labelControl3);
            pnlPDFs.Controls.Add(labelControl2);
            pnlPDFs.Controls.Add(pictureBox2);
            pnlPDFs.Controls.Add(pictureBox3);
            pnlPDFs.Dock = DockStyle.Top;
            pnlPDFs.Location = new Point(16, 0);
            pnlPDFs.Name = "pnlPDFs";
            pnlPDFs.Size = new Size(223, 284);
            pnlPDFs.TabIndex = 7;
            pnlPDFs.Visible = false;
            // 
            // labelControl12
            // 
            labelControl12.AllowHtmlString = true;
            labelControl12.Location = new Point(31, 229);
            labelControl12.Name = "labelControl12";
            labelControl12.Size = new Size(163, 39);
            labelControl12.TabIndex = 19;
            labelControl12.Text = "Ustawa o ogłaszaniu aktów \r\nnormatywnych i niektórych innych \r\naktów prawnych";
            // 
            // pictureBox7
            // 
            pictureBox7.BackColor = Color.Transparent;
            pictureBox7.Cursor = Cursors.Hand;
            pictureBox7.Image = Resources.pdf_file_16;
            pictureBox7.Location = new Point(9, 229);
            pictureBox7.Name = "pictureBox7";
            pictureBox7.Size = new Size(16, 16);
            pictureBox7.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox7.TabIndex = 18;
            pictureBox7.TabStop = false;
            // 
            // labelControl11
            // 
            labelControl11.AllowHtmlString = true;
            labelControl11.Location = new Point(31, 207);
            labelControl11.Name = "labelControl11";
            labelControl11.Size = new Size(180, 13);
            labelControl11.TabIndex = 17;
            labelControl11.Text = "Raport o stanie „elektronizacji prawa”";
            // 
            // pictureBox4
            // 
            pictureBox4.BackColor = Color.Transparent;
            pictureBox4.Cursor = Cursors.Hand;
            pictureBox4.Image = Resources.pdf_file_16;
            pictureBox4.Location = new Point(9, 207);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new Size(16, 16);
            pictureBox4.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox4.TabIndex = 16;
            pictureBox4.TabStop = false;
            // 
            // labelControl10
            // 
            labelControl10.AllowHtmlString = true;
            labelControl10.Location = new Point(31, 117);
            labelControl10.Name = "labelControl10";
            labelControl10.Size = new Size(180, 26);
            labelControl10.TabIndex = 15;
            labelControl10.Text = "Porównanie Edytorów XML\r\nfunkcjonalności i zakres zastosowania";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Cursor = Cursors.Hand;
            pictureBox1.Image = Resources.pdf_file_16;
            pictureBox1.Location = new Point(9, 117);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(16, 16);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 14;
            pictureBox1.TabStop = false;
            // 
            // labelControl6
            // 
            labelControl6.AllowHtmlString = true;
            labelControl6.Location = new Point(9, 153);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new Size(29, 13);
            labelControl6.TabIndex = 13;
            labelControl6.Text = "<b>Inne:</b>";
            // 
            // labelControl9
            // 
            labelControl9.AllowHtmlString = true;
            labelControl9.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl9.Dock = DockStyle.Top;
            labelControl9.LineLocation = LineLocation.Bottom;
            labelControl9.LineOrientation = LabelLineOrientation.Horizontal;
            labelControl9.LineVisible = true;
            labelControl9.Location = new Point(0, 0);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new Size(223, 26);
            labelControl9.TabIndex = 12;
            labelControl9.Text = "    <b>Materiały do pobrania</b>";
            // 
            // labelControl5
            // 
            labelControl5.AllowHtmlString = true;
            labelControl5.Location = new Point(31, 95);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new Size(105, 13);
            labelControl5.TabIndex = 11;
            labelControl5.Text = "Formularz zamówienia";
            // 
            // pictureBox6
            // 
            pictureBox6.BackColor = Color.Transparent;
            pictureBox6.Cursor = Cursors.Hand;
            pictureBox6.Image = Resources.pdf_file_16;
            pictureBox6.Location = new Point(9, 95);
            pictureBox6.Name = "pictureBox6";
            pictureBox6.Size = new Size(16, 16);
            pictureBox6.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox6.TabIndex = 10;
            pictureBox6.TabStop = false;
            // 
            // labelControl4
            // 
            labelControl4.AllowHtmlString = true;
            labelControl4.Location = new Point(32, 173);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new Size(118, 26);
            labelControl4.TabIndex = 9;
            labelControl4.Text = "<b>Elektronizacja prawa</b><br>Cele i priorytety";
            // 
            // pictureBox5
            // 
            pictureBox5.BackColor = Color.Transparent;
            pictureBox5.Cursor = Cursors.Hand;
            pictureBox5.Image = Resources.pdf_file_16;
            pictureBox5.Location = new Point(10, 173);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new Size(16, 16);
            pictureBox5.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox5.TabIndex = 8;
            pictureBox5.TabStop = false;
            // 
            // labelControl3
            // 
            labelControl3.AllowHtmlString = true;
            labelControl3.Location = new Point(32, 73);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new Size(32, 13);
            labelControl3.TabIndex = 7;
            labelControl3.Text = "Cennik";
            // 
            // labelControl2
            // 
            labelControl2.AllowHtmlString = true;
            labelControl2.Location = new Point(31, 37);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(156, 26);
            labelControl2.TabIndex = 6;
            labelControl2.Text = "<b>Edytor Tekstów Jednolitych</b><br>Opis systemu";
            // 
            // pictureBox2
            // 
            pictureBox2.BackColor = Color.Transparent;
            pictureBox2.Cursor = Cursors.Hand;
            pictureBox2.Image = Resources.pdf_file_16;
            pictureBox2.Location = new Point(9, 37);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(16, 16);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 2;
            pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            pictureBox3.BackColor = Color.Transparent;
            pictureBox3.Cursor = Cursors.Hand;
            pictureBox3.Image = Resources.pdf_file_16;
            pictureBox3.Location = new Point(9, 73);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(16, 16);
            pictureBox3.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox3.TabIndex = 4;
            pictureBox3.TabStop = false;
            // 
            // labelControl1
            // 
            labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl1.Dock = DockStyle.Left;
            labelControl1.LineOrientation = LabelLineOrientation.Vertical;
            labelControl1.LineVisible = true;
            labelControl1.Location = new Point(0, 0);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(16, 677);
            labelControl1.TabIndex = 6;
            // 
            // lblMruHeader
            // 
            lblMruHeader.Appearance.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 238);
            lblMruHeader.Appearance.ForeColor = Color.Black;
            lblMruHeader.AutoSizeMode = LabelAutoSizeMode.None;
            lblMruHeader.Cursor = Cursors.Hand;
            lblMruHeader.Dock = DockStyle.Top;
            lblMruHeader.LineLocation = LineLocation.Bottom;
            lblMruHeader.LineOrientation = LabelLineOrientation.Horizontal;
            lblMruHeader.LineVisible = true;
            lblMruHeader.Location = new Point(0, 0);
            lblMruHeader.Name = "lblMruHeader";
            lblMruHeader.Padding = new Padding(5, 0, 0, 0);
            lblMruHeader.Size = new Size(1013, 32);
            lblMruHeader.TabIndex = 4;
            lblMruHeader.Text = "   Aktualności";
            lblMruHeader.Click += lblMruHeader_Click;
            // 
            // lblLink1
            // 
            lblLink1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblLink1.Appearance.BackColor = Color.SteelBlue;
            lblLink1.Appearance.BackColor2 = Color.DarkBlue;
            lblLink1.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            lblLink1.Appearance.ForeColor = Color.White;
            lblLink1.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            lblLink1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            lblLink1.AutoSizeMode = LabelAutoSizeMode.None;
            lblLink1.Cursor = Cursors.Hand;
            lblLink1.Location = new Point(729, 0);
            lblLink1.Name = "lblLink1";
            lblLink1.Size = new Size(160, 22);
            lblLink1.TabIndex = 5;
            lblLink1.Text = "DziennikiWojewodzkie.pl";
            lblLink1.Click += lblLink1_Click;
            // 
            // lblLink2
            // 
            lblLink2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblLink2.Appearance.BackColor = Color.Gray;
            lblLink2.Appearance.BackColor2 = Color.DimGray;
            lblLink2.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            lblLink2.Appearance.ForeColor = Color.White;
            lblLink2.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            lblLink2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            lblLink2.AutoSizeMode = LabelAutoSizeMode.None;
            lblLink2.Cursor = Cursors.Hand;
            lblLink2.Location = new Point(895, 0);
            lblLink2.Name = "lblLink2";
            lblLink2.Size = new Size(51, 22);
            lblLink2.TabIndex = 6;
            lblLink2.Text = "ISAP";
            lblLink2.Click += lblLink2_Click;
            // 
            // lblLink3
            // 
            lblLink3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblLink3.Appearance.BackColor = Color.CornflowerBlue;
            lblLink3.Appearance.BackColor2 = Color.RoyalBlue;
            lblLink3.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            lblLink3.Appearance.ForeColor = Color.White;
            lblLink3.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            lblLink3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            lblLink3.AutoSizeMode = LabelAutoSizeMode.None;
            lblLink3.Cursor = Cursors.Hand;
            lblLink3.Location = new Point(952, 0);
            lblLink3.Name = "lblLink3";
            lblLink3.Size = new Size(51, 22);
            lblLink3.TabIndex = 7;
            lblLink3.Text = "NSA";
            lblLink3.Click += lblLink3_Click;
            // 
            // timer
            // 
            timer.Interval = 2000;
            timer.Tick += timer_Tick;
            // 
            // LegislatorStartPageControl
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(lblLink3);
            Controls.Add(lblLink2);
            Controls.Add(lblLink1);
            Controls.Add(pnlAll);
            Controls.Add(lblMruHeader);
            Name = "LegislatorStartPageControl";
            Size = new Size(1013, 709);
            ((ISupportInitialize)pnlAll).EndInit();
            pnlAll.ResumeLayout(false);
            ((ISupportInitialize)pnlContent).EndInit();
            pnlContent.ResumeLayout(false);
            ((ISupportInitialize)pnlHtmlLite).EndInit();
            ((ISupportInitialize)pnlFooter).EndInit();
            ((ISupportInitialize)pnlInfo).EndInit();
            pnlInfo.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ((ISupportInitialize)pcInstitutionLogo).EndInit();
            pnlUpdateStatus.ResumeLayout(false);
            pnlUpdateStatus.PerformLayout();
            ((ISupportInitialize)pcUpdateStatus).EndInit();
            pnlPDFs.ResumeLayout(false);
            pnlPDFs.PerformLayout();
            ((ISupportInitialize)pictureBox7).EndInit();
            ((ISupportInitialize)pictureBox4).EndInit();
            ((ISupportInitialize)pictureBox1).EndInit();
            ((ISupportInitialize)pictureBox6).EndInit();
            ((ISupportInitialize)pictureBox5).EndInit();
            ((ISupportInitialize)pictureBox2).EndInit();
            ((ISupportInitialize)pictureBox3).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Appends licence text to lblLicenseInfo, which allows HTML, so the parts are joined with
        /// br tags.
        /// </summary>
        private void InitializeLicenseInfo()
        {
            var mainInstitutionData = ConfigFile.GetMainInstitutionData();
            // If there is no main institution record, the branch below shows only a red no-licence
            // message and hides the logo.
            if (mainInstitutionData != null)
            {
                lblLicenseInfoHeader.Text= "   <b>Udostępnione dla</b>:";
                lblLicenseInfo.Text += mainInstitutionData.InstitutionName + "<br>";
                lblLicenseInfo.Text += string.Format("NIP: <b>{0}</b><br>", mainInstitutionData.TaxId);   
                
                // Only a teleinformatic-type address is shown. When several exist, the first one
                // is used.
                IEnumerable<InstitutionData.InstitutionAddress> addresses = mainInstitutionData.Addresses.Where(
                    a => a.AddressType == InstitutionData.InstitutionAddressType.Teleinformatic);
                
                if (addresses.Count()>0)                    
                {
                    InstitutionData.InstitutionAddress address = addresses.First();
                    
                    if (address != null)
                    {
                        lblLicenseInfo.Text += address + "<br>";
                    }
                }
                
                string licenceKey = ConfigFile.GetLegislatorLicenseKey();
                Licensing licence = new Licensing(licenceKey);
                AssemblyInformation info = new AssemblyInformation(Assembly.GetEntryAssembly());
                lblLicenseInfo.Text += "<br><br>";
                // Format slots: 0 is the licence type description in upper case, 1 is the entry
                // assembly version, 2 is the user limit, 3 is the expiry date as day, month name
                // and year, and 4 is the assembly date phrase.
                lblLicenseInfo.Text += string.Format("<b>{0}</b><br>Ważna do {3}<br>Ilość licencji: <b>{2}</b><br>Wersja {1}<br>{4}", 
                                                licence.LicenceType.GetDescription().ToUpper(),
                                                info.Version, licence.UserLimit, licence.ExpirationDate.ToString("dd MMMM yyyy"),
                                                ConfigFile.GetAssemblyDate().GetDateName("z dnia"));

                //image resize optimization                
                if (mainInstitutionData.Logo != null && mainInstitutionData.Logo.Width > 0)
                {
                    if (mainInstitutionData.Logo.Width > REGISTERLOGO_MAXWIDTH)
                    {   
                        // For example, a 600 × 200 logo gives 300 / 600 = 0.5, so the thumbnail is
                        // 300 × 150 pixels when the height is 300. Integer casts truncate, so a
                        // 301 × 100 logo becomes 300 × 99.
                        var ratio = REGISTERLOGO_MAXWIDTH / mainInstitutionData.Logo.Width;
                        if (ratio != 0)
                        {
                            mainInstitutionData.Logo = mainInstitutionData.Logo.GetThumbnailImageHighQuality((int)(mainInstitutionData.Logo.Width * ratio), (int)(mainInstitutionData.Logo.Height * ratio));
                        }
                    }

                    // The possibly resized image is written back to the institution record and
                    // then shown. The picture box uses Zoom mode, so it fits inside the panel
                    // either way.
                    pcInstitutionLogo.Image = mainInstitutionData.Logo;
                }
                else
                {
                    pcInstitutionLogo.Visible = false;
                }
            }
            else
            {
                lblLicenseInfo.Text = "<color=red>BRAK LICENCJI</color>";
                pcInstitutionLogo.Visible = false;
            }
        }

        

        /// <summary>
        /// Builds the browser once and reuses it on later calls. The header click and every refresh
        /// reload the same fixed notice text.
        /// </summary>
        public override void InitializeContent()
        {
            base.InitializeContent();

            string loadLapxRTF = @"
<html>
<head>
	<title>Legislator</title>
	<meta http-equiv='Content-Type' content='text/html; charset=utf-8' />
	<style>
		body {
			font-family: 'Lucida Sans Unicode', Verdana, Tahoma;
			font-size: 10pt;
		}
	</style>
</head>
<body>
	<p align='center'>
		<b>UWAGA – ZMIANA FORMATU PLIKU AKTÓW PRAWNYCH!!!</b>
	</p>
	<p align='justify'>
		Zgodnie z wymogami rozporządzenia Prezesa Rady Ministrów z dnia 27 grudnia 2011 r. w sprawie wymagań technicznych dla dokumentów elektronicznych zawierających akty normatywne i inne akty prawne, dzienników urzędowych wydawanych w postaci elektronicznej oraz środków komunikacji elektronicznej i informatycznych nośników danych (Dz. U. z 2011r. Nr 289, poz. 1699) od wersji 2.1.x Edytora Aktów Prawnych XML / VELVENEX XML Legislator / ZALNOLIO XML nastąpiła zmiana formatu zapisu plików aktów prawnych. 
	</p>
	<p align='justify'>
		<b>Format LAPX został zastąpiony formatem ZIPX.</b>
	</p>

	<p align='justify'>
		Pliki LAPX utworzone w poprzednich wersjach można importować przy pomocy opcji Utwórz / Importuj. Każdy zaimportowany plik LAPX zostanie automatycznie przekonwertowany na ZIPX i wszystkie ewentualne zmiany będą zapisywane już do nowego pliku ZIPX. Plik ZIPX będzie tworzony automatycznie w tym samym folderze co importowany plik LAPX. 
	</p>

	<p align='justify'>
		<b>Po zaimportowaniu pliku LAPX, wszystkie zmiany należy dokonywać już na nowo zapisanym pliku ZIPX.</b>
	</p>

	<p align='justify'>
		<b>PRZEKAZYWANIE AKTU DO PUBLIKACJI W DZIENNIKU</b> 
	</p>
	<p align='justify'>
		Od wersji 2.1.x Edytora Aktów Prawnych XML / VELVENEX XML Legislator / ZALNOLIO XML / do publikacji przekazujemy pliki w formacie ZIPX.
	</p>
	<p align='justify'>
		Prosimy o zapoznanie się z aktualną dokumentacją dostępną pod adresem <a href='http://downloads.example/velvenex/download/legislator/doc/dokumentacja.pdf' target='_blank'>downloads.example/velvenex/download/legislator/doc/dokumentacja.pdf</a>
	</p>

		<div style='border-top: solid 1px #cccccc;'>
		<img src='data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAIwAAAAeCAYAAAD+bvZ2AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAATMSURBVHhe7Vq7bhQxFM0npKNNRZ0vQJHoqPIJER8AKelSItHkE1Ih0aWjTU2VgpIiEkKiQkFCoh04Ezu6c/bYvvZ6VixypJGyu/a177nnvuw5OBh/A4GBwEBgIDAQ2F8Efv76PeHZXw3GzneGAIjy/OW7+Rmk2Rns+7lQJMuTZ68nPIM0+2XH29vb6ebmZrq/v18/OzBZ1iLM1dXVdHJysvFA2ZR5rq+vH8f/HYNxi+f4+Hg6PT2dINtjYqx1fn4+YZ6Sh/0B+JysqMPh4eGGjKOjo+x+cnMhD79fXl5Od3d32T2AGBin9ICcs7OzogwPXhtjPGTplZ4AhjISDJja/MXFhZyTMnbKw/A9QFTz+DsYogCmSw6MKZzBNRdGTzkBZIKYnXTx88ZDlg8fP01PX7yZPn/5VgIxu3AwpFQyeImcX0MYABhIuZCFtVMRRYFe8m6PoeIYrEskdhk6zmfC4bOKbLk9ORygTBovWWJNsy1pgrckwUoZiQkDAyBl4EG6UkRgWSmyIOJAfnyQ2oLnlgBc6AGDYD8x5bLxKFLIuZivImD4bt4PiKfIgjERkxCtN3Aupdmswh6yQMCrt+/nArgHaWAMCyR/TnkBE4YjSCDHQrYFR0UoEMgRRXIYJtfDJE69QdcoLzuXSWP1VbqotKWcU0XeklfMv3vJEoX1Io31DBgM0cESKJWWSoRRqc6SgXM9PnfoJLJGL+w5O5eNbQ3N0SVHAhWtmpwE7bKNGp72eVvSMDkQNpWhlSFz4COfc7qxIIb8vzCQt5uqKXo53HNaIMNWRZgYnZQuAVe51W66txq/dR60YQCjomxsZcyaopcLzJDmFgbqEF2gUtLoqiilLlDOTdUwkYwqzTh0WawVsHRlosWgVuO3zhMt4LwfNijl+nmMlzCqDU3MrQdsc8ZGPYa1UscGlArcXZJ1oBZd2CGbCbNNQVtLGg6NpZTBtvESJnq97SpaQHayyW10YSTXXG4CWnRhR92KMLsiDSsKJexpL4d3zsu5thoeqFrm6JkKZEcY93CmaHREvESNUZwLTDDfRqbG9NonJVlEaiNGLdFqDswAlI0QKiWpzoA9KaY2LrYhf42iFzpGJwBJc8Voqv7BHO6CbIoOtcyCALVFb2FfHkd5GFNDmpqx6oyEAePPAbTHzZfa6hypVCe2i7a6gHyyYC4Vttu21Z2ia5o0X7//WFwH1JAFUhkAGMuerOJ/dV6QO3jzRBg7RskXx/V+73oYmW2NWwmjCG6jgtLFe3CnGopapTfGW0Lw+UwtWSCcT3M53ZgNLAxg21BVwyByoZiON9lsQFvcYaw6To83upbA2F/uXiu138pj9yzZOIVbLFK6eK4Gmg7tPIwCMXqQpeQtdi9MLHufU9slqZRTuscSabIE1SoRBovymRUTuEGXXnVbGhP7OkNLZIFkVXCmcqgCId7S1hAm8TrBrKgqKgVRZiI4IsZqhFG4cXQAXp4b69wrEiWPaPq9lSxYLHeJxptRxXFMKyVwQBKs5ekA4ktHqQM2AIxo5wjfqxEG2DAZ1MUs9ohopN6LibVi1yLXwyBLmG1fb/Cst+sxAD2+FrDrtXuuB2L8M3qANP8jWXoabMgiBLi9HgANBAYCA4GBwEBgIDAQWBGBP5D6vC9C5G+VAAAAAElFTkSuQmCC' alt='Przykładowa Firma Sp. z o.o.' />
		
		<br/>
		ul. Przykładowa 1, 00-000 Miasto
		<br/>
		tel. +48 (00) 000 00 00, fax: +48 (00) 000 00 01
		<br/>
		<a href='mailto:biuro@company.example'>biuro@company.example</a>
		<br/>
		<a href='http://www.company.example' target='_blank'>www.company.example</a>
	</div>
</body>
</html>
";
            if (browser == null)
            {
                
                // Toolbar, status bar, print, PDF and context menu are all turned off, so the page
                // acts as a read-only panel.
                browser = new WebBrowserControl
                              {
                                  ToolbarVisible = false,
                                  PrintButtonVisible = false,
                                  StatusBarVisible = false,
                                  SaveAsPDFButtonVisible = false,
                                  Dock = DockStyle.Fill,
                                  TopLineVisible = false,
                                  ContextMenuEnabled = false
                              };
                pnlHtmlLite.Controls.Add(browser);
            }
            browser.LoadHtmlText(loadLapxRTF);
        }

        /// <summary>
        /// Clicking the header returns from an external site to the notice page.
        /// </summary>
        private void lblMruHeader_Click(object sender, EventArgs e)
        {
            InitializeContent();
        }

        /// <summary>
        /// The link handlers use the browser created by InitializeContent.
        /// </summary>
        private void lblLink1_Click(object sender, EventArgs e)
        {
                browser.Navigate("http://dziennikiwojewodzkie.pl");
        }

        private void lblLink2_Click(object sender, EventArgs e)
        {
                browser.Navigate("http://isap.sejm.gov.pl");
         
        }

        private void lblLink3_Click(object sender, EventArgs e)
        {
            browser.Navigate("http://orzeczenia.nsa.gov.pl/cbo/query");
        }
        /// <summary>
        /// The file name comes from latestVersion, for example version 2.1.5 gives
        /// legislator.2.1.5.zip.
        /// </summary>
        private void lblZIP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://downloads.example/velvenex/download/legislator/legislator." + latestVersion + ".zip");
        }

        private void lblMSI_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://downloads.example/velvenex/download/legislator/legislator." + latestVersion  + ".msi");
        }

        /// <summary>
        /// Only arms the timer, so the check starts about two seconds later on the UI thread.
        /// </summary>
        public void CheckUpdate()
        {
            timer.Enabled = true;
        }

        /// <summary>
        /// Once a download has completed, isDownloaded stays true, so every later call returns at
        /// once.
        /// </summary>
        private void checkUpdate()
        {
            if (isDownloaded) return;

            try
            {


                 Cursor.Current = Cursors.WaitCursor;
                lblUpdateStatus.Text = "Sprawdzanie aktualizacji...";
                // Message pumping lets the status text repaint before the blocking work that
                // follows.
                Application.DoEvents();

                string path = Path.Combine(ConfigFile.DEFAULT_DIRECTORY, "CheckUpdate.xml");

                if (File.Exists(path))
                {
                    var xml = XElement.Load(path);
                    // The cache counts as fresh only when its date attribute equals today's date
                    // in the same format that showUpdateInfo writes. Then no download happens.
                    if (xml != null && xml.Attribute("date").Value() == DateTime.Now.ToShortDateStringPL())
                    {
                        //jeśli posiadany plik XML zawiera informację o aktualizacji z dnia dzisiejszego, nie pobieraj/nadpisuj pliku ponownie, pokaż informację o aktualizacjach
                        showUpdateInfo(path);
                        return;
                    }
                }

                using (WebClient client = new WebClient())
                {
                    client.Proxy = ProxyData.GetProxy();
                    lblUpdateStatus.Text = "Pobieranie pliku aktualizacji...";
                    Application.DoEvents();
                    client.DownloadFileCompleted += client_DownloadFileCompleted;
                    // The download overwrites the cache file at the same path.
                    client.DownloadFileAsync(new Uri("http://downloads.example/velvenex/download/legislator/update.xml"), path);

                    // Busy-waits in 10 ms steps while pumping messages, so the window stays
                    // responsive. The completion event is raised on success, error and cancel
                    // alike, so the loop always ends once the async call finishes.
                    while (!isDownloaded)
                    {
                        System.Threading.Thread.Sleep(10);
                        Application.DoEvents();
                    }

                    // Reads whatever is at the path after the download. If the file is missing,
                    // showUpdateInfo changes nothing.
                    showUpdateInfo(path);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Restores the normal cursor whether the method returned early, finished or
                // failed.
                Application.DoEvents();
                Cursor.Current = Cursors.Default;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Ustawienie informacji o aktualizacji na podstawie pliku XML
        /// </summary>
        /// <param name="path">sciezka do pliku o aktualizacjach</param>
        private void showUpdateInfo(string path)
        {
            if (File.Exists(path))
            {
                lblUpdateStatus.Text = "Sprawdzanie aktualizacji...";
                Application.DoEvents();

                // The file must have version and url child elements.
                var xml = XElement.Load(path);
                if (xml != null)
                {
                    this.latestVersion = xml.Element("version").Value();
                    // A positive comparison result selects the new-version branch; zero or
                    // negative selects the up-to-date branch.
                    bool isUpdated = VELVENEX.Editor.Plugins.Managment.OfficialPluginVersion.CompareVersions(this.latestVersion, Application.ProductVersion) > 0;

                    if (isUpdated)
                    {
                        lblUpdateStatus.Text =      string.Format("Numer wersji: {0}<br>Dostępna jest nowa wersja programu.", xml.Element("version").Value());
                        // The Tag stores the installer URL that the install link later passes to
                        // the updater.
                        lblInstallNow.Tag = xml.Element("url").Value(); 
                        lblInstallNow.Visible = true;
                        pcUpdateStatus.Image = Resources.NeedToUpdate;
                    }
                    else
                    {
                        lblUpdateStatus.Text =      string.Format("Numer wersji: {0}<br>Posiadasz najnowszą wersję programu.", Application.ProductVersion);
                        lblInstallNow.Visible = false;
                        pcUpdateStatus.Image = Resources.NeedToUpdate216;
                    }

                    // Stamping today's date here is what lets checkUpdate skip the download for
                    // the rest of the day.
                    if (xml.Attribute("date") != null)
                        xml.Attribute("date").Value = DateTime.Now.ToShortDateStringPL();
                    else
                        xml.Add(new XAttribute("date", DateTime.Now.ToShortDateStringPL()));

                    xml.Save(path);

                  
                }
            }
        }

        /// <summary>
        /// Sets the flag that ends the wait loop in checkUpdate.
        /// </summary>
        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            isDownloaded = true;
        }
        private bool isDownloaded = false;
        private void lblInstallNow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no URL yet, a click only schedules a new check.
            if (lblInstallNow.Tag == null)
            {
                CheckUpdate();
                return;
            }
            // Double quotes are percent-encoded, so the URL cannot break the quoted argument built
            // below.
            string destinationUrl = lblInstallNow.Tag.ToString().Replace("\"", "%22");
            string appDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            string tmp = Path.Combine(Path.GetTempPath(), "Legislator");
            string updateExe = Path.Combine(tmp, "VELVENEX.Editor.Update.UI.exe");
            if (!Directory.Exists(tmp)) Directory.CreateDirectory(tmp);
            // Overwrites any earlier copy of the embedded updater in the temporary Legislator
            // folder.
            File.WriteAllBytes(updateExe, Resources.VELVENEX_Editor_Update_UI);

            ProcessStartInfo info = new ProcessStartInfo
                                        {
                                            FileName = updateExe,
                                            Arguments = string.Format("\"{0}\" \"{1}\"", appDirectory, destinationUrl)
                                        };

            // The updater gets the application folder and the URL as two quoted arguments. The
            // main form then closes, and the update runs in that separate process.
            Process.Start(info);
            MainForm.Instance.Close();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes the check run once per CheckUpdate call.
            timer.Enabled = false;
            checkUpdate();
        }
    }
}
