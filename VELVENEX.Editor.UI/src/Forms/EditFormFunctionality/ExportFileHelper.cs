/*
 * Runs the editor's export, preview, print and template actions for a document stored as a zipx
 * package. Most format exports go through ExportWithoutSave, which writes the legal-act XML and
 * unpacks attachments into the form's temporary directory and then has ControllerLegislator render
 * the requested format into a temporary file. The other route is the form's PdfCreatorHelper. The
 * public methods then copy that temporary result to the place the user or caller picked. Locked
 * documents take their PDF straight from the package instead of rendering it again. The form's
 * IsBusy flag guards the PDF and preview actions against re-entry, and several methods hide the
 * shared WaitForm splash in finally.
 */
using Solmeren.Common.Enumerations;
using Solmeren.Core.UI.Views;
using Solmeren.WindowsForms.ControlLibrary;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared;
using CommonShared.Extensions;
using Ionic.Zip;
using Legislator.Configuration;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using VELVENEX.Export;
using VELVENEX.Editor.UI.Forms;
using VELVENEX.Editor.UI.Forms.EditFormFunctionality;
using Legislator.Forms;
using System.Xml.Linq;
using System.Linq;
using Solmeren.ProjectsCommon.Sute;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
	public class ExportFileHelper : EditFormHelper, IExportFileHelper
	{
		/// <summary>
		/// Warning shown when a demo version asks for a format other than the allowed PDF variants;
		/// used by Export(ExportSaveFormat) and ExportToNordaria.
		/// </summary>
		private const string DEMO_MSG = "W wersji demonstracyjnej, eksport do innych formatów niż PDF jest zablokowany!";

		public ExportFileHelper(EditorForm form)
			: base(form)
		{
		}

		/// <summary>
		/// The ext string is matched against the enum categories, which are the same category
		/// strings the other overload later uses as the output file extension.
		/// </summary>
		public void Export(string ext, string dir)
		{
			var e = EnumExtensions.GetEnumByCategory<ExportSaveFormat>(ext);

			Export(e, dir);
		}

		/// <summary>
		/// Non-interactive export into dir with no demo check and no dialogs. The output is always
		/// named "akt." plus the format category and overwrites any existing file. Binary
		/// attachments are copied into dir without asking.
		/// </summary>
		public void Export(ExportSaveFormat previewFileType, string dir)
		{
			if (!Directory.Exists(dir))
				Directory.CreateDirectory(dir);

			// For a category "pdf" the target becomes Path.Combine(dir, "akt.pdf").
			var dirPath = Path.Combine(dir, "akt." + previewFileType.GetCategory());

			// exportToPdf writes dirPath itself, so this branch returns before the copy step
			// below. If the form is busy, exportToPdf returns without writing anything.
			if (previewFileType == ExportSaveFormat.PDFTempFile)
			{
				exportToPdf(dirPath, false);

				return;
			}

			SavePreviewResult result;

			if (previewFileType == ExportSaveFormat.CreatorPdf)
			{
				result = Form.PdfCreatorHelper.CreatePdf(null, false, null, true);
			}
			else
			{
				result = ExportWithoutSave(previewFileType);

				// The splash is hidden while the package is opened and shown again only for the
				// copy of attachments into dir.
				bool hasAttachments = Form.ZipxConf.InternalRelations.HasBinaryAttachments();
				if (hasAttachments)
				{
					WaitForm.Hide();
					using (var zipxController = ZipxFileController.Open(Form.FileName))
					{
						var relations = Form.ZipxConf.InternalRelations.GetBinaryAttachments();

						WaitForm.Show("Eksport", "Kopiowanie załączników...");
						zipxController.SaveAttachmentsTo(dir);
					}
				}
			}

			// FileName is the first entry of FileNames, so for formats that yield several files
			// only the first is copied under the "akt." name. A null result from CreatePdf leaves
			// nothing copied.
			if (result.IsNotNull() && File.Exists(result.FileName))
				File.Copy(result.FileName, dirPath, true);
		}

		/// <summary>
		/// Interactive export that returns the chosen file or folder path. It returns null when the
		/// demo check blocks the format or when an exception was shown to the user.
		/// </summary>
		public string Export(ExportSaveFormat previewFileType)
		{
			try
			{
				// In demo mode only CreatorPdf, PDFTempFile and PdfA1 may pass; any other format
				// stops here with a warning.
				if (Form.IsDemoVersion() && previewFileType != ExportSaveFormat.CreatorPdf && previewFileType != ExportSaveFormat.PDFTempFile && previewFileType != ExportSaveFormat.PdfA1)
				{
					Form.MessageBoxController.ShowWarning(DEMO_MSG);
					return null;
				}

				// PDFTempFile uses its own save dialog in ExportToPdfFile, including the prompt to
				// save an unsaved document.
				if (previewFileType == ExportSaveFormat.PDFTempFile)
					return ExportToPdfFile();

				// Image formats can produce several files, so every entry in FileNames is copied
				// into the chosen folder under its own file name.
				if (previewFileType == ExportSaveFormat.BMP || previewFileType == ExportSaveFormat.TIFF || previewFileType == ExportSaveFormat.PNG || previewFileType == ExportSaveFormat.JPEG)
				{
					using (var fbd = new FolderBrowserDialog())
					{
						fbd.Description = "Wybierz folder, w którym zostaną zapisane obrazy:";
						if (fbd.ShowDialog() == DialogResult.OK)
						{
							string imageDir = fbd.SelectedPath;

							var result = ExportWithoutSave(previewFileType);

							if (result.IsNotNull())
							{
								if (result.IsNotNull() && result.FileNames.IsNotNull())
								{
									foreach (string fileName in result.FileNames)
										fileName.FileCopy(Path.Combine(imageDir, fileName.FileGetName()));
								}
							}
							return imageDir;
						}
					}
				}

				using (var fd = new SaveFileDialog())
				{
					fd.InitialDirectory = ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value;
					// With a description "PDF" and category "pdf", the filter becomes
					// "PDF(*.pdf)|*.pdf".
					fd.DefaultExt = "*." + previewFileType.GetCategory();
					fd.Filter = previewFileType.GetDescription() + "(*." + previewFileType.GetCategory() + ")|*." + previewFileType.GetCategory();
					if (fd.ShowDialog() == DialogResult.OK)
					{
						SavePreviewResult result = null;
						if (previewFileType == ExportSaveFormat.CreatorPdf)
						{
							result = Form.PdfCreatorHelper.CreatePdf(null, false, null, true);
						}
						else
						{
							result = ExportWithoutSave(previewFileType);

							bool hasAttachments = Form.ZipxConf.InternalRelations.HasBinaryAttachments();
							if (hasAttachments)
							{
								WaitForm.Hide();
								// Unlike the non-interactive overload, the user is asked first,
								// and the attachments go into the folder of the chosen target
								// file.
								if (MessageBoxController.ShowQuestion("Czy przekopiować załączniki binarne do eksportowanego folderu?") == DialogResult.Yes)
								{
									using (var zipxController = ZipxFileController.Open(Form.FileName))
									{
										WaitForm.Show("Eksport", "Kopiowanie załączników...");
										var dir = Path.GetDirectoryName(fd.FileName);
										zipxController.SaveAttachmentsTo(dir);
									}
								}
							}
						}

						if (result.IsNotNull() && File.Exists(result.FileName))
							File.Copy(result.FileName, fd.FileName, true);
					}
					return fd.FileName;
				}
			}
			catch (Exception exc)
			{
				// Exceptions are shown to the user and swallowed, so the method falls through to
				// return null.
				WaitForm.Hide();

				MessageBoxController.ShowException(exc);
			}
			finally
			{
				WaitForm.Hide();

				// Runs on every exit, including the demo-blocked return, so the document is always
				// marked modified after this call.
				Form.IsModified = true;
			}
			return null;
		}

		/// <summary>
		/// Copies the current package into the global templates folder. This happens only when the
		/// password check passes, the program runs from a network share and the global directory
		/// exists; otherwise nothing happens and no message is shown.
		/// </summary>
		public void SaveTemplateInGlobalDirectory()
		{
			if (PasswordCheck())
			{
				if (ConfigFileController.IsRunFromNetworkShare())
				{
					var globalDIr = ConfigFileController.GetGlobalDir();
					if (globalDIr.DirectoryExists())
					{
						var path = Path.Combine(globalDIr, ConfigFileController.ConfigurationDirectoryName, ConfigFileController.TemplatesDirectoryName);
						if (!path.DirectoryExists())
							path.DirectoryCreate();

						Form.FileName.FileCopy(Path.Combine(path, Form.FileName.FileGetName()));
					}
				}
			}
		}

		/// <summary>
		/// Stores the document as a template under a generated id with a .zipx extension in the
		/// local templates directory. The template name and number are written into the stored
		/// package's Mark. Exceptions are not caught here; only the splash is hidden.
		/// </summary>
		public void ExportAsTemplate()
		{
			try
			{
				if (PasswordCheck())
				{
					// Saves pending changes first, unless the document is signed or lives in the
					// "Legislator" temporary location, so the template copy holds the current
					// content.
					if (!Form.ZipxConf.Mark.IsSigned && !Form.FileName.FileIsInTemporary("Legislator"))
						Form.Save(false, true);

					using (var templateDialog = new TemplateDialogForm()
					{
						TemplateName = string.Empty,
						TemplateNumber = Form.ZipxConf.Mark.FullTitle.GetDefaultNumber()
					})
					{
						if (templateDialog.ShowDialog() == DialogResult.OK)
						{
							// A blank name throws out of the method to the caller, and nothing has
							// been written yet at this point.
							if (templateDialog.TemplateName.IsNullOrWhiteSpace())
								throw new Exception("Nie wprowadzono nazwy szablonu!");

							var path = Path.Combine(ConfigFileController.TemplatesDirectory, (string.Empty).GenerateId() + ".zipx");

							// A temporary document is saved directly to the template path, with
							// the name and number set on the open configuration. Otherwise the
							// file is copied, and only the copy's configuration is reloaded,
							// changed and written back, which leaves the open document's Mark
							// untouched.
							if (Form.FileName.FileIsInTemporary("Legislator"))
							{
								Form.ZipxConf.Mark.TemplateName = templateDialog.TemplateName;
								Form.ZipxConf.Mark.TemplateNumber = templateDialog.TemplateNumber;
								Form.SaveAsFile(path);
							}
							else
							{
								Form.FileName.FileCopy(path);

								var conf = ZipxConfigurationController.CreateZipxConf().LoadConfigurationFromZipx(path);
								conf.Mark.TemplateName = templateDialog.TemplateName;
								conf.Mark.TemplateNumber = templateDialog.TemplateNumber;

								conf.AddToZipx(path);
							}

							// On a network share the new template is also copied into the global
							// templates folder under the same generated file name.
							if (ConfigFileController.IsRunFromNetworkShare())
							{
								var globalDIr = ConfigFileController.GetGlobalDir();
								if (globalDIr.DirectoryExists())
								{
									var pathGlobal = Path.Combine(globalDIr, ConfigFileController.ConfigurationDirectoryName, ConfigFileController.TemplatesDirectoryName);
									if (!pathGlobal.DirectoryExists())
										pathGlobal.DirectoryCreate();

									path.FileCopy(Path.Combine(pathGlobal, Path.GetFileName(path)));

									MessageBoxController.ShowInformation("Ponieważ program uruchomiono z udziału sieciowego, szablon został zapisany jako globalny.");
								}
							}
							else
							{
								MessageBoxController.ShowInformation("Plik został zapisany jako szablon.");
							}
						}
					}
				}
			}
			finally
			{
				WaitForm.Hide();
			}
		}

		/// <summary>
		/// Returns true when secure template editing is off or no admin password is set. Otherwise
		/// the typed text must equal the stored password exactly (ordinal, case-sensitive). A
		/// cancelled input box returns false without a warning.
		/// </summary>
		bool PasswordCheck()
		{
			var pass = ConfigFileController.ConfigFile.Administrative.AdminPassword.Value;
			if (ConfigFileController.ConfigFile.Administrative.SecureEditingOfTemplates && pass.IsNotNullOrEmpty())
			{
				var message = string.Empty;
				if (DevExpress.XtraEditors.SolmerenMessageBox.InputBox("Wprowadź hasło", "Wprowadź hasło zabezpieczenia opcji programu", ref message, true) == DialogResult.OK)
				{
					if (message.Equals(pass))
						return true;
					else
						MessageBoxController.ShowWarning("Wprowadzone hasło jest nieprawidłowe!");

					return false;
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// Converts the saved package to a Word document and minimises the main window once the
		/// output file exists. An unsaved document throws, and that exception reaches the caller.
		/// </summary>
		public void ExportToMagic()
		{
			try
			{
				if (Form.FileName.FileExists())
				{
					WaitForm.Show("Zapisywanie pliku do użycia w Legislator Magic...");

					string datasetFilePath = null;
					string path = Form.WordController.ConvertZipxToWordDocument(Form.FileName, ref datasetFilePath, null);

					if (path.FileExists())
					{
						Form.MainForm().WindowState = System.Windows.Forms.FormWindowState.Minimized;
					}
				}
				else
					throw new Exception("Plik nie został zapisany! Zapisz zmiany a następnie zablokuj lub podpisz dokument.");
			}
			finally
			{
				WaitForm.Hide();
			}
		}

		public string ExportToPdfFile(string directoryPath, bool fileNameSameLikeZipx = true)
		{
			// The loop repeats until the form has a file name: Yes calls Save and asks again if
			// the name is still empty, while No returns null.
			while (Form.FileName.IsNullOrEmpty())
			{
				var result = MessageBoxController.ShowQuestion("Przed eksportem należy zapisać dokument. Czy zapisać dokument teraz?");
				if (result == DialogResult.Yes)
				{
					Form.Save(false);
				}
				else return null;
			}

			var fileName = string.Empty.GenerateId() + ".pdf";

			if (fileNameSameLikeZipx)
				fileName = Path.GetFileName(Form.FileName).Replace(".zipx", ".pdf");

			var filePath = Path.Combine(directoryPath, fileName);

			exportToPdf(filePath, false);

			return filePath;
		}

		public string ExportToPdf1aFile()
		{
			// Delegates to the form's ExportTo with PdfA1 and returns whatever path it gives back.
			var path = Form.ExportTo(ExportSaveFormat.PdfA1);

			return path;
		}

		public string ExportToPdfFile()
		{
			// Same save-first loop as the directory overload; the document must have a file name
			// before the dialog opens.
			while (Form.FileName.IsNullOrEmpty())
			{
				var result = MessageBoxController.ShowQuestion("Przed eksportem należy zapisać dokument. Czy zapisać dokument teraz?");
				if (result == DialogResult.Yes)
				{
					Form.Save(false);
				}
				else return null;
			}

			using (var sfd = new SaveFileDialog())
			{
				sfd.InitialDirectory = ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value;
				sfd.Title = "Eksport do PDF";
				sfd.Filter = "Portable Document Format|*.pdf";
				if (!string.IsNullOrEmpty(Form.FileName))
				{
					sfd.FileName = Path.GetFileName(Form.FileName).Replace(".zipx", ".pdf");
				}
				if (sfd.ShowDialog(Form) == DialogResult.OK)
				{
					// show=true makes exportToPdf offer to open the written PDF.
					exportToPdf(sfd.FileName, true);
				}
				return sfd.FileName;
			}
		}

		/// <summary>
		/// Success is judged only by whether the PDF file exists after the controller finishes.
		/// </summary>
		public bool ExportAttachmentToPdf(string filePath, string pdfFilePath)
		{
			using (var controller = new ControllerLegislator())
			{
				controller.ExportFileToPdf(filePath, pdfFilePath, Form.ZipxConf.DocumentOptions);
			}

			return pdfFilePath.FileExists();
		}

		/// <summary>
		/// Writes a PDF to fileName. A locked document copies the PDF stored in its package, and an
		/// unlocked one renders a new PDF. Exceptions are shown here and not rethrown, so callers
		/// get no failure signal apart from a missing file.
		/// </summary>
		private void exportToPdf(string fileName, bool show)
		{
			try
			{
				if (Form.IsBusy)
				{
					return;
				}

				Form.IsBusy = true;

				WaitForm.Show("Eksport", "Eksportowanie do pliku PDF...");
				Cursor.Current = Cursors.WaitCursor;

				if (Form.ZipxConf.Mark.IsLocked)
				{
					//save locked file to PDF
					using (var zfc = ZipxFileController.Open(Form.FileName))
					{
						zfc.SaveAs(ZipxFiles.PDF, fileName);
					}
				}
				else
				{
					var result = Form.PdfCreatorHelper.CreatePdf(null, false, null, true);

					// A null result from CreatePdf leaves fileName unwritten, and the open-file
					// prompt below is then skipped because the file does not exist.
					if (result.IsNotNull())
						File.Copy(result.FileName, fileName, true);
				}

				if (show && fileName.FileExists())
				{
					if (MessageBoxController.ShowQuestion("Czy otworzyć zapisany plik PDF?") == DialogResult.Yes)
						System.Diagnostics.Process.Start(fileName);
				}
			}
			catch (Exception exc)
			{
				MessageBoxController.ShowException(exc);
			}
			finally
			{
				Form.IsBusy = false;

				WaitForm.Hide();
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// The ribbon button is disabled while the preview is built. The finally block re-enables
		/// it and clears IsBusy, including on the early return for an unsaved document.
		/// </summary>
		public void ShowXpsPreview()
		{
			try
			{
				if (Form.IsBusy)
				{
					return;
				}

				Form.IsBusy = true;
				Form.Ribbon.Items["btnShowXpsPreview"].Enabled = false;

				if (string.IsNullOrEmpty(Form.FileName))
				{
					MessageBoxController.ShowInformation("Dokument nie jest jeszcze zapisany.\nDokument musi być zapisany, aby wyświetliuć podgląd.");
					return;
				}

				WaitForm.Show("Podgląd aktu prawnego", "Tworzenie podglądu...");
				Cursor.Current = Cursors.WaitCursor;

				// ExportWithoutSave also marks the form modified and hides the splash when it
				// finishes.
				SavePreviewResult result = ExportWithoutSave(ExportSaveFormat.XPS);

				if (result.IsNotNull())
				{
					using (var zfc = ZipxFileController.Open(Form.FileName))
					{
						zfc.SaveAttachmentsTo(Form.ZipxTemporaryDirectory);
					}

					WaitForm.Hide();
					FixedDocumentViewerForm.ShowDocument(result.FileName, "Podgląd dokumentu " + (!string.IsNullOrEmpty(Form.FileName) ? Path.GetFileNameWithoutExtension(Form.FileName) : string.Empty), Form.Icon);
				}
			}
			catch (Exception exc)
			{
				WaitForm.Hide();

				MessageBoxController.ShowException(exc);
			}
			finally
			{
				WaitForm.Hide();
				Form.IsBusy = false;
				Form.Ribbon.Items["btnShowXpsPreview"].Enabled = true;
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Shows or prints a PDF. A locked document first tries the PDF stored in its package. If
		/// that is missing, a new PDF is rendered, written back into the package and then shown or
		/// printed.
		/// </summary>
		void GeneratePDF(bool print, bool saveIfIsNotSaved = true)
		{
			try
			{
				if (Form.IsBusy)
				{
					return;
				}
				Form.IsBusy = true;

				Cursor.Current = Cursors.WaitCursor;
				WaitForm.Show("Generowanie pliku PDF...");

				if (Form.ZipxConf.Mark.IsLocked)
				{
					//save locked file to PDF
					using (var zfc = ZipxFileController.Open(Form.FileName))
					{
						string filePath = Path.Combine(Form.ZipxTemporaryDirectory, (string.Empty).GenerateId() + ".pdf");
						bool success = zfc.SaveAs(ZipxFiles.PDF, filePath);

						if (success)
						{
							ShowPdfFilePreview(filePath);
						}
						else
						// zatem należy wygenerować plik PDF z plików XML i Red (poniżej się to generuje i podmienia plik PDF w rozpakowanym katalogu)
						{
							var result = Form.PdfCreatorHelper.CreatePdf(filePath, false, null, true);

							if (result.IsNotNull())
							{
								WaitForm.Show("Zapis pliku PDF...");
								// The third argument true is passed when replacing the package's
								// PDF entry, while the attachment saves below pass false.
								zfc.Save(ZipxFiles.PDF, result.FileName, true);

								var files = Directory.GetFiles(Path.GetDirectoryName(result.FileName)).Where(xe => xe.StartsWith("Zalacznik"));
								if (files.Count() > 0)
								{
									foreach (var att in files)
									{
										if (!zfc.FileExists(Path.GetFileName(att)))
											zfc.Save(Path.GetFileName(att), att, false);
									}
								}

								if (print)
									printPdfFile(result);
								else
									ShowPdfFilePreview(result.FileName);
							}
						}
					}
				}
				else
				{
					// Printing passes null, so printPdfFile renders the PDF itself. The preview
					// path passes saveIfIsNotSaved through to CreatePdf.
					if (print)
						printPdfFile(null);
					else
					{
						SavePreviewResult result = Form.PdfCreatorHelper.CreatePdf(null, false, null, saveIfIsNotSaved);

						if (result != null && result.FileName.FileExists())
							ShowPdfFilePreview(result.FileName);
					}
				}
			}
			catch (Exception exc)
			{
				MessageBoxController.ShowException(exc);
			}
			finally
			{
				WaitForm.Hide();
				Form.IsBusy = false;
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Opens the PDF in an MDI child viewer and prints it from there, rendering a PDF first
		/// when no result is given.
		/// </summary>
		private void printPdfFile(SavePreviewResult result)
		{
			try
			{
				if (result.IsNull())
				{
					result = Form.PdfCreatorHelper.CreatePdf(null, false, null);
				}


				PdfIslandViewerForm pdfViewerForm = new PdfIslandViewerForm(result.FileName, Form.FileName, Form.ZipxConf.Mark.IsLocked);
				pdfViewerForm.MdiParent = Form.MdiParent;
				// Printing waits for the viewer's DocumentActivated event. The handler stays
				// attached, so it runs on every activation the viewer raises.
				pdfViewerForm.DocumentActivated += (object sender, EventArgs e) =>
				{
					pdfViewerForm.PrintDocument();
				};

				pdfViewerForm.Show();
			}
			finally
			{
				WaitForm.Hide();
			}
		}

		/// <summary>
		/// Uses the built-in viewer when it is supported and enabled in the editor settings.
		/// Otherwise the file is opened with its associated application, and the current editor is
		/// disabled only for the duration of the Process.Start call.
		/// </summary>
		public void ShowPdfFilePreview(string filePath)
		{
			bool pdfInWindow = ConfigFileController.ConfigFile.EditorSettings.OpenPdfInPreviewWindow;

			WaitForm.Hide();
			if (PdfViewerController.IsSupported && pdfInWindow)
			{
				PdfIslandViewerForm pdfViewerForm = new PdfIslandViewerForm(filePath, Form.FileName, Form.ZipxConf.Mark.IsLocked);

				pdfViewerForm.Text = "Podgląd dokumentu " + (!string.IsNullOrEmpty(Form.FileName) ? Path.GetFileNameWithoutExtension(Form.FileName) : string.Empty);
				pdfViewerForm.MdiParent = Form.MdiParent;
				pdfViewerForm.Show();
			}
			else
			{
				try
				{
					if (Form.CurrentEditor.IsNotNull())
						Form.CurrentEditor.Enabled = false;

					System.Diagnostics.Process.Start(filePath);
				}
				finally
				{
					if (Form.CurrentEditor.IsNotNull())
						Form.CurrentEditor.Enabled = true;
				}
			}
		}

		public void PrintPdf()
		{
			// Both PrintPdf and ShowPdfPreview pass saveIfIsNotSaved=false, which only matters on
			// the unlocked preview path.
			GeneratePDF(true, false);
		}

		public void ShowPdfPreview()
		{
			GeneratePDF(false, false);
		}

		/// <summary>
		/// Renders a DOCX into the temporary directory and opens it with the associated
		/// application. Errors, including a null result, end up in the exception message box.
		/// </summary>
		public void ShowDocxPreview()
		{
			try
			{
				if (Form.IsBusy)
				{
					return;
				}

				Form.IsBusy = true;

				Cursor.Current = Cursors.WaitCursor;

				SavePreviewResult result = ExportWithoutSave(ExportSaveFormat.DOCX);
				System.Diagnostics.Process.Start(result.FileName);
			}
			catch (Exception exc)
			{
				MessageBoxController.ShowException(exc);
			}
			finally
			{
				Form.IsBusy = false;
				Cursor.Current = Cursors.Default;
			}
		}

		public void ShowOdtPreview()
		{
			try
			{
				if (Form.IsBusy)
				{
					return;
				}

				Form.IsBusy = true;

				Cursor.Current = Cursors.WaitCursor;

				SavePreviewResult result = ExportWithoutSave(ExportSaveFormat.ODT);
				System.Diagnostics.Process.Start(result.FileName);
			}
			catch (Exception exc)
			{
				MessageBoxController.ShowException(exc);
			}
			finally
			{
				Form.IsBusy = false;
				Cursor.Current = Cursors.Default;
			}
		}

		private void PdfController_OnProgressChanged(object sender, EventArgs e)
		{
			// The progress text is taken from sender.ToString().
			WaitForm.Show("Eksport", sender.ToString());
		}

		/// <summary>
		/// Renders the current editor content into previewFileType under unique temporary names.
		/// The method writes the legal-act XML, extracts the package attachments next to it, and
		/// optionally reads the journal XML from the package's REDACTION entry. Exceptions
		/// propagate to the caller, but the form is still marked modified and the splash is hidden.
		/// </summary>
		private SavePreviewResult ExportWithoutSave(ExportSaveFormat previewFileType)
		{
			try
			{
				WaitForm.Show("Eksport", "Przygotowanie do zapisu jako " + previewFileType.GetDescription() + "." + "\r\nProszę czekać...");
				IEnumerable<string> results = null;

				// The name has the form "<generated id>.<category>" inside the form's temporary
				// directory, so repeated exports never collide.
				var tempFileName = Path.Combine(Form.ZipxTemporaryDirectory, (string.Empty).GenerateId() + "." + previewFileType.GetCategory());

				WaitForm.Show("Eksport", "Zapisywanie pliku XML." + "\r\nProszę czekać...");
				var xmlPath = Path.Combine(Form.ZipxTemporaryDirectory, (string.Empty).GenerateId() + ".xml");
				XElement xml = Form.XmlTabHelper.GetLegalActXml(true, true);

				// Attachments are extracted only when the document already exists on disk; a new,
				// unsaved document renders without them.
				if (Form.FileName.IsNotNullOrEmpty() && Form.FileName.FileExists())
				{
					using (var zfc = ZipxFileController.Open(Form.FileName))
					{
						WaitForm.Show("Eksport", "Wypakowanie załączników." + "\r\nProszę czekać...");
						zfc.SaveAttachmentsTo(Form.ZipxTemporaryDirectory);
					}
				}

				xml.Save(xmlPath);

				WaitForm.Show("Eksport", "Eksportowanie jako " + previewFileType.GetDescription() + "." + "\r\nProszę czekać...");

				using (var controller = new ControllerLegislator())
				{
					XElement journalXml = null;
					// The journal XML is loaded only when the journal header option is on and the
					// package file exists; otherwise null is passed.
					if (Form.ZipxConf.DocumentOptions.LegalActHeader.ShowJournalHeader && !string.IsNullOrEmpty(Form.FileName) && File.Exists(Form.FileName))
					{
						using (var zfc = ZipxFileController.Open(Form.FileName))
						{
							journalXml = zfc.GetFileData(ZipxFiles.REDACTION).ToXElement();
						}
					}

					results = controller.Export(previewFileType, xmlPath, Form.ZipxConf, tempFileName, true, SuteViewType.Editing, false, journalXml);
				}

				// The controller may return several files; SavePreviewResult.FileName exposes the
				// first of them.
				return new SavePreviewResult()
				{
					Type = previewFileType,
					FileNames = results
				};
			}
			finally
			{
				Form.IsModified = true;
				WaitForm.Hide();
			}
		}

		/// <summary>
		/// Builds a ZIP for NORDARIA holding the package's XML and PDF entries plus every relation
		/// of type Attachment. It requires a saved document and a non-demo version.
		/// </summary>
		public void ExportToNordaria()
		{
			try
			{
				if (string.IsNullOrEmpty(Form.FileName))
				{
					MessageBoxController.ShowInformation("Dokument nie jest jeszcze zapisany.\nDokument musi być zapisany, aby zapisać go jako NORDARIA.");
					return;
				}

				if (Form.IsDemoVersion())
				{
					Form.MessageBoxController.ShowWarning(DEMO_MSG);
					return;
				}

				using (var sfd = new SaveFileDialog())
				{
					sfd.InitialDirectory = ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value;
					sfd.Filter = "Plik ZIP NORDARIA (*.zip)|*.zip";
					if (sfd.ShowDialog() == DialogResult.OK)
					{
						using (var zfc = ZipxFileController.Open(Form.FileName))
						{
							// For a package that is not blocked, TotalSave(true) must succeed,
							// otherwise the export stops silently with no file created.
							if (zfc.IsBlocked == false && Form.TotalSave(true) == false)
								return;

							// The archive is created at the chosen path before the package entries
							// are appended one by one.
							Ionic.Zip.ArchiveHelper.CreateArchive(sfd.FileName, true);
							Ionic.Zip.ArchiveHelper.AppendFile(sfd.FileName, ZipxFiles.XML.FileName, zfc.GetFileData(ZipxFiles.XML));
							Ionic.Zip.ArchiveHelper.AppendFile(sfd.FileName, ZipxFiles.PDF.FileName, zfc.GetFileData(ZipxFiles.PDF));

							foreach (var rel in Form.ZipxConf.InternalRelations.Where(rel => rel.RelationType == InternalRelationType.Attachment))
							{
								Ionic.Zip.ArchiveHelper.AppendFile(sfd.FileName, rel.FileName, zfc.GetFileData(rel.FileName));
							}
						}

						// Shown only after the package has been closed; exceptions from any append
						// step go to the exception message box instead.
						MessageBoxController.ShowInformation("Plik ZIP został zapisany we wskazanej lokalizacji.");
					}
				}
			}
			catch (Exception exc)
			{
				MessageBoxController.ShowException(exc);
			}
			finally
			{
				WaitForm.Hide();
			}
		}
	}
}
