/*
 * Lets the user pick one legal act from the SOLLALOR server, downloads its unified package and
 * turns it into a local .zipx that opens in tracking-changes mode. Page one: btnAdd_Click opens a
 * selection dialog and asynchronously loads the act's mark into Document, which becomes the grid's
 * only row; btnRemove_Click clears it, and wizard_NextClick will not leave page one while Document
 * is null. Entering page two runs the download and rewrite synchronously, using Document
 * throughout. The download service's progress event drives the page's label and bar. Any non-empty
 * summary text moves the wizard to the completion page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Common.Interfeces;
using Solmeren.CommonClasses;
using Solmeren.Common.Responses;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using DALDADOR.Common.LegalActs;
using CommonShared.Extensions;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraWizard;
using VELVENEX.Editor.Sollalor.Forms;
using VELVENEX.Editor.ZALNOLIO.Common;
using VELVENEX.Editor.Import.Xml;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR;
using LegalActsService = VELVENEX.Editor.Services.DALDADOR.LegalActsService;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;

namespace VELVENEX.Editor.ZALNOLIO.Forms
{
	partial class TrackingChangesAmendmentLegalActWizardForm : XtraForm
	{
		protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }
		protected ILogFileControllerSingleton LogFileController { get; private set; }
		protected IConfigFileControllerSingleton ConfigFileController { get; private set; }
		protected IZipxConfigurationControllerSingleton ZipxConfigurationController { get; private set; }
		/// <summary>
		/// The single selected act, or null. It is set only by the mark-loading continuation in
		/// btnAdd_Click and cleared by btnRemove_Click.
		/// </summary>
		public SourceLegalActInfo Document { get; private set; }
		/// <summary>
		/// Last progress value shown, so repeated events with the same value are ignored.
		/// </summary>
		long currentProgress;
		/// <summary>
		/// HTML summary for the completion page; it stays empty on any failure, and only a
		/// non-empty value advances the wizard.
		/// </summary>
		string finishText = string.Empty;

		public TrackingChangesAmendmentLegalActWizardForm()
		{
			InitializeComponent();
			Document = null;
			MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
			LogFileController = MessageBoxController.LogFileController;
			ConfigFileController = LogFileController.ConfigFileController;
			ZipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
		}


		private void btnAdd_Click(object sender, EventArgs e)
		{
			try
			{
				// Selection controls stay disabled until the dialog is cancelled, the mark load
				// fails or succeeds, or an exception is caught; each path re-enables them.
				btnAdd.Enabled = false;
				btnRemove.Enabled = false;
				page1.AllowNext = false;
				page1.AllowCancel = false;
				// pobieramy listę aktów prawnych tylko z SOLLALOR
				if (!ServicesProvider.Instance.IsConnected)
					throw new Exception("Błąd połączenia z serwerem SOLLALOR!");
				using (var dialog = new SelectLegalActForm(LegalActsService.LegalActsSearchMode.All, false))
				{
					dialog.StartPosition = FormStartPosition.CenterScreen;
					dialog.MinimizeBox = false;
					if (dialog.ShowDialog(this) == DialogResult.OK && dialog.SelectedItem.IsNotNull())
					{
						var task = ServicesProvider.Instance.LegalActsService.GetMark(dialog.SelectedItem.Id);
						// The continuation may run off the UI thread, so every control update goes
						// through SafeInvoke.
						task.ContinueWith(t =>
						{
							// A faulted mark load leaves Document and the grid unchanged and only
							// re-enables selection.
							if (t.Exception.IsNotNull())
							{
								this.SafeInvoke(c =>
								{
									c.MessageBoxController.ShowException(t.Exception);
									c.EnableSelection();
								});
								return;
							}
							this.SafeInvoke(c =>
							{
								try
								{
									c.Document = new SourceLegalActInfo()
									{
										LegalAct = dialog.SelectedItem,
										IsDefault = true,
										SollalorMark = LegalActMark.Load(t.Result)
									};
									// The grid gets a fresh one-item list, so a new pick replaces
									// any earlier one.
									var docList = new List<SourceLegalActInfo>() { Document };
									c.grid.DataSource = docList;
									c.grid.RefreshDataSource();
									c.grid.Refresh();
									c.btnRemove.Enabled = docList.Count > 0;
								}
								finally
								{
									c.btnAdd.Enabled = true;
									// Runs even if LegalActMark.Load throws: Remove is enabled
									// only when the grid holds a non-empty list.
									c.btnRemove.Enabled = c.grid.DataSource is List<SourceLegalActInfo> gridList && gridList.Count > 0;
									c.page1.AllowNext = true;
									c.page1.AllowCancel = true;
								}
							});
						});
					}
					else
						EnableSelection();
				}
			}
			catch (Exception ex)
			{
				MessageBoxController.ShowException(ex);
				EnableSelection();
			}
		}

		/// <summary>
		/// Remove is enabled only when the grid holds a non-empty list, e.g. it is disabled after
		/// btnRemove_Click sets an empty one.
		/// </summary>
		private void EnableSelection()
		{
			btnAdd.Enabled = true;
			btnRemove.Enabled = grid.DataSource is List<SourceLegalActInfo> docList && docList.Count > 0;
			page1.AllowNext = true;
			page1.AllowCancel = true;
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			var docList = new List<SourceLegalActInfo>();
			Document = null;
			grid.DataSource = docList;
			grid.RefreshDataSource();
			grid.Refresh();
			btnRemove.Enabled = docList.Count > 0;
		}

		private void wizard_NextClick(object sender, WizardCommandButtonClickEventArgs e)
		{
			if (e.Page == page1)
			{
				if (Document == null)
				{	// Nie wybrano aktu do modyfikacji!
					btnAdd_Click(sender, EventArgs.Empty);
					// Handled keeps the wizard on page one and starts the add flow instead of
					// moving on with no act.
					e.Handled = true;
					return;
				}
			}
		}



		private void wizard_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
		{
			if (e.Page == page2)
			{
				try
				{
					// Page two never allows Next itself; it advances only through SetNextPage in
					// the finally block.
					page2.AllowNext = false;
					finishText = string.Empty;

					// Subscribed only for this download; the finally block always unsubscribes.
					ServicesProvider.Instance.LegalActsService.ProgressChanged += Instance_DownloadProgressChanged;
					// Target is TempDirectory/{Id}.zipx, e.g. 42.zipx. Any existing file is
					// deleted first so an old copy is never opened.
					Document.LocalFilePath = Path.Combine(ConfigFileController.TempDirectory, $"{Document.LegalAct.Id}.zipx");
					if (File.Exists(Document.LocalFilePath))
						File.Delete(Document.LocalFilePath);

					var result = ServicesProvider.Instance.LegalActsService.GetUnifiedLegalActLapx(Document.LegalAct.Id, Document.LocalFilePath);
					// A null result raises nothing, so finishText stays empty and the wizard stays
					// on page two.
					if (result.IsNotNull())
					{
						if (result.Success)
						{
							// Zaczytujemy niezbędne elementy markera i modyfikujemy plik .zipx w taki sposób by działał w trybie śledzenia zmian treści
							using (var zipx = ZipxFileController.Open(Document.LocalFilePath))
							{
								var zipxConfiguration = ZipxConfigurationController.LoadZipxConf(zipx);
								// Id aktu w SOLLALOR
								zipxConfiguration.Mark.SollalorLegalActId = Document.LegalAct.Id.ToString();
								// Id markera w SOLLALOR (nie mylić z elementem Guid repliki markera po znaku identyfikacyjnym unitId!)
								zipxConfiguration.Mark.SollalorLegalActGuid = Document.LegalAct.MarkId;
								zipxConfiguration.Mark.TrackingChangesMode = true;

								var journalMark = Document.SollalorMark.Journal;
								// Journal data is copied only when the mark has one. Year, Number
								// and Position are read with .Value, and a missing Date becomes
								// DateTime.MinValue.
								if (!journalMark.IsEmpty)
								{
									zipxConfiguration.Mark.Journal = new MarkJournal()
									{
										Year = journalMark.Year.Value,
										Number = journalMark.Number.Value,
										Position = journalMark.Position.Value,
										Date = journalMark.Date ?? DateTime.MinValue,
										Url = journalMark.Url,
										FullName = journalMark.Journal.GetDescription(),
										ShortName = journalMark.Journal.GetCategory()
									};
								}

								// Zapisujemy aktualizację
								zipxConfiguration.AddToZipx(zipx);

								using (var internalFilesController = new InternalFileCreator(ZipxConfigurationController))
								{
									// The main edit file and every file related as DocumentFileXml
									// are removed before CreateInternalFiles runs on the same
									// archive.
									zipx.FileDelete(ZipxFiles.MAIN_EDIT, true);
									// Usuwamy pliki oryginału dokumentu xml
									zipxConfiguration.InternalRelations
										.Where(x => x.RelationType == InternalRelationType.DocumentFileXml)
										.Each(x =>
										{
											zipx.FileDelete(ZipxFiles.GetContentFilePath(x.FileName), true);
										});
									internalFilesController.CreateInternalFiles(zipx, true);
								}

								// Saves all the changes above to the file on disk.
								zipx.SaveAll();
							}
							// On success the result's Message is shown as the downloaded file's
							// name.
							var sollalorResult = result.Message;
							finishText += $" - Pobrano plik aktu prawnego <b>{sollalorResult}</b>, Id: <b>{Document.LegalAct.Id}</b>, Tytuł: <i>{Document.LegalAct.FullTitle}</i><br>";
						}
						else
						{
							finishText = string.Empty;
							// The thrown error is shown by the catch below, and the empty
							// finishText keeps the wizard on page two.
							throw new FileNotFoundException(result.Message);
						}
					}
				}
				catch (Exception ex)
				{
					MessageBoxController.ShowException(ex);
					return;
				}
				finally
				{
					ServicesProvider.Instance.LegalActsService.ProgressChanged -= Instance_DownloadProgressChanged;
					if (!string.IsNullOrEmpty(finishText))
					{
						// Wraps the collected lines in a header and moves to page three, whose
						// text is now set.
						finishText = $"Zakończono zbieranie niezbędnych informacji do utworzenia aktu zmieniającego.<br>Po wybraniu przycisku 'Zakończ' dokumentzostanie otwarty w trybie śledzenia zmian treści.<br><br>Informacja o pobranym dokumencie:<br>{finishText}";
						lblProgressInfo.Text = string.Empty;
						lblFinishText.Text = finishText;
						page3.AllowNext = true;
						wizard.SetNextPage();
					}
				}
			}
		}

		/// <summary>
		/// Entity is the status text, Entity2 the current value, Entity3 the maximum, cast to int.
		/// </summary>
		private void Instance_DownloadProgressChanged(object sender, EventArgs<string, long, long> e)
		{
			if (currentProgress != e.Entity2)
			{
				currentProgress = e.Entity2;
				lblProgressInfo.Text = e.Entity;
				progressBar.Properties.Maximum = (int)e.Entity3;

				// Aktualizujemy bieżący stan postępu
				if (e.Entity2 <= e.Entity3)
					progressBar.EditValue = e.Entity2;
			}
		}
	}
}
