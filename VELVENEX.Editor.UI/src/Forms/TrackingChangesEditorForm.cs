/*
 * Opens a zipx package, writes its main legal act document and each annex or justification to docx
 * files in the package's temporary directory, and loads each into its own tracking-changes editor
 * tab, with the main document always in the first tab. On the first opening of a package the
 * documents come from the conversion copies; the form then saves them as tracking copies and marks
 * the package as being in tracking-changes mode, so later openings read the tracking copies.
 * Saving writes the main editor to its temporary file and appends that file and the attachment
 * files found in the temporary directory back into the package. The ribbon button saves with a
 * differential XML of all editors, has a controller build an amending act from the package, opens
 * that act and hands it on through LapxMustByOpen.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Core.UI.Views;
using Solmeren.WindowsForms.Splash;
using Solmeren.WindowsForms.Splash.Common;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using VELVENEX.Configuration;
using VELVENEX.Editor.Core;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.UI.Properties;
using VELVENEX.Security;
using System.Xml.Linq;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using VELVENEX.Editor.ZALNOLIO;
using Solmeren.Wpf.ControlLibrary.Xps;
using Solmeren.CommonClasses;

#endregion

namespace VELVENEX.Editor.UI.Forms
{
	public partial class TrackingChangesEditorForm : RibbonForm, IFileEditorForm
	{
		/// <summary>
		/// Replaced on every OpenFile; its temporary directory, mark and internal relations decide
		/// which files are loaded and saved.
		/// </summary>
		public ZipxConfiguration LapxConf { get; private set; }

		/// <summary>
		/// Passed on when the amending act created from this package is opened.
		/// </summary>
		private VELVENEX.Security.LicenseType LicenseType;

		public TrackingChangesEditorControl CurrentEditor
		{
			get { return tabs.SelectedTabPage.GetControl<TrackingChangesEditorControl>(); }
		}

		public TrackingChangesEditorControl MainEditor
		{
			// OpenFile clears the tabs and adds the main document before any attachment, so index
			// 0 is the main editor; null means no file is loaded.
			get
			{
				if (tabs.TabPages.Count > 0)
				{
					return tabs.TabPages[0].GetControl<TrackingChangesEditorControl>();
				}
				return null;
			}
		}

		/// <summary>
		/// Raised with the opened amending act form and its path; this form closes itself only when
		/// a handler is attached.
		/// </summary>
		public event EventHandler<EventArgs<System.Windows.Forms.Form, string>> LapxMustByOpen;
		public event EventHandler DocumentSaved;

		
		/// <summary>
		/// The title starts empty so OpenFile can tell whether building a title from the mark
		/// succeeded.
		/// </summary>
		private TrackingChangesEditorForm()
		{
			InitializeComponent();
			this.Icon = Resources.TrackingChangesIcon;
			this.Text = string.Empty;
		}

		public TrackingChangesEditorForm(VELVENEX.Security.LicenseType licenseType)
			: this()
		{
			LicenseType = licenseType;
		}

		/// <summary>
		/// Errors while opening are shown in a message box and not thrown, so the form can be
		/// constructed with no tabs.
		/// </summary>
		public TrackingChangesEditorForm(string lapxFilePath, VELVENEX.Security.LicenseType licenseType)
			: this(licenseType)
		{
			OpenFile(lapxFilePath);
		}

		private void LoadMainDocument(IZipxFile lapx)
		{
			// tabMain
			XtraTabPage tabMain = tabs.TabPages.Add();
			tabMain.Name = "tabMain";
			tabMain.Text = "Dokument główny";

			VELVENEX.Editor.Core.Controls.TrackingChangesEditorControl mainEditor = new VELVENEX.Editor.Core.Controls.TrackingChangesEditorControl(LapxConf) { Dock = DockStyle.Fill };
			// save reads the main document back from this same fixed path, so the two names must
			// match.
			string filePath = System.IO.Path.Combine(LapxConf.Settings.TemporaryDirectory, "LegalAct.docx");

			// Tracking mode means the package was opened before; otherwise the conversion copy is
			// used, as on a first opening.
			if (LapxConf.Mark.TrackingChangesMode)
			{
				// z pliku tracking changes - załączonego w lapx
				File.WriteAllBytes(filePath, lapx.GetFile(ZipxFiles.TRACKING_EDIT));
			}
			else
			{
				// z pliku konwersji - załączonego w lapx
				File.WriteAllBytes(filePath, lapx.GetFile(ZipxFiles.MAIN_EDIT));
			}

			mainEditor.LoadDocument(filePath);

			tabMain.Controls.Add(mainEditor);
		}

		private void LoadAttachments(IZipxFile lapx)
		{
			if (LapxConf.InternalRelations != null)
			{
				foreach (var relation in LapxConf.InternalRelations)
				{
					// Only annexes and justifications get tabs; save uses the same filter for
					// other relation types.
					if( relation.RelationType == InternalRelationType.Annex ||
						relation.RelationType == InternalRelationType.Justification)
						LoadAttachment(lapx, relation);
				}
			}
		}

		private void LoadAttachment(IZipxFile lapx, InternalRelation relation)
		{
			byte[] attachment = null;
			if (LapxConf.Mark.TrackingChangesMode)
			{
				// z pliku tracking changes - załączonego w lapx
				attachment = lapx.GetFile(ZipxFiles.GetTrackingChangesFilePath(relation.FileName));
			}
			else
			{
				// z pliku konwersji - załączonego w lapx
				attachment = lapx.GetFile(ZipxFiles.GetContentFilePath(relation.FileName));
			}
			// A relation whose entry is absent from the package gets no tab.
			if (attachment != null)
			{
				// The extension is replaced, e.g. relation file "zal1.xml" is written to
				// "zal1.docx"; save builds the same path to read it back.
				string filePath = System.IO.Path.Combine(LapxConf.Settings.TemporaryDirectory, System.IO.Path.GetFileNameWithoutExtension(relation.FileName) + ".docx");
				File.WriteAllBytes(filePath, attachment);

				// tab nowy
				XtraTabPage tab = tabs.TabPages.Add();
				tab.Text = relation.RelationType == InternalRelationType.Annex ? "Załącznik nr " + relation.Number : "Uzasadnienie";
				// The relation in the tag is how the XML export finds attachment tabs and their
				// relation data.
				tab.Tag = relation;

				// editor
				VELVENEX.Editor.Core.Controls.TrackingChangesEditorControl editor = new VELVENEX.Editor.Core.Controls.TrackingChangesEditorControl(LapxConf) { Dock = DockStyle.Fill };
				tab.Controls.Add(editor);

				// load document 
				editor.LoadDocument(filePath);				
			}
		}

		#region IFileEditorForm members

		public string FileName { get; private set; }

		public void OpenFile(string fileName)
		{
			try
			{
				// These checks run before the tabs are cleared, so a bad path leaves the current
				// document shown.
				if (string.IsNullOrEmpty(fileName)) throw new Exception("Nie przekazano nazwy pliku");
				if (!File.Exists(fileName)) throw new Exception("Nie znaleziono pliku " + fileName);

				tabs.TabPages.Clear();
				FileName = fileName;

				using (IZipxFile lapx = ZipxController.Open(this.FileName))
				{
					LapxConf = new ZipxConfiguration();
					LapxConf.LoadFromZipx(lapx);

					// The package is treated as a legal act whatever logic it stored.
					if (LapxConf.Settings.Logic != SettingsLogic.LegalAct)
					{
						LapxConf.Settings.Logic = SettingsLogic.LegalAct;
					}

					LoadMainDocument(lapx);
					LoadAttachments(lapx);

					// First opening: Save writes the just-loaded conversion documents as tracking
					// copies, then the mode flag is set and the configuration written into the
					// package so the next opening takes the tracking branch.
					if (!LapxConf.Mark.TrackingChangesMode)
					{
						Save();

						LapxConf.Mark.TrackingChangesMode = true;
						LapxConf.AddToZipx(lapx);
					}

					// set title
					try
					{
						// For official number "12" the title is "Nowelizacja <category> Nr 12"; an
						// empty number leaves out the " Nr" part.
						string number = LapxConf.Mark.FullTitle.Numbers.GetNumberText(MarkNumberType.Official);
						if (!string.IsNullOrEmpty(number))
							number = " Nr " + number;
						this.Text = string.Format("Nowelizacja {0}{1}", LapxConf.Mark.FullTitle.Type.GetCategory(), number);
					}
					catch
					{
						/// nie udało się zataytułować okna
					}
					// Reached when the title could not be built, leaving the text from before.
					if (string.IsNullOrEmpty(this.Text))
					{
						this.Text = Path.GetFileNameWithoutExtension(fileName);
					}
				}
			}
			catch (Exception ex)
			{
				VelvenexMessageBox.ShowException(ex);
			}
		}

		public void SaveAsFile(string fileName)
		{
			save(fileName, false);			
		}

		public bool Save()
		{
			return save(FileName, false);
		}

		/// <summary>
		/// Only the ribbon button passes true for withSaveXml; Save and SaveAsFile write the
		/// documents alone.
		/// </summary>
		private bool save(string fileName, bool withSaveXml)
		{
			try
			{
				using (IZipxFile lapx = ZipxController.Open(fileName))
				{
					// edit docx - main
					ZipxFileInfo mainFile = ZipxFiles.TRACKING_EDIT;
					string mainPath = Path.Combine(LapxConf.Settings.TemporaryDirectory, "LegalAct.docx");

					MainEditor.SaveDocument(mainPath, MainEditor.DefaultFormat);

					// Attachments are appended only when the main document was written.
					if (File.Exists(mainPath))
					{
						lapx.AppendFile(mainFile, File.ReadAllBytes(mainPath));

						if (LapxConf.InternalRelations != null)
						{
							foreach (var relation in LapxConf.InternalRelations)
							{
								if (relation.RelationType == InternalRelationType.Annex || relation.RelationType == InternalRelationType.Justification)
								{
									ZipxFileInfo file = ZipxFiles.GetTrackingChangesFilePath(relation.FileName);
									// Same path rule as LoadAttachment; a missing file is skipped
									// without error.
									string path = Path.Combine(LapxConf.Settings.TemporaryDirectory, Path.GetFileNameWithoutExtension(relation.FileName) + ".docx");

									if (File.Exists(path))
									{
										lapx.AppendFile(file, File.ReadAllBytes(path));
									}
								}
							}
						}
					}

					// save xml with diffrentials
					if (withSaveXml)
					{
						// create xml
						WaitForm.Show("Edytor Tekstów Jednolitych", "Tworzenie pliku XML...");
						XElement xml = MainEditor.GetXml(false);
						XElement xmlAttachments = EditorControl.GetAttachmentsContainer(xml);
						// The main tab has no relation tag and is skipped; its content already
						// comes from MainEditor.GetXml.
						foreach (XtraTabPage tab in tabs.TabPages)
						{
							if (tab.Tag == null || !(tab.Tag is InternalRelation))
								continue;
							InternalRelation relation = tab.Tag as InternalRelation;
							var editor = getEditor(tab);

							if (relation.RelationType == InternalRelationType.Annex || relation.RelationType == InternalRelationType.Justification)
							{
								XElement attachmentXml = editor.GetXml(false, relation);
								xmlAttachments.Add(attachmentXml);							
							}
						}
						// The container is added only when it received attachments and is not
						// already part of the document tree.
						if (xmlAttachments.HasElements && xmlAttachments.Parent == null)
						{
							xml.Add(xmlAttachments);
						}



						WaitForm.Show("Edytor Tekstów Jednolitych", "Tworzenie danych różnicowych...");
						// Compares the edited XML with the XML stored in the package; false aborts
						// before anything XML is written.
						if (!this.ProcessXml(xml, lapx.GetXml()))
						{
							VelvenexMessageBox.ShowWarning("Nie znaleziono żadnych zmian. Operacja anulowana!");
							return false;
						}

						// save xml
						WaitForm.Show("Edytor Tekstów Jednolitych", "Zapisywanie pliku różnicowego XML...");
						// The differential XML is stored under the tracking-changes path with the
						// package XML's file name.
						ZipxFileInfo zipxXml = ZipxFiles.GetTrackingChangesFilePath(ZipxFiles.XML.FileName);
						lapx.AppendFile(zipxXml, xml.ToByteArray());
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				VelvenexMessageBox.ShowException(ex);
				return false;
			}
		}

		/// <summary>
		/// Walks the ancestor list, at each step taking the first element at or below the current
		/// one with the same local name and number; a step with no match keeps the current element,
		/// so the result is never null.
		/// </summary>
		private XElement findSourceElement(IEnumerable<XElementInfo> ancestors, XElement sourceXml)
		{
			var retXml = sourceXml;

			foreach(var inf in ancestors)
			{
				var retXmls = retXml.DescendantsAndSelf().Where(xe => xe.Name.LocalName == inf.LocalName && XElementInfo.Get(xe).Number == inf.Number);
				if (retXmls.Count() > 0)
					retXml = retXmls.First();
			}

			return retXml;
		}

		public void SaveAs()
		{
			using (SaveFileDialog sfd = new SaveFileDialog())
			{
				sfd.InitialDirectory = ConfigFile.GetAdministrativeData().DefaultDirectory;
				sfd.Filter = "Plik VELVENEX Legislator (*.zipx)|*.zipx";
				// E.g. "act.zipx" is suggested as "act.Kopia.zipx"; with no current file the name
				// starts empty.
				sfd.FileName = !string.IsNullOrEmpty(this.FileName) ? this.FileName.Replace(".zipx", ".Kopia.zipx") : string.Empty;
				if (sfd.ShowDialog() == DialogResult.OK)
				{
					// The whole package is copied first so save has every other entry to write
					// into; skipped when both paths resolve to the same file, compared
					// case-insensitively.
					if (!string.IsNullOrEmpty(this.FileName) && !string.Equals(Path.GetFullPath(this.FileName), Path.GetFullPath(sfd.FileName), StringComparison.OrdinalIgnoreCase))
					{
						try
						{
							File.Copy(this.FileName, sfd.FileName, true);
						}
						catch (Exception ex)
						{
							VelvenexMessageBox.ShowException(ex);
							return;
						}
					}
					// FileName switches to the new path only when saving succeeded.
					if (save(sfd.FileName, false))
					{
						this.FileName = sfd.FileName;
					}
				}
			}
		}


		public void ShowRibbon()
		{
			selectRibbonPage(rpHome);
		}

		/// <summary>
		/// Pages are matched by name in the MDI parent's merged categories, not by reference; break
		/// leaves only the inner loop, so a later category with the same name would win.
		/// </summary>
		private void selectRibbonPage(RibbonPage page)
		{
			if (this.MdiParent != null && this.MdiParent is IRibbonFormView)
			{
				var mdiParent = this.MdiParent as IRibbonFormView;

				foreach (RibbonPageCategory category in mdiParent.Ribbon.MergedCategories)
				{
					foreach (RibbonPage p in category.Pages)
					{
						if (p.Name == page.Name)
						{
							mdiParent.Ribbon.SelectedPage = p;
							break;
						}
					}
				}
			}
		}

		void IFileEditorForm.Close()
		{
			this.Close();
		}
		#endregion


		/// <summary>
		/// Falls back to the main editor when a tab holds no EditorControl.
		/// </summary>
		private EditorControl getEditor(XtraTabPage tab)
		{
			var editors = tab.GetControls<EditorControl>();
			if (editors.Count() > 0)
				return editors.First();
			return this.MainEditor;
		}


		private void btnCreateAmendmentFile_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				WaitForm.Show("Edytor Tekstów Jednolitych", "Zapisywanie zmian...", WaitFormPosition.CenterScreen);

				// Returns when there are no changes or saving failed; the message was already
				// shown by save.
				if (!this.save(this.FileName, true)) return;

				using(var controller = new ZalnolioController())
				{
					WaitForm.Show("Edytor Tekstów Jednolitych", "Tworzenie aktu zmieniającego...");
					
					string file = controller.CreateAmendmentFromTrackingChanges(this.FileName);
					if (!string.IsNullOrEmpty(file) && File.Exists(file))
					{

						WaitForm.Show("Edytor Tekstów Jednolitych", "Otwieranie aktu zmieniającego...");

						// file is passed by ref, so the event receives the path as it stands after
						// this call.
						var form = EditorController.OpenLegalActFromFile(ref file, LicenseType, true);
						if (form != null && LapxMustByOpen != null)
						{
							LapxMustByOpen(this, new EventArgs<System.Windows.Forms.Form, string>(form, file));
							this.Close();
						}
					}
				}
			}
			catch(Exception ex)
			{
				VelvenexMessageBox.ShowException(ex);
			}
			finally
			{
				// Runs on every path, including the early return, so the wait form never stays
				// open.
				WaitForm.Hide();
			}
		}
	}
}
