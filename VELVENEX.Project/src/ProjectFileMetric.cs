/*
 * Edits a legal act's metric (issuing body, type, status, date, number, title and show-metric
 * flag), its formatting options and its notes, with a live HTML preview of the act header. The
 * constructor binds the lookups; then initializeNewMetric fills defaults for a new act, or
 * LoadProject copies a project's Temp fields into the editors, while m_Loading keeps the change
 * handlers quiet. Edits call buildPreview, which hands XML and a copy of the options to a
 * background worker that writes a temp HTML file for the browser. SaveProject writes the editors
 * back to m_CurrentProject and returns the options, and CreateNewLapx starts a package from the
 * last preview XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using Solmeren;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Xml;
using Solmeren.Zipx.Package.ZipxXml;
using Solmeren.Common.LegalActXml;
using Solmeren.ProjectsCommon.VELVENEX;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.WindowsForms.ControlLibrary;
using Solmeren.WindowsForms.ControlLibrary.Controls;
using Solmeren.WindowsForms.ControlLibrary.Classes;
using Solmeren.WindowsForms.Splash.Classes.Handlers;

namespace VELVENEX.Project
{
    public partial class ProjectFileMetric : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Selects which options stay editable: for the Legislator type the formatting toolbar is
        /// hidden and the options control is disabled.
        /// </summary>
        private APXType m_ApplicationType = APXType.Unknown;

        /// <summary>
        /// Stays true while the constructor and LoadProject fill the editors. The EditValueChanged
        /// handlers then neither change the header type nor build a preview. It is cleared just
        /// before the first buildPreview call.
        /// </summary>
        private bool m_Loading = true;

        /// <summary>
        /// LoadProject reads SelectedTab from this control whenever a project is given, so it must
        /// be set before that call; the refresh button calls SavePrintableVersion on it.
        /// </summary>
        public ProjectFileControl ParentProjectFileControl { get; internal set; }

        /// <summary>
        /// create marks a new act, apxType decides whether the options stay editable, and
        /// metricTabVisible false turns the dialog into a settings-only window with no tab headers.
        /// </summary>
        public ProjectFileMetric(bool create, APXType apxType, bool metricTabVisible)
        {
            // m_Create must be set before initializeNewMetric runs, because defaults are filled
            // only for a new act.
            this.m_Create = create;
            this.m_ApplicationType = apxType;
            this.InitializeComponent();
            this.Icon = Properties.Resources.velvenex;
            this.Text = "Metadane dokumentu";
            // Both lookups get their data sources before initializeNewMetric assigns the default
            // values, which come from these same lists.
            this.LoadLegislativeBodies();
            this.LoadLegalActTypes();

            this.documentOptionsControl.CustomButtonText = "Przywróć z ustawień programu|Resetuje szablon formatowania dokumentu na podstawie ustawień zdefiniowanych w oknie 'Opcje programu'.";
            this.documentOptionsControl.CustomButtonVisible = true;
            // The handler reloads the options from the program configuration, replacing whatever
            // was edited for this document.
            this.documentOptionsControl.CustomButtonClick += new EventHandler<DevExpress.XtraBars.ItemClickEventArgs>(this.documentOptionsControl_CustomButtonClick);
            // Legislator clients get no formatting toolbar; the same type check disables the
            // options control whenever it is loaded.
            this.documentOptionsControl.ShowToolbar = m_ApplicationType != APXType.Legislator;

            // Hiding the metric tab leaves only the settings tab, because the notes tab stays
            // hidden until LoadProject shows it.
            this.tabMetric.PageVisible = metricTabVisible;
            // The refresh button is meant for the settings-only mode, where there is no metric tab
            // to rebuild the preview on.
            this.btnRefereshPreview.Visible = !metricTabVisible;
            this.tabs.ShowTabHeader = metricTabVisible ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;

            if (metricTabVisible == false) this.Text = "Ustawienia dokumentu";
            // Runs last, after the controls and m_ApplicationType are set. For an existing act it
            // does nothing, so m_Loading stays true and no preview is built until LoadProject
            // clears it.
            this.initializeNewMetric();
        }

        private void initializeNewMetric()
        {
            // Runs only when creating with no project yet. A loaded project fills the editors in
            // LoadProject instead.
            if (this.m_Create && m_CurrentProject == null)
            {
                // m_CurrentProject is still null here, so only the configured default body can be
                // chosen; with no default the lookup keeps its "<Wybierz>" null text.
                setDefaultLegislativeBody();

                // The act type is set by its Oid value; 'uchwala' matches none of the special
                // cases in the change handler, so it maps to the Domyslny header, and the handler
                // is quiet anyway while m_Loading is true.
                this.txtLegalActType.EditValue = "uchwala";
                // The status combo holds description strings, and SaveProject maps them back with
                // GetEnumByDescriptionAttributeString.
                this.txtLegalActStatus.Text = LegalActStatus.PROJECT.GetDescription();
                this.txtLegalActDate.DateTime = DateTime.Now;
                this.txtLegalActNumber.Text = string.Empty;
                this.txtLegalActTitle.Text = "w sprawie ";
                this.txtLegalActTitle.Enabled = true;
                // If this changes the box, txtShowMetric_CheckedChanged runs, and its buildPreview
                // call returns early because m_Loading is still true.
                this.txtShowMetric.Checked = true;
                // Options come from the program configuration, then from the built-in default, so
                // m_Options is not null when the preview is built.
                if (m_Options == null)
                {
                    m_Options = VELVENEX.Configuration.ConfigFile.GetDocumentOptionsData();
                    if (m_Options == null) m_Options = Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData.Default;
                }

                // Cleared before buildPreview, which returns without doing anything while loading
                // is true.
                m_Loading = false;
                // This first build also sets previewXml, which CreateNewLapx reads.
                this.buildPreview();
            }
        }

        /// <summary>
        /// The project being edited. It stays null until LoadProject is called, and while it is
        /// null SaveProject changes nothing and returns null.
        /// </summary>
        private VELVENEX.Project.Zipx.ProjectFile m_CurrentProject = null;
        /// <summary>
        /// True for a new act. It enables the defaults in initializeNewMetric and keeps the title
        /// editable in LoadProject.
        /// </summary>
        private bool m_Create = false;
        /// <summary>
        /// Document options used while the settings tab has not been loaded. LoadProject replaces
        /// them when docSettings is not null, and initializeNewMetric fills them from configuration
        /// for a new act.
        /// </summary>
        private Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData m_Options;
        /// <summary>
        /// The root act element from the last buildPreview run. The worker receives this same
        /// element, and CreateNewLapx reads its metryka child.
        /// </summary>
        private XElement previewXml;

        /// <summary>
        /// Uses the "metryka" element of the last preview XML, so buildPreview must have run at
        /// least once before this call. Options edited on the settings tab take precedence over
        /// m_Options.
        /// </summary>
        public IZipxFile CreateNewLapx(String destFileName)
        {
            // The package is created at destFileName from a legal act mark built from the metryka
            // element, so the metric reflects the editors as of the last buildPreview that ran.
            var file = ZipxController.Create(RootElements.XmlFiles.LegalActController.CreateLegalActMark(previewXml.Element("metryka")), destFileName);
            var docOptions = m_Options;
            if (documentOptionsControl != null && documentOptionsControl.IsLoaded)
                docOptions = documentOptionsControl.Save();

            // The chosen options are stored in the package as its formatting file, serialized by
            // SaveAsNode.
            file.AppendFile(ZipxFiles.FORMATTING, docOptions.SaveAsNode());
            return file;
        }

        /// <summary>
        /// Replaces the options control contents with the program-wide settings. If the
        /// configuration returns null, the current values are kept.
        /// </summary>
        private void documentOptionsControl_CustomButtonClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var docOptions = VELVENEX.Configuration.ConfigFile.GetDocumentOptionsData();
            if (docOptions != null)
            {
                documentOptionsControl.LoadData(docOptions);
                documentOptionsControl.Enabled = (m_ApplicationType != APXType.Legislator);
            }
        }

        private void LoadLegalActTypes()
        {
            // The act-type list leaves out RESOLUTION_DRAFT. The stored value is the Oid column,
            // which is read back as an enum name on save.
            this.txtLegalActType.Properties.DataSource = typeof(LegalActType).GetEnumTable(true, new string[] { LegalActType.RESOLUTION_DRAFT.ToString() });
            // Rows show Name while EditValue holds the Oid string, which is the same value
            // LoadProject sets from GetElementName and the change handler compares with 'ustawa'.
            this.txtLegalActType.Properties.DisplayMember = "Name";
            this.txtLegalActType.Properties.ValueMember = "Oid";
            // Sorts by the second designer column, Name, rather than by Oid.
            this.txtLegalActType.Properties.SortColumnIndex = 1;
        }

        private void LoadLegislativeBodies()
        {
            // Rebinding this source is also how btnAddLegislativeBody_Click makes a newly added
            // body appear in the list.
            this.txtLegislativeBody.Properties.DataSource = VELVENEX.Configuration.ConfigFile.LegislativeBodyList;
            this.txtLegislativeBody.Properties.DisplayMember = "NameNominative";
            // The nominative name is both the display and the value, and it is the key passed to
            // GetLegislativeBodyDataByName on preview and save.
            this.txtLegislativeBody.Properties.ValueMember = "NameNominative";
            this.txtLegislativeBody.Properties.SortColumnIndex = 1;
        }

        private void setDefaultLegislativeBody()
        {
            // Falls back to the project's own body when the configuration has no default. This
            // path reads m_CurrentProject.
            var legislativeBody = VELVENEX.Configuration.ConfigFile.GetLegislativeBodyDataDefault();
            // A configured default wins even when a project is loaded, but LoadProject calls this
            // method only when the project has no body of its own.
            if (legislativeBody != null)
                this.txtLegislativeBody.EditValue = legislativeBody.NameNominative;
            else if (m_CurrentProject != null && m_CurrentProject.TempLegislativeBody != null)
                this.txtLegislativeBody.EditValue = m_CurrentProject.TempLegislativeBody.NameNominative;
        }

        /// <summary>
        /// docSettings replaces m_Options only when it is not null, and loadSettings also pushes it
        /// into the options control at once. A null project leaves the form untouched.
        /// </summary>
        public void LoadProject(VELVENEX.Project.Zipx.ProjectFile project, Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData docSettings, bool loadSettings)
        {
            if (project != null)
            {
                // The refresh button is visible only in settings-only mode while the parent shows
                // its Preview tab.
                this.btnRefereshPreview.Visible = tabMetric.PageVisible == false && this.ParentProjectFileControl.SelectedTab == ProjectControlTabs.Preview;

                // A null docSettings keeps the previous m_Options.
                if (docSettings != null)
                {
                    m_Options = docSettings;
                    if (loadSettings)
                        LoadSettings(docSettings);
                }

                this.m_CurrentProject = project;

                // If initializeNewMetric already ran, m_Loading is false here, so each editor
                // change below runs the change handler, which can reset the header type and start
                // preview builds.
                if (m_CurrentProject.TempLegislativeBody != null)
                    this.txtLegislativeBody.EditValue = m_CurrentProject.TempLegislativeBody.NameNominative;
                else
                    setDefaultLegislativeBody();

                // The enum's element name is the lookup's Oid value, so the matching row is
                // selected.
                this.txtLegalActType.EditValue = m_CurrentProject.TempLegalActType.GetElementName();
                // The status is shown by its description, the same text as the combo items.
                this.txtLegalActStatus.Text = m_CurrentProject.TempLegalActStatus.GetDescription();
                this.txtLegalActDate.DateTime = m_CurrentProject.TempLegalActDate;
                this.txtLegalActNumber.Text = m_CurrentProject.TempLegalActNumber;
                this.txtLegalActTitle.Text = m_CurrentProject.TempLegalActTitle;
                // The title can be edited only when creating or when the project has no title yet.
                // SaveProject writes the title back only in that case.
                this.txtLegalActTitle.Enabled = m_Create || string.IsNullOrEmpty(m_CurrentProject.TempLegalActTitle);
                this.txtShowMetric.Checked = m_CurrentProject.TempShowMetric;
                // Cleared only after every editor has been filled, so the single buildPreview
                // below sees a complete set of values.
                this.m_Loading = false;

                this.buildPreview();

                // The notes tab appears only once a project is loaded, and its control is still
                // built lazily on the first visit.
                tabLapxDescriptions.PageVisible = true;
            }
        }

        /// <summary>
        /// Builds the notes editor from the project's ZipxConf.Descriptions. Any exception is shown
        /// to the user instead of escaping from the tab switch.
        /// </summary>
        private void loadLapxDescriptions()
        {
            try
            {
                // With no project the tab stays empty, and a later visit tries again because no
                // control was added.
                if (m_CurrentProject.IsNull())
                    return;

                // The notes control is created once, on the first visit to the tab. DoEvents lets
                // it be laid out before its description controls are loaded.
                if (this.tabLapxDescriptions.Controls.Count == 0)
                {
                    var ctrlLapxDesc = new LapxDescriptionsControl(m_CurrentProject.ZipxConf.Descriptions)
                    {
                        Dock = DockStyle.Fill
                    };
                    this.tabLapxDescriptions.Controls.Add(ctrlLapxDesc);
                    Application.DoEvents();
                    ctrlLapxDesc.LoadDescriptionControls();
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Always overwrites the control contents, unlike the private overload. LoadProject uses it
        /// when asked to load settings.
        /// </summary>
        public void LoadSettings(Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData options)
        {
            documentOptionsControl.LoadData(options);
            documentOptionsControl.Enabled = (m_ApplicationType != APXType.Legislator);
        }

        /// <summary>
        /// Loads the options control on demand from m_Options, and only once. Later calls would
        /// otherwise overwrite the user's edits.
        /// </summary>
        private void LoadSettings()
        {
            // With m_Options null the control stays unloaded, and SaveProject then returns null as
            // the options.
            if (!documentOptionsControl.IsLoaded && m_Options != null)
            {
                LoadSettings(m_Options);
            }
        }

        /// <summary>
        /// Returns null without a project. Otherwise it writes the editors into the project and
        /// returns the edited options if the settings tab was loaded, or m_Options if it was not.
        /// </summary>
        public Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData SaveProject()
        {
            if (m_CurrentProject != null)
            {
                // An empty issuing body aborts the save with an exception, before any project
                // field is changed.
                if (string.IsNullOrEmpty(this.txtLegislativeBody.EditValue.ToString()))
                    throw new Exception("Nie wskazano organu wydającego!");
                // The nominative name from the lookup is resolved back to the full body record
                // stored on the project.
                m_CurrentProject.TempLegislativeBody = VELVENEX.Configuration.ConfigFile.GetLegislativeBodyDataByName(this.txtLegislativeBody.EditValue.ToString());

                m_CurrentProject.TempLegalActType = (LegalActType)typeof(LegalActType).GetEnumByName(this.txtLegalActType.EditValue.ToString(), true);
                m_CurrentProject.TempLegalActDate = this.txtLegalActDate.DateTime;
                m_CurrentProject.TempLegalActNumber = this.txtLegalActNumber.Text;
                // Windows line breaks become spaces first, then any lone newline, so 'w sprawie'
                // followed by a line break and 'opłat' is stored as 'w sprawie opłat' with one
                // space.
                if (this.txtLegalActTitle.Enabled)
                    m_CurrentProject.TempLegalActTitle = this.txtLegalActTitle.Text.Replace(Environment.NewLine, " ").Replace("\n", " ");
                // The reverse of LoadProject: the status description is mapped back to the enum
                // through its description attribute.
                m_CurrentProject.TempLegalActStatus = (LegalActStatus)typeof(LegalActStatus).GetEnumByDescriptionAttributeString(this.txtLegalActStatus.EditValue.ToString());
                m_CurrentProject.TempShowMetric = this.txtShowMetric.Checked;

                // A failure while copying notes is shown but does not stop the save; the metric
                // fields above are already written by then.
                try
                {
                    // Notes are copied back only if the notes tab was opened and its control was
                    // created.
                    if (tabLapxDescriptions.PageVisible)
                    {
                        // Zero controls means the notes tab was never visited, so the project's
                        // descriptions stay as they were.
                        if (this.tabLapxDescriptions.Controls.Count > 0)
                        {
                            var ctrlLapxDesc = this.tabLapxDescriptions.GetControl<LapxDescriptionsControl>(); ;
                            if (ctrlLapxDesc != null && ctrlLapxDesc.Descriptions != null)
                                m_CurrentProject.ZipxConf.Descriptions = ctrlLapxDesc.Descriptions;
                        }
                    }
                }
                catch (Exception ex)
                {
                    VelvenexMessageBox.ShowException(ex);
                }

                // If the settings tab was never opened, m_Options is returned unchanged.
                if (!documentOptionsControl.IsLoaded)
                    return m_Options;

                // Returns what the control holds now, including any header type or note visibility
                // set by the change handler.
                return documentOptionsControl.Save();
            }
            return null;
        }

        /// <summary>
        /// Selecting the settings tab raises SelectedPageChanged when the page actually changes,
        /// and that loads the options.
        /// </summary>
        internal void ShowDocumentOptions()
        {
            this.tabs.SelectedTabPage = tabDocSettings;
        }

        private void txtLegalActTitle_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the title asks whether to save; answering Yes closes the dialog with OK.
            if (e.KeyCode == Keys.Return)
                if (VelvenexMessageBox.ShowQuestion("Zapisać dane metryki aktu prawnego?") == DialogResult.Yes)
                    this.DialogResult = DialogResult.OK;

            // After Ctrl+V the whole title is replaced by the clipboard text flattened to one
            // line, not only the pasted part. An empty clipboard leaves the title unchanged.
            if (e.Control && e.KeyCode == Keys.V) //CTRL+V
            {
                // Reads the clipboard as Unicode text; content in other formats yields an empty
                // string, which is ignored below.
                var text = Clipboard.GetText(TextDataFormat.UnicodeText);
                if (!string.IsNullOrEmpty(text))
                {
                    text = text.Replace(Environment.NewLine, " ").Replace("\n", " ");
                    // Setting Text raises EditValueChanged, which rebuilds the preview with the
                    // flattened title.
                    this.txtLegalActTitle.Text = text;
                }
            }
        }

        private void setheaderType(VELVENEX.Configuration.Export.LegalActHeaderType type)
        {
            // The control is loaded first, so a later lazy load cannot overwrite the header type
            // set here.
            LoadSettings();
            documentOptionsControl.HeaderType = type;
        }

        /// <summary>
        /// Uses the same load-first order as setheaderType, so the flag survives the first visit to
        /// the settings tab.
        /// </summary>
        private void setProjectNoteVisibility(bool flag)
        {
            LoadSettings();
            documentOptionsControl.ProjectNoteVisibility = flag;
        }

        /// <summary>
        /// Shared EditValueChanged handler for the body, type, number, status, date and title
        /// editors. While loading, only buildPreview is reached, and it returns at once.
        /// </summary>
        private void txtInstitution_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!m_Loading)
                    if (sender != null)
                    {
                        var legalActSender = sender as LookUpEdit;
                        // The LookUpEdit cast would also match the body lookup, so the sender is
                        // compared with the type lookup itself.
                        if (legalActSender != null && legalActSender == this.txtLegalActType)
                        {
                            // Header type by act type: "ustawa" gives OZK, "wyrok" gives Wyrok,
                            // "decyzja" gives Decyzja, and anything else gives Domyslny.
                            if (legalActSender.EditValue.ToString() == "ustawa")
                            {
                                this.setheaderType(VELVENEX.Configuration.Export.LegalActHeaderType.OZK);
                            }
                            else if (legalActSender.EditValue.ToString() == "wyrok")
                            {
                                this.setheaderType(VELVENEX.Configuration.Export.LegalActHeaderType.Wyrok);
                            }
                            else if (legalActSender.EditValue.ToString() == "decyzja")
                            {
                                this.setheaderType(VELVENEX.Configuration.Export.LegalActHeaderType.Decyzja);
                            }
                            else
                            {
                                // 'uchwala', the default type for a new act, lands here.
                                this.setheaderType(VELVENEX.Configuration.Export.LegalActHeaderType.Domyslny);
                            }
                        }

                        var legalActStatusSender = sender as ComboBoxEdit;

                        if (legalActStatusSender != null)
                        {
                            // Only the status combo drives the project note. It is shown just for
                            // the PROJECT status.
                            if (legalActStatusSender.Name == "txtLegalActStatus")
                            {
                                // Compares against the description of PROJECT, the same text
                                // initializeNewMetric puts into the combo.
                                if (legalActStatusSender.EditValue.ToString() != LegalActStatus.PROJECT.GetDescription())
                                {
                                    this.setProjectNoteVisibility(false);
                                }
                                else
                                {
                                    this.setProjectNoteVisibility(true);
                                }
                            }
                        }
                    }
                // The preview is rebuilt after every edit, including number, date and title.
                // Exceptions here are swallowed.
                this.buildPreview();
            }
            catch
            {
            }
        }

        private void buildPreview()
        {
            try
            {
                // A request made while a build is running is dropped, not queued. The next edit or
                // tab switch builds again.
                if (!this.backgroundWorker.IsBusy && !this.m_Loading)
                {
                    // This path must match the one navigated to in
                    // backgroundWorker_RunWorkerCompleted.
                    string fileName = Path.Combine(Path.Combine(Path.GetTempPath(), "VELVENEX"), "PodgladMetryki.htm");

                    // The body record is found by its nominative name, and both its genitive and
                    // nominative forms go into the XML.
                    var legislativeBody = VELVENEX.Configuration.ConfigFile.GetLegislativeBodyDataByName(this.txtLegislativeBody.EditValue.ToString());

                    // The root element is named after the act type's Oid value. Each element gets
                    // a freshly generated id on every build.
                    previewXml = new XElement(this.txtLegalActType.EditValue.ToString(),
                        new XAttribute("status", this.txtLegalActStatus.EditValue.ToString()),
                        new XAttribute("id", string.Empty.GenerateId()),
                        new XAttribute("widoczny", AttributeValues.ToBooleanValueDescription(true)),
                        new XAttribute("uchylony", AttributeValues.ToBooleanValueDescription(false)),
                        new XElement("metryka",
                            new XAttribute("id", string.Empty.GenerateId()),
                            new XAttribute("status-aktu", this.txtLegalActStatus.EditValue.ToString()),
                            new XAttribute("nazwa", this.txtLegalActType.EditValue.ToString()),
                            new XAttribute("organ-wydajacy", legislativeBody.NameGenitive),
                            new XAttribute("organ-wydajacy-m", legislativeBody.NameNominative),
                            new XAttribute("data", new XmlDateTime(this.txtLegalActDate.DateTime).Value),
                            new XAttribute("numer", this.txtLegalActNumber.Text),
                            new XAttribute("widoczny", txtShowMetric.Checked ? AttributeValues.ToBooleanValueDescription(true) : AttributeValues.ToBooleanValueDescription(false)),
                            new XElement("organ-wydajacy", new XAttribute("id", string.Empty.GenerateId()), new XAttribute("w-mianowniku", legislativeBody.NameNominative), new XAttribute("glowny", AttributeValues.ToBooleanValueDescription(true)), new XText(legislativeBody.NameGenitive)),
                            new XElement("tytul", new XAttribute("id", string.Empty.GenerateId()), new XText(this.txtLegalActTitle.Text))
                        )
                    );

                    // Options edited on the settings tab take precedence over m_Options, as in
                    // SaveProject.
                    BackgroundWorkerArgument arg = new BackgroundWorkerArgument() { Options = (this.documentOptionsControl.IsLoaded ? this.documentOptionsControl.Save() : this.m_Options).Clone(), FileName = fileName, XmlData = previewXml };
                    // DoWork receives only arg; XmlData is the same element held in previewXml.
                    this.backgroundWorker.RunWorkerAsync(arg);
                }
            }
            catch (Exception ex)
            {
                // Logged to the configuration's log, and no worker is started, so the browser
                // keeps the previous preview.
                VELVENEX.Configuration.ConfigFile.LogException(ex);
            }
        }

        /// <summary>
        /// Runs on a worker thread, so it reads only arg and touches no control.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var arg = e.Argument as BackgroundWorkerArgument;
            if (arg != null)
            {
                var docOptions = arg.Options;
                // The options are the worker's own copy, so hiding the footer for the header
                // preview leaves the form's options untouched.
                docOptions.Footer.Visible = false;
                // An exception thrown here is passed to RunWorkerCompleted as e.Error.
                Export.Controller.BuildHeaderPreview(ExportSaveFormat.Html, arg.XmlData, docOptions, arg.FileName);
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On error nothing is navigated and the cursor is left as it is.
            if (e.Error == null)
            {
                string docName = Path.Combine(Path.Combine(Path.GetTempPath(), "VELVENEX"), "PodgladMetryki.htm");
                // The form may have been closed while the worker was running.
                if (this.wbPreview.IsNotNull() && !this.wbPreview.IsDisposed)
                {
                    // Navigating to about:blank first makes the browser load the rewritten file
                    // even though its path has not changed.
                    this.wbPreview.Navigate("about:blank");
                    this.wbPreview.Navigate(docName);
                }
                Cursor.Current = Cursors.Default;
            }
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Shown only if the worker reports progress; WorkerReportsProgress is enabled in the
            // designer.
            Cursor.Current = Cursors.WaitCursor;
        }

        private void tabs_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Each tab does its own lazy work: the metric tab rebuilds the preview, the settings
            // tab loads options, and the notes tab builds the notes control.
            if (e.Page == this.tabMetric)
            {
                try
                {
                    // Errors are swallowed here, because buildPreview already logs its own.
                    this.buildPreview();
                }
                catch
                {
                }
            }
            else if (e.Page == this.tabDocSettings)
                this.LoadSettings();
            else if (e.Page == this.tabLapxDescriptions)
                loadLapxDescriptions();
        }

        private void btnClearNumber_Click(object sender, EventArgs e)
        {
            // Clearing the text raises EditValueChanged, so the preview is rebuilt without a
            // number.
            this.txtLegalActNumber.Text = string.Empty;
        }

        private void btnClearDate_Click(object sender, EventArgs e)
        {
            this.txtLegalActDate.EditValue = null;
        }

        private void btnAddLegislativeBody_Click(object sender, EventArgs e)
        {
            // Dictionaries are refreshed before the lookup is rebound, so a newly added body
            // appears in the list.
            Configuration.LegislativeBodyForm.CreateLegislativeBody();
            // A new body is added in the dialog, the dictionaries are reloaded, and the lookup is
            // rebound, in that order.
            VELVENEX.Configuration.ConfigFile.RefreshStaticDictionaries();
            LoadLegislativeBodies();
        }

        private void btnRefereshPreview_Click(object sender, EventArgs e)
        {
            // Without a parent control there is nothing to refresh, so the click does nothing.
            if (ParentProjectFileControl != null)
            {
                // Disabled for the duration of the call so it cannot be started twice; finally
                // enables it again even after an error.
                this.btnRefereshPreview.Enabled = false;
                try
                {
                    // Passes the options as currently edited, not m_Options.
                    this.ParentProjectFileControl.SavePrintableVersion(true, this.documentOptionsControl.Save());
                }
                catch (Exception ex)
                {
                    VelvenexMessageBox.ShowException(ex);
                }
                finally
                {
                    this.btnRefereshPreview.Enabled = true;
                }
            }
        }

        private void txtShowMetric_CheckedChanged(object sender, EventArgs e)
        {
            // Confirmation is asked only when turning the metric off for a project that had it on.
            // Answering No checks the box again, which raises this handler once more.
            if (this.txtShowMetric.Checked == false)
            {
                if (m_CurrentProject != null)
                    if (m_CurrentProject.TempShowMetric == true)
                        if (VelvenexMessageBox.ShowQuestion("Czy na pewno chcesz wyłączyć standardową metrykę?") == DialogResult.No)
                            this.txtShowMetric.Checked = true;
            }
            // Runs after any confirmation, so the preview shows the final state of the box; during
            // loading it returns at once.
            buildPreview();
        }

        private void wbPreview_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        #region Designer Files
        /// <summary>
        /// Disposing the designer container also disposes the image collection created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.TableLayoutPanel tabela;
        private DevExpress.XtraEditors.LookUpEdit txtLegalActType;
        private DevExpress.XtraEditors.LookUpEdit txtLegislativeBody;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblLegalActType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.TextEdit txtLegalActNumber;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.DateEdit txtLegalActDate;
        private DevExpress.XtraEditors.MemoEdit txtLegalActTitle;
        /// <summary>
        /// Status combo; the designer makes it a pick list of four items with 'projekt'
        /// preselected.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit txtLegalActStatus;
        /// <summary>
        /// Shows the temp HTML file; its context menu, shortcuts and script error dialogs are
        /// turned off in the designer.
        /// </summary>
        private WebBrowser wbPreview;
        private DevExpress.XtraEditors.CheckEdit txtShowMetric;
        private DevExpress.XtraTab.XtraTabControl tabs;
        private DevExpress.XtraTab.XtraTabPage tabMetric;
        private DevExpress.XtraTab.XtraTabPage tabDocSettings;
        private DevExpress.Utils.ImageCollection images;
        /// <summary>
        /// Its IsLoaded flag decides whether the edited options or m_Options are used in
        /// buildPreview, SaveProject and CreateNewLapx.
        /// </summary>
        private VELVENEX.Configuration.Export.Controls.DocumentOptionsControl documentOptionsControl;
        /// <summary>
        /// The preview worker. The IsBusy check in buildPreview keeps at most one build running at
        /// a time.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private DevExpress.XtraEditors.SimpleButton btnAddLegislativeBody;
        private DevExpress.XtraEditors.SimpleButton btnClearDate;
        private DevExpress.XtraEditors.SimpleButton btnClearNumber;
        private DevExpress.XtraEditors.SimpleButton btnRefereshPreview;
        /// <summary>
        /// The notes tab, hidden in the designer until LoadProject shows it.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabLapxDescriptions;

        /// <summary>
        /// Lays the metric editors out in a 12-row table whose last row, the browser, takes the
        /// remaining height. All six metric editors send EditValueChanged to
        /// txtInstitution_EditValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectFileMetric));
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tabela = new System.Windows.Forms.TableLayoutPanel();
            this.txtLegalActType = new DevExpress.XtraEditors.LookUpEdit();
            this.txtLegislativeBody = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.lblLegalActType = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLegalActNumber = new DevExpress.XtraEditors.TextEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.txtLegalActDate = new DevExpress.XtraEditors.DateEdit();
            this.txtLegalActTitle = new DevExpress.XtraEditors.MemoEdit();
            this.txtLegalActStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.wbPreview = new System.Windows.Forms.WebBrowser();
            this.btnAddLegislativeBody = new DevExpress.XtraEditors.SimpleButton();
            this.images = new DevExpress.Utils.ImageCollection(this.components);
            this.btnClearDate = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearNumber = new DevExpress.XtraEditors.SimpleButton();
            this.txtShowMetric = new DevExpress.XtraEditors.CheckEdit();
            this.tabs = new DevExpress.XtraTab.XtraTabControl();
            this.tabMetric = new DevExpress.XtraTab.XtraTabPage();
            this.tabDocSettings = new DevExpress.XtraTab.XtraTabPage();
            this.documentOptionsControl = new VELVENEX.Configuration.Export.Controls.DocumentOptionsControl();
            this.tabLapxDescriptions = new DevExpress.XtraTab.XtraTabPage();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.btnRefereshPreview = new DevExpress.XtraEditors.SimpleButton();
            this.tabela.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegislativeBody.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShowMetric.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
            this.tabs.SuspendLayout();
            this.tabMetric.SuspendLayout();
            this.tabDocSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(608, 627);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "Zastosuj";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(689, 627);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Anuluj";
            // 
            // tabela
            // 
            this.tabela.BackColor = System.Drawing.Color.Transparent;
            this.tabela.ColumnCount = 3;
            this.tabela.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tabela.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabela.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tabela.Controls.Add(this.txtLegalActType, 1, 2);
            this.tabela.Controls.Add(this.txtLegislativeBody, 1, 1);
            this.tabela.Controls.Add(this.label2, 0, 1);
            this.tabela.Controls.Add(this.lblLegalActType, 0, 2);
            this.tabela.Controls.Add(this.label6, 0, 6);
            this.tabela.Controls.Add(this.label5, 0, 5);
            this.tabela.Controls.Add(this.label4, 0, 4);
            this.tabela.Controls.Add(this.txtLegalActNumber, 1, 3);
            this.tabela.Controls.Add(this.label12, 0, 3);
            this.tabela.Controls.Add(this.txtLegalActDate, 1, 5);
            this.tabela.Controls.Add(this.txtLegalActTitle, 1, 6);
            this.tabela.Controls.Add(this.txtLegalActStatus, 1, 4);
            this.tabela.Controls.Add(this.wbPreview, 0, 11);
            this.tabela.Controls.Add(this.btnAddLegislativeBody, 2, 1);
            this.tabela.Controls.Add(this.btnClearDate, 2, 5);
            this.tabela.Controls.Add(this.btnClearNumber, 2, 3);
            this.tabela.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabela.Location = new System.Drawing.Point(0, 0);
            this.tabela.Name = "tabela";
            this.tabela.RowCount = 12;
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabela.Size = new System.Drawing.Size(754, 559);
            this.tabela.TabIndex = 3;
            // 
            // txtLegalActType
            // 
            this.txtLegalActType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegalActType.Location = new System.Drawing.Point(168, 32);
            this.txtLegalActType.Name = "txtLegalActType";
            this.txtLegalActType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLegalActType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Oid", "ID"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Nazwa")});
            this.txtLegalActType.Properties.NullText = "<Wybierz>";
            this.txtLegalActType.Size = new System.Drawing.Size(503, 20);
            this.txtLegalActType.TabIndex = 2;
            this.txtLegalActType.EditValueChanged += new System.EventHandler(this.txtInstitution_EditValueChanged);
            // 
            // txtLegislativeBody
            // 
            this.txtLegislativeBody.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegislativeBody.Location = new System.Drawing.Point(168, 4);
            this.txtLegislativeBody.Name = "txtLegislativeBody";
            this.txtLegislativeBody.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLegislativeBody.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("NameNominative", "Nazwa organu wydającego")});
            this.txtLegislativeBody.Properties.NullText = "<Wybierz>";
            this.txtLegislativeBody.Size = new System.Drawing.Size(503, 20);
            this.txtLegislativeBody.TabIndex = 1;
            this.txtLegislativeBody.EditValueChanged += new System.EventHandler(this.txtInstitution_EditValueChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(159, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Nazwa organu wydającego akt:";
            // 
            // lblLegalActType
            // 
            this.lblLegalActType.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblLegalActType.AutoSize = true;
            this.lblLegalActType.Location = new System.Drawing.Point(26, 35);
            this.lblLegalActType.Name = "lblLegalActType";
            this.lblLegalActType.Size = new System.Drawing.Size(136, 13);
            this.lblLegalActType.TabIndex = 2;
            this.lblLegalActType.Text = "Forma prawna dokumentu:";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(102, 139);
            this.label6.Name = "label6";
            this.label6.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label6.Size = new System.Drawing.Size(60, 16);
            this.label6.TabIndex = 5;
            this.label6.Text = "Tytuł aktu:";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(104, 118);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Data aktu:";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(96, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Status aktu:";
            // 
            // txtLegalActNumber
            // 
            this.txtLegalActNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegalActNumber.Location = new System.Drawing.Point(168, 59);
            this.txtLegalActNumber.Name = "txtLegalActNumber";
            this.txtLegalActNumber.Size = new System.Drawing.Size(503, 20);
            this.txtLegalActNumber.TabIndex = 3;
            this.txtLegalActNumber.EditValueChanged += new System.EventHandler(this.txtInstitution_EditValueChanged);
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(45, 63);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(117, 13);
            this.label12.TabIndex = 15;
            this.label12.Text = "Numer aktu prawnego:";
            // 
            // txtLegalActDate
            // 
            this.txtLegalActDate.EditValue = null;
            this.txtLegalActDate.Location = new System.Drawing.Point(168, 113);
            this.txtLegalActDate.Name = "txtLegalActDate";
            this.txtLegalActDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLegalActDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtLegalActDate.Size = new System.Drawing.Size(149, 20);
            this.txtLegalActDate.TabIndex = 5;
            this.txtLegalActDate.EditValueChanged += new System.EventHandler(this.txtInstitution_EditValueChanged);
            // 
            // txtLegalActTitle
            // 
            this.txtLegalActTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabela.SetColumnSpan(this.txtLegalActTitle, 2);
            this.txtLegalActTitle.Location = new System.Drawing.Point(168, 142);
            this.txtLegalActTitle.Name = "txtLegalActTitle";
            this.txtLegalActTitle.Size = new System.Drawing.Size(583, 38);
            this.txtLegalActTitle.TabIndex = 6;
            this.txtLegalActTitle.EditValueChanged += new System.EventHandler(this.txtInstitution_EditValueChanged);
            this.txtLegalActTitle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtLegalActTitle_KeyUp);
            // 
            // txtLegalActStatus
            // 
            this.txtLegalActStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegalActStatus.EditValue = "projekt";
            this.txtLegalActStatus.Location = new System.Drawing.Point(168, 87);
            this.txtLegalActStatus.Name = "txtLegalActStatus";
            this.txtLegalActStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLegalActStatus.Properties.Items.AddRange(new object[] {
            "projekt",
            "uchwalony",
            "przyjety",
            "ogloszony"});
            this.txtLegalActStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtLegalActStatus.Size = new System.Drawing.Size(503, 20);
            this.txtLegalActStatus.TabIndex = 4;
            this.txtLegalActStatus.EditValueChanged += new System.EventHandler(this.txtInstitution_EditValueChanged);
            // 
            // wbPreview
            // 
            this.tabela.SetColumnSpan(this.wbPreview, 3);
            this.wbPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbPreview.IsWebBrowserContextMenuEnabled = false;
            this.wbPreview.Location = new System.Drawing.Point(5, 193);
            this.wbPreview.Margin = new System.Windows.Forms.Padding(5, 10, 6, 0);
            this.wbPreview.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbPreview.Name = "wbPreview";
            this.wbPreview.ScriptErrorsSuppressed = true;
            this.wbPreview.ScrollBarsEnabled = false;
            this.wbPreview.Size = new System.Drawing.Size(743, 366);
            this.wbPreview.TabIndex = 27;
            this.wbPreview.WebBrowserShortcutsEnabled = false;
            this.wbPreview.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbPreview_DocumentCompleted);
            // 
            // btnAddLegislativeBody
            // 
            this.btnAddLegislativeBody.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddLegislativeBody.ImageIndex = 2;
            this.btnAddLegislativeBody.ImageList = this.images;
            this.btnAddLegislativeBody.Location = new System.Drawing.Point(677, 3);
            this.btnAddLegislativeBody.Name = "btnAddLegislativeBody";
            this.btnAddLegislativeBody.Size = new System.Drawing.Size(74, 23);
            this.btnAddLegislativeBody.TabIndex = 28;
            this.btnAddLegislativeBody.Text = "Dodaj";
            this.btnAddLegislativeBody.Click += new System.EventHandler(this.btnAddLegislativeBody_Click);
            // 
            // images
            // 
            this.images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("images.ImageStream")));
            this.images.Images.SetKeyName(0, "metryka_16.png");
            this.images.Images.SetKeyName(1, "Settings16.png");
            this.images.Images.SetKeyName(2, "dodaj16.png");
            this.images.Images.SetKeyName(3, "Erase16.png");
            // 
            // btnClearDate
            // 
            this.btnClearDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearDate.ImageIndex = 3;
            this.btnClearDate.ImageList = this.images;
            this.btnClearDate.Location = new System.Drawing.Point(677, 113);
            this.btnClearDate.Name = "btnClearDate";
            this.btnClearDate.Size = new System.Drawing.Size(74, 23);
            this.btnClearDate.TabIndex = 30;
            this.btnClearDate.Text = "Wyczyść";
            this.btnClearDate.Click += new System.EventHandler(this.btnClearDate_Click);
            // 
            // btnClearNumber
            // 
            this.btnClearNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearNumber.ImageIndex = 3;
            this.btnClearNumber.ImageList = this.images;
            this.btnClearNumber.Location = new System.Drawing.Point(677, 58);
            this.btnClearNumber.Name = "btnClearNumber";
            this.btnClearNumber.Size = new System.Drawing.Size(74, 23);
            this.btnClearNumber.TabIndex = 31;
            this.btnClearNumber.Text = "Wyczyść";
            this.btnClearNumber.Click += new System.EventHandler(this.btnClearNumber_Click);
            // 
            // txtShowMetric
            // 
            this.txtShowMetric.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtShowMetric.EditValue = true;
            this.txtShowMetric.Location = new System.Drawing.Point(0, 559);
            this.txtShowMetric.Name = "txtShowMetric";
            this.txtShowMetric.Properties.Caption = "Pokazuj standardową metrykę";
            this.txtShowMetric.Size = new System.Drawing.Size(754, 19);
            this.txtShowMetric.TabIndex = 8;
            this.txtShowMetric.CheckedChanged += new System.EventHandler(this.txtShowMetric_CheckedChanged);
            // 
            // tabs
            // 
            this.tabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabs.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tabs.AppearancePage.Header.Options.UseFont = true;
            this.tabs.Images = this.images;
            this.tabs.Location = new System.Drawing.Point(12, 12);
            this.tabs.Name = "tabs";
            this.tabs.SelectedTabPage = this.tabMetric;
            this.tabs.Size = new System.Drawing.Size(760, 609);
            this.tabs.TabIndex = 9;
            this.tabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabMetric,
            this.tabDocSettings,
            this.tabLapxDescriptions});
            this.tabs.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabs_SelectedPageChanged);
            // 
            // tabMetric
            // 
            this.tabMetric.Controls.Add(this.tabela);
            this.tabMetric.Controls.Add(this.txtShowMetric);
            this.tabMetric.ImageIndex = 0;
            this.tabMetric.Name = "tabMetric";
            this.tabMetric.Size = new System.Drawing.Size(754, 578);
            this.tabMetric.Text = "Metryka aktu prawnego";
            // 
            // tabDocSettings
            // 
            this.tabDocSettings.Controls.Add(this.documentOptionsControl);
            this.tabDocSettings.ImageIndex = 1;
            this.tabDocSettings.Name = "tabDocSettings";
            this.tabDocSettings.Size = new System.Drawing.Size(754, 578);
            this.tabDocSettings.Text = "Ustawienia dla dokumentu";
            // 
            // documentOptionsControl
            // 
            this.documentOptionsControl.CustomButtonText = "";
            this.documentOptionsControl.CustomButtonVisible = true;
            this.documentOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentOptionsControl.HeaderType = VELVENEX.Configuration.Export.LegalActHeaderType.Domyslny;
            this.documentOptionsControl.IsLegislatorClient = false;
            this.documentOptionsControl.Location = new System.Drawing.Point(0, 0);
            this.documentOptionsControl.Name = "documentOptionsControl";
            this.documentOptionsControl.ProjectNoteVisibility = true;
            this.documentOptionsControl.ShowToolbar = true;
            this.documentOptionsControl.Size = new System.Drawing.Size(754, 578);
            this.documentOptionsControl.TabIndex = 0;
            // 
            // tabLapxDescriptions
            // 
            this.tabLapxDescriptions.Image = VELVENEX.Project.Properties.Resources.zestawienieFunkcjonalnosci_16;
            this.tabLapxDescriptions.Name = "tabLapxDescriptions";
            this.tabLapxDescriptions.PageVisible = false;
            this.tabLapxDescriptions.Size = new System.Drawing.Size(754, 578);
            this.tabLapxDescriptions.Text = "Notatki";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // btnRefereshPreview
            // 
            this.btnRefereshPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefereshPreview.Image = ((System.Drawing.Image)(resources.GetObject("btnRefereshPreview.Image")));
            this.btnRefereshPreview.Location = new System.Drawing.Point(14, 627);
            this.btnRefereshPreview.Name = "btnRefereshPreview";
            this.btnRefereshPreview.Size = new System.Drawing.Size(118, 23);
            this.btnRefereshPreview.TabIndex = 10;
            this.btnRefereshPreview.TabStop = false;
            this.btnRefereshPreview.Text = "Odśwież podgląd";
            this.btnRefereshPreview.Click += new System.EventHandler(this.btnRefereshPreview_Click);
            // 
            // ProjectFileMetric
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(784, 662);
            this.Controls.Add(this.btnRefereshPreview);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(792, 689);
            this.Name = "ProjectFileMetric";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ProjectFileMetric";
            this.tabela.ResumeLayout(false);
            this.tabela.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegislativeBody.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShowMetric.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
            this.tabs.ResumeLayout(false);
            this.tabMetric.ResumeLayout(false);
            this.tabDocSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
