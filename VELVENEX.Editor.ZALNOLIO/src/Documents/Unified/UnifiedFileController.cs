/*
 * Builds a unified (consolidated) zipx package from an amendment package and one working-folder
 * entry of that package. Unify stores the amendment archive, its configuration and XML in fields,
 * copies the target act to a "U."-prefixed archive and opens it, then lets PrepareUnifiedXml edit
 * that archive's XML in place: it removes signatures, marks the text as unified, applies each
 * amendment item in turn and renumbers footnotes. The unified configuration loaded there is later
 * read by CreateUnifiedPdf, so the XML step must run before the PDF export. Both archives are
 * saved at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CommonShared;
using CommonShared.Extensions;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.RootElements.Common;
using VELVENEX.Export;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System.IO;
using Solmeren.Zipx.Common;
using Solmeren.Common.Extensions;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared.Enumerations;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.Interfeces;
using Solmeren.CommonClasses;
using VELVENEX.Editor.Import.Xml;

namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
	/// <summary>
	/// Each Unify call overwrites the fields below, so they describe only the most recent call on
	/// this instance.
	/// </summary>
	public class UnifiedFileController: IDisposable
	{
		#region Variables

		/// <summary>
		/// Either passed to Unify or loaded from the amendment archive; read by the folder lookup,
		/// the footnote steps and every amendment handler.
		/// </summary>
		private IZipxConfiguration AmendmentZipxConf;
		/// <summary>
		/// Assigned in PrepareUnifiedXml; CreateUnifiedPdf reads its Settings.TemporaryDirectory,
		/// so it stays null until the XML step has run.
		/// </summary>
		private IZipxConfiguration UnifiedZipxConf;

		private IZipxFileController AmendmentZipx;
		private String FolderId;
		/// <summary>
		/// Set only when PrepareUnifiedXml finds the working-folder item;
		/// AddUnifiedFileToAmendmentFile builds its entry name from it.
		/// </summary>
		private String FolderFileName;
		/// <summary>
		/// Read once at the start of Unify; the legal basis, attachment lookups and footnote
		/// copying take their source elements from it.
		/// </summary>
		private XElement AmendmentXml;

		/// <summary>
		/// Searched in list order by OnChanging; the first controller whose Validate accepts the
		/// pair of elements does the replacement.
		/// </summary>
		private List<ReplaceAttachmentBaseController> Controllers;

		#endregion

		#region Properties

		public IZipxConfigurationControllerSingleton ZipxConfigurationController { get; set; }

		public IConfigFileControllerSingleton ConfigFileController { get; }

		public UnifiedFootnotesController FootnotesController { get; }

		public event EventHandler<EventArgs<String>> Progress;

		#endregion

		#region Constructors

		/// <summary>
		/// ConfigFileController is copied from the resolved singleton once here, so assigning
		/// ZipxConfigurationController later does not change it.
		/// </summary>
		public UnifiedFileController()
		{
			ZipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
			ConfigFileController = ZipxConfigurationController.ConfigFileController;

			// Sixteen controllers, one for each pairing of the four element kinds (attachment,
			// island, binary, spreadsheet) as replaced and as replacement.
			Controllers = new List<ReplaceAttachmentBaseController>()
			{
				new ReplaceAttachmentWithAttachmentController(),
				new ReplaceAttachmentWithBinaryController(),
				new ReplaceAttachmentWithIslandController(),
				new ReplaceAttachmentWithSpreadsheetController(),
				new ReplaceIslandWithAttachmentController(),
				new ReplaceIslandWithBinaryController(),
				new ReplaceIslandWithIslandController(),
				new ReplaceIslandWithSpreadsheetController(),
				new ReplaceBinaryWithAttachment(),
				new ReplaceBinaryWithBinaryController(),
				new ReplaceBinaryWithIslandController(),
				new ReplaceBinaryWithSpreadsheetController(),
				new ReplaceSpreadsheetWithAttachmentController(),
				new ReplaceSpreadsheetWithBinaryController(),
				new ReplaceSpreadsheetWithIslandController(),
				new ReplaceSpreadsheetWithSpreadsheetController(),
			};

			FootnotesController = new UnifiedFootnotesController();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the opened unified archive. If folderId matches no working-folder item,
		/// PrepareUnifiedZipxFile returns null and PrepareUnifiedXml then throws
		/// ArgumentNullException.
		/// </summary>
		public IZipxFileController Unify(IZipxFileController amendmentZipx, String folderId, IZipxConfiguration amendmentZipxConf = null)
		{
			if (amendmentZipx.IsNull()) { throw new ArgumentNullException(nameof(amendmentZipx)); }
			if (folderId.IsNull()) { throw new ArgumentNullException(nameof(folderId)); }

			if (amendmentZipxConf == null)
			{
				AmendmentZipxConf = ZipxConfigurationController.LoadZipxConf(amendmentZipx);
			}
			else
			{
				AmendmentZipxConf = amendmentZipxConf;
			}
			AmendmentZipx = amendmentZipx;
			// Taken before any edit, so later steps see the amendment XML as it was when the call
			// began.
			AmendmentXml = amendmentZipx.GetXml();
			FolderId = folderId;

			// Pobranie/wyszukanie pliku zipx ujednilicoengo na podstawie identyfikatora katalogu
			IZipxFileController unifiedZipx = PrepareUnifiedZipxFile();

			XElement unifiedXml = PrepareUnifiedXml(unifiedZipx);
			// The edited XML is saved into the archive before the PDF export, which builds its
			// input from unifiedFile.CurrentXml.
			unifiedZipx.Save(ZipxFiles.XML, unifiedXml);

			CreateUnifiedPdf(unifiedZipx);

			unifiedZipx.SaveAll();
			AmendmentZipx.SaveAll();

			return unifiedZipx;
		}

		/// <summary>
		/// Embeds the bytes of the unified archive file in the amendment archive under the content
		/// path "U." plus FolderFileName; FolderFileName must already be set by PrepareUnifiedXml.
		/// </summary>
		private void AddUnifiedFileToAmendmentFile(IZipxFileController unifiedZipx)
		{
			string unifiedFilePath = unifiedZipx.FilePath;

			AmendmentZipx.Save(ZipxFiles.GetContentFilePath("U." + this.FolderFileName), File.ReadAllBytes(unifiedFilePath));
		}

		/// <summary>
		/// Writes the attachments to the temporary directory so the exporter can reach them, builds
		/// the XML info list from the current XML and exports it. The path returned by ExportToPdf
		/// is the one read back, because it may differ from the requested path.
		/// </summary>
		private void CreateUnifiedPdf(IZipxFileController unifiedFile)
		{
			using (ControllerLegislator exportController = new ControllerLegislator(false))
			{
				unifiedFile.SaveAttachmentsTo(this.UnifiedZipxConf.Settings.TemporaryDirectory);

				ControllerLegislator.GetLicense();

				List<IXmlInfo> xmlInfoList = null;
				using (GetXmlInfoListBasedXmlFileController controller = new GetXmlInfoListBasedXmlFileController())
				{
					xmlInfoList = controller.GetXmlInfoListBasedXmlFile(unifiedFile.CurrentXml);
				}
				var pdfDestUnifiedFilePath = Path.Combine(UnifiedZipxConf.Settings.TemporaryDirectory, ZipxFiles.PDF.FileName);

				pdfDestUnifiedFilePath = exportController.ExportToPdf(xmlInfoList, pdfDestUnifiedFilePath, unifiedFile, null, OnProgress);

				unifiedFile.Save(ZipxFiles.PDF, File.ReadAllBytes(pdfDestUnifiedFilePath));
			}
		}

		/// <summary>
		/// Passed to ExportToPdf as its progress callback. It raises Progress only when a handler
		/// is attached, and it returns 0 in every case.
		/// </summary>
		private int OnProgress(String text)
		{
			if (this.Progress.IsNotNull())
			{
				Progress(this, new Solmeren.CommonClasses.EventArgs<string>(text));
			}

			return 0;
		}

		/// <summary>
		/// When the unified configuration has no Mark, the method rebuilds the Mark, Settings,
		/// relations, footnotes and notes sections, all sharing one id. DocumentOptions is filled
		/// only when missing, but footnotes on the current page are switched on every time.
		/// </summary>
		private void RepairUnifiedZipxConf(XElement unifiedXml)
		{
			if (this.UnifiedZipxConf.Mark.IsNull())
			{
				// The root's id attribute is used, with a newly generated id passed as the
				// fallback value.
				var id = unifiedXml.Attribute("id").Value(String.Empty.GenerateId());
				var legalActUnifiedMark = unifiedXml.GetAnyElement(new string[] { "metryka" });
				// A "metryka" element is preferred; "metryczka" is tried only when none is found.
				if (legalActUnifiedMark == null)
				{
					legalActUnifiedMark = unifiedXml.GetAnyElement(new string[] { "metryczka" });
				}

				var editorSettings = ConfigFileController.ConfigFile.EditorSettings;

				UnifiedZipxConf.Mark = new Mark()
				{
					Id = id,
					FullTitle = new MarkFullTitle()
					{
						LegislativeBodies = new MarkLegislativeBodies(),
						Numbers = new MarkNumbers()
					}
				};

				UnifiedZipxConf.Mark.SetLegalActMark(legalActUnifiedMark);

				UnifiedZipxConf.Settings = new Settings()
				{
					Id = id,
					Logic = (SettingsLogic)editorSettings.Logic,
					SpellCheckAsYouType = editorSettings.SpellCheckAsYouType,
					UseSpellChecker = editorSettings.UseSpellChecker,
					AllowParagraphs = editorSettings.AllowParagraphs,
					AllowAttachmentsParagraphs = editorSettings.AllowAttachmentsParagraphs,
					GenerateSimpleXmlInAttachments = editorSettings.GenerateSimpleXmlInAttachments,
					AppendSignatureListToPdf = editorSettings.AppendSignatureListToPdf
				};
				UnifiedZipxConf.ExternalRelations = new ExternalRelations()
				{
					Id = id
				};
				UnifiedZipxConf.InternalRelations = new InternalRelations()
				{
					Id = id
				};

				UnifiedZipxConf.Footnotes = new Footnotes()
				{
					Id = id
				};

				UnifiedZipxConf.Descriptions = new Solmeren.Zipx.Package.Properties.NotesElements.Notes()
				{
					Id = id
				};

				List<IXmlInfo> xmlInfoList = null;
				using (GetXmlInfoListBasedXmlFileController controller = new GetXmlInfoListBasedXmlFileController())
				{
					xmlInfoList = controller.GetXmlInfoListBasedXmlFile(unifiedXml);
				}
				// Footnotes are appended for every XML info entry. Consultation entries are left
				// out of the internal relations only.
				foreach (var xmlInfo in xmlInfoList)
				{
					InternalFileCreator.AppendFootnotes(UnifiedZipxConf, xmlInfo);

					if (xmlInfo.RelationType != InternalRelationType.Consultation)
					{
						UnifiedZipxConf.InternalRelations.Add(Solmeren.Common.Enumerations.SuperiorityType.Unspecified, xmlInfo.RelationType, xmlInfo.Id, xmlInfo.FileName, xmlInfo.Number, xmlInfo.Title, "", "");
					}
				}
			}

			if (UnifiedZipxConf.DocumentOptions == null)
			{
				// A clone is stored, so the forced footnote options set here and in
				// PrepareUnifiedXml do not change the shared formatting configuration.
				UnifiedZipxConf.DocumentOptions = ConfigFileController.ConfigFile.Formatting.Clone();
			}

			UnifiedZipxConf.DocumentOptions.TrescPrzypisow.FootNotesOnCurrentPage = true;
		}

		/// <summary>
		/// Works in three passes: it drops footnote references whose id matches no footnote text,
		/// then drops texts whose ref matches no remaining reference, and then numbers each
		/// footnote container from 1. The lookups compare ids case-insensitively.
		/// </summary>
		private XElement RenumerateFootnotes(XElement unifiedXml)
		{
			//usuwanie przypisów, które nie mają się do czego odwoływać
			var footnoteReferences = unifiedXml.Descendants().Where(x => x.Name.LocalName == "przypis").ToArray();
			// This query is lazy, so each loop iteration evaluates it again against the current
			// tree.
			var footnotesTexts = unifiedXml.Descendants().Where(x => x.Name.LocalName == "tresc-przypisu");

			for (int i = 0; i < footnoteReferences.Length; i++)
			{
				var footnoteReference = footnoteReferences[i];
				if (footnotesTexts.Where(x => x.Attribute("ref").Value().ToLower().Equals(footnoteReference.Attribute("id").Value().ToLower())).Count() == 0)
				{
					footnoteReference.Remove();
				}
			}

			// The lists are queried again, so a text whose only reference was just removed is
			// dropped as well.
			footnoteReferences = unifiedXml.Descendants().Where(x => x.Name.LocalName == "przypis").ToArray();
			var _footnotesTexts = unifiedXml.Descendants().Where(x => x.Name.LocalName == "tresc-przypisu").ToArray();

			for (int i = 0; i < _footnotesTexts.Length; i++)
			{
				var footnotesText = _footnotesTexts[i];
				if (footnoteReferences.Where(x => x.Attribute("id").Value().ToLower().Equals(footnotesText.Attribute("ref").Value().ToLower())).Count() == 0)
				{
					footnotesText.Remove();
				}
			}

			var index = 1;
			var footnotesContainers = unifiedXml.Descendants().Where(xe => xe.Name.LocalName == "tresc-przypisow");
			foreach (var container in footnotesContainers)
			{
				// Setting index back to 1 for each container restarts numbering in every
				// container; the value set above is always overwritten.
				index = 1;
				unifiedXml = this.RenumerateFootnotes(container, unifiedXml, ref index);
			}

			//wprowadzenia przypisów w kilku miejsach
			try
			{
				// Texts with a "wprowadzenie" attribute are grouped by "zmiana-id". Every text in
				// a group except the first is rewritten to point at the first one. For example,
				// with W as its wprowadzenie, D as the delimiter and a first nr of 3, it becomes
				// "W, D 3". Any exception in this step is swallowed and the numbering already
				// applied is kept.
				var delimiterText = Solmeren.Common.Enumerations.LegalAct.LegalActTypeExtensions.GetAmendmentMultipleFootnotesText(AmendmentZipxConf.Mark.FullTitle.Type);
				var trescPrzypisow = unifiedXml.Descendants()
				  .Where(t => t.Name.LocalName == "tresc-przypisu" && t.Attribute("wprowadzenie").IsNotNull())
				  .GroupBy(x => x.Attribute("zmiana-id").Value());

				foreach (var footnoteGroup in trescPrzypisow)
				{
					var zrodloId = footnoteGroup.Key;
					var footnotes = footnoteGroup.Select(x => x);
					var firstXElement = footnotes.First();
					foreach (var footnote in footnotes)
					{
						if (footnote != firstXElement)
						{
							var newValue = footnote.Attribute("wprowadzenie").Value() + ", " + delimiterText + " " + firstXElement.Attribute("nr").Value();
							footnote.Value = newValue;
						}
					}
				}
			}
			catch
			{

			}
			return unifiedXml;
		}

		/// <summary>
		/// Looks for references only among the container parent's children other than "zalaczniki",
		/// so references inside attachments are numbered by their own containers. References are
		/// numbered in document order and matching texts get the same nr. For example, references b
		/// then a become 1) and 2), and the texts are then reordered b, a.
		/// </summary>
		private XElement RenumerateFootnotes(XElement container, XElement unifiedXml, ref int index)
		{
			var parent = container.Parent;
			var parentNoAttachments = parent.Elements().Where(x => x.Name.LocalName != "zalaczniki");

			var ids = container.Elements().Select(x => x.Attribute("ref").Value()).ToArray();
			var footnoteReferences = parentNoAttachments.DescendantsAndSelf().Where(x => x.Name.LocalName == "przypis" && x.Attribute("id").Value().ContainsInTable(true, ids));
			if (footnoteReferences.Count() > 0)
			{
				foreach (var reference in footnoteReferences)
				{
					reference.Attribute("nr").Value = index.ToString();
					reference.Value = index.ToString() + ")";
					var footnoteText = container.Elements().Where(xe => xe.Attribute("ref").Value().ToLower() == reference.Attribute("id").Value().ToLower());
					if (footnoteText.Count() > 0)
					{
						footnoteText.First().Attribute("nr").Value = index.ToString();

						if (UnifiedZipxConf.Footnotes.IsNotNull())
						{
							var existsInDictionary = UnifiedZipxConf.Footnotes.Where(x => x.Id.ToLower() == reference.Attribute("id").Value().ToLower()).Count() > 0;
							if (!existsInDictionary)
							{
								// Footnotes inside a "zalacznik" are keyed by that attachment's
								// tab name; all others use "tabEdit".
								var key = container.Parent.Name.LocalName == "zalacznik" ? GetAttachmentTabName(container.Parent, unifiedXml) : "tabEdit";
								UnifiedZipxConf.Footnotes.Add(reference.Attribute("id").Value().ToLower(), key, footnoteText.First().Value);
							}
						}
					}

					index++;
				}

				// Only "tresc-przypisu" children are added back after RemoveNodes, so any other
				// node in the container is dropped.
				var orderedFootnotesText = container.Elements().Where(x => x.Name.LocalName == "tresc-przypisu").OrderBy(x => x.Attribute("nr").Value().ToInt()).ToArray();
				container.RemoveNodes();
				container.Add(orderedFootnotesText);
			}
			return unifiedXml;
		}

		/// <summary>
		/// Counts "zalacznik", "zalacznik_bin" and "uzasadnienie" elements in document order and
		/// uses the 1-based position of the one whose id matches, ignoring case. A third match
		/// gives TabName.GetAttachmentTabName("3"). An empty string is returned when nothing
		/// matches.
		/// </summary>
		private string GetAttachmentTabName(XElement e, XElement unifiedXml)
		{
			var index = 0;
			var attachments = unifiedXml.Descendants().Where(x => x.Name.LocalName == "zalacznik" || x.Name.LocalName == "zalacznik_bin" || x.Name.LocalName == "uzasadnienie");
			foreach (var attachment in attachments)
			{
				index++;
				if (attachment.Attribute("id").Value().ToLower() == e.Attribute("id").Value().ToLower())
				{
					return TabName.GetAttachmentTabName(index.ToString());
				}
			}
			return String.Empty;
		}

		/// <summary>
		/// Finds the working-folder item by FolderId, ignoring case. The method returns null when
		/// there is no configuration or no matching item.
		/// </summary>
		private IZipxFileController PrepareUnifiedZipxFile()
		{
			if (AmendmentZipxConf.IsNotNull())
			{
				var amendmentItem = AmendmentZipxConf.WorkingFolder.Where(x => x.Id.ToLower() == FolderId.ToLower()).FirstOrDefault();

				if (amendmentItem.IsNotNull())
				{
					var amendmentZipxFilePath = AmendmentZipx.GetFilePath(amendmentItem.FileName, true);
					// When the target file is not on disk, it is written there from the amendment
					// archive's content entry, if that entry holds data.
					if (!amendmentZipxFilePath.FileExists())
					{
						var contentFilePath = ZipxFiles.GetContentFilePath(amendmentItem.FileName);
						byte[] contentFileData = AmendmentZipx.GetFileData(contentFilePath);
						if (contentFileData.IsNotNull())
						{
							File.WriteAllBytes(amendmentZipxFilePath, contentFileData);
						}
					}

					// For example, "akt.zipx" is copied to "U.akt.zipx" in the same directory,
					// after any earlier copy has been deleted.
					var destCopyFolderZipxFileName = "U." + amendmentItem.FileName;
					var destCopyFolderZipxFilePath = Path.Combine(amendmentZipxFilePath.GetDirectory(), destCopyFolderZipxFileName);

					destCopyFolderZipxFilePath.FileDelete();

					amendmentZipxFilePath.FileCopy(destCopyFolderZipxFilePath);

					// A leftover temporary directory named after the copy is cleared, so the newly
					// opened archive does not reuse stale extracted files.
					var destTempDirectory = Path.Combine(ConfigFileController.TempDirectory, destCopyFolderZipxFileName.FileGetShortName());
					if (destTempDirectory.DirectoryExists())
					{
						destTempDirectory.DirectoryFilesDelete();
						destTempDirectory.DirectoryDelete();
					}

					return ZipxFileController.Open(destCopyFolderZipxFilePath, null, false, false, false, destTempDirectory);
				}
			}
			return null;
		}

		/// <summary>
		/// Applies the whole-document steps in order, then each amendment item in working-folder
		/// order, then footnote renumbering. Each item passes through all three handlers, and each
		/// handler acts only for its own AmendmentType.
		/// </summary>
		private XElement PrepareUnifiedXml(IZipxFileController unifiedFile)
		{
			if (unifiedFile.IsNull())
			{
				throw new ArgumentNullException(nameof(unifiedFile));
			}
			XElement unifiedXml = unifiedFile.GetXml();

			UnifiedZipxConf = ZipxConfigurationController.LoadZipxConf(unifiedFile);

			RepairUnifiedZipxConf(unifiedXml);

			UnifiedZipxConf.DocumentOptions.TrescPrzypisow.ContinuousNumbering = true;

			try
			{
				unifiedXml = RemoveSignaturesAndJustification(unifiedXml);
				unifiedXml = AppendUnifiedTextParagraph(unifiedXml);
				unifiedXml = UnifyLegalBasis(unifiedXml);
				unifiedXml = FootnotesController.CopyFootnotesInCitationElements(unifiedXml, AmendmentXml, AmendmentZipxConf, UnifiedZipxConf, FolderId);

				// Images are copied from the amendment archive so that elements taken from it can
				// refer to them in the unified archive.
				ZipxFileController.CopyFilesBetweenTwoArchives(AmendmentZipx, unifiedFile, AmendmentZipx.GetImagesList(), false, false);

				var amendmentItem = AmendmentZipxConf.WorkingFolder.Where(x => x.Id.ToLower() == FolderId.ToLower()).FirstOrDefault();

				if (amendmentItem.IsNotNull())
				{
					FolderFileName = amendmentItem.FileName;
					foreach (var e in amendmentItem)
					{
						var itemXml = GetSourceItemXml(e, unifiedXml);
						if (itemXml.IsNotNull())
						{
							unifiedXml = OnAdding(e, itemXml, unifiedXml, unifiedFile);
							unifiedXml = OnChanging(e, itemXml, unifiedXml, unifiedFile);
							unifiedXml = OnRepealing(e, itemXml, unifiedXml, unifiedFile);
						}
						else
						{
							// The source element was not found, for example because an earlier
							// item removed it or its parent. The exception names the item's parent
							// text and, when a citation exists, its first element's name and nr.
							var message = "Zmiana wprowadzana " + e.Parent.Text + " odnosi się do jednostki, która została usunięta inną zmianą w tej nowelizacji.";

							if (e.CitationElement.IsNotNull())
							{
								var parent = e.CitationElement.Elements().FirstOrDefault();
								if (parent.IsNotNull())
								{
									message += " Sprawdź czy inna zmiana nie modyfikuje elementu nadrzędnego względem " + parent.Name.LocalName + " " + parent.Attribute("nr").Value() + ".";
								}
							}

							throw new Exception(message);
						}
					}
				}

				unifiedXml = RenumerateFootnotes(unifiedXml);

				if (UnifiedZipxConf.WorkingFolder.IsNotNull())
				{
					foreach (var item in UnifiedZipxConf.WorkingFolder)
					{
						try
						{
							// A failure to delete one file is ignored, so the remaining files are
							// still removed and the list is cleared.
							unifiedFile.FileDelete(item.FileName, true);
						}
						catch
						{

						}
					}
					UnifiedZipxConf.WorkingFolder.Clear();
				}
			}
			finally
			{
				// Runs even when an amendment item throws, so the configuration built so far is
				// still written into the unified archive.
				UnifiedZipxConf.AddToZipx(unifiedFile, false);
			}

			return unifiedXml;
		}

		/// <summary>
		/// Delegates repeal items to RepealController and returns the XML that the controller
		/// returns.
		/// </summary>
		private XElement OnRepealing(AmendmentsItem amendmentItem, XElement itemXml, XElement unifiedXml, IZipxFileController unifiedFile)
		{
			if (amendmentItem.AmendmentType == AmendmentsItemType.Repeal)
			{
				using (var controller = new RepealController())
				{
					unifiedXml = controller.Execute(amendmentItem, itemXml, unifiedXml, unifiedFile, UnifiedZipxConf, AmendmentZipxConf);
				}
			}
			return unifiedXml;
		}

		/// <summary>
		/// Citation elements are inserted from last to first. Each one is appended as a sibling or
		/// as a child, so the final order matches the citation. For citations A, B and C added
		/// after P, the result is P, A, B, C. As children, C is appended first and B and A go
		/// before it.
		/// </summary>
		private XElement OnAdding(AmendmentsItem amendmentItem, XElement previousElement, XElement unifiedXml, IZipxFileController unifiedFile)
		{
			if (amendmentItem.AmendmentType == AmendmentsItemType.Adding)
			{
				if (amendmentItem.CitationElement.IsNotNull())
				{
					var amendmentItemElements = amendmentItem.CitationElement.Elements().ToArray();
					XElement firstAddedChild = null;
					for (int i = amendmentItemElements.Length - 1; i >= 0; i--)
					{
						var element = amendmentItemElements[i];
						FootnotesController.AddFootnote(AmendmentZipxConf, element, previousElement, amendmentItem.Parent, amendmentItem.AmendmentType);

						// When the names match, the new element is a sibling of the previous one.
						// Otherwise the new elements are added, in citation order, as the previous
						// element's last children.
						if (previousElement.Name.LocalName == element.Name.LocalName)
						{
							previousElement.AddAfterSelf(element);
						}
						else if (firstAddedChild.IsNotNull())
						{
							firstAddedChild.AddBeforeSelf(element);
							firstAddedChild = firstAddedChild.PreviousNode as XElement;
						}
						else
						{
							previousElement.Add(element);
							// The node is taken from LastNode rather than using element, because
							// LINQ to XML inserts a copy of an element that still has a parent.
							firstAddedChild = previousElement.LastNode as XElement;
						}
					}
				}
				else if (amendmentItem.AttachmentId.IsNotNullOrEmpty())
				{
					using (AddAttachmentController controller = new AddAttachmentController())
					{
						unifiedXml = controller.Execute(amendmentItem, unifiedXml, AmendmentXml, unifiedFile, AmendmentZipx, UnifiedZipxConf, AmendmentZipxConf);
					}
				}
			}
			return unifiedXml;
		}

		/// <summary>
		/// Replaces the target element with the citation elements in citation order, inserting each
		/// one after it from last to first, and then removes the target. The last citation element
		/// first takes the target's id, so the replacement keeps that id.
		/// </summary>
		private XElement OnChanging(AmendmentsItem amendmentItem, XElement itemXml, XElement unifiedXml, IZipxFileController unifiedFile)
		{
			if (amendmentItem.AmendmentType == AmendmentsItemType.Change)
			{
				if (amendmentItem.CitationElement.IsNotNull())
				{
					var e = amendmentItem.CitationElement.Elements().LastOrDefault();
					// The id is set before insertion because the inserted node is a copy of the
					// element and carries only the attributes it had at that moment.
					e.AddOrUpdateAttribute("id", itemXml.Attribute("id").Value());
					var xmlList = amendmentItem.CitationElement.Elements().ToArray();
					for (int i = xmlList.Length - 1; i >= 0; i--)
					{
						var element = xmlList[i];
						bool isLast = (i == xmlList.Length - 1);
						if (isLast)
						{
							// A last element with blank text is skipped and not inserted. The
							// target is still removed afterwards.
							if (element.Value().Trim().IsNullOrEmpty())
							{
								continue;
							}

							if (itemXml.Name.LocalName == "tytul" && element.Name.LocalName != "tytul")
							{
								element.Name = NamespaceHelper.N("tytul");
							}

							FootnotesController.AddFootnote(AmendmentZipxConf, element, itemXml, amendmentItem.Parent, amendmentItem.AmendmentType);
						}

						// When the replaced element starts with a "przypis" reference, a copy of
						// that reference is put at the start of every inserted element.
						if (itemXml.FirstNode.IsNotNull() && itemXml.FirstNode.NodeType == System.Xml.XmlNodeType.Element && (itemXml.FirstNode as XElement).Name.LocalName == "przypis")
						{
							element.AddFirst(itemXml.FirstElement().Clone());
						}
						itemXml.AddAfterSelf(element);
					}

					itemXml.Remove();
				}
				else if (amendmentItem.AttachmentId.IsNotNullOrEmpty())
				{
					// The attachment id is matched exactly against every descendant of the
					// amendment XML; a missing match throws.
					var amendmentAttachment = AmendmentXml.Descendants().Where(x => x.Attribute("id").Value() == amendmentItem.AttachmentId).FirstOrDefault();

					if (amendmentAttachment.IsNull())
					{
						throw new Exception("Załącznik o identyfikatorze podanym w znaczniku nowelizacyjnym nie został znaleziony w akcie zmieniającym!");
					}

					foreach (var replaceItem in Controllers)
					{
						if (replaceItem.Validate(itemXml, amendmentAttachment))
						{
							// The controller's result is stored only in itemXml; the method
							// returns unifiedXml unchanged as a reference.
							itemXml = replaceItem.Execute(itemXml, amendmentAttachment, unifiedFile, AmendmentZipx, amendmentItem.Parent, UnifiedZipxConf, AmendmentZipxConf);
							break;
						}
					}
				}
			}
			return unifiedXml;
		}

		/// <summary>
		/// The id "TITLE" selects the "tytul" child of the "metryka" element and gives null when
		/// either is missing. Any other id is matched exactly against descendant id attributes.
		/// </summary>
		private XElement GetSourceItemXml(AmendmentsItem e, XElement unifiedXml)
		{
			if (e.SourceElementId == "TITLE")
			{
				var metric = unifiedXml.GetChildElement(new string[] { "metryka" });
				if (metric.IsNotNull())
				{
					return metric.GetChildElement(new string[] { "tytul" });
				}
			}
			else
			{
				return unifiedXml.Descendants().Where(x => x.Attribute("id").IsNotNull() && x.Attribute("id").Value() == e.SourceElementId).FirstOrDefault();
			}
			return null;
		}

		/// <summary>
		/// Replaces the unified act's top-level "podstawa-prawna" with the amendment's only when
		/// both exist. Footnotes are copied first when the amendment's element has any. The
		/// amendment element is inserted as a copy because it still has a parent.
		/// </summary>
		private XElement UnifyLegalBasis(XElement unifiedXml)
		{
			var amendmentLegalBaseElement = AmendmentXml.Elements().Where(x => x.Name.LocalName == "podstawa-prawna").FirstOrDefault();

			if (amendmentLegalBaseElement.IsNotNull())
			{
				var unifiedLegalBaseElement = unifiedXml.Elements().Where(x => x.Name.LocalName == "podstawa-prawna").FirstOrDefault();

				if (unifiedLegalBaseElement.IsNotNull())
				{
					if (amendmentLegalBaseElement.HasElement(new string[] { "przypis" }))
					{
						FootnotesController.CopyFootnotesFromAmendment(amendmentLegalBaseElement, unifiedLegalBaseElement, AmendmentZipxConf, UnifiedZipxConf);
					}
					unifiedLegalBaseElement.ReplaceWith(amendmentLegalBaseElement);
				}
			}
			return unifiedXml;
		}

		/// <summary>
		/// Adds the centred, italic "(tekst ujednolicony)" paragraph unless some "akapit" already
		/// contains that text. For a hidden mark, the paragraph goes before the first following
		/// sibling that is a legal basis, unit, higher-order unit or table. If there is no such
		/// sibling, no paragraph is added.
		/// </summary>
		private XElement AppendUnifiedTextParagraph(XElement unifiedXml)
		{
			var legalActUnifiedMark = unifiedXml.Elements().Where(x => x.Name.LocalName == "metryka" || x.Name.LocalName == "metryczka").FirstOrDefault();
			if (legalActUnifiedMark.IsNotNull())
			{
				var legalActUnifiedMarkLine = unifiedXml.Descendants().Where(x => x.Name.LocalName == "akapit" && x.Value().Contains("(tekst ujednolicony)"));
				if (legalActUnifiedMarkLine.Count() == 0)
				{
					var paragraph = new XElement(NamespaceHelper.N("akapit"),
						new XAttribute("id", String.Empty.GenerateId()),
						new XAttribute("nr", "1"),
						new XAttribute("wyrownanie", HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Center)),
						new XElement(NamespaceHelper.N("fragment"),
							new XAttribute("kursywa", BooleanValues.True.GetDescription()),
							new XText("(tekst ujednolicony)")));

					if (legalActUnifiedMark.Attribute("widoczny").Value() == VisibilityAttribute.GetValue(BooleanValues.False))
					{
						var nextElement = legalActUnifiedMark.NextElement();
						while (nextElement.IsNotNull())
						{
							if (nextElement.Name.LocalName.IsLegalBasis() || nextElement.Name.LocalName.IsUnit() || nextElement.Name.LocalName.IsHigherOrderUnit() || nextElement.Name.LocalName.IsTable())
							{
								break;
							}
							else
							{
								nextElement = nextElement.NextElement();
							}
						}
						if (nextElement.IsNotNull())
						{
							nextElement.AddBeforeSelf(paragraph);
						}
					}
					else
					{
						legalActUnifiedMark.AddAfterSelf(paragraph);
					}
				}
			}
			return unifiedXml;
		}

		private XElement RemoveSignaturesAndJustification(XElement unifiedXml)
		{
			// Only top-level Signature elements and top-level "uzasadnienie" elements with a
			// "nazwa" attribute are removed. Binary attachments flagged as "uzasadnienie" are
			// removed at any depth.
			unifiedXml.Elements().Where(x => x.Name.LocalName == "Signature").Remove();

			unifiedXml.Elements().Where(x => x.Name.LocalName == "uzasadnienie" && x.Attribute("nazwa").IsNotNull()).Remove();

			unifiedXml.Descendants().Where(x => x.Name.LocalName == "zalacznik_bin" && x.Attribute("uzasadnienie").Value() == BooleanValues.True.GetXmlEnum()).Remove();

			return unifiedXml;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Holds nothing to release. The controllers created inside the methods are disposed where
		/// they are used.
		/// </summary>
		public void Dispose()
		{
		}

		#endregion
	}
}
