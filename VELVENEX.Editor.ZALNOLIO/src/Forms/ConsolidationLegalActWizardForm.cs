/*
 * A five-page wizard gathers what is needed to create a consolidated-text proclamation document
 * and keeps it in Documents and ConsolidationDocument. On page 1, btnAdd_Click lets the user pick
 * an act, then loads its preview infos in the background into Documents. Moving past page 1
 * prefills page 2 from the document flagged IsDefault. Entering page 3 downloads every document to
 * the temp directory and builds ConsolidationDocument. Page 4 shows one preview tab per document,
 * and pressing Next there turns the checked elements into per-document exceptions. The summary
 * text built during the download is shown on page 5.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraWizard;

using Solmeren.Zipx.Package.Properties.MarkElements;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Data;

using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;

using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;

using DALDADOR.Common.LegalActs;

using VELVENEX.Editor.ZALNOLIO.Controls;
using VELVENEX.Editor.ZALNOLIO.Common;
using VELVENEX.Editor.ZALNOLIO.Documents;
using VELVENEX.Editor.Sollalor.Forms;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.LegalActsService;

using Solmeren.Common.Interfeces;
using Solmeren.CommonClasses;
using Solmeren.Common.Responses;


namespace VELVENEX.Editor.ZALNOLIO.Forms
{
  internal partial class ConsolidationLegalActWizardForm : XtraForm
  {
    #region Properties

    /// <summary>
    /// All three controllers are resolved once in the private constructor, each one taken from the
    /// previous, starting from the message-box controller.
    /// </summary>
    protected ILogFileControllerSingleton LogFileController { get; private set; }
    protected IConfigFileControllerSingleton ConfigFileController { get; private set; }
    protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }


    /// <summary>
    /// Replaced only by the background continuation in btnAdd_Click, after being cleared on each
    /// new selection; page 3 sets each entry's LocalFilePath and page 4 sets its exceptions.
    /// </summary>
    public List<SourceLegalActInfo> Documents { get; private set; }
    /// <summary>
    /// Stays null until the page 3 download loop finishes without throwing.
    /// </summary>
    public AmendmentLegalActInfo ConsolidationDocument { get; private set; }
    /// <summary>
    /// Used only while page 4 builds its tabs; it is called without a null check, so it must be set
    /// before that page is shown.
    /// </summary>
    public IProgressController Controller { get; private set; }

    #endregion

    #region Methods

    #region constructor(s)

    /// <summary>
    /// Collects one HTML line per successfully downloaded file on page 3, then is wrapped into the
    /// completion message for page 5.
    /// </summary>
    string finishText = string.Empty;

    /// <summary>
    /// Private, so callers must supply a progress controller through the public overload.
    /// </summary>
    private ConsolidationLegalActWizardForm()
    {
      InitializeComponent();

      MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
      LogFileController = MessageBoxController.LogFileController;
      ConfigFileController = LogFileController.ConfigFileController;

      // InitializeControls reads ConfigFileController, so it must run after the controller chain
      // above is resolved.
      InitializeControls();
    }

    public ConsolidationLegalActWizardForm(IProgressController controller)
      : this()
    {
      Controller = controller;
    }

    #endregion

    /// <summary>
    /// Binds both lookups on page 2; the designer's lookup columns refer to the Description,
    /// Nominative and Genetive property names used here.
    /// </summary>
    private void InitializeControls()
    {
      Documents = new List<SourceLegalActInfo>();

      txtLegalActType_Edit.Properties.DataSource = LegalActTypeInfo.GetList();
      txtLegalActType_Edit.Properties.DisplayMember = "Description";
      txtLegalActType_Edit.Properties.ShowFooter = false;
      txtLegalActType_Edit.Properties.ShowHeader = false;

      // One MarkLegislativeBody per configured body, copying its nominative and genitive names.
      var bodies = new List<MarkLegislativeBody>();
      foreach (var body in ConfigFileController.ConfigFile.LegislativeBodies)
      {
        var mb = new MarkLegislativeBody()
        {
          Nominative = body.NameNominative,
          Genetive = body.NameGenitive
        };

        bodies.Add(mb);
      }
      txtLB1_Edit.Properties.DataSource = bodies;
      txtLB1_Edit.Properties.DisplayMember = "Nominative";
      txtLB1_Edit.Properties.SortColumnIndex = 0;
      txtLB1_Edit.Properties.ShowFooter = false;
    }

    #region wizard

    /// <summary>
    /// Setting e.Handled keeps the wizard on the current page. On page 1, zero documents blocks
    /// progress, one document asks for confirmation first, and two or more proceed. Every path that
    /// proceeds calls goToPage2 to prefill the metadata.
    /// </summary>
    private void wizard_NextClick(object sender, WizardCommandButtonClickEventArgs e)
    {
      if (e.Page == page1)
      {
        if (Documents.Count == 0)
        {
          MessageBoxController.ShowWarning("Nie wybrano żadnego aktu do nowelizacji!");
          e.Handled = true;
          return;
        }
        else if (Documents.Count == 1)
        {
          var result = MessageBoxController.ShowQuestion("Nie znaleziono żadnych zmian tego aktu. Czy na pewno chcesz utworzyć obwieszenie t.j. do samego tekstu źródowego?");
          if (result == System.Windows.Forms.DialogResult.Yes)
            goToPage2();
          else
            e.Handled = true;
          return;
        }
        else
        {
          goToPage2();
          return;
        }
      }
      else if (e.Page == page2)
      {
        // The act type is not checked here because goToPage2 has already selected it.
        if (txtLB1_Edit.EditValue == null)
        {
          MessageBoxController.ShowWarning("Nie wybrano żadnego organu wydającego!");
          e.Handled = true;
          return;
        }

        if (string.IsNullOrEmpty(txtLegalActTitle_Edit.Text))
        {
          MessageBoxController.ShowWarning("Nie wpisano tytułu aktu aktu!");
          e.Handled = true;
          return;
        }
      }
      else if (e.Page == page4)
      {
        // Exceptions are rebuilt from scratch on every Next press, so an element unchecked between
        // visits is dropped. Each checked element in a preview tab is added to every document
        // whose LegalAct.Id matches the tab's document.
        foreach (SourceLegalActInfo document in Documents)
          document.ClearExceptions();
        foreach(XtraTabPage xtp in tabs.TabPages)
        {
          foreach(var control in xtp.Controls)
          {
            if(control is SourceDocumentPreviewControl)
            {
              SourceDocumentPreviewControl sdpc = control as SourceDocumentPreviewControl;
              IEnumerable<TableOfContentTreeElement> exceptList = sdpc.CheckedEntities;
              if (exceptList.Count() > 0)
              {
                foreach (TableOfContentTreeElement element in exceptList)
                {
                  SourceLegalActInfo sdpcDocument = sdpc.Document;                  
                  foreach (SourceLegalActInfo document in Documents)
                  {
                    if (document.LegalAct.Id == sdpcDocument.LegalAct.Id)
                    {
                      // Only the first table-of-contents control seen for a document in this
                      // pass is kept.
                      if (document.Control.IsNull())
                        document.Control = sdpc.TableOfContentControl;
                      document.AddException(element);
                    }
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Run just before page 2 is shown. GetLegalActType selects the proclamation type in its
    /// lookup, and GetSelectedLegislativeBody selects the body matching the main act. Both work by
    /// side effect, and their return values are not used for that.
    /// </summary>
    private void goToPage2()
    {
      LegalActPreview mainLegalAct = GetMainLegalAct();
      int mainLegalActId = mainLegalAct.Id;
      LegalActType metricType = GetLegalActType(mainLegalAct);
      MarkLegislativeBody legistaltiveBody = GetSelectedLegislativeBody(mainLegalAct);

      txtLegalActDate_Edit.DateTime = DateTime.Now;
      txtLegalActTitle_Edit.Text = GetLegaActTitle(mainLegalAct, legistaltiveBody);      
    }

    /// <summary>
    /// Runs synchronously inside the page-change event. The progress handler is attached only for
    /// the duration of the downloads and is detached in finally, even after a failure.
    /// </summary>
    private void wizard_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
    {
      if (e.Page == page3)
      {
        ActionResult downloadResult = null;
        try
        {
          page3.AllowNext = false;

          finishText = string.Empty;

          ServicesProvider.Instance.LegalActsService.ProgressChanged += Instance_DownloadProgressChanged;

          foreach (SourceLegalActInfo document in Documents)
          {
            // Each file goes to <TempDirectory>/<Id>.zipx, and any existing file at that path is
            // deleted first so the download starts from nothing.
            document.LocalFilePath = Path.Combine(ConfigFileController.TempDirectory, document.LegalAct.Id.ToString() + ".zipx");
            if (File.Exists(document.LocalFilePath))
              File.Delete(document.LocalFilePath);
            
            downloadResult = ServicesProvider.Instance.LegalActsService.GetLegalActLapx(document.LegalAct.Id, document.LocalFilePath);

            // A null result is passed over. A failed result throws, using the result's exception
            // text if there is one and otherwise its message; the exception is caught below and
            // shown.
            if (downloadResult.IsNotNull())
            {
              if (downloadResult.Success)
              {
                string fileName = downloadResult.Message;
                finishText += " - Plik aktu prawnego <b>" + document.LegalAct.FullTitle + "</b><br>";
              }
              else if (!downloadResult.Success)
              {
                if (downloadResult.Exception.IsNull())
                  throw new Exception("Błąd podczas pobierania aktu: " + document.LegalAct.FullTitle + "\r\n" + downloadResult.Message
                    + "\r\n\r\nByć może przyczyną jest błąd sieciowy. Spróbuj ponownie.");
                else
                  throw new Exception("Błąd podczas pobierania aktu: " + document.LegalAct.FullTitle + "\r\n" + downloadResult.Exception);
              }
            }
          }

          LegalActPreview mainLegalAct = GetMainLegalAct();          
          ConsolidationDocument = new AmendmentLegalActInfo()
          {
            Date = txtLegalActDate_Edit.DateTime,
            LegislativeBody = GetLegislativeBody(),
            Number = txtLegalActNumber_Edit.Text,
            Title = txtLegalActTitle_Edit.Text,
            Type = GetLegalActType()
          };
        }
        catch (Exception ex)
        {
          MessageBoxController.ShowException(ex);
        }
        finally
        {
          ServicesProvider.Instance.LegalActsService.ProgressChanged -= Instance_DownloadProgressChanged;
          // Only the last downloadResult is inspected. Success with a non-empty summary moves the
          // wizard on to page 4; a null or failed result sends it back to page 2. For example,
          // with three documents where the second fails, the exception leaves that failed result
          // in downloadResult and the wizard goes back.
          if (downloadResult.IsNotNull() && downloadResult.Success && !string.IsNullOrEmpty(finishText))
          {
            finishText = "Zakończono zbieranie niezbędnych informacji do utworzenia obwieszczenia o ogłoszeniu tekstu jednolitego."
              + "<br>Po wybraniu przycisku 'Zakończ' zostanie utworzony dokument:"
              + "<br><i>" + (txtLegalActType_Edit.EditValue as LegalActTypeInfo).Type.GetDescription() + " " + txtLegalActTitle_Edit.Text + "</i>"
              + "<br><br>Przy tworzeniu obwieszczenia o ogłoszeniu tekstu jednolitego zostaną uwzględnione następujące dokumenty:"
              + "<br>" + finishText;

            lblProgressInfo.Text = string.Empty;
            lblFinishText.Text = finishText;

            page3.AllowNext = true;
            wizard.SetNextPage();
          }
          else if (downloadResult.IsNull() || !downloadResult.Success)
          {
            wizard.SetPreviousPage();
          }
        }
      }

      // The tabs are recreated every time page 4 is entered, one per document in list order; Next
      // stays disabled while they load.
      if (e.Page == page4)
      {
        try
        {
          e.Page.AllowNext = false;
          Controller.OnProcess("Ładowanie dokumentu źródłowego oraz wszystkich aktów zmieniających...");

          tabs.TabPages.Clear();
          foreach (var d in Documents)
          {
            AddTab(d);
          }
        }
        finally
        {
          e.Page.AllowNext = true;
          Controller.OnProcessEnd();
        }
      }
    }

    /// <summary>
    /// Last reported progress value; an event carrying the same value is ignored. Entity holds the
    /// status text, Entity2 the current value and Entity3 the maximum, which is cast to int.
    /// </summary>
    private long currentProgress = 0;
    private void Instance_DownloadProgressChanged(object sender, EventArgs<string, long, long> e)
    {
      if (currentProgress != e.Entity2)
      {
        currentProgress = e.Entity2;
        lblProgressInfo.Text = e.Entity;
        progressBar.Properties.Maximum = (int)e.Entity3;
        if (e.Entity2 <= e.Entity3)
          progressBar.EditValue = e.Entity2;
      }
    }

    /// <summary>
    /// With a journal mark, the caption reads "&lt;category&gt; z &lt;year&gt; r. [Nr &lt;n&gt;,
    /// ]poz. &lt;pos&gt;", and "Nr" appears only for a non-zero number with a year before 2012. For
    /// example, year 2010, number 5 and position 30 give "... z 2010 r. Nr 5, poz. 30", while year
    /// 2015 gives "... z 2015 r. poz. 30". Without a journal, the caption is the act type
    /// description, plus " Nr &lt;number&gt;" when the act has a number.
    /// </summary>
    private void AddTab(SourceLegalActInfo document)
    {
      XtraTabPage page = tabs.TabPages.Add();

      var metric = document.SollalorMark.Journal;
      if (!metric.IsEmpty)
      {
        if (metric.Journal.HasValue)
        {
          var journalType = metric.Journal.Value.GetCategory();
          string title = journalType + " z " + metric.Year.ToString() + " r. ";
          if (metric.Number != null && metric.Number != 0)
          {
            if (metric.Year < 2012)
              title += "Nr " + metric.Number.ToString() + ", ";
          }
          title += "poz. " + metric.Position.ToString();

          page.Text = title;
        }
        else
        {
          page.Text = document.LegalAct.Type.GetDescription();
          if (!string.IsNullOrEmpty(document.LegalAct.Number))
            page.Text += " Nr " + document.LegalAct.Number;
        } 
      }
      else
      {
        page.Text = document.LegalAct.Type.GetDescription();
        if (!string.IsNullOrEmpty(document.LegalAct.Number))
          page.Text += " Nr " + document.LegalAct.Number;
      }
      
      var control = new SourceDocumentPreviewControl(document)
      {
        Dock = DockStyle.Fill
      };

      page.Controls.Add(control);
    }
    #endregion


    #region wizard page 2

    /// <summary>
    /// Returns the first document flagged IsDefault; returns null when the list is empty.
    /// </summary>
    private LegalActPreview GetMainLegalAct()
    {
      if (Documents.IsNotNull() && Documents.Count > 0)
        return Documents.Where(xe => xe.IsDefault).Select(xe => xe.LegalAct).First();

      return null;
    }

    /// <summary>
    /// Reads the page 2 lookup; returns the type of the selected LegalActTypeInfo entry.
    /// </summary>
    private LegalActType GetLegalActType()
    {
      return (txtLegalActType_Edit.EditValue as LegalActTypeInfo).Type;
    }

    /// <summary>
    /// Ignores its argument, selects the proclamation entry in the type lookup if one is present,
    /// and always returns that type.
    /// </summary>
    private LegalActType GetLegalActType(LegalActPreview mainLegalAct)
    {
      var items = txtLegalActType_Edit.Properties.DataSource as List<LegalActTypeInfo>;
      foreach (var item in items)
      {
        if (item.Type == LegalActType.ComunicateOfProclamationOfTheUniformText)
        {
          txtLegalActType_Edit.EditValue = item;
          break;
        }
      }

      return LegalActType.ComunicateOfProclamationOfTheUniformText;
    }

    private MarkLegislativeBody GetLegislativeBody()
    {
      return txtLB1_Edit.EditValue as MarkLegislativeBody;
    }

    /// <summary>
    /// Matches the act's body name exactly against each Nominative name. When none matches, it
    /// returns null and leaves the lookup unchanged.
    /// </summary>
    private MarkLegislativeBody GetSelectedLegislativeBody(LegalActPreview mainLegalAct)
    {
      var lbName = mainLegalAct.LegislativeBodyName;
      var items = txtLB1_Edit.Properties.DataSource as List<MarkLegislativeBody>;
      foreach (var item in items)
      {
        if (item.Nominative == lbName)
        {
          txtLB1_Edit.EditValue = item;
          return item;
        }
      }

      return null;
    }

    /// <summary>
    /// If the main act's title already contains the proclamation phrase, that title is reused as it
    /// stands. Otherwise the title is the phrase, the genitive type name and the act title after
    /// RemoveLastChar("."). An empty title yields just the phrase, the genitive name and a trailing
    /// space.
    /// </summary>
    private string GetLegaActTitle(LegalActPreview mainLegalAct, MarkLegislativeBody legislativeBody)
    {
      string title = "w sprawie ogłoszenia jednolitego tekstu " + mainLegalAct.Type.GetGenitiveName() + " ";
      if(!string.IsNullOrEmpty(mainLegalAct.Title))
      {
        if (mainLegalAct.Title.Contains("w sprawie ogłoszenia jednolitego tekstu"))
          title = mainLegalAct.Title;
        else
          title += mainLegalAct.Title.RemoveLastChar(".");
      }
      return title;
    }
    #endregion

    #region buttons on wizard page 1    
    /// <summary>
    /// The button and page 1 navigation are disabled during the selection. The loading flag tells
    /// finally that the background continuation will re-enable them, so they are not re-enabled
    /// while the load is still running.
    /// </summary>
    private void btnAdd_Click(object sender, EventArgs e)
    {
      bool loading = false;
      try
      {
        btnAdd.Enabled = false;
        page1.AllowNext = false;
        page1.AllowCancel = false;
        LegalActPreview mainLegalAct = null;

        if (!ServicesProvider.Instance.IsConnected)
          throw new Exception("Błąd połączenia z serwerem SOLLALOR!");

        using (var form = new SelectLegalActForm(LegalActsSearchMode.ViewOnly, false))
        {
          form.StartPosition = FormStartPosition.CenterScreen;
          form.MinimizeBox = false;
          if (form.ShowDialog(this) == DialogResult.OK)
          {
            if (form.SelectedItem.IsNotNull())
            {
              mainLegalAct = form.SelectedItem;

              Documents.Clear();

              var previews = ServicesProvider.Instance.LegalActsService.GetPreviewInfosAsync(mainLegalAct);
              loading = true;
              // The continuation may run off the UI thread, so every UI and Documents change goes
              // through SafeInvoke. A faulted task shows the exception and re-enables the
              // controls; otherwise one SourceLegalActInfo is added per info, with its mark parsed
              // through LegalActMark.Load.
              previews.ContinueWith(t =>
              {
                if (t.Exception.IsNotNull())
                {
                  this.SafeInvoke(c =>
                  {
                    c.MessageBoxController.ShowException(t.Exception);
                    btnAdd.Enabled = true;
                    page1.AllowNext = true;
                    page1.AllowCancel = true;
                  });
                  return;
                }

                this.SafeInvoke(c =>
                {
                  try
                  {
                    foreach(var info in t.Result)
                    {
                      c.Documents.Add(new SourceLegalActInfo()
                      {
                        LegalAct = info.LegalAct,
                        IsDefault = info.IsDefault,
                        SollalorMark = LegalActMark.Load(info.Mark)
                      });
                    }
                    RefreshGrid();
                  }
                  finally
                  {
                    btnAdd.Enabled = true;
                    page1.AllowNext = true;
                    page1.AllowCancel = true;
                  }
                });
              });
            }
          }
        }
      }
      catch (Exception ex)
      {
        MessageBoxController.ShowException(ex);
      }
      finally
      {
        if (!loading)
        {
          btnAdd.Enabled = true;
          page1.AllowNext = true;
          page1.AllowCancel = true;
        }
      }
    }

    /// <summary>
    /// Rebinds the grid to Documents and redraws it, so rows added after the first binding appear.
    /// </summary>
    private void RefreshGrid()
    {
      grid.DataSource = Documents;
      grid.RefreshDataSource();
      grid.Refresh();
    }
    #endregion

    #endregion
  }
}
