/*
 * Builds a consolidation announcement package from a wizard in which the user picks the act being
 * consolidated (the default document) and the acts that amended it, and later derives a standalone
 * unified act from such a package. Execute writes the announcement text: paragraph 1 lists the
 * amendments, CreateExceptionsUnit adds an optional paragraph 2 quoting the excluded units, and a
 * closing paragraph states when the announcement takes effect. It then takes the unified text from
 * the last amending package, puts a footnote on every unit an amendment touched, renumbers the
 * footnotes, turns that text into attachment 1 and saves the package with its configuration and
 * copied attachment files. The internal relation for attachment 1 is flagged IsConsolidation, and
 * SaveUnifiedFile, run later on that package, relies on that flag and on the ConsolidationMark to
 * build the unified act with a PDF and store it back inside the announcement.
 */
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.Extensions;
using Solmeren.Common.Interfeces;
using Solmeren.CommonClasses;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.Responses;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Data;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.RootElements.Common;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using DALDADOR.Common.LegalActs.LegalActSections;
using CommonShared.Extensions;
using VELVENEX.Editor.ZALNOLIO.Common;
using VELVENEX.Editor.ZALNOLIO.Forms;
using VELVENEX.Editor.Import.Xml;
using VELVENEX.Export;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using static Solmeren.Zipx.Package.RootElements.Common.NamespaceHelper;
using OfficialJournalPublishStatus = DALDADOR.Common.LegalActs.OfficialJournalPublishStatus;

namespace VELVENEX.Editor.ZALNOLIO.Documents
{
    internal partial class ConsolidationController: IProgressController, IDisposable
    {
		/// <summary>
		/// Attribute names written onto every footnote text made by CreateFootNote: the id of the
		/// amending document and its short footnote text. ChangeAmendmentFootnotesTexts groups
		/// footnotes by the first and rewrites repeats from the second.
		/// </summary>
		private const string AMENDMENT_ID = "amendment-id";
		private const string AMENDMENT_TEXT = "amendment-text";

		/// <summary>
		/// Services resolved from the dependency container in the parameterless constructor; the
		/// log and config controllers are reached through the message box controller rather than
		/// resolved directly.
		/// </summary>
		private IMessageBoxControllerSingleton MessageBoxController;
		private ILogFileControllerSingleton LogFileController;
		private IConfigFileControllerSingleton ConfigFileController;
		private IZipxConfigurationControllerSingleton ZipxConfigurationController;

		/// <summary>
		/// Process carries a progress message and ProcessEnd marks the end of processing; both are
		/// raised only through OnProcess and OnProcessEnd.
		/// </summary>
		public event EventHandler<EventArgs<string>> Process;
		public event EventHandler ProcessEnd;

		/// <summary>
		/// Used only to forward progress from the PDF export in SaveUnifiedFile; it stays null when
		/// the parameterless constructor is used, and progress is then dropped.
		/// </summary>
		public ZalnolioController Controller { get; private set; }

		public ConsolidationController()
		{
			MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
			LogFileController = MessageBoxController.LogFileController;  
			ConfigFileController = LogFileController.ConfigFileController;
			ZipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
		}

		/// <summary>
		/// Chains to the parameterless constructor so the services exist before the controller is
		/// stored.
		/// </summary>
		public ConsolidationController(ZalnolioController controller):this()
		{
			Controller = controller;
		}

