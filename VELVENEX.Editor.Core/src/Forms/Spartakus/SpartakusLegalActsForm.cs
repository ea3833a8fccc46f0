/*
 * Both static entry points build the form through the private constructor and set its act, article
 * and similar-acts data in an object initializer. They call loadLegalActs to fill the title label
 * and the grid, then show the form either modally or as an MDI child. Grid rows are anonymous
 * projections. The ribbon buttons and double-click map the selected row back by Id to its
 * SolmerenSimilarLegalAct and build a URL from similarLegalActs.Url and the act's publication. The
 * URL is then opened or used to download akt.zipx.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared.Extensions;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace VELVENEX.Editor.Core.Forms.Spartakus
{
    /// <summary>
    /// Window listing the acts of other bodies with the same units as one article of an act (rows
    /// from similarLegalActs); an act can be opened on its journal's site, as PDF, or downloaded as
    /// a package, which ZipxFileDownloaded reports with the file path as sender.
    /// </summary>
    public class SpartakusLegalActsForm : RibbonForm
    {
        /// <summary>
        /// Must be set before loadLegalActs runs, because its members are read there without a null
        /// check.
        /// </summary>
        SolmerenSimilarLegalActUnit similarLegalActs;
        /// <summary>
        /// art and ust may be null. loadLegalActs then titles the window from similarLegalActs
        /// alone, and Check returns false.
        /// </summary>
        SolmerenLegalBasisUnit art = null;
        SolmerenLegalBasisAct ust = null;

        private readonly Label lblTitle = new Label { Dock = DockStyle.Top, Height = 20, Padding = new Padding(10, 0, 0, 0) };
        private readonly DevExpress.XtraGrid.GridControl grid = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill };
        private readonly GridView view = new GridView();
        private readonly RibbonControl ribbonControl = new RibbonControl();
        private readonly BarButtonItem btnOpenInBrowser = new BarButtonItem { Caption = "Otwórz" };
        private readonly BarButtonItem btnOpenPdf = new BarButtonItem { Caption = "PDF" };
        private readonly BarButtonItem btnDownload = new BarButtonItem { Caption = "Pobierz" };

        /// <summary>
        /// Resolved only outside design mode; in the designer these three stay null.
        /// </summary>
        protected ILogFileControllerSingleton LogFileController { get; private set; }
        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }
        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        /// <summary>
        /// Raised only after the downloaded file has been written; a failed download raises
        /// nothing.
        /// </summary>
        public event EventHandler ZipxFileDownloaded;

        private SpartakusLegalActsForm()
        {
            // UsageMode is Designtime inside the form designer, so the container is not asked for
            // services there.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
                // The log and config controllers are taken from the message-box controller rather
                // than from the container.
                LogFileController = MessageBoxController.LogFileController;
                ConfigFileController = LogFileController.ConfigFileController;
            }
            this.grid.MainView = this.view;
            this.view.GridControl = this.grid;
            // Each entry is "FieldName:Caption". A field name must match a property of the
            // anonymous rows built in loadLegalActs, or its column stays empty. Id has no column
            // but stays in every row for getSelectedAct.
            foreach (var c in new[] { "Type:Typ", "Number:Numer", "Date:Data", "LegislativeBodyName:Organ wydający", "Title:Tytuł", "Publication:Publikacja" })
            {
                var parts = c.Split(':');
                this.view.Columns.Add(new GridColumn { FieldName = parts[0], Caption = parts[1], Visible = true });
            }
            var page = new RibbonPage { Text = "Narzedzia główne" };
            var group = new RibbonPageGroup { Text = "Narzędzia" };
            group.ItemLinks.Add(this.btnOpenInBrowser);
            group.ItemLinks.Add(this.btnOpenPdf);
            group.ItemLinks.Add(this.btnDownload);
            page.Groups.Add(group);
            this.ribbonControl.Pages.Add(page);
            this.Ribbon = this.ribbonControl;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ribbonControl);
            this.ClientSize = new System.Drawing.Size(1065, 758);
            this.btnOpenInBrowser.ItemClick += (s, e) => OpenUrl(false);
            this.btnOpenPdf.ItemClick += (s, e) => OpenUrl(true);
            this.btnDownload.ItemClick += (s, e) => Download();
            // Double-clicking a row does the same as the Otwórz button: it opens the details page,
            // not the PDF.
            this.view.DoubleClick += (s, e) => OpenUrl(false);
        }

        /// <summary>
        /// True when this window already shows the given act and article (same Display values).
        /// </summary>
        public Boolean Check(SolmerenLegalBasisAct r, SolmerenLegalBasisUnit a)
        {
            // Acts and articles are compared by their Display text, not by reference. Any null
            // argument, or a null art or ust on this form, gives false.
            return r.IsNotNull() && a.IsNotNull() && art.IsNotNull() && ust.IsNotNull() && r.Display == ust.Display && a.Display == art.Display;
        }

        public static void ShowSimilarLegalActsDialog(object ust, object art, object similarLegalActs)
        {
            // The arguments are cast with as, so a wrong type becomes null. The title reads
            // ArticleNumber from the cast directly, so similarLegalActs must be a
            // SolmerenSimilarLegalActUnit. ShowDialog blocks until the window closes, and the form
            // is not returned.
            SpartakusLegalActsForm f = new SpartakusLegalActsForm()
            {
                ust = ust as SolmerenLegalBasisAct,
                art = art as SolmerenLegalBasisUnit,
                similarLegalActs = similarLegalActs as SolmerenSimilarLegalActUnit,
                Text = "Podobne akty - art. " + (similarLegalActs as SolmerenSimilarLegalActUnit).ArticleNumber,
                MinimizeBox = false,
                StartPosition = FormStartPosition.CenterScreen,
                ShowIcon = false,
                ShowInTaskbar = false
            };
            f.loadLegalActs();
            f.ShowDialog();
        }

        public static SpartakusLegalActsForm ShowSimilarLegalActs(SolmerenLegalBasisAct relationInfo, SolmerenLegalBasisUnit articleInfo, SolmerenSimilarLegalActUnit e)
        {
            // Unlike the dialog version, this shows the form without blocking and returns the open
            // instance.
            SpartakusLegalActsForm result = new SpartakusLegalActsForm()
            {
                art = articleInfo,
                ust = relationInfo,
                similarLegalActs = e,
                Text = "Podobne akty - art. " + e.ArticleNumber,
                MdiParent = e.MainForm<Form>()
            };
            result.loadLegalActs();
            result.Show();
            return result;
        }

        private void loadLegalActs()
        {
            if (art.IsNotNull() && ust.IsNotNull())
            {
                // The full label needs both the article and the act; if either is missing, the
                // shorter label below uses only similarLegalActs.
                this.lblTitle.Text = art.FullUnitMark + " " + ust.Type.GetGenitiveName() + " " + ust.ShortTitle + " (" + ust.PublishNumberDisplay + ")";
            }
            else
            {
                this.lblTitle.Text = "art. " + similarLegalActs.ArticleNumber + " ustawy " + similarLegalActs.LegalActBaseTitle;
            }
            // A null LegalActs list gives an empty grid. Acts without Mark are left out, because
            // every column but Publication reads from Mark.
            this.grid.DataSource = (similarLegalActs.LegalActs.IsNotNull() ? similarLegalActs.LegalActs.Where(x => x.Mark.IsNotNull()) : Enumerable.Empty<SolmerenSimilarLegalAct>())
                .Select(x =>
                    new
                    {
                        Type = x.Mark.Type.GetDescription(),
                        x.Mark.Number,
                        x.Mark.Date,
                        LegislativeBodyName = x.Mark.LegislativeBodyNominative,
                        x.Mark.Title,
                        Publication = x.PublicationText,
                        x.Id
                    }).ToList().AsReadOnly();
        }

        /// <summary>
        /// The act of the first selected row, found again by its Id; null when nothing is selected.
        /// </summary>
        private SolmerenSimilarLegalAct getSelectedAct()
        {
            Int32[] rows = this.view.GetSelectedRows();
            if (rows.IsNotNull() && rows.Length > 0)
            {
                Object tmp = this.view.GetRow(rows[0]);
                // Rows are anonymous types, so Id is read by reflection. The projection must keep
                // a string property named Id.
                String id = tmp.GetType().GetProperty("Id").GetValue(tmp, null) as String;
                // If two acts share an Id, the first is returned; null comes back when none
                // matches.
                return similarLegalActs.LegalActs.FirstOrDefault(x => x.Id == id);
            }
            return null;
        }

        private string GetActUrl(SolmerenSimilarLegalAct act, bool pdf)
        {
            String url = similarLegalActs.Url;
            // A missing trailing slash is added, so the fragment is always joined as a new path
            // segment.
            if (!url.EndsWith("/")) url += "/";
            return url + (pdf ? act.Publication.GetActPdfUrlFragment() : act.Publication.GetActDetailsUrlFragment());
        }

        private void OpenUrl(bool pdf)
        {
            try
            {
                var act = getSelectedAct();
                // An empty selection or an act without Publication is ignored silently. Failures
                // while building or starting the URL are shown but not logged.
                if (act.IsNotNull() && act.Publication.IsNotNull())
                {
                    System.Diagnostics.Process.Start(GetActUrl(act, pdf));
                }
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex);
            }
        }

        /// <summary>
        /// Downloads the selected act's package into the temp directory and reports its path.
        /// </summary>
        private async void Download()
        {
            var act = getSelectedAct();
            // Being async void, nothing outside can observe its exceptions. That is why every
            // failure after this check is caught, logged and shown here.
            if (act.IsNull() || act.Publication.IsNull())
            {
                return;
            }
            // The button stays disabled while the download runs, so a second click cannot start
            // another. finally re-enables it whether the download succeeds or fails.
            this.btnDownload.Enabled = false;
            try
            {
                // The name is symbol.year.position.zipx from the publication, so downloading the
                // same act again overwrites the earlier file.
                string path = Path.Combine(ConfigFileController.TempDirectory, $"{act.Publication.Symbol}.{act.Publication.Year}.{act.Publication.Position}.zipx");
                using (HttpClient client = new HttpClient())
                {
                    // The package comes from the details URL with akt.zipx appended. It is read
                    // fully into memory and then written in one call.
                    var buff = await client.GetByteArrayAsync(GetActUrl(act, false) + "akt.zipx");
                    File.WriteAllBytes(path, buff);
                }
                if (ZipxFileDownloaded.IsNotNull())
                {
                    ZipxFileDownloaded.Invoke(path, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                LogFileController.LogException(ex);
                MessageBoxController.ShowException(ex);
            }
            finally
            {
                this.btnDownload.Enabled = true;
            }
        }
    }
}
