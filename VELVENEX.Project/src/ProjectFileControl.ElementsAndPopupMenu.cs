/*
 * Handles the editor's structural commands on the legal-act document: deleting the selected unit,
 * inserting units by name, editing or removing links, toggling signature and table attributes, and
 * preparing the right-click menu. Deletion does not touch the live browser DOM directly. It writes
 * the document out, edits a detached XElement copy, and then reloads the view from that copy.
 * Before the popup menu opens, BeforePopupAction first resets every menu item to a default state.
 * It then enables items according to the class of the clicked element, its real parent and that
 * parent's parent, and insertContextLinks adds the child units allowed under that parent. Most
 * editing handlers set IsModified in a finally block, so the document is flagged as changed even
 * when the action throws or the user cancels.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using VELVENEX.Data.Utils;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml;

namespace VELVENEX.Project
{
	public partial class ProjectFileControl : ProjectFileControlBase
	{
		/// <summary>
		/// Removes the whole structural unit around the selection, not just the inner node that was
		/// clicked. Focus then moves to the unit that preceded it. Because IsModified is set in
		/// finally, the document is flagged as changed even when nothing is selected or the user
		/// answers No.
		/// </summary>
		private void DeleteSelectedElement()
		{
			try
			{
				if (CurrentElement != null)
				{
					// CurrentElement is replaced by its real parent before the confirmation
					// question, so the selection stays widened even if the user declines.
					CurrentElement = getRealParent(CurrentElement);

					var id = getElementId(CurrentElement);
					var className = GetClassName(CurrentElement);
					// Elements without an id cannot be located in the XHTML copy, so nothing is
					// deleted and no question is shown.
					if (!string.IsNullOrEmpty(id))
					{
						System.Windows.Forms.DialogResult drPath;
						drPath = VelvenexMessageBox.ShowQuestion(string.Format(@"Czy na pewno usunąć element ""{0}"" z aktu prawnego?", className));
						if (drPath == DialogResult.Yes)
						{
							// The current browser document is written out and converted to an
							// XElement tree. All removal work happens on this copy, which later
							// replaces the view through reload.
							var s = WriteHtmlDocument();
							var xe = Html2Xhtml.ConvertFromFileToXElement(s);
							if (xe != null)
							{
								string prevId = null;

								// pobranie elementu do usuniecia
								var elementsToDelete = xe.Descendants().Where(b => b.Attribute("id") != null && b.Attribute("id").Value == id);

								// Every descendant with a matching id attribute is collected, but
								// only the first match is removed. Duplicate ids therefore leave
								// the later copies in place.
								if (elementsToDelete.Count() > 0)
								{
									// pobranie pierwszego z elementow (w teorii moze byc ich kilka)
									var elementToDelete = elementsToDelete.First();

									if (elementToDelete != null)
									{
										// pobranie przedzilasu poprzedzajacego usuwany element
										if (elementToDelete.ElementsBeforeSelf().Count() > 0)
										{
											// Only the nearest preceding sibling element is kept
											// as a focus target. If there is no sibling, or the
											// sibling has no id, prevId stays null and focus is
											// not moved after the reload.
											var prevItem = elementToDelete.ElementsBeforeSelf().Last();
											if (prevItem != null && prevItem.Attribute("id") != null)
											{
												prevId = prevItem.Attribute("id").Value;
											}
										}

										// usuniecie elementu xml
										elementToDelete.Remove();
									}

									// usuniecie pliku zalacznika
									if (className == "zalacznik_bin")
									{
										// The attachment path is read from the live HTML element,
										// which is still valid here because reload has not yet
										// run. Moving this block after reload would read from a
										// replaced document.
										var attachmentPath = getAttachmentPath(CurrentElement);
										if (attachmentPath != null)
										{
											if (System.IO.File.Exists(attachmentPath))
											{
												System.IO.File.Delete(attachmentPath);
											}

											// The entry is removed from the project's zip
											// container by file name. This happens even when the
											// local file was already missing.
											ProjectFile.ZipxFile.DeleteFile(Path.GetFileName(attachmentPath));
										}
									}

									if (className == "przypis")
									{
										// Runs on the edited tree before reload, so the reloaded
										// view already shows the footnote numbering as it stands
										// after the removal.
										renumberFooterNotes(xe);
									}

									reload(xe, false, true);

									// ustawienie fokusu
									if (!string.IsNullOrEmpty(prevId))
									{
										// The preceding unit is looked up again by id in the
										// reloaded document, because HtmlElement references taken
										// before reload belong to the old DOM.
										CurrentElement = wb.Document.GetElementById(prevId);

										if (CurrentElement != null)
										{
											CurrentElement.ScrollIntoView(true);
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure is reported to the user. Steps already done, such as deleting the
				// attachment file, are not rolled back.
				VelvenexMessageBox.ShowException(ex, string.Format("Błąd podczas usuwania elementu.\r\nOpis błędu:\r\n\r\n{0}", ex.Message));
			}
			finally
			{
				IsModified = true;
			}
		}

		/// <summary>
		/// The menu item's Description carries the element key that AppendElement switches on, for
		/// example "artykul" or "tabela".
		/// </summary>
		private void btnAppendElement_ItemClick(object sender, ItemClickEventArgs e)
		{
			AppendElement(e.Item.Description);
		}

		/// <summary>
		/// Acts only on elements that have an href attribute. ISAP detail links are edited in
		/// IsapLinkForm, and every other link goes to the editor's general link dialog.
		/// </summary>
		private void btnChangeLink_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CurrentElement != null)
			{
				var xe = CurrentElement.ToXElement();
				if (xe != null && xe.Attribute("href") != null)
				{
					try
					{
						// Only hrefs starting with exactly this prefix take the ISAP path. Any
						// other scheme or host falls through to Editor.CreateLink().
						if (xe.Attribute("href").Value.StartsWith("http://isap.sejm.gov.pl/DetailsServlet?id="))
						{
							var newLink = string.Empty;
							using (var frm = new IsapLinkForm(xe.Attribute("href").Value))
							{
								if (frm.ShowDialog() == DialogResult.OK)
								{
									newLink = frm.Url;
								}
							}

							// Cancelling the dialog leaves newLink empty, so the link is
							// unchanged, although IsModified is still set.
							if (!string.IsNullOrEmpty(newLink))
							{
								Editor.CreateLink(newLink);
							}
						}
						else
						{
							Editor.CreateLink();
						}
					}
					finally
					{
						IsModified = true;
					}
				}
			}
		}

		private void btnUnlink_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				Editor.UnLink();
			}
			finally
			{
				IsModified = true;
			}
		}

		/// <summary>
		/// Reads Unicode text from the clipboard. The item's Description selects the paste format,
		/// and an empty clipboard does nothing.
		/// </summary>
		private void btnPasteAs_ItemClick(object sender, ItemClickEventArgs e)
		{
			var text = Clipboard.GetText(TextDataFormat.UnicodeText);
			if (!string.IsNullOrEmpty(text))
			{
				PasteAs(e.Item.Description, text);
			}
		}

		public HtmlElement AppendElement(string name)
		{
			// UNDEFINED_NUM is passed as the number when the caller gives none.
			return AppendElement(name, UNDEFINED_NUM);
		}

		/// <summary>
		/// Maps an element key to its insert routine. num is forwarded only to the numbered units,
		/// from czesc through litera. Preamble, legal basis, links, subtitle and footnote inserts
		/// return no element, so the tree selection step is skipped for them. An unknown key
		/// inserts nothing but still sets IsModified.
		/// </summary>
		public HtmlElement AppendElement(string name, int num)
		{
			try
			{
				HtmlElement he = null;
				switch (name)
				{
					case "preambula":
						InsertPreamble();
						break;
					case "podstawa-prawna":
						InsertPreamble2();
						break;
					case "czesc":
						he = InsertPart(num);
						break;
					case "ksiega":
						he = InsertBook(num);
						break;
					case "tyt":
						he = InsertTitle(num);
						break;
					case "dzial":
						he = InsertDivision(num);
						break;
					case "oddzial":
						he = InsertSubDivision(num);
						break;
					case "rozdzial":
						he = InsertChapter(num);
						break;
					case "artykul":
						he = InsertArticle(num);
						break;
					case "paragraf":
						he = InsertParagraph(num);
						break;
					case "ustep":
						he = InsertSubParagraph(num);
						break;
					case "punkt":
						he = InsertPoint(num);
						break;
					case "litera":
						he = InsertLetter(num);
						break;
					case "tiret":
						he = InsertDash();
						break;
					case "pauza":
						he = InsertEmDash();
						break;
					case "akapit":
						he = InsertSection();
						break;
					case "uzasadnienie":
						he = InsertJustification();
						break;
					case "zalacznik":
						he = InsertAttachment();
						break;
					case "zalacznik_bin":
						he = InsertBinaryAttachment();
						break;
					case "wyspa":
						he = InsertIsland();
						break;
					case "obraz":
						he = InsertImage();
						break;
					case "eq":
						he = InsertEqImage();
						break;
					case "tabela":
						he = InsertTable();
						break;
					case "link":
						InsertHyperlink();
						break;
					case "isap-link":
						InsertISAPHyperlink();
						break;
					case "galdavel-link":
						InsertGaldavelHyperlink();
						break;
					case "srodtytul":
						InsertSubTitle();
						break;
					case "przypis":
						InsertFooterNote();
						break;
					case "podpis":
						he = InsertSignature();
						break;
					case "lista":
						he = InsertSignatureList();
						break;
					case "cytowanie":
						he = InsertQuotation();
						break;
					case "wielka-litera":
						he = InsertBigLetter();
						break;
					case "cyfra-rzymska":
						he = InsertRomanLetter();
						break;
					case "nazwa-zalacznika":
						he = InsertAttachmentName();
						break;
					case "nl":
						// These keys insert literal marker strings into the text, and only when
						// the caret is at a position where text may be inserted.
						if (CanInsertText)
						{
							InsertText("|");
						}

						break;
					case "space":
						if (CanInsertText)
						{
							InsertText("[]");
						}

						break;
					case "podzial-strony":
						if (CanInsertText)
						{
							InsertText("[Podział strony]");
						}

						break;
					case "podzial-strony-pionowa":
						if (CanInsertText)
						{
							InsertText("[Podział strony (Orientacja pionowa)]");
						}

						break;
					case "podzial-strony-pozioma":
						if (CanInsertText)
						{
							InsertText("[Podział strony (Orientacja pozioma)]");
						}

						break;
				}

				// The newly inserted element is located in the structure tree and its node is
				// selected, which keeps the tree and the editor pointing at the same unit.
				if (he != null)
				{
					// wyznaczenie elementu w drzewie
					var tn = selectTreeNode(he);
					if (tn != null)
					{
						selectNodeElement(tn);
					}
				}
			}
			catch (Exception ex)
			{
				string msg = string.Format("Błąd podczas dodawania elementu {0}.\r\nOpis błędu:\r\n\r\n{1}", name, ex.Message);
				VelvenexMessageBox.ShowException(ex, msg);
			}
			finally
			{
				IsModified = true;
			}

			// Returns CurrentElement rather than he, so callers get whatever is selected after the
			// insert, not necessarily the new element.
			return CurrentElement;
		}

		private void btnChangeNumber_ItemClick(object sender, ItemClickEventArgs e)
		{
			ChangeElementNumber();
		}

		/// <summary>
		/// Toggles the authorization text. If the trimmed text equals the UPOWAZNIENIE value it
		/// becomes ZASTEPSTWO; any other text, including empty, becomes UPOWAZNIENIE.
		/// </summary>
		private void btnChangeSignatureAuthorityType_ItemClick(object sender, ItemClickEventArgs e)
		{
			if ((CurrentElement != null) && (CurrentElement.InnerText != null))
			{
				try
				{
					var txt = CurrentElement.InnerText.Trim();
					if (txt == AuthorizationTypeAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.AuthorizationTypeValues.UPOWAZNIENIE))
					{
						CurrentElement.InnerText = AuthorizationTypeAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.AuthorizationTypeValues.ZASTEPSTWO);
					}
					else
					{
						CurrentElement.InnerText = AuthorizationTypeAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.AuthorizationTypeValues.UPOWAZNIENIE);
					}
				}
				finally
				{
					IsModified = true;
				}
			}
		}

		/// <summary>
		/// Parses the real parent's inner HTML and finds the first table that has a border
		/// attribute. A value of "1" becomes "2", and anything else becomes "1" (for example "0"
		/// becomes "1"). The serialized table is then written back as the element's inner HTML.
		/// </summary>
		private void btnTableBordersEnabled_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				var element = getRealParent(CurrentElement);
				if (element != null)
				{
					var he = Html2Xhtml.ConvertTextToXElement(element.InnerHtml);
					if (he != null)
					{
						var table = he.DescendantsAndSelf().Where(ss => ss.Name.LocalName == "table" && ss.Attribute("border") != null);
						if (table.Count() > 0)
						{
							var xe = table.First();
							if (xe != null)
							{
								var b = xe.Attribute("border").Value;
								// An empty border value leaves the table unchanged.
								if (!string.IsNullOrEmpty(b))
								{
									if (b == "1")
									{
										xe.Attribute("border").Value = "2";
									}
									else
									{
										xe.Attribute("border").Value = "1";
									}

									element.InnerHtml = xe.ToString();
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				VelvenexMessageBox.ShowException(ex, string.Format("Błąd podczas zmiany wartości obramowania tabeli.\r\nOpis błędu:\r\n\r\n{0}", ex.Message));
			}
			finally
			{
				IsModified = true;
			}
		}

		/// <summary>
		/// The menu is suppressed entirely while editing is disabled. Exceptions while preparing it
		/// are swallowed, so the menu opens with whatever item states were already set.
		/// </summary>
		private void popupMenu_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if (!EditingTabEnabled)
				{
					e.Cancel = true;
					return;
				}

				BeforePopupAction();
			}
			catch { }			
		}

		private void BeforePopupAction()
		{
			// Re-entrancy guard. The finally block clears the flag, so an exception cannot leave
			// later popups permanently skipped.
			if (isBeforePopup)
			{
				return;
			}

			isBeforePopup = true;

			try
			{
				SetEventInitialized(false);

				// Reset phase: every item gets a default state here, so visibility left over from
				// the previous popup does not carry into this one. The rules below then override
				// these defaults.
				btnImportExcel.Enabled = !ProjectFile.IsLocked && ApplicationType != Solmeren.ProjectsCommon.VELVENEX.APXType.Isap;

				btnShowMetric.Visibility = ProjectFile.IsLocked ? BarItemVisibility.Never : BarItemVisibility.Always;
				mnuAppendElement.Visibility = ProjectFile.IsLocked ? BarItemVisibility.Never : BarItemVisibility.Always;
				// Delete is hidden when nothing is selected, when the project is locked, or when
				// the selection is the body element itself.
				btnDeleteElement.Visibility = (CurrentElement == null || ProjectFile.IsLocked || (CurrentElement != null && CurrentElement.TagName != null && CurrentElement.TagName.ToLower() == "body")) ? BarItemVisibility.Never : BarItemVisibility.Always;
				btnShowAttachment.Visibility = BarItemVisibility.Never;
				btnAppendElement_FooterNote.Visibility = BarItemVisibility.Never;
				btnChangeNumber.Visibility = BarItemVisibility.Never;
				mnuTableSettings.Visibility = BarItemVisibility.Never;
				mnuChangeElement.Visibility = BarItemVisibility.Never;
				btnChangeSignatureAuthorityType.Visibility = BarItemVisibility.Never;
				btnSignatureOrientation.Visibility = BarItemVisibility.Never;
				btnSignatureEdit.Visibility = BarItemVisibility.Never;
				btnSignatureListLegislativeBody.Visibility = BarItemVisibility.Never;
				btnUnlink.Visibility = BarItemVisibility.Never;
				btnChangeLink.Visibility = BarItemVisibility.Never;
				btnRotateLeft.Visibility = BarItemVisibility.Never;
				btnRotateRight.Visibility = BarItemVisibility.Never;
				btnImageProperties.Visibility = BarItemVisibility.Never;
				// Pasting text needs both a text-insertable caret position and text on the
				// clipboard.
				btnPasteText.Enabled = (CanInsertText && Clipboard.ContainsText());
				btnCutText.Enabled = CanInsertText;
				btnPasteAs.Visibility = ProjectFile.IsLocked ? BarItemVisibility.Never : BarItemVisibility.Always;
				btnPasteElement.Visibility = (ProjectFile.IsLocked || ApplicationType == Solmeren.ProjectsCommon.VELVENEX.APXType.Isap) ? BarItemVisibility.Never : BarItemVisibility.Always;
				// Pasting an element needs HTML-format data on the clipboard, an unlocked project
				// and a non-Isap application type.
				btnPasteElement.Enabled = (!ProjectFile.IsLocked && ApplicationType != Solmeren.ProjectsCommon.VELVENEX.APXType.Isap && Clipboard.ContainsText(TextDataFormat.Html));

				// The amendment tag buttons depend only on the folder state, not on the lock or on
				// the selection.
				btnInsertAmendmentsTag_Add.Visibility = this.FolderState == FolderState.NotEmpty ? BarItemVisibility.Always : BarItemVisibility.Never;
				btnInsertAmendmentsTag_Remove.Visibility = this.FolderState == FolderState.NotEmpty ? BarItemVisibility.Always : BarItemVisibility.Never;
				btnInsertAmendmentsTag_Replace.Visibility = this.FolderState == FolderState.NotEmpty ? BarItemVisibility.Always : BarItemVisibility.Never;
				

				if (CurrentElement != null)
				{
					// Three class names drive the rules below. cn_current belongs to the clicked
					// element, cn to its real parent, and cn_prev to the real parent's own parent.
					var cn_current = CurrentElement.GetClassName();

					var element = getRealParent(CurrentElement);
					var cn = element.GetClassName();
					string cn_prev = null;

					if (!string.IsNullOrEmpty(cn))
					{
						popupMenu.ShowCaption = true;
						popupMenu.MenuCaption = string.Format(@"Menu kontekstowe elementu ""{0}""", cn.ToUpper());

						if (element.Parent != null)
						{
							cn_prev = element.Parent.GetClassName();
						}
					}
					else
					{
						popupMenu.ShowCaption = false;
					}

                    // When the clicked element has no class, the real parent's class is used
                    // instead, so the checks on cn_current still have a value to test.
                    if (cn_current == null)
                    {
                        cn_current = cn;
                    }

					// The append buttons specific to the context are rebuilt on every popup from
					// the real parent's class.
					insertContextLinks(cn);

					if (!string.IsNullOrEmpty(cn))
					{
						btnDeleteElement.Caption = string.Format(@"Usuń element ""{0}""", cn);
					}

					mnuTableSettings.Visibility = BarItemVisibility.Never;
					btnShowMetric.Visibility = BarItemVisibility.Never;
					btnChangeSignatureAuthorityType.Visibility = (cn_current == "rodzaj-upowaznienia" && !ProjectFile.IsLocked) ? BarItemVisibility.Always : BarItemVisibility.Never;
					btnSignatureOrientation.Visibility = (cn_current == "podpis-wyrownanie" && !ProjectFile.IsLocked) ? BarItemVisibility.Always : BarItemVisibility.Never;
					btnSignatureListLegislativeBody.Visibility = (cn_current == "organ-poswiadczajacy-organ" && !ProjectFile.IsLocked) ? BarItemVisibility.Always : BarItemVisibility.Never;
					btnAddSignatureToList.Visibility = (cn == "organ-poswiadczajacy" && !ProjectFile.IsLocked) ? BarItemVisibility.Always : BarItemVisibility.Never;
					btnSignatureEdit.Visibility = (RealParentElementName == "podpis" && !ProjectFile.IsLocked) ? BarItemVisibility.Always : BarItemVisibility.Never;

					// The orientation button is hidden inside a signature list
					// (organ-poswiadczajacy). Otherwise its caption offers the opposite side: text
					// "do-lewej" gives the option to move the signature right, and any other text
					// offers left.
					if (btnSignatureOrientation.Visibility == BarItemVisibility.Always)
					{
						if (cn_prev == "organ-poswiadczajacy")
						{
							btnSignatureOrientation.Visibility = BarItemVisibility.Never;
						}
						else
						{
							var txt = CurrentElement.InnerText;
							if (txt != null)
							{
								txt = txt.Trim();
								if (txt == "do-lewej")
								{
									btnSignatureOrientation.Caption = "Umieść podpis po prawej stronie";
								}
								else
								{
									btnSignatureOrientation.Caption = "Umieść podpis po lewej stronie";
								}
							}
						}
					}

					// The caption names the value the toggle handler would switch to for the
					// current text.
					btnChangeSignatureAuthorityType.Caption = ((CurrentElement.InnerText == "upowaznienie") ? "Zamień na 'w zastepstwie'" : "Zamień na 'z upoważnienia'");
					btnChangeNumber.Visibility = CanChangeElementNumber ? BarItemVisibility.Always : BarItemVisibility.Never;
					btnAppendElement_FooterNote.Visibility = CanInsertFooterNote ? BarItemVisibility.Always : BarItemVisibility.Never;
					btnShowAttachment.Visibility = cn_current.StartsWith("zalacznik_") ? BarItemVisibility.Always : BarItemVisibility.Never;
					mnuChangeElement.Visibility = CanChangeElement ? BarItemVisibility.Always : BarItemVisibility.Never;

					// The image rotation and properties items appear only when an image is
					// selected and the application type is not Isap.
					if (IsImageSelected && ApplicationType != Solmeren.ProjectsCommon.VELVENEX.APXType.Isap)
					{
						btnRotateLeft.Visibility = BarItemVisibility.Always;
						btnRotateRight.Visibility = BarItemVisibility.Always;
						btnImageProperties.Visibility = BarItemVisibility.Always;
					}

					// Metric elements, attachment names and signature lists allow no appending,
					// table settings, element change or paste-as. Metric elements also cannot be
					// deleted, but they offer the metric view when the project is unlocked.
					if (cn == "metryczka" || cn == "metryka" || cn == "nazwa-zalacznika" || cn == "organ-poswiadczajacy")
					{
						mnuAppendElement.Visibility = BarItemVisibility.Never;
						mnuTableSettings.Visibility = BarItemVisibility.Never;
						mnuChangeElement.Visibility = BarItemVisibility.Never;
						btnPasteAs.Visibility = BarItemVisibility.Never;

						if (cn == "metryczka" || cn == "metryka")
						{
							btnDeleteElement.Visibility = BarItemVisibility.Never;
						}

						if (!ProjectFile.IsLocked)
						{
							if (cn == "metryczka" || cn == "metryka")
							{
								btnShowMetric.Visibility = BarItemVisibility.Always;
							}
						}
					}

					// For tables, the settings menu needs an unlocked project and the table editor
					// needs a non-Isap type. The border toggle appears only when the first table
					// with a border attribute has a non-empty value, and it is pressed when that
					// value is "1" (for example "2" shows it unpressed). Both thrown exceptions
					// route into the catch that hides the toggle.
					if (cn == "tabela")
					{
						mnuAppendElement.Visibility = BarItemVisibility.Never;

						if (!ProjectFile.IsLocked)
						{
							mnuTableSettings.Visibility = BarItemVisibility.Always;
						}						
						mnuChangeElement.Visibility = BarItemVisibility.Never;
						btnShowTableEditor.Visibility = (ApplicationType != Solmeren.ProjectsCommon.VELVENEX.APXType.Isap) ? BarItemVisibility.Always : BarItemVisibility.Never;

						if (!ProjectFile.IsLocked)
						{
							var realElement = getRealParent(CurrentElement);
							if (realElement != null)
							{
								var he = Html2Xhtml.ConvertTextToXElement(realElement.InnerHtml);
								if (he != null)
								{
									try
									{
										var table = he.DescendantsAndSelf().Where(ss => ss.Name.LocalName == "table" && ss.Attribute("border") != null);
										if (table.Count() > 0)
										{
											var border = table.First().Attribute("border").Value;
											if (!string.IsNullOrEmpty(border))
											{
												btnTableBordersEnabled.Visibility = BarItemVisibility.Always;
												btnTableBordersEnabled.Down = (border == "1");
											}
											else
											{
												throw new Exception();
											}
										}
										else
										{
											throw new Exception();
										}
									}
									catch
									{
										btnTableBordersEnabled.Visibility = BarItemVisibility.Never;
									}
								}
							}
						}
					}

					// Signatures, lists, attachment names and any element whose class starts with
					// "zalacznik_" disallow appending and paste-as.
					if (cn == "podpis" || cn == "lista" || cn == "nazwa-zalacznika" || cn_current.StartsWith("zalacznik_"))
					{
						mnuAppendElement.Visibility = BarItemVisibility.Never;
						btnPasteAs.Visibility = BarItemVisibility.Never;
					}

					// Anchor elements get unlink and change-link items when the project is
					// unlocked. Unlink is enabled according to the editor's own CanUnlink check.
					if (!ProjectFile.IsLocked && CurrentElement.TagName.ToLower() == "a")
					{
						btnUnlink.Visibility = BarItemVisibility.Always;
						btnUnlink.Enabled = Editor.CanUnlink();
						btnChangeLink.Visibility = BarItemVisibility.Always;
					}
				}
			}
			finally
			{
				isBeforePopup = false;
			}
		}

		/// <summary>
		/// Clears the context-specific append buttons, then adds the child units allowed under the
		/// given class. Buttons are added only when the project is unlocked, editing is enabled and
		/// the class is non-empty.
		/// </summary>
		private void insertContextLinks(string className)
		{
			ClearContextElements();

			if (!ProjectFile.IsLocked && EditingTabEnabled && !string.IsNullOrEmpty(className))
			{
				switch (className)
				{
					case "czesc":
						AddContextElements(new BarButtonItem[] { btnAppendElement_Book, btnAppendElement_Title, btnAppendElement_Chapter, btnAppendElement_Article });
						break;
					case "ksiega":
						AddContextElements(new BarButtonItem[] { btnAppendElement_Title, btnAppendElement_Article });
						break;
					case "tyt":
						AddContextElements(new BarButtonItem[] { btnAppendElement_Division, btnAppendElement_Article });
						break;
					case "dzial":
						AddContextElements(new BarButtonItem[] { btnAppendElement_Chapter, btnAppendElement_Article });
						break;
					case "rozdzial":
						AddContextElements(new BarButtonItem[] { btnAppendElement_SubDivision, btnAppendElement_Srodtytul, btnAppendElement_Article, btnAppendElement_Paragraph, btnAppendElement_RomanLetter, btnAppendElement_BigLetter });
						break;
					case "akapit":
						// Inside a paragraph with an image selected, the image button is left out,
						// and only table and Excel import are offered.
						if (IsImageSelected)
						{
							AddContextElements(new BarButtonItem[] { btnAppendElement_Table, btnImportExcel });
						}
						else
						{
							AddContextElements(new BarButtonItem[] { btnAppendElement_Table, btnAppendElement_Image, btnImportExcel });
						}
						break;
					case "artykul":
						AddContextElements(new BarButtonItem[] { btnAppendElement_SubParagraph, btnAppendElement_Point, btnAppendElement_Letter, btnAppendElement_Section });
						break;
					case "paragraf":
						AddContextElements(new BarButtonItem[] { btnAppendElement_SubParagraph, btnAppendElement_Point, btnAppendElement_Letter, btnAppendElement_Section });
						break;
					case "ustep":
						AddContextElements(new BarButtonItem[] { btnAppendElement_Point, btnAppendElement_Letter, btnAppendElement_Dash });
						break;
					case "punkt":
						AddContextElements(new BarButtonItem[] { btnAppendElement_Letter, btnAppendElement_Dash });
						break;
					case "litera":
						AddContextElements(new BarButtonItem[] { btnAppendElement_Dash });
						break;
					case "zalacznik":
						AddContextElements(new BarButtonItem[] { btnAppendElement_AttachmentName, btnAppendElement_Article, btnAppendElement_Paragraph, btnAppendElement_Section, btnAppendElement_Signature, btnAppendElement_Table });
						break;
					case "zalacznik_bin":
						AddContextElements(new BarButtonItem[] { btnAppendElement_AttachmentName });
						break;
					case "uzasadnienie":
						AddContextElements(new BarButtonItem[] { btnAppendElement_Section, btnAppendElement_Table });
						break;
					default:
						// A class that matches a LegalActType entry is treated as the act root,
						// which offers the top-level units. Any other unlisted class only resets
						// the append menu caption.
						if (TypeExtensions2.IsInEnumDictionary(typeof(LegalActType), className, true))
						{
							AddContextElements(new BarButtonItem[] { btnAppendElement_PodstawaPrawna, btnAppendElement_Preamble, btnAppendElement_Article, btnAppendElement_Paragraph, btnAppendElement_Section, btnAppendElement_Signature, btnAppendElement_Attachment });
						}
						else
						{
							mnuAppendElement.Caption = "Dodaj element";
						}
						break;
				}
			}
		}
	}
}