		/// <summary>
		/// Shows the wizard and, when it is confirmed, writes the announcement package to fileName,
		/// or to a temporary file named after a fresh id when none is given. Any exception raised
		/// along the way is shown in a message box and null is returned instead of a path.
		/// </summary>
		public string Execute(string fileName = null)
		{
			XElement unifiedXml;
			// One id serves as both the temporary file name and the mark id, so the default
			// package file is named after the document it holds, e.g. TempDirectory\{id}.zipx.
			string markId = string.Empty.GenerateId();

			if (fileName.IsNullOrEmpty())
			{
				fileName = Path.Combine(ConfigFileController.TempDirectory, $"{markId}.zipx");
			}

			Solmeren.WindowsForms.Splash.WaitForm.Hide();
			// Becomes true as soon as any footnote marker is added to the unified text, either for
			// an amendment or for an excluded unit; only then are footnotes renumbered and
			// repeated texts shortened.
			bool isExceptionToAnyDocument = false;
			Form parent = FormExtensions.MainForm(null);

			try
			{
				using (var frm = new ConsolidationLegalActWizardForm(this))
				{
					if (frm.ShowDialog(parent) == DialogResult.OK)
					{
						// The announcement's own data entered in the wizard: its type, date,
						// number, legislative body and title.
						AmendmentLegalActInfo alai = frm.ConsolidationDocument;

						// The wizard's act type is mapped to LegalActType through its element
						// name, falling back to Undefined; the status marks the document as a
						// consolidation project.
						var mark = new Mark(alai.Type.GetElementName().GetEnumByElementName(LegalActType.Undefined), LegalActStatus.ProjectOfConsolidationAct, alai.Date, alai.Number, alai.LegislativeBody.Nominative, alai.LegislativeBody.Genetive, alai.Title, true);
						mark.Id = markId;

						if (!string.IsNullOrEmpty(fileName))
						{
							// The new empty act whose root is content; paragraphs are appended to
							// it in order: ust. 1, the optional ust. 2 for exceptions, then the
							// closing paragraph.
							ILegalActXmlFile legalActXmlFile = LegalActController.CreateLegalAct(mark);

							XElement content = legalActXmlFile.XmlDocument;

							// sd is the act being consolidated. First throws when no document is
							// flagged as default, which ends in the outer catch.
							var sd = frm.Documents.Where(d => d.IsDefault).First();
							// Paragraph 1 text: the fixed legal-basis sentence, then the source
							// act's type in the genitive, " Nr X " only when a number exists, the
							// legislative body, the date when known and the title. The journal
							// citation and the phrase introducing the list of amendments are
							// appended below.
							var text = $"Na podstawie art.16 ust.3 ustawy z dnia 20 lipca 2000 r. o ogłaszaniu aktów normatywnych i niektórych innych aktów prawnych ogłasza się w załączniku do niniejszego obwieszczenia jednolity tekst {sd.LegalAct.Type.GetAmendmentGenitiveName()}{(string.IsNullOrEmpty(sd.LegalAct.Number) ? string.Empty : $" Nr {sd.LegalAct.Number} ")}{sd.LegislativeBody?.Genetive} {(sd.LegalAct.Date.HasValue ? $"{sd.LegalAct.Date.Value.GetDateName("z")} " : string.Empty)}{sd.LegalAct.Title}";

							var journal = sd.SollalorMark.Journal;

							if (!journal.IsEmpty)
							{
								text += $" {journal.ToString()}";
							}

							text += ", z uwzględnieniem zmian wprowadzonych:";

							var p1 = new XElement("ustep",
								new XAttribute("id", string.Empty.GenerateId()),
								new XAttribute("nr", "1"),
								new XText(text));

							// Every non-default document becomes one numbered point under
							// paragraph 1, in wizard order, starting at 1.
							var items = frm.Documents.Where(x => !x.IsDefault);

							int index = 1;

							foreach (var item in items)
							{
								string txt = $"{item.LegalAct.Type.GetAmendmentAblativeName()} ";

								if (!string.IsNullOrEmpty(item.LegalAct.Number))
								{
									txt += $"Nr {item.LegalAct.Number} ";
								}

								// An amendment without its own legislative body is described with
								// the announcement's body instead; when both are null the body is
								// left out of the text.
								MarkLegislativeBody itemlb = null;

								if (item.LegislativeBody.IsNotNull())
								{
									itemlb = item.LegislativeBody;
								}
								else
								{
									itemlb = alai.LegislativeBody;
								}

								if(itemlb.IsNotNull())
								{
									txt += itemlb.Genetive + " ";
								}

								if (item.LegalAct.Date.HasValue)
								{
									txt += item.LegalAct.Date.Value.GetDateName("z") + " ";
								}

								txt += item.LegalAct.Title;

								// Punctuation of the list: the last point ends with a period, the
								// others with a semicolon. With three amendments, points 1 and 2
								// end in ";" and point 3 in ".".
								if (index == items.Count())
								{
									txt += ".";
								}
								else
								{
									txt += ";";
								}

								var pn = new XElement("punkt",
								new XAttribute("id", string.Empty.GenerateId()),
								new XAttribute("nr", index.ToString()),
								new XText(txt));

								p1.Add(pn);
								index++;
							}

							content.Add(p1);

							// obsluga wyjatkow do nowelizacji
							var isThereAnyException = CreateExceptionsUnit(frm, alai, content, sd);

							// Default text says the announcement takes effect on the day it is
							// published; it switches to the day of signing only when the source
							// act's journal status is ConcludedOn. Any exception while reading the
							// status leaves the default.
							string p3txt = "Obwieszczenie wchodzi w życie z dniem ogłoszenia.";

							//jak ustawy, statu z wfgip - obwieszczenie wchodzi w zycie z dniem podpisania
							try
							{
								if (sd.SollalorMark.Journal.Status.HasValue)
								{
									if (sd.SollalorMark.Journal.Status.Value == OfficialJournalPublishStatus.ConcludedOn)
									{
										p3txt = "Obwieszczenie wchodzi w życie z dniem podpisania.";
									}
								}
							}
							catch { }

							var p3 = new XElement("ustep",
								new XAttribute("id", string.Empty.GenerateId()),
								new XAttribute("nr", isThereAnyException ? "3" : "2"),
								new XText(p3txt));

							content.Add(p3);

							// odpakowanie dokumentu ostatniej nowelizacji
							// na tym etapie wszystkie wprowadzone zmiany dotycza wewnatrz tego aktu
							// nie trzeba wczesniej poprawiac wewnatrznych linkow pomiedzy zalacznikami i tresci aktu
							var lastDocument = frm.Documents.Last();
							var toId = lastDocument.LegalAct.Id.ToString();
							var dirPath = Path.Combine(Path.GetDirectoryName(lastDocument.LocalFilePath), $"U.{toId}");
							dirPath.DirectoryCreate();

							// dla nowelizacji uchylajacych caly dokument wypakowuje dokument ujednolicony z ostatniej ich nowelizacji
							var uPath = $"{dirPath}.zipx";

							string unifiedFilePath = string.Empty;
							unifiedXml = null;
							// A non-numeric or missing old id leaves 0, which is then passed as
							// the third id to try.
							int oldSollalorIdInt = 0;
							int.TryParse(sd.SollalorMark.Mark.OldSollalorId, out oldSollalorIdInt);
							// May write a unified package to uPath; the code below checks whether
							// that file exists to choose its source.
							ExtractUnifiedDocumentToPath(frm, sd.LegalAct.Id, oldSollalorIdInt, lastDocument, uPath);

							// When a unified package was extracted, it is unpacked into dirPath;
							// otherwise the last document itself is unpacked there. Either way the
							// source's signatures are copied into the announcement and the XML is
							// written to dirPath for reloading.
							if (uPath.FileExists())
							{
								using (var uzxf = ZipxFileController.Open(uPath, null, false, false, false, dirPath))
								{
									unifiedXml = uzxf.GetXml();
									addSignatures(unifiedXml, content);
									unifiedXml.Save(Path.Combine(dirPath, ZipxFiles.XML.FileName));
									unifiedFilePath = Path.Combine(dirPath, ZipxFiles.XML.FileName);
								}
							}
							else
							{
								using (var uzxf = ZipxFileController.Open(lastDocument.LocalFilePath, null, false, false, false, dirPath))
								{
									unifiedXml = uzxf.GetXml();
									addSignatures(unifiedXml, content);
									unifiedXml.Save(Path.Combine(dirPath, ZipxFiles.XML.FileName));
									unifiedFilePath = Path.Combine(dirPath, ZipxFiles.XML.FileName);
								}
							}

							// unifiedFilePath is set only after one of the branches above saved
							// the XML, so all footnote and title processing runs only on a text
							// that was written to disk.
							if (unifiedFilePath.FileExists())
							{
								unifiedXml = XElement.Load(unifiedFilePath);
								// Footnote texts with no content are dropped first; this container
								// is also where the footnotes for excluded units are added further
								// down.
								var footnotesContainer = AmendmentCommons.GetFootnotesContentElement(unifiedXml);
								var unifiedFootnotesEmpty = footnotesContainer.Elements().Where(x => x.Value().IsNullOrEmpty());

								if (unifiedFootnotesEmpty.Count() > 0)
								{
									unifiedFootnotesEmpty.Remove();
								}

								// All amendments ordered by date, oldest first; when an act date
								// is missing the date from its mark is used, and Value throws when
								// that is missing too.
								var lastChange = frm.Documents.Where(d => !d.IsDefault).OrderBy(d => d.LegalAct.Date.HasValue ? d.LegalAct.Date.Value : ((DALDADOR.Common.LegalActs.LegalActSections.ILegalActMarkReadOnlySection)d.SollalorMark.Mark).Date.Value);

								if (lastChange.Count() > 0)
								{                  
									// Runs before any footnote is placed, so that reworded units
									// carry the link target ids that the lookups below search for.
									RepairChangedElementsId(lastChange, unifiedXml);

									// Footnote markers with no matching footnote text are removed.
									// The search rescans the whole tree for each marker, so it
									// grows with the square of the tree size.
									var orphanedFootnotes = unifiedXml.Descendants().Where(f => f.Name.LocalName == "przypis" && unifiedXml.Descendants().Where(t => t.Name.LocalName == "tresc-przypisu" && t.Attribute("ref")?.Value == f.Attribute("id")?.Value).Count() == 0);

									if (orphanedFootnotes.Count() > 0)
									{
										orphanedFootnotes.Remove();
									}

									// Existing amendment footnote texts, found by their opening
									// words, and the markers that point to them; both are removed
									// so that only the footnotes made below describe the
									// amendments.
									var unifiedFootnotesTexts = FindUnifiedFootnoteTexts(unifiedXml);

									var unifiedFootnotes = unifiedXml.Descendants().Where(f => f.Name.LocalName == "przypis" && unifiedFootnotesTexts.Where(t => t.Attribute("ref")?.Value == f.Attribute("id")?.Value).Count() > 0);

									// When every such text has a marker, markers and texts are
									// removed in one pass; otherwise only marker–text pairs
									// sharing an id are removed and texts without a marker stay.
									bool alwaysRemoveFootnote = unifiedFootnotes.Count() == unifiedFootnotesTexts.Count();

									if (alwaysRemoveFootnote)
									{
										unifiedFootnotes.Remove();
										unifiedFootnotesTexts.Remove();
									}
									else
									{
										// Arrays are taken first so the sets of elements are
										// fixed; the lazy queries would otherwise be re-evaluated
										// against the tree while it changes.
										var tempFootnotesOr = unifiedFootnotes.ToArray();
										var tempFootnotesTextsOr = unifiedFootnotesTexts.ToArray();

										var ids = tempFootnotesOr.Select(x => x.Attribute("id").Value());

										foreach (var id in ids)
										{
											tempFootnotesOr.Where(x => x.Attribute("id").Value() == id).Remove();
											tempFootnotesTextsOr.Where(x => x.Attribute("ref").Value() == id).Remove();
										}
									}

									// ustale na podstawie kolejnosci nowelizacji jak powinny zostac numerowane przypisy
									// updejtuje te przypisy w pliku ujednoliconym
									foreach (var document in lastChange)
									{
										// Each amending package is opened in date order, and its
										// configuration supplies the technical-amendment flag and
										// the mark quoted in the footnote text.
										using (var changedDocumentXmlFile = ZipxFileController.Open(document.LocalFilePath, null, false, false, false, null))
										{
											var changedDocumentConfiguration = ZipxConfigurationController.LoadZipxConf(changedDocumentXmlFile);

											var changedDocumentXml = changedDocumentXmlFile.GetXml();

											if (changedDocumentXml.IsNotNull())
											{
												// One change record per modification, removal or
												// addition link. The cel attribute is split on dots:
												// "d.e.a" gives ElementId "e" and AttachmentId "a",
												// "d.e" gives ElementId "e" and an empty
												// AttachmentId, and "d" leaves both empty.
												var changedDocumentLinks = changedDocumentXml.Descendants().Where(c => c.Name.LocalName == "link" && (c.Attribute("typ").Value() == Solmeren.Common.LegalActXml.Enumerations.LinkTypeValues.NormOrderModification.GetDescription() || (c.Attribute("typ").Value() == Solmeren.Common.LegalActXml.Enumerations.LinkTypeValues.NormOrderRemove.GetDescription()) || (c.Attribute("typ").Value() == Solmeren.Common.LegalActXml.Enumerations.LinkTypeValues.NormOrderAddition.GetDescription())))
													.Select(x => new ConsolidationChangeInfo
													{
														Type = (Solmeren.Common.LegalActXml.Enumerations.LinkTypeValues)typeof(Solmeren.Common.LegalActXml.Enumerations.LinkTypeValues).GetEnumByDescriptionAttributeString(x.Attribute("typ").Value()),
														Parent = GetParentInfo(x.Parent),
														DocumentId = changedDocumentXml.Attribute("id").Value(),
														AttachmentId = x.Attribute("cel").Value().Split('.').Count() > 2 ? x.Attribute("cel").Value().Split('.').Last() : string.Empty,
														ElementId = x.Attribute("cel").Value().Split('.').Count() > 1 ? x.Attribute("cel").Value().Split('.')[1] : string.Empty,
														IsTechnicalAmendment = changedDocumentConfiguration.WorkingFolder.IsTechnicalAmendment,
														Journal = document.SollalorMark.Journal,
														LegalActMark = changedDocumentConfiguration.Mark,
														Binding = document.SollalorMark.Binding
													});

												if (changedDocumentLinks.Count() > 0)
												{
													foreach (var documentChange in changedDocumentLinks)
													{
														// Units in the unified text whose id is the link's
														// target; a List so that additions can replace it
														// below.
														var changedElementsInUnified = unifiedXml.Descendants().Where(x => x.Attribute("id").Value() == documentChange.ElementId).ToList();

														// An added unit does not exist under the link's
														// target id; it enters the unified text with the ids
														// of the elements quoted under the link's parent, so
														// those quoted ids are searched for instead.
														if (documentChange.Type == Solmeren.Common.LegalActXml.Enumerations.LinkTypeValues.NormOrderAddition && documentChange.Parent.IsNotNull() && documentChange.Parent.Element.IsNotNull())
														{
															var orderAdditionParentFootnote = documentChange.Parent.Element.Elements(N("cytowanie")).FirstOrDefault();

															if (orderAdditionParentFootnote.IsNotNull())
															{
																changedElementsInUnified = new List<XElement>();

																foreach (var item in orderAdditionParentFootnote.Elements())
																{
																	changedElementsInUnified.AddRange(unifiedXml.Descendants().Where(x => x.Attribute("id").Value() == item.Attribute("id").Value()));
																}
															}
														}

														// przypisy do poszczegolnych elementow dokumentow: ujednolicgonego i nowelizujacego
														// w kolejnosci u gory
														// ust. 5 pkt. 3 Krajowego standardu jednolitego tekstu aktu normatywnego (KSJTAN) (wersja 4.14 (17.09.2020))
														// Przypis do jednostki redakcyjnej umieszcza się po znaku ”:” po jej numerze, pozostawiając spację po przypisie. Zasady ogólne umieszczania znaków przypisu nie mają zastosowania w przypadku przypisów odnoszących się do zmienianych, uzupełnianych, wstawianych lub uchylanych jednostek redakcyjnych. Po części obejmującej numery takich jednostek nie stosuje się znaku przypisu.

														if (changedElementsInUnified.Count > 0)
														{
															// Every matched unit gets a fresh marker "1)" with
															// nr 1; the real number is set later by
															// RenumerateConsolidationAttachmentFootnotes.
															foreach (XElement changedElementInUnified in changedElementsInUnified)
															{
																string changedElementFootnoteId = string.Empty.GenerateId();

																XElement firstElement = changedElementInUnified.FirstElement();

																// A unit that already opens with a footnote marker
																// gets the new one after the marker returned by
																// LastElement, keeping the markers together at the
																// start; otherwise the new marker becomes the unit's
																// first child.
																if (firstElement.IsNotNull() && firstElement.Name.LocalName == "przypis")
																{
																	XElement lastFootnote = changedElementInUnified.LastElement("przypis", true);

																	if (lastFootnote.IsNotNull())
																	{
																		lastFootnote.AddAfterSelf(
																			new XElement(XName.Get("przypis", changedElementInUnified.Name.NamespaceName),
																			new XAttribute("id", changedElementFootnoteId),
																			new XAttribute("nr", "1"),
																			new XText("1)")));
																	}
																}
																else
																{
																	changedElementInUnified.AddFirst(
																		new XElement(XName.Get("przypis", changedElementInUnified.Name.NamespaceName),
																		new XAttribute("id", changedElementFootnoteId),
																		new XAttribute("nr", "1"),
																		new XText("1)")));
																}

																if (!isExceptionToAnyDocument)
																{
																	isExceptionToAnyDocument = true;
																}

																// The footnote text goes into the footnote container
																// of the nearest attachment or justification, or of
																// the root, and the container is created when
																// missing.
																var container = GetFootnotesContainer(changedElementInUnified, unifiedXml);

																if (container.IsNotNull())
																{
																	string shortText = string.Empty;
																	// The full text goes into the footnote and the short
																	// text is kept in AMENDMENT_TEXT for later
																	// shortening. When the full text is empty, the
																	// marker stays without a footnote text.
																	string changedElementFootnoteText = documentChange.GetFootnoteText(ConfigFileController, out shortText);

																	if (changedElementFootnoteText.IsNotNullOrEmpty())
																	{
																		XElement newFootnote = CreateFootNote(unifiedXml, documentChange, changedElementFootnoteId, shortText, changedElementFootnoteText);

																		container.Add(newFootnote);
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}

								// Each excluded unit found in the unified text loses its content
								// and keeps only a marker and the category word. Its footnote
								// points to the point of ust. 2 where the unit is quoted: an
								// exception numbered 3 reads "Zamieszczony w ust. 2 pkt. 3"
								// followed by the announcement type in the genitive.
								foreach (var item in frm.Documents)
								{
									foreach (var ex in item.Exceptions)
									{
										var temp = unifiedXml.Descendants().Where(xe => xe.Attribute("id").Value() == ex.UnitId);

										if (temp.Count() > 0)
										{
											var eParent = temp.First();
											eParent.RemoveNodes();
											string fId = string.Empty.GenerateId();

											eParent.Add(new XElement(XName.Get("przypis", eParent.Name.NamespaceName),
														new XAttribute("id", fId),
														new XAttribute("nr", "1"),
														new XText("1)")),
														new XText($"{AmendmentsItemType.Exceptions.GetCategory()}."));

											footnotesContainer.Add(new XElement(XName.Get("tresc-przypisu", eParent.Name.NamespaceName),
												new XAttribute("id", string.Empty.GenerateId()),
				                                new XAttribute("ref", fId),
				                                new XAttribute("nr", "1"),
				                                new XText($"Zamieszczony w ust. 2 pkt. {ex.ConsolidationPointNumber} {alai.Type.GetAmendmentGenitiveName()}.")));

											if (!isExceptionToAnyDocument)
											{
												isExceptionToAnyDocument = true;
											}
										}
									}
								}

								// Renumbering must come first: ChangeAmendmentFootnotesTexts
								// copies the final number of the first footnote of each amendment
								// into the repeated ones.
								if (isExceptionToAnyDocument)
								{
									RenumerateConsolidationAttachmentFootnotes(unifiedXml);
									ChangeAmendmentFootnotesTexts(unifiedXml);
								}

								#region zmiana zalacznika w obwieszczeniu

								// The act type is read from the root element name before the root
								// is renamed; an unknown name falls back to LegalAct.
								var da = unifiedXml.Name.LocalName.ToLegalActType();
								var xx_Type = da.IsNotNull() && da.HasValue ? da.Value.GetElementName().GetEnumByElementName(CommonShared.Enumerations.LegalActType.LegalAct) : CommonShared.Enumerations.LegalActType.LegalAct;

								// The unified text becomes attachment number 1 of the announcement
								// without a status; Execute later flags internal relation "1" of
								// type Attachment as the consolidation.
								unifiedXml.Name = XName.Get("zalacznik", unifiedXml.Name.NamespaceName);

								unifiedXml.RemoveAttribute("status");

								unifiedXml.Add(
								new XAttribute("nr", "1"));

								// The header block: the fixed heading, the announcement's
								// legislative body and its date on separate lines, followed by a
								// paragraph holding one space.
								var aap1 = new XElement(XName.Get("do-aktu", unifiedXml.Name.NamespaceName),
							        new XText("Załącznik do obwieszczenia"),
							        new XElement(XName.Get("nl", unifiedXml.Name.NamespaceName)),
							        new XText(alai.LegislativeBody.Genetive),
							        new XElement(XName.Get("nl", unifiedXml.Name.NamespaceName)),
									new XText(alai.Date.GetDateName("z")),
									new XElement(XName.Get("akapit", unifiedXml.Name.NamespaceName), new XText(" ")));

								unifiedXml.AddFirst(aap1);

								// The unified act's title metadata is replaced by a borderless
								// title table. With a visible full title the table is built from
								// the mark; otherwise an empty cell collects the elements after
								// the metadata until legal basis, a unit, a higher-order unit or a
								// table begins.
								XElement unifiedActTitleElement = unifiedXml.GetAnyElement("metryka");

								if (unifiedActTitleElement.IsNotNull())
								{
									Mark unifiedActMark = new Mark();
									unifiedActMark.SetLegalActMark(unifiedActTitleElement);

									if (unifiedActMark.FullTitle.Visible)
									{
										var table = CreateTitleElement(unifiedXml, xx_Type, unifiedActMark);

										unifiedActTitleElement.Remove();
										aap1.AddAfterSelf(table);
									}
									else
									{
										var table = CreateTitleElement(unifiedXml.Name.NamespaceName);
										var cell = table.Descendants().Where(x => x.Name.LocalName == "komorka").FirstOrDefault();

										if (cell.IsNotNull())
										{
											var unifiedBodyElement = unifiedActTitleElement.NextElement();

											while (unifiedBodyElement.IsNotNull())
											{
												if (unifiedBodyElement.Name.LocalName.IsLegalBasis() || 
													unifiedBodyElement.Name.LocalName.IsUnit() || 
													unifiedBodyElement.Name.LocalName.IsHigherOrderUnit() ||
													unifiedBodyElement.Name.LocalName.IsTable())
												{
													break;
												}

												// Each element is removed before it is added to the
												// cell, so the next sibling of the metadata is
												// always the following unmoved element and the loop
												// moves forward.
												unifiedBodyElement.Remove();
												cell.Add(unifiedBodyElement);

												unifiedBodyElement = unifiedActTitleElement.NextElement();
											}
										}

										// Both layouts end with the lowercase relation description
										// in parentheses; SaveUnifiedFile looks for that text to
										// recognise and drop this table.
										cell.Add(
										new XElement(N("nl")),
										new XElement(N("nl")),
										new XText($"({CommonShared.Enumerations.LegalActRelationType.Overwriting.GetDescription().ToLower()})"),
										new XElement(XName.Get("nl", unifiedXml.Name.NamespaceName)));

										unifiedActTitleElement.Remove();
										aap1.AddAfterSelf(table);
									}
								}

								// Removes top-level elements containing the centred line that
								// SaveUnifiedFile writes at the start of a standalone unified
								// text.
								unifiedXml.Elements().Where(xe => xe.IsNotNull() && xe.Value != string.Empty && xe.Value.Contains("(tekst ujednolicony)")).Remove();

								#endregion

								unifiedXml.Save(Path.Combine(dirPath, ZipxFiles.XML.FileName));
							}

							// The unified text is appended under the announcement's attachments
							// container, which is created at the end of content when absent.
							var to = content.GetElement(false, "zalaczniki");

							if (to.IsNull())
							{
								to = new XElement(N("zalaczniki"));
								content.Add(to);
							}

							to.Add(unifiedXml);

							// The package is created from the mark at fileName; the configuration
							// starts from a copy of the user's formatting, then forces the
							// consolidation header, footnotes on the current page and continuous
							// numbering.
							using (var xZipxFile = ZipxFileController.Create(mark, fileName))
							{
								xZipxFile.Save(ZipxFiles.XML, content, false);
								
								IZipxConfiguration config = ZipxConfigurationController.LoadZipxConf(xZipxFile);

								var editorSettings = ConfigFileController.ConfigFile.EditorSettings;
								config.DocumentOptions = ConfigFileController.ConfigFile.Formatting.Clone();

								//wymyslona metryka dla dokumentu ujednoliconego
								config.DocumentOptions.LegalActHeader.Number.ShowAlways = false;
								config.DocumentOptions.LegalActHeader.Type = CommonShared.Enumerations.LegalActHeaderType.ConsolidattionType;
								config.DocumentOptions.TrescPrzypisow.FootNotesOnCurrentPage = true;
								config.DocumentOptions.TrescPrzypisow.ContinuousNumbering = true;
								// The mark describing the consolidated act is taken from the
								// default document; SaveUnifiedFile refuses to run when it is
								// null.
								config.Mark.ConsolidationMark = GetConsolidationMark(frm.Documents);

								// The amendments working folder is copied from the last document
								// and given the new mark id; SaveUnifiedFile needs it to hold at
								// least one entry.
								if (lastDocument.IsNotNull() && lastDocument.LocalFilePath.FileExists())
								{
									using (var lastDocumentXmlFile = ZipxFileController.Open(lastDocument.LocalFilePath, null, false, false, false, null))
									{
										config.WorkingFolder = new AmendmentWorkingFolder();

										var amendmentsContent = lastDocumentXmlFile.GetFileData(ZipxFiles.AMENDMENTS);

										if (amendmentsContent.IsNotNull())
										{
											var xAmendments = amendmentsContent.ToXElement();

											if (xAmendments.IsNotNull())
											{
												config.WorkingFolder.LoadXml(xAmendments);
												config.WorkingFolder.Id = mark.Id;
											}
										}
									}
								}

								config.Mark.Keywords = AmendmentCommons.GetDocumentsKeywords(frm.Documents);
								config.Mark.Collections = AmendmentCommons.GetDocumentsCollections(frm.Documents);

								// As above: when no consolidated package was extracted, the last
								// document is the consolidated text.
								using (var unifiedXmlFile = ZipxFileController.Open(uPath.FileExists() ? uPath : lastDocument.LocalFilePath, null, false, false, false, dirPath))
								{
									// Attachment files and linked images are copied from the
									// unified package's directory into the new package's directory
									// before the configuration and files are saved.
									IZipxConfiguration unifiedConfiguration = ZipxConfigurationController.LoadZipxConf(unifiedXmlFile);
									CopyAttachmentsFromUnifiedToConsolidation(unifiedXmlFile, xZipxFile, unifiedConfiguration);
								}

								config.AddToZipx(xZipxFile, false);

								xZipxFile.SaveAll();

								// utworz pliki wewnetrzne - liste zal wewnetrznych i odpowiedniki intermet
								new InternalFileCreator(ZipxConfigurationController).CreateInternalFiles(xZipxFile, false);

								// The configuration is reloaded so that it holds the internal
								// relations created above. Relation "1" of type Attachment is
								// then flagged as the consolidation, and SaveUnifiedFile looks for
								// that flag.
								config.LoadConfigurationFromZipx(xZipxFile);

								var lastChangeInfo = config.InternalRelations.Where(x => x.RelationType == InternalRelationType.Attachment && x.Number == "1").FirstOrDefault();
								lastChangeInfo.IsConsolidation = true;

								//odwolanie do dokumentu skonsolidowanego
								config.ExternalRelations.Links.Add(
									Solmeren.Common.Enumerations.SuperiorityType.Unspecified,
									LegalActRelationType.Uniform,
									frm.Documents.First().LegalAct.Id.ToString(),
									frm.Documents.First().Title);

								// The unified package itself is stored as a content file named
								// after uPath, e.g. U.456.zipx. The configuration is written again
								// afterwards so the IsConsolidation flag and the new link reach
								// the package.
								xZipxFile.Save(ZipxFiles.GetContentFilePath(Path.GetFileName(uPath)), uPath, false);

								config.AddToZipx(xZipxFile, false);
								xZipxFile.SaveAll();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The wizard form is disposed by its using block before the message is shown.
				MessageBoxController.ShowException(ex);
				return null;
			}

			return fileName;
		}
		/// <summary>
		/// Copies files of attachment, binary, descriptive and image relations, keeping their paths
		/// relative to the unified package directory: C:\t\U.456\z\a.xml becomes z\a.xml under the
		/// consolidation directory. Pictures named by PicturePath links are copied under their cel
		/// value. Nothing is copied when the unified configuration has no internal relations.
		/// </summary>
		private void CopyAttachmentsFromUnifiedToConsolidation(IZipxFileController unifiedZipx, IZipxFileController consolidationZipx, IZipxConfiguration unifiedZipxConf)
		{
			if (unifiedZipxConf.InternalRelations.IsNotNull() && unifiedZipxConf.InternalRelations.Count() > 0)
			{
				foreach (InternalRelation item in unifiedZipxConf.InternalRelations)
				{
					if (item.RelationType == InternalRelationType.Attachment ||
						item.RelationType == InternalRelationType.AttachmentBinary ||
						item.RelationType == InternalRelationType.AttachmentDescriptive ||
						item.RelationType == InternalRelationType.Image)
					{
						string filePath = unifiedZipx.GetFilePath(item.FileName, true);         
						if (filePath.FileExists())
						{
							string relativePath = filePath.Remove(unifiedZipx.Directory);
							if (relativePath.StartsWith("\\"))
							{
								relativePath = relativePath.Substring(1);
							}

							filePath.FileCopy(Path.Combine(consolidationZipx.Directory, relativePath));
						}
					}
				}

                // The cel value is used as a path relative to both package directories.
                var consolidationImages = unifiedZipx.GetXml().Descendants(N("link")).Where(x => x.Attribute("typ").Value() == TypeAttribute.GetValue(LinkTypeValues.PicturePath)).Select(x => x.Attribute("cel").Value());

				foreach (var item in consolidationImages)
				{
					string filePath = unifiedZipx.GetFilePath(item, true);           
					if (filePath.FileExists())
					{                            
						filePath.FileCopy(Path.Combine(consolidationZipx.Directory, item));
					}
				}
			}
		}

		/// <summary>
		/// Returns null when there is no default document, its file is missing or its mark file is
		/// absent or empty.
		/// </summary>
		private MarkFullTitle GetConsolidationMark(IEnumerable<SourceLegalActInfo> documents)
		{
			MarkFullTitle consolidationMark = null;

			var defaultDocument = documents.Where(x => x.IsDefault).FirstOrDefault();

			if (defaultDocument.IsNotNull() && defaultDocument.LocalFilePath.FileExists())
			{
				using (var defaultZipxIconController = ZipxFileController.Open(defaultDocument.LocalFilePath, null, false, false, false, null))
				{
					var defaultZipxMarkContent = defaultZipxIconController.GetFileData(ZipxFiles.MARK);

					if(defaultZipxMarkContent.IsNotNull())
					{
						var defaultZipxMarkXml = defaultZipxMarkContent.ToXElement();

						if(defaultZipxMarkXml.IsNotNull() && defaultZipxMarkXml.HasElements)
						{
							var mark = new Mark();
							mark.LoadXml(defaultZipxMarkXml);

							// When the default document is itself a technical and administrative
							// explanation with a consolidation mark that has a first legislative
							// body, that mark is reused; otherwise the document's own full title
							// is taken.
							if (mark.FullTitle.Type.GetElementName() == CommonShared.Enumerations.LegalActType.ActsExplanationTechnicalAndAdministrative.GetElementName() &&
								mark.ConsolidationMark.IsNotNull() &&
								mark.ConsolidationMark.LegislativeBodies.IsNotNull() &&
								mark.ConsolidationMark.LegislativeBodies.First.IsNotNull())
							{
								consolidationMark = mark.ConsolidationMark;
							}
							else
							{
								consolidationMark = mark.FullTitle;
							}
						}
					}
				}
			}

			return consolidationMark;
		}

		/// <summary>
		/// The exception is numbered with the current point. When the previous tree sibling is also
		/// an exception, both join the group and the method returns true. When the run ends and a
		/// group is pending, the group is written out first. Returns false for a lone
		/// exception, so that the caller writes it.
		/// </summary>
		private bool AddExceptionToGroup(SourceLegalActInfo sd, TableOfContentTreeElement ex, List<TableOfContentTreeElement> group, ref int pointIndex, XElement secondParagraph, AmendmentLegalActInfo alai)
		{
			// Every group member gets the current point number because pointIndex advances only
			// when GroupExceptions writes the group.
			ex.ConsolidationPointNumber = pointIndex;

			var previousNode = ex.PreviousSibiling(sd.Control);

			if (previousNode.IsNotNull() && sd.Exceptions.Contains(previousNode))
			{
				if (!group.Contains(previousNode))
				{
					group.Add(previousNode);
				}
				group.Add(ex);
				return true;
			}
			else
			{
				if (group.Count > 0)
				{
					// The pending group is written as its own point, and the returned index
					// becomes the number for the current exception, which the caller numbers again
					// when it writes it.
					pointIndex = GroupExceptions(sd, group, pointIndex, secondParagraph, alai);
					return false;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Writes one point quoting all units of a group. Two units are joined by " i " (A i B);
		/// three or more show only the first and last as a range (A — C). The act description
		/// follows, with the plural verb, and the quotation holds every member's XML. Returns the
		/// next free point number and clears the group, so the caller must use the result.
		/// </summary>
		private int GroupExceptions(SourceLegalActInfo sd, List<TableOfContentTreeElement> group, int pointIndex, XElement secondParagraph, AmendmentLegalActInfo alai)
		{
			string t = string.Empty;

			var count = group.Count;

			if (count == 2)
			{
				var t1 = AmendmentCommons.GetAmendmentUnitPathText(group[0]);
				var t2 = AmendmentCommons.GetAmendmentUnitPathText(group[1]);
				t = (t1.IsNotNull() ? t1.Text : string.Empty) + " i " + (t2.IsNotNull() ? t2.Text : string.Empty);
			}
			else
			{
				var t1 = AmendmentCommons.GetAmendmentUnitPathText(group.First());
				var t2 = AmendmentCommons.GetAmendmentUnitPathText(group.Last());
				t = (t1.IsNotNull() ? t1.Text : string.Empty) + " — " + (t2.IsNotNull() ? t2.Text : string.Empty);
			}

			// The act description is built the same way as for a single exception in
			// CreateExceptionsUnit: type, optional number, legislative body with fallback to the
			// announcement's, date, title and journal.
			t = t + " " + sd.LegalAct.Type.GetAmendmentGenitiveName();

			if (!string.IsNullOrEmpty(sd.LegalAct.Number))
			{
				t = t + " Nr " + sd.LegalAct.Number;
			}

			t = $"{t} ";

			MarkLegislativeBody lb = null;

			if (sd.LegislativeBody.IsNotNull())
			{
				lb = sd.LegislativeBody;
			}
			else
			{
				lb = alai.LegislativeBody;
			}

			if (lb.IsNotNull())
			{
				t = t + $"{lb.Genetive} ";
			}

			if (sd.LegalAct.Date.HasValue)
			{
				t = t + $"{sd.LegalAct.Date.Value.GetDateName("z")} ";
			}

			t = t + sd.LegalAct.Title;

			var journal = sd.SollalorMark.Journal;

			if (!journal.IsEmpty)
			{
				t = t + $" {journal.ToString()}";
			}

			t += ", które stanowią:";

			var p2 = new XElement("punkt", new XAttribute("id", string.Empty.GenerateId()), new XAttribute("nr", pointIndex.ToString()), new XText(t),
				new XElement("cytowanie",
											new XAttribute("id", string.Empty.GenerateId()),
											group.Select(x => x.Xml)));

			secondParagraph.Add(p2);

			pointIndex++;
			group.Clear();

			return pointIndex;
		}

		/// <summary>
		/// Builds ust. 2 listing the units the consolidated text does not cover. Point numbers run
		/// on across all documents. Trace with exceptions a, b, d where b follows a in the tree: a
		/// is skipped because its next sibling is the next exception; b joins a into the group; at
		/// d the group is written as point 1 "a i b", and d, having no grouped successor, becomes
		/// point 2.
		/// </summary>
		private bool CreateExceptionsUnit(ConsolidationLegalActWizardForm frm, AmendmentLegalActInfo alai, XElement xml, SourceLegalActInfo sourceDocument)
		{
			var pp1 = "Podany w załączniku do niniejszego obwieszczenia " + CommonShared.Enumerations.LegalActRelationType.Overwriting.GetDescription().ToLower() + " " + sourceDocument.LegalAct.Type.GetAmendmentGenitiveName() + " nie obejmuje:";

			var p2 = new XElement("ustep",
						new XAttribute("id", string.Empty.GenerateId()),
						new XAttribute("nr", "2"),
						new XText(pp1));

			var pointNumber = 1;
			var isExceptionExist = false;

			foreach (var item in frm.Documents)
			{
				List<TableOfContentTreeElement> group = new List<TableOfContentTreeElement>();

				// i is the index of ex within item.Exceptions, used to find the exception that
				// follows it.
				var i = -1;

				foreach (var ex in item.Exceptions)
				{
					if (!isExceptionExist)
					{
						isExceptionExist = true;
					}

					i++;

					if (!AddExceptionToGroup(item, ex, group, ref pointNumber, p2, alai))
					{
						var nextNode = ex.NextSibling(item.Control);
						TableOfContentTreeElement exAfterNextNode = null;

						if (item.Exceptions.Count() > (i + 1))
						{
							exAfterNextNode = item.Exceptions.ToArray()[i + 1];
						}

						// A lone exception is written at once unless its next tree sibling is also
						// the next exception in the list; in that case the next exception's call
						// to AddExceptionToGroup groups the two.
						if (!(nextNode.IsNotNull() && exAfterNextNode.IsNotNull() && item.Exceptions.Last().Equals(ex) == false && nextNode.Equals(exAfterNextNode)))
						{
							ex.ConsolidationPointNumber = pointNumber;

							var t1 = AmendmentCommons.GetAmendmentUnitPathText(ex);
							var pp2 = (t1.IsNotNull() ? t1.Text : string.Empty) + " " + item.LegalAct.Type.GetAmendmentGenitiveName();

							if (!string.IsNullOrEmpty(item.LegalAct.Number))
							{
								pp2 = pp2 + " Nr " + item.LegalAct.Number;
							}

							pp2 = $"{pp2} ";

							MarkLegislativeBody lb = null;

							if (item.LegislativeBody.IsNotNull())
							{
								lb = item.LegislativeBody;
							}
							else
							{
								lb = alai.LegislativeBody;
							}

							if (lb.IsNotNull())
							{
								pp2 = pp2 + $"{lb.Genetive} ";
							}

							if (item.LegalAct.Date.HasValue)
							{
								pp2 = pp2 + $"{item.LegalAct.Date.Value.GetDateName("z")} ";
							}

							pp2 = pp2 + item.LegalAct.Title;

							var journal = item.SollalorMark.Journal;

							if (!journal.IsEmpty)
							{
								pp2 = pp2 + $" {journal.ToString()}";
							}

							// The relative pronoun agrees with the grammatical gender of the unit
							// name: these units take the feminine form, all others the masculine.
							if (ex.Unit == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Chapter ||
								ex.Unit == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Paragraph ||
								ex.Unit == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.AppendixSection ||
								ex.Unit == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Preamble ||
								ex.Unit == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Section)
							{
								pp2 += ", która stanowi:";
							}
							else
							{
								pp2 += ", który stanowi:";
							}

							var p3 = new XElement("punkt",
											new XAttribute("id", string.Empty.GenerateId()),
											new XAttribute("nr", pointNumber.ToString()),
											new XText(pp2),
											new XElement("cytowanie",
											new XAttribute("id", string.Empty.GenerateId()),
											ex.Xml));

							p2.Add(p3);

							pointNumber++;
						}
					}
				}

				// A group still open after a document's last exception is written before the next
				// document starts.
				if (group.Count > 0)
				{
					pointNumber = GroupExceptions(item, group, pointNumber, p2, alai);
				}
			}

			// ust. 2 is added to the announcement only when some document had at least one
			// exception.
			if (isExceptionExist)
			{
				xml.Add(p2);
			}

			return isExceptionExist;
		}

		/// <summary>
		/// Opens the last document unpacked next to its file and asks it for the unified text of
		/// the act it amended, writing it to uPath. With two documents the source act's id is used;
		/// with more, the second-to-last document's: for documents with ids 10, 20 and 30 it asks
		/// for 20, then 10, then the old id. With fewer than two documents nothing is looked up.
		/// The caller checks whether uPath exists instead of using a return value.
		/// </summary>
		private void ExtractUnifiedDocumentToPath(ConsolidationLegalActWizardForm frm, int actId, int oldbawId, SourceLegalActInfo lastChange, string uPath)
		{
			using (var lastDocumentXmlFile = ZipxFileController.Open(lastChange.LocalFilePath, null, false, false, false, lastChange.LocalFilePath.Remove(".zipx")))
			{
				int idOfDocumentWhereUnifiedTextIsPointed = 0;

				if (frm.Documents.Count == 2)
				{
					idOfDocumentWhereUnifiedTextIsPointed = actId;
				}
				else if (frm.Documents.Count > 2)
				{
					idOfDocumentWhereUnifiedTextIsPointed = frm.Documents[frm.Documents.Count - 2].LegalAct.Id;
				}

				if (idOfDocumentWhereUnifiedTextIsPointed != 0)
				{
					var unifiedXmlFile = lastDocumentXmlFile.GetUnifiedZipx(idOfDocumentWhereUnifiedTextIsPointed, uPath);

					if (unifiedXmlFile.IsNull())
					{
						unifiedXmlFile = lastDocumentXmlFile.GetUnifiedZipx(actId, uPath);
					}

					if (unifiedXmlFile.IsNull())
					{
						unifiedXmlFile = lastDocumentXmlFile.GetUnifiedZipx(oldbawId, uPath);
					}
				}
			}
		}

		/// <summary>
		/// This recognises amendment footnotes by the opening words of their text.
		/// </summary>
		/// <summary>
		/// A reworded unit comes into the consolidated text with the id of its new wording (the
		/// element quoted in the amending act), while the amendment's link names the replaced unit.
		/// That unit gets the link's target id back, so the footnotes are found by it. Additions
		/// keep the quoted ids: they are matched through the quotation.
		/// </summary>
		private void RepairChangedElementsId(IEnumerable<SourceLegalActInfo> changes, XElement unifiedXml)
		{
			foreach (var document in changes)
			{
				using (var changedDocumentXmlFile = ZipxFileController.Open(document.LocalFilePath, null, false, false, false, null))
				{
					var changedDocumentXml = changedDocumentXmlFile.GetXml();

					if (changedDocumentXml.IsNull())
						continue;

					var links = changedDocumentXml.Descendants().Where(c => c.Name.LocalName == "link" && c.Attribute("typ").Value() == Solmeren.Common.LegalActXml.Enumerations.LinkTypeValues.NormOrderModification.GetDescription());

					foreach (var link in links)
					{
						var cel = link.Attribute("cel").Value().Split('.');

						// Skipped when the link has no target id or the unified text already
						// contains that id, so a unit is renamed only once.
						if (cel.Length < 2 || cel[1].IsNullOrEmpty() || unifiedXml.Descendants().Any(x => x.Attribute("id").Value() == cel[1]))
							continue;

						// The new wording is taken as the first child of the first quotation under
						// the link's parent.
						var quoted = link.Parent?.Elements(N("cytowanie")).FirstOrDefault()?.Elements().FirstOrDefault();
						var quotedId = quoted.IsNotNull() ? quoted.Attribute("id").Value() : string.Empty;

						if (quotedId.IsNotNullOrEmpty())
						{
							var inUnified = unifiedXml.Descendants().FirstOrDefault(x => x.Attribute("id").Value() == quotedId);

							if (inUnified.IsNotNull())
								inUnified.Attribute("id").Value = cel[1];
						}
					}
				}
			}
		}

		/// <summary>
		/// Matches footnote texts whose trimmed content begins with one of the four amendment
		/// phrases: added by, worded by, by, repealed by.
		/// </summary>
		private IEnumerable<XElement> FindUnifiedFootnoteTexts(XElement unifiedXml)
		{
			return unifiedXml.Descendants().Where(t => t.Name.LocalName == "tresc-przypisu" && 
					t.Value().Trim().StartsWith(false, "Dodany przez ", "W brzmieniu ustalonym przez ", "Przez ", "Uchylony przez "));
		}

		private XElement CreateFootNote(XElement unifiedXml, ConsolidationChangeInfo documentChange, string changedElementFootnoteId, string changedElementFootnoteShortText, string changedElementFootnoteText)
		{
			// nr 1 is a placeholder renumbered later; ref ties the text to its marker, and
			// AMENDMENT_ID with AMENDMENT_TEXT allow repeated footnotes of one amendment to be
			// shortened.
			return new XElement(XName.Get("tresc-przypisu", unifiedXml.Name.NamespaceName),
						new XAttribute("id", string.Empty.GenerateId()),
						new XAttribute("nr", "1"),
						new XAttribute("typ", TypeAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.FootnoteContentType.Normal)),
						new XAttribute("ref", changedElementFootnoteId),
						new XAttribute(AMENDMENT_ID, documentChange.DocumentId),
						new XAttribute(AMENDMENT_TEXT, changedElementFootnoteShortText),
						new XText(changedElementFootnoteText));
		}

		/// <summary>
		/// A borderless one-column table with one centred, top-aligned cell left empty for the
		/// caller to fill.
		/// </summary>
		private XElement CreateTitleElement(string namespaceName)
		{
			return new XElement(XName.Get("tabela-word", namespaceName),
					new XAttribute("obramowanie", Solmeren.Common.LegalActXml.TableBorderAttribute.GetValue(BooleanValues.No)),
					new XAttribute("szerokosc-krawedzi", "0"),
					new XAttribute("odleglosc-akapitu", "0"),
					new XElement(XName.Get("kolumny-podzial", namespaceName),
						new XElement(XName.Get("kolumna-szerokosc", namespaceName), new XText("498.75"))),
					new XElement(XName.Get("wiersz", namespaceName),
						new XElement(XName.Get("komorka", namespaceName),
							new XAttribute("obramowanie-lewe", Solmeren.Common.LegalActXml.TableCellBorderLeftAttribute.GetValue(BooleanValues.No)),
							new XAttribute("obramowanie-gorne", Solmeren.Common.LegalActXml.TableCellBorderTopAttribute.GetValue(BooleanValues.No)),
							new XAttribute("obramowanie-dolne", Solmeren.Common.LegalActXml.TableCellBorderBottomAttribute.GetValue(BooleanValues.No)),
							new XAttribute("obramowanie-prawe", Solmeren.Common.LegalActXml.TableCellBorderRightAttribute.GetValue(BooleanValues.No)),
							new XAttribute("wyrownanie", Solmeren.Common.LegalActXml.HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Center)),
							new XAttribute("wyrownanie-w-pionie", Solmeren.Common.LegalActXml.VerticalJustificationAttribute.GetValue(VerticalJustificationValues.Top)))));
		}

		/// <summary>
		/// The same table, with the cell filled in bold from the mark: type and number, legislative
		/// body, the date line (empty when the date is MinValue), the title, and the relation
		/// description in parentheses.
		/// </summary>
		private XElement CreateTitleElement(XElement unifiedXml, CommonShared.Enumerations.LegalActType xx_Type, Mark mark)
		{
			return new XElement(XName.Get("tabela-word", unifiedXml.Name.NamespaceName),
					new XAttribute("obramowanie", Solmeren.Common.LegalActXml.TableBorderAttribute.GetValue(BooleanValues.No)),
					new XAttribute("szerokosc-krawedzi", "0"),
					new XAttribute("odleglosc-akapitu", "0"),
					new XElement(XName.Get("kolumny-podzial", unifiedXml.Name.NamespaceName),
						new XElement(XName.Get("kolumna-szerokosc", unifiedXml.Name.NamespaceName), new XText("498.75"))),
					new XElement(XName.Get("wiersz", unifiedXml.Name.NamespaceName),
						new XElement(XName.Get("komorka", unifiedXml.Name.NamespaceName),
							new XAttribute("obramowanie-lewe", Solmeren.Common.LegalActXml.TableCellBorderLeftAttribute.GetValue(BooleanValues.No)),
							new XAttribute("obramowanie-gorne", Solmeren.Common.LegalActXml.TableCellBorderTopAttribute.GetValue(BooleanValues.No)),
							new XAttribute("obramowanie-dolne", Solmeren.Common.LegalActXml.TableCellBorderBottomAttribute.GetValue(BooleanValues.No)),
							new XAttribute("obramowanie-prawe", Solmeren.Common.LegalActXml.TableCellBorderRightAttribute.GetValue(BooleanValues.No)),
							new XAttribute("wyrownanie", Solmeren.Common.LegalActXml.HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Center)),
							new XAttribute("wyrownanie-w-pionie", Solmeren.Common.LegalActXml.VerticalJustificationAttribute.GetValue(VerticalJustificationValues.Top)),
							new XElement(XName.Get("fragment", unifiedXml.Name.NamespaceName),
							new XAttribute("wytluszczenie", BooleanValues.Yes.GetDescription()),
							new XText(xx_Type.GetDescription() + " Nr " + mark.FullTitle.GetDefaultNumber())),
							new XElement(XName.Get("nl", unifiedXml.Name.NamespaceName)),
							new XElement(XName.Get("fragment", unifiedXml.Name.NamespaceName),
								new XAttribute("wytluszczenie", BooleanValues.Yes.GetDescription()),
								new XText(mark.FullTitle.GetLegislativeBodyNameGenetive())),
							new XElement(XName.Get("nl", unifiedXml.Name.NamespaceName)),
							new XText(mark.FullTitle.Date != DateTime.MinValue ? mark.FullTitle.Date.GetDateName("z dnia") : string.Empty),
							new XElement(XName.Get("nl", unifiedXml.Name.NamespaceName)),
							new XElement(XName.Get("fragment", unifiedXml.Name.NamespaceName),
								new XAttribute("wytluszczenie", BooleanValues.Yes.GetDescription()),
								new XText(mark.FullTitle.Title)),
							new XElement(XName.Get("nl", unifiedXml.Name.NamespaceName)),
							new XElement(XName.Get("nl", unifiedXml.Name.NamespaceName)),
							new XText($"({CommonShared.Enumerations.LegalActRelationType.Overwriting.GetDescription().ToLower()})"),
							new XElement(XName.Get("nl", unifiedXml.Name.NamespaceName)))));
		}

		/// <summary>
		/// Only the first podpisy element directly under the source root is cloned, so the source
		/// keeps its own copy.
		/// </summary>
		private void addSignatures(XElement from, XElement to)
		{
			if (from.IsNotNull() && to.IsNotNull())
			{
				var similar = from.Elements().Where(x => x.Name.LocalName == "podpisy").FirstOrDefault();
				if (similar.IsNotNull())
				{
					to.Add(similar.Clone());
				}
			}
		}

		/// <summary>
		/// Turns an announcement package made by Execute into a standalone unified act: a new
		/// configuration built from the ConsolidationMark with ConsolidationAct status, every
		/// internal relation except the flagged one, the flagged attachment's content as the body,
		/// and a PDF. It throws when the consolidation mark, its legislative bodies, the working
		/// folder or the flagged relation is missing. The result is stored back into the
		/// announcement.
		/// </summary>
		public void SaveUnifiedFile(IZipxFileController consolidationZipx)
		{
			if (consolidationZipx.IsNotNull())
			{
				var consolidationConfig = ZipxConfigurationController.LoadZipxConf(consolidationZipx);
				var unifiedMark = consolidationConfig.Mark.ConsolidationMark;

				if (unifiedMark.IsNull())
				{
					throw new Exception("Błąd wewnętrzny! Metryka obwieszczenia nie zawiera danych o dokumencie źródłowym.");
				}

				if (unifiedMark.LegislativeBodies.IsNull())
				{
					throw new Exception("Błąd wewnętrzny! Metryka obwieszczenia nie zawiera danych o dokumencie źródłowym.");
				}

				var mark = new Mark(unifiedMark.Type, LegalActStatus.ConsolidationAct, unifiedMark.Date, unifiedMark.Numbers.GetNumberText(), unifiedMark.LegislativeBodies.First.Nominative, unifiedMark.LegislativeBodies.First.Genetive, unifiedMark.Title, unifiedMark.Visible);
				var newConsolidationConfig = ZipxConfigurationController.CreateZipxConf();
				newConsolidationConfig.LoadDefaultSettings();
				newConsolidationConfig.Mark = mark;
				newConsolidationConfig.DocumentOptions = consolidationConfig.DocumentOptions;

				if (consolidationConfig.WorkingFolder.Count == 0)
				{
					throw new Exception("Błąd podczas generowania dokumentu ujednoliconego jako podstawy dalszej nowelizacji.\r\nDokument nie będzie mógł zostać użyty w wersji Premium jako podstawa do kolejnej nowelizacji.\r\nObiekt WorkingFolder nie zawiera informacji o ID aktu źródłowego. Skontaktuj się z SOLMEREN PRO.");
				}

				//dodatkowo odwolanie do dokumentu zrodlowego
				ExternalLinks links = newConsolidationConfig.ExternalRelations.Links;

				// The unified act links back to the first act listed in the working folder.
				var link = new ExternalLink
				{
					Id = consolidationConfig.WorkingFolder.First().LegalActId.ToString(),
					Description = unifiedMark.GetFullTitleText(),
					Name = LegalActRelationType.Unified,
					Type = Solmeren.Common.Enumerations.SuperiorityType.Unspecified
				};

				links.Add(link);

				var consolidationActFileName = string.Empty;

				using (var consolidationTargetZipx = ZipxFileController.Create(newConsolidationConfig, null, false))
				{
					var uniformAttachmentRelation = consolidationConfig.InternalRelations.Where(x => x.IsConsolidation).FirstOrDefault();

					if (uniformAttachmentRelation.IsNull())
					{
						throw new Exception("Błąd podczas generowania dokumentu ujednoliconego jako podstawy dalszej nowelizacji.\r\nNie znaleziono wewnętrznej relacji do tekstu jednolitego.");
					}

					var notUpdated = new Dictionary<InternalRelation, byte[]>();

					// Every relation except the unified one is carried over. Children of the
					// unified relation become top-level, and file names are recomputed against the
					// old relation list.
					var filesWithoutUnifiedOne = consolidationConfig.InternalRelations.Where(x => x.Id != uniformAttachmentRelation.Id).ToList();

					foreach (var item in filesWithoutUnifiedOne)
					{
						// Attachments and images are stored under their file name; other types sit
						// under the content path, and they are saved back in the same layout
						// below.
						byte[] data = item.RelationType == InternalRelationType.Attachment || item.RelationType == InternalRelationType.Image ? consolidationZipx.GetFileData(item.FileName) : consolidationZipx.GetFileData(ZipxFiles.GetContentFilePath(item.FileName));

						if (item.Parent == uniformAttachmentRelation.Id)
						{
							item.Parent = string.Empty;
						}

						item.FileName = item.GetDefaultFileName(consolidationConfig.InternalRelations);

						notUpdated.Add(item, data);
					}

					// Ordering by Parent puts relations with an empty parent first, so top-level
					// relations are added before those that still have a parent.
					var notUpdatedOrdered = notUpdated.OrderBy(x => x.Key.Parent);

					foreach (var item in notUpdatedOrdered)
					{
						newConsolidationConfig.InternalRelations.Add(item.Key);

						if (item.Key.RelationType == InternalRelationType.Attachment || item.Key.RelationType == InternalRelationType.Image)
						{
							consolidationTargetZipx.Save(item.Key.FileName, item.Value, false);
						}
						else
						{
							consolidationTargetZipx.Save(ZipxFiles.GetContentFilePath(item.Key.FileName), item.Value, false);
						}
					}

					ZipxFileController.CopyFilesBetweenTwoArchives(consolidationZipx, consolidationTargetZipx, consolidationZipx.GetImagesList(), false, false);

					var updatedXml = consolidationZipx.GetXml();

					// The body comes from the attachment whose tekst-jednolity attribute is true;
					// without one, no file name is recorded and nothing is stored back into the
					// announcement.
					XElement firstChange = updatedXml.Descendants().Where(x => x.Name.LocalName == "zalacznik" && x.Attribute("tekst-jednolity").Value().ToBool()).FirstOrDefault();

					if (firstChange.IsNotNull())
					{
						// Strips what Execute put before the body: the header, an empty title
						// holding only a page break, and the title table carrying the relation
						// text.
						firstChange.RemoveElements(false, "do-aktu");

						XElement titleElement = firstChange.FirstElement();

						if (titleElement.Name.LocalName == "tytul" && titleElement.Value().IsNullOrWhiteSpace() && titleElement.HasElement("podzial-strony"))
						{
							titleElement.Remove();
						}

						XElement titleTable = firstChange.FirstElement();

						if (titleTable.Name.LocalName.ContainsInTable(true, "tabela", "tabela-word"))
						{
							string consolidationText = $"({CommonShared.Enumerations.LegalActRelationType.Overwriting.GetDescription().ToLower()})";

							if (titleTable.Value().Contains(consolidationText))
							{
								titleTable.Remove();
							}
						}

						XElement unifiedXml = newConsolidationConfig.Mark.GetEmptyLegalActWithNamespaces();

						// The new act opens with a centred italic line; Execute removes such lines
						// when it reuses a unified text.
						unifiedXml.Add(new XElement(NamespaceHelper.N("akapit"),
							new XAttribute("id", string.Empty.GenerateId()),
							new XAttribute("nr", "1"),
							new XAttribute("wyrownanie", Solmeren.Common.LegalActXml.HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Center)),
							new XElement(NamespaceHelper.N("fragment"),
								new XAttribute("kursywa", BooleanValues.Yes.GetDescription()),
								new XText("(tekst ujednolicony)"))));

						// The attachment's children are copied, since LINQ to XML clones nodes
						// that already have a parent.
						unifiedXml.Add(firstChange.Elements());

						string unifiedId = firstChange.Attribute("id").Value();

						// The unified act keeps the attachment's id, both in its root and in its
						// configuration.
						if (unifiedId.IsNotNullOrEmpty())
						{
							unifiedXml.Attribute("id").Value = unifiedId;
							newConsolidationConfig.SetId(unifiedId);
						}

						//usuwam przypisy wraz z ich trescia
						var footnoteParents = unifiedXml.Descendants().Where(x => x.Elements().Any(c => c.Name.LocalName == "przypis"));

						foreach (var footnoteParent in footnoteParents)
						{
							var footnotes = footnoteParent.Elements().Where(x => x.Name.LocalName == "przypis");

							foreach (var footnote in footnotes)
							{
								XElement footnoteText = unifiedXml.Descendants().Where(x => x.Attribute("ref") != null && x.Attribute("ref").Value() == footnote.Attribute("id").Value()).FirstOrDefault();

								if (footnoteText.IsNotNull())
								{
									footnoteText.Remove();
								}
							}

							footnotes.Remove();
						}

						// Attachment references in the body are renamed to the new file names:
						// nazwa on zalacznik for attachments, on the wyspa inside zalacznik for
						// worksheets and descriptive attachments, and on zalacznik_bin for other
						// binaries.
						foreach (var item in notUpdatedOrdered)
						{
							XElement attachments = null;

							if (item.Key.RelationType == InternalRelationType.Attachment)
							{
								// robie zastepstwo za ZipxZalacznikA.cs

								attachments = unifiedXml.Descendants(NamespaceHelper.N("zalacznik")).Where(x => x.Attribute("id").Value() == item.Key.Id && x.Attribute("nazwa").Value().IsNotNullOrEmpty()).FirstOrDefault();

								if (attachments.IsNotNull())
								{
									attachments.Attribute("nazwa").Value = item.Key.FileName;
								}

							}
							else if (item.Key.RelationType == InternalRelationType.AttachmentBinary)
							{
								if (item.Key.IsWorksheet())
								{
									//robie zastepstwo za ZipxZalacznikLO.cs

									attachments = unifiedXml.Descendants(NamespaceHelper.N("zalacznik")).Where(x => x.Attribute("id").Value() == item.Key.Id && x.Element(NamespaceHelper.N("wyspa")).IsNotNull()).FirstOrDefault();

									if (attachments.IsNotNull())
									{
										attachments = attachments.Element(NamespaceHelper.N("wyspa"));
									}
								}
								else
								{
									attachments = unifiedXml.Descendants(NamespaceHelper.N("zalacznik_bin")).Where(x => x.Attribute("id").Value() == item.Key.Id && x.Attribute("nazwa").Value().IsNotNullOrEmpty()).FirstOrDefault();
								}

								if (attachments.IsNotNull())
								{
									attachments.Attribute("nazwa").Value = item.Key.FileName;
								}
							}
							else if (item.Key.RelationType == InternalRelationType.AttachmentDescriptive)
							{
								//robie zastepstwo za ZipxZalacznikRO.cs

								attachments = unifiedXml.Descendants(NamespaceHelper.N("zalacznik")).Where(x => x.Attribute("id").Value() == item.Key.Id && x.Element(NamespaceHelper.N("wyspa")).IsNotNull()).FirstOrDefault();

								if (attachments.IsNotNull())
								{
									attachments.Element(NamespaceHelper.N("wyspa")).Attribute("nazwa").Value = item.Key.FileName;
								}
							}
						}

						consolidationTargetZipx.Save(ZipxFiles.XML, unifiedXml, false);

						newConsolidationConfig.AddToZipx(consolidationTargetZipx, false);

						using (VELVENEX.Editor.Import.Xml.InternalFileCreator ifc = new VELVENEX.Editor.Import.Xml.InternalFileCreator(ZipxConfigurationController))
						{
							ifc.CreateInternalFiles(consolidationTargetZipx, false);
						}
						using (var controller = new ControllerLegislator(false))
						{
							// The PDF is exported from the saved XML with progress forwarded to
							// Controller, then read from the path the export returns.
							ControllerLegislator.GetLicense();

							consolidationTargetZipx.SaveAttachmentsTo(newConsolidationConfig.Settings.TemporaryDirectory);

							List<IXmlInfo> listXmls = null;

							using (var getInfo = new GetXmlInfoListBasedXmlFileController())
							{
								listXmls = getInfo.GetXmlInfoListBasedXmlFile(consolidationTargetZipx.GetXml());
							}

							string url = Path.Combine(newConsolidationConfig.Settings.TemporaryDirectory, ZipxFiles.PDF.FileName);

							url = controller.ExportToPdf(listXmls, Path.Combine(newConsolidationConfig.Settings.TemporaryDirectory, ZipxFiles.PDF.FileName), consolidationTargetZipx, newConsolidationConfig, showcontrollerLegislatorProgressMethods);

							consolidationTargetZipx.Save(ZipxFiles.PDF, File.ReadAllBytes(url), false);
						}

						consolidationTargetZipx.SaveAll();
						consolidationActFileName = consolidationTargetZipx.FilePath;
					}
				}

				// The unified package is stored inside the announcement as a content file named U.
				// plus the working folder's first file name.
				if (consolidationActFileName.IsNotNullOrEmpty() && consolidationActFileName.FileExists())
				{
					//dodanie dokumentu skonsolidowanego to pliku nowelizacji
					consolidationZipx.Save(ZipxFiles.GetContentFilePath($"U.{consolidationConfig.WorkingFolder.First().FileName}"), consolidationActFileName, false);
				}
			}
		}

		/// <summary>
		/// Returns the footnote container of the nearest attachment or justification ancestor, or
		/// of the document root. A new container is placed before zalaczniki when present, so
		/// footnotes stay ahead of the attachments. Returns null only when an argument is null.
		/// </summary>
		private XElement GetFootnotesContainer(XElement e, XElement doc)
		{
			if (e.IsNotNull() && doc.IsNotNull())
			{
				var ancestor = e.GetParent("zalacznik", "uzasadnienie");

				if(ancestor == null)
				{
					ancestor = doc;
				}

				var fnContent = ancestor.Elements().Where(xe => xe.Name.LocalName == "tresc-przypisow");

				if (fnContent.Count() > 0)
				{
					return fnContent.First();
				}
				else
				{
					var fn = new XElement(XName.Get("tresc-przypisow", ancestor.Name.NamespaceName), new XAttribute("id", string.Empty.GenerateId()));

					var zalaczniki = ancestor.Elements().Where(xe => xe.Name.LocalName == "zalaczniki");

					if(zalaczniki.Count() > 0)
					{
						var zal = zalaczniki.First();
						zal.AddBeforeSelf(fn);
					}
					else
					{
						ancestor.Add(fn);
					}

					return fn;
				}
			}

			return null;
		}

		public void OnProcess(string message, params string[] args)
		{
			if (Process.IsNotNull())
			{
				// The message goes through string.Format only when arguments are given, so text
				// containing braces is passed unchanged otherwise.
				if (args.IsNotNull() && args.Length > 0)
				{
					message = string.Format(message, args);
				}

				Process(this, new EventArgs<string>(message));
			}
		}

		public void OnProcessEnd()
		{
			if (ProcessEnd.IsNotNull())
			{
				ProcessEnd(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Builds the chain of enclosing units from the given element upward, stopping at an
		/// article, a paragraph, an attachment or the root. A punkt inside an ustep inside an
		/// artykul yields punkt, then ustep, then artykul.
		/// </summary>
		private ConsolidationChangeItemInfo GetParentInfo(XElement e)
		{
			if (e.IsNotNull())
			{
				ConsolidationChangeItemInfo info = new ConsolidationChangeItemInfo()
				{
					Name = e.Name.LocalName,
					Number = e.Attribute("nr").Value(),
					Element = e
				};

				if (e.Parent.IsNotNull() && info.Name != "paragraf" && info.Name != "artykul" && info.Name != "zalacznik")
				{
					info.Parent = GetParentInfo(e.Parent);
				}

				return info;
			}

			return null;
		}

		/// <summary>
		/// Progress callback for the PDF export; the value 0 is always returned.
		/// </summary>
		private int showcontrollerLegislatorProgressMethods(string text)
		{
			if (Controller.IsNotNull())
			{
				Controller.OnProgress(text);
			}

			return 0;
		}

		/// <summary>
		/// Groups amendment footnote texts by amending document; in each group the first text in
		/// document order keeps its full wording and every later one becomes the short text plus
		/// the first one's number. Footnotes 2 and 5 from one amendment turn footnote 5 into
		/// "{short text} 2.".
		/// </summary>
		private void ChangeAmendmentFootnotesTexts(XElement xml)
		{
			var fns = xml.DescendantsAndSelf(N("tresc-przypisu")).Where(x => x.Attribute(AMENDMENT_ID).IsNotNull());
			var idGroups = fns.GroupBy(x => x.Attribute(AMENDMENT_ID).Value());

			foreach (var g in idGroups)
			{
				if (g.Count() > 0)
				{
					var nr = g.First().Attribute("nr").Value();

					foreach (var x in g)
					{
						if (x != g.First())
						{
							var text = $"{x.Attribute(AMENDMENT_TEXT).Value()} {nr}.";

							x.Value = text;
						}
					}
				}
			}
		}

		/// <summary>
		/// Numbers every footnote marker in document order from 1 across the whole tree and gives
		/// each text the number of its marker (ids compared case-insensitively). Each text is then
		/// moved into the footnote container of its nearest attachment, justification or the root,
		/// made at the end when missing. Every container with more than one child is rebuilt in
		/// number order, keeping only its footnote text elements.
		/// </summary>
		private void RenumerateConsolidationAttachmentFootnotes(XElement xml)
		{
			var toBeHandled = xml.Descendants().Where(e => e.Name.LocalName == "przypis")
					.Select(n => new
					{
						FootNoteFlag = n,
						FootnoteText = xml.Descendants().Where(t => t.Name.LocalName == "tresc-przypisu" && t.Attribute("ref").Value().ToLower() == n.Attribute("id").Value().ToLower()).FirstOrDefault(),
						ParentId = n.Ancestors().Where(a => a.Name.LocalName == "zalacznik" || a.Name.LocalName == "zalacznik_bin" || a.Name.LocalName == "uzasadnienie" || a.Name.LocalName == "zalacznik-opisowy" || a.Name.LocalName == xml.Name.LocalName).FirstOrDefault()
					});

			string consolidationFootnoteNumberFormat = string.Empty;

			var footnoteCount = 1;

			foreach (var item in toBeHandled)
			{
				if (item.FootNoteFlag.IsNotNull())
				{
					item.FootNoteFlag.Attribute("nr").Value = footnoteCount.ToString();
					item.FootNoteFlag.Value = footnoteCount.ToString() + ")";
				}

				if (item.FootnoteText.IsNotNull())
				{
					item.FootnoteText.Attribute("nr").Value = footnoteCount.ToString();
				}

				footnoteCount += 1;
			}

			foreach (var item in toBeHandled)
			{
				if (item.ParentId.IsNotNull())
				{
					var parent = item.ParentId.Elements().Where(x => x.Name.LocalName == "tresc-przypisow").FirstOrDefault();

					if (parent.IsNull())
					{
						parent = new XElement(N("tresc-przypisow"), new XAttribute("id", string.Empty.GenerateId()));
						item.ParentId.Add(parent);
					}

					if (item.FootnoteText.IsNotNull() && item.FootnoteText.Parent != parent)
					{
						item.FootnoteText.Remove();
						parent.Add(item.FootnoteText);
					}
				}
			}

			var footnoteContainers = xml.Descendants().Where(x => x.Name.LocalName == "tresc-przypisow");

			foreach (var container in footnoteContainers)
			{
				if (container.Elements().Count() > 1)
				{
					var footnotesOrdered = container.Elements().Where(x => x.Name.LocalName == "tresc-przypisu").OrderBy(x => x.Attribute("nr").Value().ToInt()).ToArray();
					container.RemoveNodes();
					container.Add(footnotesOrdered);
				}
			}
		}

		#region IDisposable Support
		/// <summary>
		/// Nothing is released; the instance holds only references to shared services.
		/// </summary>
		public void Dispose()
		{ }
		#endregion
	}
}
