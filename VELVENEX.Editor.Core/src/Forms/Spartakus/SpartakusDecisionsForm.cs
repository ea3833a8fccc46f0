/*
 * Shows, in a ribbon window, the supervisory decisions and rulings linked to one article of a
 * legal act, lets the user reload them for another province, and opens a chosen one in the browser
 * or as a PDF. One of two static factories sets the act, the article and a
 * SolmerenSimilarLegalActUnit, preselects the province from the configured journal, and binds the
 * grid from that unit without fetching anything. A later user change of the province combo calls
 * LoadData, which asks a RegulationAndUsagesController for the same article in that province's
 * database; on the UI thread, through SafeInvoke, it then replaces similarLegalActs and rebinds
 * the grid. The ribbon buttons, the glyph buttons in the last column and a double-click all map
 * the selected row back to its relation by Id and start a URL built from the unit's Url. The
 * IsPrimalIdentifierLoading flag tells combo changes made by code apart from changes made by the
 * user.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Interfeces;
using Solmeren.ProjectsCommon.Journal;
using Solmeren.Security;
using Solmeren.WindowsForms.ControlLibrary;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Common;
using CommonShared.Extensions;
using VELVENEX.Editor.Core.Common;
using VELVENEX.Editor.Core.Properties;
using VELVENEX.Legalis;
using VELVENEX.Legalis.Controllers;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms;
using Legislator.Forms.Controllers;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonShared;
using System.ComponentModel;

namespace VELVENEX.Editor.Core.Forms.Spartakus
{
    /// <summary>
    /// Window listing supervisory decisions, rulings and audit-board resolutions for one article;
    /// rows come from similarLegalActs and are re-fetched when the province combo changes.
    /// </summary>
    public class SpartakusDecisionsForm : RibbonForm
    {
        /// <summary>
        /// Holds the rows, the article number and the base Url for links. LoadData replaces it on
        /// every successful reload, and getSelectedRelation searches it, so the grid must always be
        /// bound from the current value.
        /// </summary>
        SolmerenSimilarLegalActUnit similarLegalActs;
        /// <summary>
        /// Guards txtPrimalIdentifier_SelectedIndexChanged so that filling the combo or setting its
        /// value from code does not start a reload; it must be true around every programmatic
        /// change to the combo.
        /// </summary>
        Boolean IsPrimalIdentifierLoading = false;
        /// <summary>
        /// The article shown. It may be null: Check then returns false, and loadLegalActs builds
        /// its subtitle from similarLegalActs instead.
        /// </summary>
        Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenLegalBasisUnit art = null;
        /// <summary>
        /// The act. It is passed unchanged to GetDecisions on every province reload, and Check
        /// compares it by Display.
        /// </summary>
        Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenLegalBasisAct ust = null;

        private System.ComponentModel.IContainer components = null;
        private LabelControl lblTitle2;
        private LabelControl lblTitle1;
        private DevExpress.XtraGrid.GridControl grid;
        private GridView view;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn6;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        /// <summary>
        /// Editor for the unbound last column; its two glyph buttons open the details page and the
        /// PDF of the row.
        /// </summary>
        private RepositoryItemButtonEdit repositoryItemButton;
        /// <summary>
        /// Visible only while a LoadData request is in flight.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxProgress;
        /// <summary>
        /// Province selector; its items are read as PrimalIdentifierInfo by SetPrimalIdentifierInfo
        /// and LoadData.
        /// </summary>
        private ComboBoxEdit txtPrimalIdentifier;
        private RibbonControl ribbonControl;
        private RibbonPage ribbonPage1;
        private RibbonPageGroup ribbonPageGroup1;
        private System.Windows.Forms.Panel panel1;
        private BarButtonItem btnOpenInBrowser;
        private BarButtonItem btnOpenPdf;
        private LabelControl lblTitle3;
        private RibbonStatusBar ribbonStatusBar1;

        protected ILogFileControllerSingleton LogFileController { get; private set; }
        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }
        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }
        protected ICurrentLegalRegulationsControllerSingleton LegalisController { get; private set; }

        /// <summary>
        /// Private so that instances come only from the two static factories, which set ust, art
        /// and similarLegalActs before SetPrimalIdentifierInfo and loadLegalActs run.
        /// </summary>
        private SpartakusDecisionsForm()
        {
            // Must run first, because the combo filled below is created here.
            InitializeComponent();
            // In the designer the DI container is not consulted, so the controller properties stay
            // null there.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
                // The log and config controllers are reached through the message box controller
                // rather than resolved from the container, so a missing registration surfaces at
                // the resolve call on the line above.
                LogFileController = MessageBoxController.LogFileController;
                ConfigFileController = LogFileController.ConfigFileController;
                LegalisController = DependencyInjectionController.Instance.GetInstance<ICurrentLegalRegulationsControllerSingleton>();
            }
            // The dialog factory later hides this icon with ShowIcon = false; the MDI factory
            // keeps it.
            this.Icon = Resources.spartakus_icon_16x16;
            try
            {
                // Adding items can raise SelectedIndexChanged; the flag keeps that from calling
                // LoadData while the form is still being built.
                IsPrimalIdentifierLoading = true;
                this.txtPrimalIdentifier.Properties.Items.AddRange(PrimalIdentifierHelper.GetVoivodeships().ToArray());
            }
            finally
            {
                // Reset even if GetVoivodeships throws, although the exception still leaves the
                // constructor.
                IsPrimalIdentifierLoading = false;
            }
        }

        /// <summary>
        /// True only when both arguments and the form's own act and unit are non-null and both
        /// Display values match, so a caller can tell whether this window already shows that act
        /// and article.
        /// </summary>
        public Boolean Check(SolmerenLegalBasisAct r, SolmerenLegalBasisUnit a)
        {
            // The null checks come first. For example, with art null, Check returns false even
            // when the act and unit passed in describe the article shown.
            if (r.IsNotNull() && a.IsNotNull() && art.IsNotNull() && ust.IsNotNull())
            {
                // Compares Display strings, not references, so two separate objects describing the
                // same act and unit still match.
                if (r.Display == ust.Display
                && a.Display == art.Display
                )
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Modal variant. The arguments arrive as object and are cast with "as", so a wrongly typed
        /// act or unit silently becomes null and the subtitle fallback is used.
        /// </summary>
        public static void ShowDecisionsLegalActsDialog(object ust, object art, object similarLegalActs)
        {
            // The "as" casts turn a wrong argument type into null; Text then dereferences
            // similarLegalActs directly, so a null or wrong third argument throws here.
            SpartakusDecisionsForm f = new SpartakusDecisionsForm()
            {
                ust = ust as SolmerenLegalBasisAct,
                art = art as SolmerenLegalBasisUnit,
                similarLegalActs = similarLegalActs as SolmerenSimilarLegalActUnit,
                Text = "Rozstrzygnięcia nadzorcze / Wyroki - art. " + (similarLegalActs as SolmerenSimilarLegalActUnit).ArticleNumber,
                MinimizeBox = false,
                StartPosition = FormStartPosition.CenterScreen,
                ShowIcon = false,
                ShowInTaskbar = false
            };
            // The province is chosen before the first load, and loadLegalActs uses the
            // similarLegalActs passed in rather than fetching, so opening the window does no
            // network call.
            f.SetPrimalIdentifierInfo();
            f.loadLegalActs();
            // Blocks the caller until the window closes; nothing is returned, unlike the MDI
            // factory.
            f.ShowDialog();
        }
        /// <summary>
        /// Non-modal variant that opens the window as an MDI child and returns it, so the caller
        /// keeps a reference to the open window.
        /// </summary>
        public static SpartakusDecisionsForm ShowDecisionsLegalActs(SolmerenLegalBasisAct relationInfo, SolmerenLegalBasisUnit articleInfo, SolmerenSimilarLegalActUnit e)
        {
            // e supplies both the caption's article number and the main form that becomes the MDI
            // parent, so a null e throws inside this initializer.
            SpartakusDecisionsForm result = new SpartakusDecisionsForm()
            {
                art = articleInfo,
                ust = relationInfo,
                similarLegalActs = e,
                Text = "Rozstrzygnięcia nadzorcze / Wyroki - art. " + e.ArticleNumber,
                MdiParent = e.MainForm<Form>()
            };
            // Same order as in the dialog factory: the province is set under the guard flag before
            // the first bind, so no fetch starts.
            result.SetPrimalIdentifierInfo();
            result.loadLegalActs();
            // Show returns at once; the window then lives on its own under the MDI parent.
            result.Show();
            return result;
        }

        /// <summary>
        /// Rebuilds the titles and grid from similarLegalActs; it runs on the UI thread, including
        /// when called back from LoadData.
        /// </summary>
        private void loadLegalActs()
        {
            // Fixed heading; only the subtitle below depends on the data.
            this.lblTitle1.Text = "Rozstrz. Nadz. / Wyroki / Uchwały kolegium RIO do aktów naruszających przepisy";
            if (art.IsNotNull() && ust.IsNotNull())
            {
                // With both act and unit known the subtitle uses the full unit mark and the act's
                // genitive type name; otherwise it falls back to the article number and base title
                // carried by similarLegalActs.
                this.lblTitle2.Text = art.FullUnitMark + " " + ust.Type.GetGenitiveName() + " " + ust.ShortTitle + " (" + ust.PublishNumberDisplay + ")";
            }
            else
            {
                // For example, article number 12 and base title "X" give "art. 12 ustawy X".
                this.lblTitle2.Text = "art. " + similarLegalActs.ArticleNumber + " ustawy " + similarLegalActs.LegalActBaseTitle;
            }
            // Rows are anonymous objects, so getSelectedRelation reads Id back by reflection;
            // renaming Id here breaks row lookup, and the other property names must match the
            // columns' FieldName values.
            this.grid.DataSource = similarLegalActs.GetDecisions().
                Where(x =>
                    // odsiewamy uchwały i inne akty organów samorządu (Zarządzenia, Decyzje itp.)
                    x.LegalActMark.LegislativeBodyNominative.StartsWith(false, "Rada", "Zarząd", "Wójt", "Burmistrz", "Prezydent") == false
                )
                .Select(x =>
                    new
                    {
                        Type = x.LegalActMark.Type.GetDescription(),
                        x.LegalActMark.Number,
                        x.LegalActMark.Date,
                        LegislativeBodyName = x.LegalActMark.LegislativeBodyNominative,
                        x.LegalActMark.Title,
                        Id = x.RelationId
                    }).ToList().AsReadOnly();
            // Lets the grid finish binding before BestFit measures the first three visible
            // columns.
            Application.DoEvents();
            // Visible indexes 0 to 2 are Type, Number and Date as set in InitializeComponent.
            // Reordering or hiding columns changes which three are resized, while the organ and
            // title columns keep their fixed widths of 150 and 400.
            this.view.GetVisibleColumn(0).BestFit();
            this.view.GetVisibleColumn(1).BestFit();
            this.view.GetVisibleColumn(2).BestFit();
        }
        /// <summary>
        /// Any exception while reading the configured journal or matching an item is swallowed, and
        /// the combo keeps whatever value it had.
        /// </summary>
        private void SetPrimalIdentifierInfo()
        {
            try
            {
                IsPrimalIdentifierLoading = true;
                // The province preselected from the configured journal; if nothing matches, the
                // combo stays empty and LoadData does nothing until the user picks one.
                PrimalIdentifier d = PrimalIdentifierHelper.GetPrimalIdentifier(ConfigFileController.ConfigFile.Register.Journal.GetSymbol());
                // The loop casts each item to PrimalIdentifierInfo, and the break keeps the first
                // item whose Id matches.
                foreach (PrimalIdentifierInfo a in this.txtPrimalIdentifier.Properties.Items)
                {
                    if (a.IsNotNull() && a.Id == d)
                    {
                        // Runs under the guard flag, so this assignment starts no reload.
                        this.txtPrimalIdentifier.EditValue = a;
                        break;
                    }
                }
            }
            catch { }
            finally { IsPrimalIdentifierLoading = false; }
        }
        private void showLegalActPdf(SolmerenSimilarLegalActRelation rel)
        {
            // The base comes from the current similarLegalActs, so after a province reload links
            // use the base Url returned for that database.
            String url = similarLegalActs.Url;
            // Joins base and fragment with exactly one slash added: "…/api" becomes "…/api/" plus
            // the fragment, while "…/api/" is left as it is.
            if (!url.EndsWith("/")) url += "/";
            url += rel.Publication.GetActPdfUrlFragment();
            // Hands the URL to the shell, which opens it with the default handler for that
            // address.
            System.Diagnostics.Process.Start(url);
        }
        private void showLegalActDetails(SolmerenSimilarLegalActRelation rel)
        {
            // Same join as for the PDF; only the fragment differs.
            String url = similarLegalActs.Url;
            if (!url.EndsWith("/")) url += "/";
            url += rel.Publication.GetActDetailsUrlFragment();
            System.Diagnostics.Process.Start(url);
        }
        /// <summary>
        /// Maps the first selected grid row back to its relation through the Id property; returns
        /// null when nothing is selected, no relation matches, or the lookup throws.
        /// </summary>
        private SolmerenSimilarLegalActRelation getSelectedRelation()
        {
            try
            {
                // Only rows[0] is used, so with several rows selected the first selected one is
                // opened.
                Int32[] rows = this.view.GetSelectedRows();
                if (rows.IsNotNull() && rows.Length > 0)
                {
                    Object tmp = this.view.GetRow(rows[0]);
                    // Both this Id and RelationId go through ToInt, so the match does not depend
                    // on the numeric type each side holds. For example, a row Id of 42 matches
                    // RelationId 42.
                    Int32 Id = tmp.GetType().GetProperty("Id").GetValue(tmp, null).ToInt();
                    // Searches the unfiltered decision list. The bound rows are a subset of it, so
                    // every shown row can be found; with duplicate ids the first one wins.
                    SolmerenSimilarLegalActRelation relInfo = similarLegalActs.GetDecisions().Where(x => x.RelationId.ToInt().Equals(Id)).FirstOrDefault();
                    return relInfo;
                }
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Fetches decisions for the chosen province's database and, on success, replaces
        /// similarLegalActs and rebinds the grid.
        /// </summary>
        void LoadData()
        {
            // The article number for the new request is read from the current unit, so a reload
            // keeps the article and changes only the database.
            if (similarLegalActs.IsNotNull())
            {
                PrimalIdentifierInfo config = this.txtPrimalIdentifier.EditValue as PrimalIdentifierInfo;
                if (config.IsNotNull())
                {
                    Boolean requestStarted = false;
                    try
                    {
                        // Busy state is shown while the controls are disabled so a second province
                        // change cannot start another request.
                        this.pictureBoxProgress.Visible = true;
                        this.grid.Enabled = false;
                        this.txtPrimalIdentifier.Enabled = false;
                        // The continuation runs after the using block ends, so ctrl may already be
                        // disposed when the task completes.
                        using (IRegulationAndUsagesController ctrl = new RegulationAndUsagesController(LogFileController, LegalisController))
                        {
                            // ust and the article stay the same; only config.DbName changes
                            // between requests.
                            Task<SolmerenSimilarLegalActUnit> task = ctrl.GetDecisions(ust, similarLegalActs.ArticleNumber, config.DbName);
                            // This continuation runs off the UI thread; everything that touches
                            // controls goes through SafeInvoke.
                            task.ContinueWith(t =>
                            {
                                try
                                {
                                    // A faulted task is checked first because reading t.Result on
                                    // it would rethrow.
                                    if (t.Exception.IsNotNull())
                                    {
                                        // A failure is only logged; the list already shown stays,
                                        // with no message to the user.
                                        LogFileController.LogException(t.Exception);
                                    }
                                    else
                                    {
                                        // A null result means the chosen province had no decisions;
                                        // the current list is left as it is and a warning is shown.
                                        if (t.Result.IsNotNull())
                                        {
                                            this.SafeInvoke(c =>
                                            {
                                                // Assigned before loadLegalActs, which reads this
                                                // field. Later row lookups and URLs also use the new
                                                // value.
                                                c.similarLegalActs = t.Result;
                                                c.loadLegalActs();
                                            });
                                        }
                                        else
                                        {
                                            this.SafeInvoke(c =>
                                            {
                                                c.MessageBoxController.ShowWarning("Nie znaleziono rozstrzygnięć nadzorczych / wyroków z wybranego województwa!");
                                            });
                                        }

                                    }
                                }
                                finally
                                {
                                    // Runs on success, on a null result and after a logged fault
                                    // alike, so the busy state always ends once the request
                                    // completes.
                                    this.SafeInvoke(c =>
                                    {
                                        c.pictureBoxProgress.Visible = false;
                                        c.grid.Enabled = true;
                                        c.txtPrimalIdentifier.Enabled = true;
                                    });
                                }
                            });
                            // Set only after the continuation is attached. If constructing the
                            // controller or calling GetDecisions throws, it stays false and the
                            // outer finally restores the controls.
                            requestStarted = true;
                        }
                    }
                    catch (AggregateException aex)
                    {
                        // Each inner exception is logged separately. This catch has to come before
                        // the general Exception one, since C# rejects a more specific catch placed
                        // after a broader one.
                        foreach (Exception ex in aex.InnerExceptions)
                        {
                            LogFileController.LogException(ex);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFileController.LogException(ex);
                    }
                    finally
                    {
                        // Restores the controls here only if the request could not be started;
                        // otherwise the continuation restores them when it finishes.
                        if (!requestStarted)
                        {
                            this.pictureBoxProgress.Visible = false;
                            this.grid.Enabled = true;
                            this.txtPrimalIdentifier.Enabled = true;
                        }
                    }
                }
            }
        }
        private void repositoryItemButton_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Index 0 is the link glyph and index 1 the PDF glyph, in the order they are added to
            // repositoryItemButton.
            if (e.Button.Index == 0)
            {
                OpenInBrowser();
            }
            else if (e.Button.Index == 1)
            {
                OpenPdf();
            }
        }
        private void txtPrimalIdentifier_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only user changes reload; combo changes made by code run with the flag set.
            if (IsPrimalIdentifierLoading == false) LoadData();
        }
        private void btnOpenInBrowser_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenInBrowser();
        }
        /// <summary>
        /// With no row selected, or a lookup that fails, nothing opens and no message is shown.
        /// </summary>
        private void OpenInBrowser()
        {
            try
            {
                // All open actions are disabled while a browser is being launched so a repeated
                // click cannot open the same URL twice; the finally block always re-enables them.
                this.repositoryItemButton.Buttons.Each(y => y.Enabled = false);
                this.btnOpenInBrowser.Enabled = false;
                this.btnOpenPdf.Enabled = false;
                var relInfo = getSelectedRelation();
                if (relInfo.IsNotNull())
                {
                    showLegalActDetails(relInfo);
                }
            }
            catch (Exception LastError)
            {
                // Failures such as the shell refusing the URL are both shown to the user and
                // logged.
                BetterDialog.ShowDialog(LastError.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                LogFileController.LogException(LastError);
            }
            finally
            {
                this.repositoryItemButton.Buttons.Each(y => y.Enabled = true);
                this.btnOpenInBrowser.Enabled = true;
                this.btnOpenPdf.Enabled = true;
            }
        }

        private void btnOpenPdf_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenPdf();
        }
        /// <summary>
        /// Same pattern as OpenInBrowser, but it opens the PDF fragment instead of the details
        /// page.
        /// </summary>
        private void OpenPdf()
        {
            try
            {
                this.repositoryItemButton.Buttons.Each(y => y.Enabled = false);
                this.btnOpenInBrowser.Enabled = false;
                this.btnOpenPdf.Enabled = false;
                var relInfo = getSelectedRelation();
                if (relInfo.IsNotNull())
                {
                    showLegalActPdf(relInfo);
                }
            }
            catch (Exception LastError)
            {
                BetterDialog.ShowDialog(LastError.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                LogFileController.LogException(LastError);
            }
            finally
            {
                this.repositoryItemButton.Buttons.Each(y => y.Enabled = true);
                this.btnOpenInBrowser.Enabled = true;
                this.btnOpenPdf.Enabled = true;
            }
        }

        /// <summary>
        /// Activated fires every time the window gains focus, so the merge is repeated on each
        /// activation.
        /// </summary>
        private void SpartakusDecisionsForm_Activated(object sender, EventArgs e)
        {
            // Shows this form's status bar in the MDI parent's ribbon; its own is hidden. It needs
            // a main RibbonForm, including for the modal window.
            this.MainForm<RibbonForm>().StatusBar.MergeStatusBar(this.StatusBar);
        }

        /// <summary>
        /// Opens the selected row rather than the one under the pointer, so a double-click on an
        /// empty area reopens the current selection.
        /// </summary>
        private void View_DoubleClick(object sender, EventArgs e)
        {
            OpenInBrowser();
        }

        /// <summary>
        /// Disposes the designer container when one exists, then lets RibbonForm dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added to the form with the ribbon last. The top-docked ribbon, both titles
        /// and the province panel therefore stack downward in that order, as their Location values
        /// show, and the grid fills the rest. The last column has no FieldName, so it carries only
        /// the two glyph buttons. The Count summary on Type shows the number of rows in the footer.
        /// </summary>
        private void InitializeComponent()
        {
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SpartakusDecisionsForm));
            this.lblTitle2 = new LabelControl();
            this.lblTitle1 = new LabelControl();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.view = new GridView();
            this.gridColumn1 = new GridColumn();
            this.gridColumn2 = new GridColumn();
            this.gridColumn3 = new GridColumn();
            this.gridColumn6 = new GridColumn();
            this.gridColumn4 = new GridColumn();
            this.gridColumn5 = new GridColumn();
            this.repositoryItemButton = new RepositoryItemButtonEdit();
            this.pictureBoxProgress = new System.Windows.Forms.PictureBox();
            this.txtPrimalIdentifier = new ComboBoxEdit();
            this.ribbonControl = new RibbonControl();
            this.btnOpenInBrowser = new BarButtonItem();
            this.btnOpenPdf = new BarButtonItem();
            this.ribbonPage1 = new RibbonPage();
            this.ribbonPageGroup1 = new RibbonPageGroup();
            this.ribbonStatusBar1 = new RibbonStatusBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle3 = new LabelControl();
            ((ISupportInitialize)(this.grid)).BeginInit();
            ((ISupportInitialize)(this.view)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemButton)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxProgress)).BeginInit();
            ((ISupportInitialize)(this.txtPrimalIdentifier.Properties)).BeginInit();
            ((ISupportInitialize)(this.ribbonControl)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle2
            // 
            this.lblTitle2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTitle2.Appearance.Options.UseFont = true;
            this.lblTitle2.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.lblTitle2.Dock = DockStyle.Top;
            this.lblTitle2.Location = new System.Drawing.Point(0, 156);
            this.lblTitle2.Name = "lblTitle2";
            this.lblTitle2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblTitle2.Size = new System.Drawing.Size(1065, 13);
            this.lblTitle2.TabIndex = 3;
            this.lblTitle2.Text = "...";
            // 
            // lblTitle1
            // 
            this.lblTitle1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTitle1.Appearance.Options.UseFont = true;
            this.lblTitle1.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.lblTitle1.Dock = DockStyle.Top;
            this.lblTitle1.Location = new System.Drawing.Point(0, 143);
            this.lblTitle1.Name = "lblTitle1";
            this.lblTitle1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblTitle1.Size = new System.Drawing.Size(1065, 13);
            this.lblTitle1.TabIndex = 2;
            this.lblTitle1.Text = "...";
            // 
            // grid
            // 
            this.grid.Dock = DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 202);
            this.grid.MainView = this.view;
            this.grid.Name = "grid";
            this.grid.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemButton});
            this.grid.Size = new System.Drawing.Size(1065, 525);
            this.grid.TabIndex = 4;
            this.grid.ViewCollection.AddRange(new BaseView[] {
            this.view});
            // 
            // view
            // 
            this.view.BorderStyle = BorderStyles.NoBorder;
            this.view.Columns.AddRange(new GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn6,
            this.gridColumn4,
            this.gridColumn5});
            this.view.GridControl = this.grid;
            this.view.Name = "view";
            this.view.OptionsFind.AlwaysVisible = true;
            this.view.OptionsView.ColumnAutoWidth = false;
            this.view.OptionsView.ShowDetailButtons = false;
            this.view.OptionsView.ShowFooter = true;
            this.view.OptionsView.ShowGroupPanel = false;
            this.view.OptionsView.ShowIndicator = false;
            this.view.DoubleClick += new EventHandler(this.View_DoubleClick);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Typ";
            this.gridColumn1.FieldName = "Type";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Type", "{0}")});
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 100;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Numer";
            this.gridColumn2.FieldName = "Number";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Data";
            this.gridColumn3.FieldName = "Date";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Organ wydający";
            this.gridColumn6.FieldName = "LegislativeBodyName";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            this.gridColumn6.OptionsColumn.ReadOnly = true;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 3;
            this.gridColumn6.Width = 150;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Tytuł";
            this.gridColumn4.FieldName = "Title";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.OptionsColumn.ReadOnly = true;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 4;
            this.gridColumn4.Width = 400;
            // 
            // gridColumn5
            // 
            this.gridColumn5.ColumnEdit = this.repositoryItemButton;
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 5;
            // 
            // repositoryItemButton
            // 
            this.repositoryItemButton.AutoHeight = false;
            this.repositoryItemButton.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, ImageLocation.MiddleLeft, Resources.link16, new KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, null, true),
            new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, ImageLocation.MiddleLeft, Resources.pdf_file_16, new KeyShortcut(Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.repositoryItemButton.Name = "repositoryItemButton";
            this.repositoryItemButton.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.repositoryItemButton.ButtonPressed += new ButtonPressedEventHandler(this.repositoryItemButton_ButtonPressed);
            // 
            // pictureBoxProgress
            // 
            this.pictureBoxProgress.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.pictureBoxProgress.Image = Resources.facebook_loader;
            this.pictureBoxProgress.Location = new System.Drawing.Point(945, 8);
            this.pictureBoxProgress.Name = "pictureBoxProgress";
            this.pictureBoxProgress.Size = new System.Drawing.Size(117, 18);
            this.pictureBoxProgress.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBoxProgress.TabIndex = 7;
            this.pictureBoxProgress.TabStop = false;
            this.pictureBoxProgress.Visible = false;
            // 
            // txtPrimalIdentifier
            // 
            this.txtPrimalIdentifier.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.txtPrimalIdentifier.Location = new System.Drawing.Point(78, 6);
            this.txtPrimalIdentifier.Name = "txtPrimalIdentifier";
            this.txtPrimalIdentifier.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.txtPrimalIdentifier.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.txtPrimalIdentifier.Size = new System.Drawing.Size(353, 20);
            this.txtPrimalIdentifier.TabIndex = 9;
            this.txtPrimalIdentifier.SelectedIndexChanged += new EventHandler(this.txtPrimalIdentifier_SelectedIndexChanged);
            // 
            // ribbonControl
            // 
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Items.AddRange(new BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.btnOpenInBrowser,
            this.btnOpenPdf});
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 3;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl.ShowApplicationButton = DefaultBoolean.False;
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Size = new System.Drawing.Size(1065, 143);
            this.ribbonControl.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // btnOpenInBrowser
            // 
            this.btnOpenInBrowser.Caption = "Otwórz";
            this.btnOpenInBrowser.Glyph = ((System.Drawing.Image)(resources.GetObject("btnOpenInBrowser.Glyph")));
            this.btnOpenInBrowser.Id = 1;
            this.btnOpenInBrowser.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnOpenInBrowser.LargeGlyph")));
            this.btnOpenInBrowser.Name = "btnOpenInBrowser";
            this.btnOpenInBrowser.ItemClick += new ItemClickEventHandler(this.btnOpenInBrowser_ItemClick);
            // 
            // btnOpenPdf
            // 
            this.btnOpenPdf.Caption = "PDF";
            this.btnOpenPdf.Id = 2;
            this.btnOpenPdf.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnOpenPdf.LargeGlyph")));
            this.btnOpenPdf.Name = "btnOpenPdf";
            this.btnOpenPdf.ItemClick += new ItemClickEventHandler(this.btnOpenPdf_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Narzedzia główne";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.btnOpenInBrowser);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnOpenPdf);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "Narzędzia";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 727);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1065, 31);
            this.ribbonStatusBar1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblTitle3);
            this.panel1.Controls.Add(this.txtPrimalIdentifier);
            this.panel1.Controls.Add(this.pictureBoxProgress);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 169);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1065, 33);
            this.panel1.TabIndex = 11;
            // 
            // lblTitle3
            // 
            this.lblTitle3.Location = new System.Drawing.Point(9, 9);
            this.lblTitle3.Name = "lblTitle3";
            this.lblTitle3.Size = new System.Drawing.Size(60, 13);
            this.lblTitle3.TabIndex = 10;
            this.lblTitle3.Text = "ogłoszone w";
            // 
            // SpartakusDecisionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1065, 758);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblTitle2);
            this.Controls.Add(this.lblTitle1);
            this.Controls.Add(this.ribbonControl);
            this.Name = "SpartakusDecisionsForm";
            this.Ribbon = this.ribbonControl;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "SpartakusDecisionsForm";
            this.Activated += new EventHandler(this.SpartakusDecisionsForm_Activated);
            ((ISupportInitialize)(this.grid)).EndInit();
            ((ISupportInitialize)(this.view)).EndInit();
            ((ISupportInitialize)(this.repositoryItemButton)).EndInit();
            ((ISupportInitialize)(this.pictureBoxProgress)).EndInit();
            ((ISupportInitialize)(this.txtPrimalIdentifier.Properties)).EndInit();
            ((ISupportInitialize)(this.ribbonControl)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
