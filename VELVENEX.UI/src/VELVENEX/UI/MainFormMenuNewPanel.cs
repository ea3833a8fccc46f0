/*
 * Offers two buttons that close the main menu and ask the owning form for a new project or a new
 * XSP, plus a list of templates downloaded in the background. InitializeTemplates starts a
 * BackgroundWorker whose DoWork fetches template metadata through the configured proxy. Its
 * completion handler stores the result in m_Templates and calls FillTemplates, which builds one
 * header label per category and one button per template. The search box later rebuilds that list
 * from m_Templates using its text as the filter. Clicking a template downloads its data, runs the
 * template wizard and loads the produced file into the main form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Solmeren.CommonClasses.Utils;
using Solmeren.WindowsForms.Splash;
using DevExpress;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using VELVENEX.Configuration.Export;
using VELVENEX.Project.Excel;
using VELVENEX.Project.ProjectNodes;
using VELVENEX.UI.Proxy;
using VELVENEX.UI.XmlTemplates;
using Application = System.Windows.Forms.Application;
using VELVENEX.BlogEngine;

namespace VELVENEX.UI
{
    public partial class MainFormMenuNewPanel : XtraUserControl
    {
        /// <summary>
        /// Only builds the designer controls; the public constructor chains here first, so the
        /// controls exist before m_MainForm is assigned.
        /// </summary>
        private MainFormMenuNewPanel()
        {
            InitializeComponent();
        }

        public MainFormMenuNewPanel(MainForm mainForm)
            : this()
        {
            m_MainForm = mainForm;
        }

        private MainForm m_MainForm;
        /// <summary>
        /// Becomes true only after a non-null template list has been shown, so a failed or offline
        /// attempt leaves it false and a later InitializeTemplates call tries again.
        /// </summary>
        private bool m_TemplatesLoaded =false;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public void UpdateApperance()
        {
            if (m_MainForm != null)
            {
                searchBox.BackColor = m_MainForm.GetSkinColor();
            }
        }

        /// <summary>
        /// Does nothing when templates are already loaded or the program reports no connection. The
        /// worker and its handlers are created once and reused, so repeated calls do not attach
        /// duplicate handlers. Calling again while a download is still running makes RunWorkerAsync
        /// throw, and the catch shows that exception.
        /// </summary>
        public void InitializeTemplates()
        {
            if (m_TemplatesLoaded==false)
            {
                try
                {
                    if (Program.IsInternetConnected)
                    {
                        if (worker == null)
                        {
                            worker = new BackgroundWorker();
                            worker.DoWork+=new DoWorkEventHandler(worker_DoWork);
                            worker.RunWorkerCompleted +=new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                        }
                        worker.RunWorkerAsync();
                    }
                }
                catch (Exception ex)
                {
                    DevExpress.XtraEditors.VelvenexMessageBox.ShowException(ex);
                }
            }
        }

        /// <summary>
        /// A null result means DoWork failed, and in that case nothing changes. Any exception while
        /// building the list resets the flag, so a later InitializeTemplates call downloads again.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                m_Templates = e.Result as IEnumerable<TemplateMetadata>;
                if (m_Templates!=null)
                {
                    FillTemplates(null);
                    if (searchBox.CanFocus == true)
                    {
                        searchBox.Focus();
                    }
                    m_TemplatesLoaded = true;
                    
                }
            }
            catch
            { m_TemplatesLoaded = false; }
        }

        /// <summary>
        /// Runs off the UI thread and turns any failure into a null result, so the completion
        /// handler sees null instead of an error.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                e.Result = BlogController.GetTemplates(Configuration.ConfigFileElements.ProxyData.GetProxy());
            }
            catch
            {
                e.Result = null;
            }
        }

        private void FillTemplates(string searchString)
        {
            // The buttons are disposed before Clear, because Clear only removes controls from the
            // panel.
            foreach (object c in flowPanel.Controls.Cast<object>().ToList())
            {
                if (c is AppMenuButton)
                {
                    (c as AppMenuButton).Dispose();
                }
            }
            flowPanel.Controls.Clear();

            IEnumerable<string> categories = BlogController.GetCategories(m_Templates);
            foreach (var c in categories)
            {
                IEnumerable<TemplateMetadata> categoryTemplates = BlogController.GetTemplatesByCategory(m_Templates, c, searchString);

                // Categories with no matching template are skipped, so no header appears without
                // buttons below it.
                if(categoryTemplates.Count()==0)
                {continue;}

                LabelControl accordion = new LabelControl()
                {
                    Text = c,
                    Dock = DockStyle.Top,
                    ForeColor = Color.FromArgb(68, 91, 132)
                };
                accordion.LookAndFeel.UseDefaultLookAndFeel = false;

                var l = accordion.Appearance;
                l.BackColor2 = Color.WhiteSmoke;
                l.BackColor = Color.White;
                l.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;

                // RowStyles.Add returns the index of the new row, and that index places the
                // control. Each header and each button therefore gets its own auto-sized row in
                // the single column.
                int rowStyle = flowPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                flowPanel.Controls.Add(accordion, 0, rowStyle);

                foreach (var d in categoryTemplates)
                {
                    AppMenuButton ab = new AppMenuButton();
                    ab.Dock = DockStyle.Top;
                    // t_Click reads this metadata back from Tag to find the file to download.
                    ab.Tag = d;
                    ab.Height=60;
                    ab.HeaderText = d.Name;
                    ab.DescriptionText = d.Description;
                    ab.Image = VELVENEX.UI.Properties.Resources.szablon;
                    AppMenuButton v = ab;
                    v.Click += new EventHandler(t_Click);
                    rowStyle = flowPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    flowPanel.Controls.Add(v, 0, rowStyle);
                }
            }
        }

        void t_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait form is hidden before the wizard dialog opens. The finally block hides
                // it again when the data is null or when an exception occurs.
                WaitForm.Show(); 
                var templateData = BlogController.GetTemplateData((((Control)sender).Tag as TemplateMetadata).FileName, Configuration.ConfigFileElements.ProxyData.GetProxy());
                if (templateData!=null)
                {
                    WaitForm.Hide();
                    using (var w = new XmlTemplates.TemplateWizardForm())
                    {
                        w.Template = new XmlTemplate(templateData);
                        if (w.ShowDialog() == DialogResult.OK)
                        {
                            // Only an OK result loads the wizard's output file and closes the
                            // menu.
                            m_MainForm.LoadLapxFile(w.OutputFilePath);
                            m_MainForm.MainMenu.HideMenu();
                            Application.DoEvents();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                WaitForm.Hide();
            }
        }

        private void btnNewLapxFile_Click(object sender, EventArgs e)
        {
            m_MainForm.MainMenu.HideMenu();
            // Processes pending messages, such as repainting after the menu closes, before
            // NewProject runs.
            Application.DoEvents();
            m_MainForm.NewProject();
        }

        private void btnNewXsp_Click(object sender, EventArgs e)
        {
            m_MainForm.MainMenu.HideMenu();
            Application.DoEvents();
            m_MainForm.NewXsp();
        }

        private void searchBox_TextChanged(object sender, EventArgs e)
        {
            // Ignored until a download has succeeded. Each text change rebuilds the whole list
            // from the cached metadata.
            if (m_Templates != null)
            {
                FillTemplates(searchBox.Text);
            }
        }

        private IEnumerable<TemplateMetadata> m_Templates;

        private BackgroundWorker worker;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
