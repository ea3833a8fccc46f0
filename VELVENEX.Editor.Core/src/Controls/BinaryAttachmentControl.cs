/*
 * Shows one binary attachment of a ZIPX package as a header (icon, file name, optional title) with
 * a row of action buttons, and turns those buttons into package operations. The constructor and
 * Update fill the header from an InternalRelation. The open, save-as and convert handlers each
 * reopen the package at ZipxFileName, work on the attachment and close it again. Opening also
 * records a tracking-change entry in the shared ZipxConf. Delete, accept and reject are only
 * raised as events for the owner, and the IsLocked setter switches the buttons between read-only
 * and editable behaviour.
 */
using Solmeren.Common.Extensions;
using Solmeren.Core.UI.Views;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared.Extensions;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Core.Forms;
using VELVENEX.Editor.Core.Properties;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.Forms.Controllers;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.Controls
{
	public partial class BinaryAttachmentControl : DevExpress.XtraEditors.XtraUserControl, VELVENEX.Editor.Common.Controls.IBinaryAttachmentControl
	{
		#region Properties
		public Legislator.Forms.Controllers.IMessageBoxControllerSingleton MessageBoxController { get; }
		public Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelation InternalRelation { get; private set; }
		public string ZipxFileName { get; private set; }
		public Solmeren.Zipx.Package.Properties.IZipxConfiguration ZipxConf { get; }
		public Legislator.Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; }

		/// <summary>
		/// Read by BtnOpen_Click to choose between opening the extracted file in place and opening
		/// a read-only temp copy.
		/// </summary>
		private bool isLocked = false;
		/// <summary>
		/// Set once ShowTrackingChangesButtons has run past its permission check, so the popup
		/// items and click handlers are added only once; later calls only toggle visibility.
		/// </summary>
		private bool itemLinksAdded;
		/// <summary>
		/// Write-only. Locking disables every button except open and save-as. The open button gets
		/// the open caption when locked and the edit caption when unlocked, except for PDF, XML and
		/// GML attachments, which keep the open caption either way.
		/// </summary>
		public bool IsLocked
		{
			set
			{
				isLocked = value;

				btnConvertToPdf.Enabled = !value;
				btnAcceptChanges.Enabled = !value;
				btnDelete.Enabled = !value;
				btnRejectChanges.Enabled = !value;

				btnOpen.Text = value ? "Otwórz" : "Edytuj";
				btnOpen.Image = value ? Resources.open_16x16 : Resources.edit_16x16;

				if (!value && InternalRelation.IsNotNull())
				{
					if (InternalRelation.IsPdf() || InternalRelation.IsXml() || InternalRelation.IsGml())
					{
						btnOpen.Text = "Otwórz";
						btnOpen.Image = Resources.open_16x16;
					}
				}
			}
		}
		#endregion

		#region Events
		public event EventHandler Delete;
		public event EventHandler<AcceptanceTypeData> AcceptChanges;
		public event EventHandler<AcceptanceTypeData> RejectChanges;
		#endregion

		#region Constructores
		/// <summary>
		/// Used only through the public constructor's this() call, so the designer layout exists
		/// before any field is filled.
		/// </summary>
		private BinaryAttachmentControl()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Any exception while building the header is shown as a warning rather than thrown, so a
		/// bad attachment still yields a control.
		/// </summary>
		public BinaryAttachmentControl(string zipxFilePath, InternalRelation relation, IMessageBoxControllerSingleton messageBoxController, IZipxConfiguration zipxConf) : this()
		{
			InternalRelation = relation;
			ZipxFileName = zipxFilePath;
			MessageBoxController = messageBoxController;
			ConfigFileController = MessageBoxController.LogFileController.ConfigFileController;
			ZipxConf = zipxConf;

			try
			{
				if (InternalRelation != null)
				{
					// PDF conversion is offered only for AttachmentBinary relations that are not
					// already PDF, ZIPX, worksheet, XML or GML.
					btnConvertToPdf.Visible = InternalRelation.RelationType == Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelationType.AttachmentBinary && !InternalRelation.IsPdf() && !InternalRelation.IsZipx() && !InternalRelation.IsWorksheet() && !InternalRelation.IsXml() && !InternalRelation.IsGml();
					lblTitle.Visible = !String.IsNullOrEmpty(InternalRelation.Title);

					lblFileName.Text = InternalRelation.FileName;
					if (!String.IsNullOrEmpty(InternalRelation.Title))
					{
						lblTitle.Text = InternalRelation.Title;
					}

					var icon = new FileAssociatedIcon(InternalRelation.FileName);

					if (icon.Icon.IsNotNull())
					{
						pb.Image = icon.Icon.ToBitmap();
					}
					else
					{
						// The GML resource icon is a fallback used only when no associated icon
						// was found.
						if (InternalRelation.FileName.FileGetExt() == "gml")
						{
							pb.Image = Resources.gml;
						}
					}
					// The accept and reject buttons appear only for an attachment added or deleted
					// under tracking changes that has not yet been accepted or rejected.
					if (InternalRelation.DeleteInTrackingChangesMode || InternalRelation.AddedInTrackingChangesMode)
					{
						if (!InternalRelation.AcceptedOrRejected)
						{
							ShowTrackingChangesButtons(true);
						}
					}

				}
			}
			catch (Exception ex)
			{
				MessageBoxController.ShowWarning("Nie można otworzyć pliku '" + InternalRelation.FileName + "' !\r\n" + ex.Message);
			}
		}

		private void AddAttachmentTrackingChangesInfo()
		{
			// This does nothing unless a configuration is present and tracking-changes mode is on.
			// The author entry is looked up by the editor's tracking-changes user name. If that
			// user has no entry, nothing is recorded.
			if (this.ZipxConf.IsNotNull() && this.ZipxConf.UnitTrackingChanges.TrackingChangesMode)
			{
				var authorKey = this.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(false);
				// The first entry whose key equals the author name; a missing entry ends the
				// method before anything is added.
				var users = this.ZipxConf.UnitTrackingChanges.UsersChanges.Where(x => x.Key.Equals(authorKey)).FirstOrDefault();
				if (users.IsNull())
				{
					return;
				}

				#region TrackingChangeItem
				var trackingChange = new UnitTrackingChangeItem()
				{
					Added = false,
					AuthorKey = authorKey,
					Date = DateTime.Now,
					Deleted = false,
					Status = UnitTrackingChangeStatus.Pending,
					RtfText = string.Empty,
					Text = string.Empty,
					TextColor = users.ChangeColorName,
					Modified = true
				};
				#endregion

				#region UnitTrackingChange
				// Takes the last group already recorded for this attachment Id. The new item joins
				// it, so repeated opens build one group with several items.
				var ut_GlobalChange = this.ZipxConf.UnitTrackingChanges.Where(x => x.AttachmentId == InternalRelation.Id).LastOrDefault();

				if (ut_GlobalChange.IsNull())
				{
					// A new group is created for the attachment's first change, with the
					// attachment Id as the unit Id, its number as the unit number and only the
					// current user in its users list.
					ut_GlobalChange = new UnitTrackingChange()
					{
						VersionName = this.ZipxConf.UnitTrackingChanges.VersionName,
						AfterRtfText = string.Empty,
						AttachmentId = InternalRelation.Id,
						BeforeRtfText = string.Empty,
						Unit = new UnitTrackingChangeRedactionalUnit()
						{
							Id = InternalRelation.Id,
							Unit = Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Task,
							UnitNumber = InternalRelation.Number
						},
						ParagraphIndex = 0,
						Users = new UsersTrackingChanges() { users },
						Changes = new UnitTrackingChangeItems() { trackingChange },
					};
					this.ZipxConf.UnitTrackingChanges.Add(ut_GlobalChange);
				}
				else
				{
					ut_GlobalChange.Changes.Add(trackingChange);
				}
				#endregion
			}
		}
		/// <summary>
		/// Clears only the given flags; for example ReadOnly | Archive with ReadOnly removed gives
		/// Archive.
		/// </summary>
		private FileAttributes RemoveAttribute(FileAttributes attributes, FileAttributes attributesToRemove)
		{
			return attributes & ~attributesToRemove;
		}
		#endregion

		/// <summary>
		/// Refreshes the header for a replaced relation. Unlike the constructor it keeps the
		/// previous icon when none is found and has no GML fallback.
		/// </summary>
		public void Update(InternalRelation relation)
		{
			this.InternalRelation = relation;

			lblFileName.Text = InternalRelation.FileName;
			if (InternalRelation.Title.IsNotNull())
			{
				lblTitle.Text = InternalRelation.Title;
			}
			lblTitle.Visible = InternalRelation.Title.IsNotNullOrEmpty();

			var icon = new FileAssociatedIcon(InternalRelation.FileName);
			if (icon.Icon.IsNotNull())
			{
				pb.Image = icon.Icon.ToBitmap();
			}
		}

		/// <summary>
		/// Raises Delete only when a handler is attached; without one the click does nothing.
		/// </summary>
		private void BtnDelete_Click(object sender, EventArgs e)
		{
			if (IsDeleteButtonAssigned())
			{
				Delete(this, e);
			}
		}
		public bool IsDeleteButtonAssigned()
		{
			return Delete.IsNotNull();
		}
		/// <summary>
		/// Does nothing unless the current user may accept changes: under AuthorOnly only when the
		/// user name equals the configured author, under AllUsers always, under any other strategy
		/// never. Because the early return comes before the try, a refused call leaves
		/// itemLinksAdded false.
		/// </summary>
		public void ShowTrackingChangesButtons(bool flag)
		{
			bool allowChangeAccepting = false;
			switch (this.ZipxConf.UnitTrackingChanges.Strategy)
			{
				case UnitTrackingChangesStrategy.AuthorOnly:
					allowChangeAccepting = this.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(true).Equals(this.ZipxConf.UnitTrackingChanges.Author);
					break;
				case UnitTrackingChangesStrategy.AllUsers:
					allowChangeAccepting = true;
					break;
			}
			if (!allowChangeAccepting)
			{
				return;
			}
			try
			{
				btnAcceptChanges.Visible = flag;
				if (!itemLinksAdded)
				{
					// With acceptance types disabled, the dropdown is removed and a plain click
					// raises AcceptChanges with fixed data that needs no cause.
					if (ConfigFileController.ConfigFile.EditorSettings.AcceptanceTypes.Disabled)
					{
						btnAcceptChanges.DropDownControl = null;
						btnAcceptChanges.DropDownArrowStyle = DropDownArrowStyle.Hide;
						btnAcceptChanges.Click += (object _sender, EventArgs _e) =>
						{
							if (this.AcceptChanges.IsNotNull())
							{
								this.AcceptChanges(this, new AcceptanceTypeData() { CauseRequired = false, Kind = UnitTrackingChangeStatus.Accepted, Name = "Akceptacja" });
							}
						};
					}
					else
					{
						if (btnAcceptChanges.DropDownControl.IsNull())
						{
							btnAcceptChanges.DropDownControl = this.acceptPopupMenu;
						}
						btnAcceptChanges.DropDownArrowStyle = DropDownArrowStyle.Show;
						// Adds one menu item per configured acceptance type of kind Accepted. The
						// item's Tag is read back with "as", so handlers get null if the tag is
						// not an AcceptanceTypeData.
						foreach (var type in ConfigFileController.ConfigFile.EditorSettings.AcceptanceTypes.Where(x => x.Kind == UnitTrackingChangeStatus.Accepted))
						{
							var barItem = new BarButtonItem(barManager, type.Name)
							{
								Tag = type,
								Glyph = btnAcceptChanges.Image,
							};
							barItem.ItemClick += (object sender, ItemClickEventArgs e) =>
							  {
								  if (this.AcceptChanges.IsNotNull())
								  {
									  this.AcceptChanges(this, e.Item.Tag as AcceptanceTypeData);
								  }
							  };
							acceptPopupMenu.AddItem(barItem);
						}
					}
				}

				btnRejectChanges.Visible = flag;
				if (!itemLinksAdded)
				{
					// Mirrors the accept branch, but the fixed data for a plain reject click has
					// CauseRequired set to true.
					if (ConfigFileController.ConfigFile.EditorSettings.AcceptanceTypes.Disabled)
					{
						btnRejectChanges.DropDownControl = null;
						btnRejectChanges.DropDownArrowStyle = DropDownArrowStyle.Hide;
						btnRejectChanges.Click += (object _sender, EventArgs _e) =>
						{
							if (this.RejectChanges.IsNotNull())
							{
								this.RejectChanges(this, new AcceptanceTypeData() { CauseRequired = true, Kind = UnitTrackingChangeStatus.Rejected, Name = "Odrzucenie" });
							}
						};
					}
					else
					{
						if (btnRejectChanges.DropDownControl.IsNull())
						{
							btnRejectChanges.DropDownControl = rejectPopupMenu;
						}
						btnRejectChanges.DropDownArrowStyle = DropDownArrowStyle.Show;
						foreach (var type in ConfigFileController.ConfigFile.EditorSettings.AcceptanceTypes.Where(x => x.Kind == UnitTrackingChangeStatus.Rejected))
						{
							var barItem = new BarButtonItem(barManager, type.Name)
							{
								Tag = type,
								Glyph = btnRejectChanges.Image,
							};
							barItem.ItemClick += (object sender, ItemClickEventArgs e) =>
							{
								if (this.RejectChanges.IsNotNull())
								{
									this.RejectChanges(this, e.Item.Tag as AcceptanceTypeData);
								}
							};
							rejectPopupMenu.AddItem(barItem);
						}
					}
				}
			}
			finally
			{
				// In finally, so an exception while adding items still stops a second call from
				// adding duplicate items or handlers.
				itemLinksAdded = true;
			}
		}
		public void ShowDeleteButton(bool flag)
		{
			btnDelete.Enabled = flag;
		}
		private void BtnOpen_Click(object sender, EventArgs e)
		{
			string extPath = string.Empty;
			try
			{
				using (var zipx = ZipxFileController.Open(ZipxFileName, null, false, false, false, null))
				{
					extPath = zipx.GetFilePath(InternalRelation.FileName, true);
					if (extPath.IsNull())
					{
						throw new Exception("Nie znaleziono pliku załącznika w pliku ZIPX.");
					}


					// When unlocked, the extracted file itself is opened. A nested ZIPX attachment
					// first gets its parent package name written into its own configuration.
					if (!isLocked)
					{
						if (InternalRelation.IsZipx())
						{
							using (var extZipx = ZipxFileController.Open(extPath, null, false, false, false, null))
							{
								var attConf = new ZipxConfiguration();
								attConf.LoadConfigurationFromZipx(extZipx);
								attConf.ExternalRelations.Links.ParentZipxFileName = ZipxFileName;

								attConf.AddToZipx(extZipx, attConf.ExternalRelations);
							}
						}
					}
					else
					{
						// When locked, a copy named by relation Id plus the original extension is
						// written to the temp directory and marked read-only. This method leaves
						// any earlier copy read-only, so that flag is cleared before the old copy
						// is deleted.
						string tempFile = Path.Combine(ConfigFileController.TempDirectory, this.InternalRelation.Id + Path.GetExtension(InternalRelation.FileName));
						if (tempFile.FileExists())
						{
							FileAttributes at = System.IO.File.GetAttributes(tempFile);
							if ((at & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
							{
								at = RemoveAttribute(at, FileAttributes.ReadOnly);
								System.IO.File.SetAttributes(tempFile, at);
							}
							tempFile.FileDelete();
						}

						zipx.SaveAs(InternalRelation.FileName, tempFile);
						System.IO.File.SetAttributes(tempFile, System.IO.File.GetAttributes(tempFile) | System.IO.FileAttributes.ReadOnly);

						extPath = tempFile;
					}

					// Recorded before the external program starts, in both locked and unlocked
					// modes.
					AddAttachmentTrackingChangesInfo();
					Process.Start(extPath);
				}
			}
			catch (Exception ex)
			{
				// For one native error code from starting the process, XML and GML files fall back
				// to the built-in viewer. If that load fails too, the error dialog below is shown.
				if (ex is Win32Exception && (ex as Win32Exception).NativeErrorCode == 1155)
				{
					if (extPath.FileGetExt() == "gml" || extPath.FileGetExt() == "xml")
					{
						try
						{
							xmlViewer.LoadXml(XElement.Load(extPath));
							xmlViewer.Visible = true;
							return;
						}
						catch (Exception)
						{
						}
					}
				}

				MessageBoxController.ShowException(ex, "Nie można otworzyć pliku '" + InternalRelation.FileName + "' !\r\n" + ex.Message);
			}
		}
		private void BtnSaveAs_Click(object sender, EventArgs e)
		{
			// Suggests a file name built from the attachment number, the act's type in genitive
			// case, its default number if any, the legislative body name, its date if set, and the
			// attachment's extension.
			var tytulZalacznika = "Załącznik nr " + InternalRelation.Number + " do " + ZipxConf.Mark.FullTitle.Type.GetGenitiveName().UppercaseFirst() + " " +

				(ZipxConf.Mark.FullTitle.GetDefaultNumber().IsNotNullOrEmpty() ? " " + ZipxConf.Mark.FullTitle.GetDefaultNumber() + " " : string.Empty)
				+ ZipxConf.Mark.FullTitle.GetLegislativeBodyNameGenetive() +

				(!ZipxConf.Mark.FullTitle.Date.IsEmpty() ? ZipxConf.Mark.FullTitle.Date.GetDateName(" z dnia", "").TrimEnd() : string.Empty)

				+ "." + this.InternalRelation.FileName.FileGetExt();

			using (var sd = new SaveFileDialog()
			{
				Title = "Zapisz załącznik binarny jako...",
				FileName = tytulZalacznika.Replace("\\", "_").Replace("/", "_"),
				Filter = "Plik (*." + InternalRelation.FileName.FileGetExt() + ")|*." + InternalRelation.FileName.FileGetExt()
			})
			{
				if (sd.ShowDialog() == DialogResult.OK)
				{
					using (var zipx = ZipxFileController.Open(this.ZipxFileName, null, false, false, false, null))
					{
						zipx.SaveAs(new ZipxFileInfo(InternalRelation.FileName), sd.FileName);
					}
				}
			}
		}
		/// <summary>
		/// Converts only when the host form is an IEditForm and its export reports success. The
		/// original entry is then deleted, the PDF saved under its own name, and the relation and
		/// header renamed to it. The wait form is hidden even if conversion throws.
		/// </summary>
		private void btnConvertToPdf_Click(object sender, EventArgs e)
		{
			if (this.InternalRelation.IsNotNull())
			{
				using (var zipx = ZipxFileController.Open(ZipxFileName, null, false, false, false, null))
				{
					var filePath = zipx.GetFilePath(InternalRelation.FileName, true);

					if (filePath.FileExists())
					{
						try
						{
							Solmeren.WindowsForms.Splash.WaitForm.Show("Konwersja pliku...");

							var tempPath = Path.Combine(ConfigFileController.TempDirectory, filePath.FileGetShortName() + ".pdf");

							if (this.FindForm() is IEditForm editForm && editForm.ExportFileHelper.ExportAttachmentToPdf(filePath, tempPath))
							{
								zipx.FileDelete(new ZipxFileInfo(InternalRelation.FileName), true);
								zipx.Save(new ZipxFileInfo(tempPath.FileGetName()), tempPath, false);
								InternalRelation.FileName = tempPath.FileGetName();

								lblFileName.Text = InternalRelation.FileName;
								var icon = new FileAssociatedIcon(InternalRelation.FileName);

								if (icon.Icon != null)
								{
									pb.Image = icon.Icon.ToBitmap();
								}

								btnConvertToPdf.Visible = false;

								btnOpen.Text = "Otwórz";
								btnOpen.Image = Resources.open_16x16;
							}
						}
						finally
						{
							Solmeren.WindowsForms.Splash.WaitForm.Hide();
						}
					}

				}
			}
		}

		/// <summary>
		/// Disposes the designer's component container, then the base control.
		/// </summary>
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
