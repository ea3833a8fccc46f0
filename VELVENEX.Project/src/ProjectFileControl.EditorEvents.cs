/*
 * Handles key, mouse and context-menu events from the HTML editor so that typing follows the
 * document's structure and CurrentElement tracks the element being edited. Enter appends a new
 * element whose class comes from the structural parent of the current element. Other keys are
 * cancelled on structural and metadata elements, and Backspace is cancelled in some text elements.
 * Mouse down records a clicked image, while Up arrow and right click move CurrentElement to the
 * element under the caret or pointer. getHtmlElementClassNames supplies the class names these
 * checks rely on.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.CommonClasses;
using mshtml;

namespace VELVENEX.Project
{
	public partial class ProjectFileControl : VELVENEX.ProjectFileControlBase
	{
		/// <summary>
		/// Every key marks the file modified, including keys that are then cancelled. Setting
		/// ReturnValue to false cancels a key in the browser, which keeps structural elements
		/// read-only.
		/// </summary>
		private void editorControl_KeyDown(object sender, HtmlElementEventArgs e)
		{
			this.IsModified = true;
			#region enter
			if (e.KeyPressedCode == 13)
			{
				e.ReturnValue = false;
				// isEnterPressed stops a second Enter from starting another append before this one
				// ends; the finally block clears it even if appending throws.
				if (this.isEnterPressed)
				{
					return;
				}
				this.isEnterPressed = true;
				try
				{
					HtmlElement item;
					if (!this.ProjectFile.IsLocked)
					{
						if (CurrentElement != null)
						{
							string newTagClassName = string.Empty;
							string newTagName = string.Empty;
							// The class passed to AppendElement is taken from item, the structural
							// ancestor of the caret element.
							item = getRealParent(CurrentElement);
							this.getHtmlElementClassNames(item, out newTagClassName, out newTagName);
							if (!string.IsNullOrEmpty(newTagClassName))
							{
								// Without smart appending, CurrentElement moves up to the
								// structural parent of item, so AppendElement starts one level
								// higher; if item has no parent, CurrentElement is left unchanged.
								if (!UseSmartItemAppending)
								{
									HtmlElement parent = item;
									if (item.Parent != null)
									{
										parent = this.getRealParent(item.Parent);
										if (parent != null)
										{
											CurrentElement = parent;
										}
									}
								}
								this.AppendElement(newTagClassName);
							}
							
						}
					}
				}
				finally
				{
					this.isEnterPressed = false;
				}
			}

			#endregion
			#region user pressed a key
			else if (CurrentElement != null)
			{
				string realClassName = string.Empty;
				string className = string.Empty;
				string tagName = CurrentElement.TagName.ToLower();
				// Keys typed in a table cell return before any check and are never cancelled here.
				if (tagName == "td")
				{
					return;
				}

				HtmlElement parentElement = getRealParent(CurrentElement);
				this.getHtmlElementClassNames(parentElement, out realClassName, out className);

				// Inline and table-row tags leave the tree selection alone; other tags select the
				// tree node of their structural parent.
				if (tagName != "tr" && tagName != "p" && tagName != "b" && tagName != "td" &&
					tagName != "i" && tagName != "strong" && tagName != "u")
				{
					selectTreeNode(parentElement);
				}

				// Inside a metryczka element, only an element of class tytul accepts typing.
				if (realClassName == "metryczka" && className != "tytul")
				{
					e.ReturnValue = false;
					return;
				}

				// The body and these structural and metadata classes reject every key, so typing
				// cannot change them.
				if (className == "ksiega" ||
					className == "czesc" ||
					className == "tyt" ||
					className == "dzial" ||
					className == "rozdzial" ||
					className == "oddzial" ||
					className == "zalacznik" ||
					className == "akapit" ||
					className == "artykul" ||
					className == "paragraf" ||
					className == "ustep" ||
					className == "punkt" ||
					className == "litera" ||
					className == "tiret" ||
					className == "pauza" ||
					className == "tabela" ||
					CurrentElement.TagName.ToLower() == "body" ||
					className == "nr" ||
					className == "nrl" ||
					className == "podpis-wyrownanie" ||
					className == "podpis-typ" ||
					className == "organ-poswiadczajacy-organ" ||
					className == "organ-poswiadczajacy-data" ||
					className == "obowiazuje-od" ||
					className == "obowiazuje-do" ||
					className == "przed-nowelizacja" ||
					className == "typ-dodaj" ||
					className == "id-aktu" ||
					className == "sciezka" ||
					className == "zastap" ||
					className == "uchyl" ||
					className == "dodaj" ||
					className == "rodzaj-upowaznienia" ||
					className == "zalacznik_nazwa_pliku" ||
					className == "zalacznik_hash" ||
					className == "zalacznik_hash_typ")
				{
					e.ReturnValue = false;
					return;
				}

				// For Backspace in these text classes, the range is widened one word backwards;
				// the key is cancelled if that text is null or the element is empty.
				if (e.KeyPressedCode == 8 &&		// Backspace
					(className == "text" || className == "preambula" || className == "podstawa-prawna" || className == "srodtytul" || className == "tytul"))
				{
					IHTMLTxtRange range = this.wb.TextRange();
					if (range != null)
					{
						range.moveStart("word", -1);
						if (range.text == null)
						{
							e.ReturnValue = false;
							return;
						}
					}

					if (string.IsNullOrEmpty(CurrentElement.InnerText))
					{
						e.ReturnValue = false;
						return;
					}
				}
			}
			else
			{
				// With no current element, the key goes through and the element at the caret
				// becomes current.
				HtmlElement element = this.Editor.GetElementFromCaretPosition();
				if (element != null && CurrentElement != element)
				{
					CurrentElement = element;
				}
			}
			#endregion
		}

		/// <summary>
		/// realClassName is read from r and className from CurrentElement, so CurrentElement must
		/// be non-null. Each tries the className attribute first, then GetClassName(element), then
		/// the element's own GetClassName. A GetAttribute that throws is ignored.
		/// </summary>
		private void getHtmlElementClassNames(HtmlElement r, out string realClassName, out string className)
		{
			string valueFromAttribute = string.Empty;
			try
			{
				valueFromAttribute = r.GetAttribute("className");
			}
			catch (Exception)
			{
				;
			}
			if (!string.IsNullOrEmpty(valueFromAttribute))
			{
				realClassName = valueFromAttribute;
			}
			else
			{
				realClassName = GetClassName(r);
				if (string.IsNullOrEmpty(realClassName))
				{
					realClassName = r.GetClassName();
				}
			}

			try
			{
				valueFromAttribute = CurrentElement.GetAttribute("className");
			}
			catch (Exception)
			{
				;
			}
			if (!string.IsNullOrEmpty(valueFromAttribute))
			{
				className = valueFromAttribute;
			}
			else
			{
				className = GetClassName(CurrentElement);
				if (string.IsNullOrEmpty(className))
				{
					className = this.CurrentElement.GetClassName();
				}
			}
		}

		private void editorialControl_KeyUp(object sender, HtmlElementEventArgs e)
		{
			// For Up arrow (key code 38), OnClickElement is raised only when the element under the
			// cursor differs from the current one.
			if (e.KeyPressedCode == 38)
			{
				//Cursor up
				HtmlElement element = GetElementAtCursorPosition();
				if (element != m_CurrentElement)
				{
					CurrentElement = element;
					OnClickElement(element, System.EventArgs.Empty);
				}
			}
			e.ReturnValue = true;
		}

		private void Body_MouseDown(object sender, HtmlElementEventArgs e)
		{
			e.ReturnValue = true;
			// The image selection is cleared on every click and set again only for an img with a
			// non-empty href.
			this.IsImageSelected = false;

			HtmlElement element = this.wb.Document.GetElementFromPoint(e.MousePosition);

			if (element != null)
			{
				if (element.Id != null)
				{
					// An element without a DOM object is looked up again by its Id.
					if (element.DomElement == null)
					{
						element = this.wb.Document.GetElementById(element.Id);
					}
					if (element != null && element.TagName != null && element.TagName.ToLower() == "img")
					{
						IHTMLImgElement htmlImgElement = element.DomElement as IHTMLImgElement;
						if (htmlImgElement != null)
						{
							if (!string.IsNullOrEmpty(htmlImgElement.href))
							{
								this.IsImageSelected = true;
								this.SelectedImageSrc = htmlImgElement.href.UriToLocalPath();
								this.SelectedImageId = element.Id;
								this.SelectedImageWidth = htmlImgElement.width;
								this.SelectedImageHeight = htmlImgElement.height;

								if (ad != null)
									ad(this, new EventArgs<IHTMLImgElement>(htmlImgElement));
							}
						}
					}
				}

				// Whatever was clicked, image or not, becomes CurrentElement.
				if (element != null)
				{
					CurrentElement = element;
				}
			}
		}

		private void Document_ContextMenuShowing(object sender, System.Windows.Forms.HtmlElementEventArgs e)
		{
			// The browser's own menu is suppressed, and popupMenu is shown at the cursor unless it
			// is already open.
			e.ReturnValue = false;
			CurrentElement = this.wb.Document.GetElementFromPoint(e.MousePosition);

			if (!this.popupMenu.Opened)
				this.popupMenu.ShowPopup(Cursor.Position);
		}

		/// <summary>
		/// Groups an XML element, its parent, its inner XML and a replacement string.
		/// </summary>
		struct footNoteInfo
		{
			public XElement Element { get; set; }
			public XElement Parent { get; set; }
			public string InnerXml { get; set; }
			public string Relacement { get; set; }
		}

		public class FolderDataSourceItem
		{
			public string Name { get; set; }
			public ProjectFileControl.FolderItem Value { get; set; }
		}

		public delegate void ClickElementHandler(object sender, EventArgs eventArgs);
	}
}
