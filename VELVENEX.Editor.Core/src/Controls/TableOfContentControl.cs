using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using VELVENEX.Editor.Core.Data;
using Solmeren.Core.TreeFramework;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.CommonClasses;
using System.Windows.Forms;

namespace VELVENEX.Editor.Core.Controls
{
	/// <summary>
	/// Control wyswietla kontrolke drzewa struktury aktu.
	/// Posiada zdarzenie prowadzace do treści wybranego elementu
	/// </summary>
	public class TableOfContentControl : DevExpress.XtraEditors.XtraUserControl
	{
		private System.ComponentModel.IContainer components;
		private TableOfContentTreeControl treeView;
		private ContextMenuStrip popupMenu;
		private ToolStripMenuItem mnuSetAreaName;
		private ToolStripMenuItem mnuAddComment;
		private ToolStripMenuItem mnuAppendProposion;
		private ToolStripMenuItem mnuRepealProposion;
		private ToolStripMenuItem mnuNewContentProposion;
		private ToolStripMenuItem mnuTrackingChangesReport;

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public TableOfContentControl()
		{
			this.InitializeComponent();
			// The tree is built after InitializeComponent. Populate and the properties dereference
			// treeView, so it must exist once construction ends.
			this.IntializeTreeView();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		/// <summary>
		/// Wyswietla drzewo na podstawie xmla
		/// </summary>
		/// <param name="xml">Dokument xml</param>
		public void Populate(XElement xml, bool clearXml)
		{
			// Populate always rebuilds the tree from the given xml, so the previous content is
			// cleared in either case.
			this.Populate(xml);
		}

		public void Populate(XElement xml)
		{
			List<TableOfContentTreeElement> elements = new List<TableOfContentTreeElement>();

			if (xml != null)
			{
                // Body units are added first. The explanation parts are appended after them, so
                // they follow the body in the list.
                AddUnits(xml.Elements(), elements, null, null);

                //dodanie części '<uzasadnienie>'
                var explanationPartElements = xml.Elements().Where(x => x.Name.LocalName == "uzasadnienie");
                if (!this.PopulateOnlyAmendmentsUnits && explanationPartElements.Count() > 0)
                {
                    AddTabUnits(explanationPartElements, elements, null);
                }

			}


            // Assigning replaces the previous tree. With null xml the list is empty and the tree
            // is cleared. Hierarchy comes from the parent links set in each element's constructor,
            // not from list order.
            this.treeView.Entities = elements.OfType<ITree<TableOfContentTreeElement, TableOfContentTreeElement>>().ToList(); 
		
			this.treeView.ExpandAll();
		}

        void treeView_AfterTreePopulate(object sender, EventArgs e)
        {

        }


		#region --Metody----
		#region --Publiczne--

		/// <summary>
		/// Pobiera pierwszy element ze struktury drzewa o podanym id
		/// </summary>
		/// <param name="unitId"></param>
		/// <returns></returns>
		public TableOfContentTreeElement GetTableOfContentTreeElement(String unitId)
		{
			if (this.treeView.Entities != null)
			{
				// Because the list is in pre-order, this returns the outermost, earliest unit with
				// that id, or null when none matches.
				return this.treeView.Entities.Find(x => x is TableOfContentTreeElement &&
					(x as TableOfContentTreeElement).UnitId == unitId) as TableOfContentTreeElement;
			}
			else
				return null;
		}

		/// <summary>
		/// The element of the unit that starts at the given paragraph of the main text or, with an
		/// attachment id, of that attachment; null when no unit starts there.
		/// </summary>
		public TableOfContentTreeElement GetTableOfContentTreeElementByParagraphIndex(Int32 paragraphIndex, String attachmentId = null)
		{
			if (this.treeView.Entities == null)
				return null;

			return this.treeView.Entities.OfType<TableOfContentTreeElement>()
				.Where(x => x.ParagraphIndex == paragraphIndex && (attachmentId == null || x.Id == attachmentId))
				.LastOrDefault();
		}

		/// <summary>
		/// Selects the element's node, which raises Navigate as a click on it does.
		/// </summary>
		public void DoNavigate(TableOfContentTreeElement element)
		{
			this.treeView.SelectElement(element);
		}

		/// <summary>
		/// The element of the selected node; null when none is selected.
		/// </summary>
		public TableOfContentTreeElement SelectedNode
		{
			get { return this.treeView.SelectedTreeNode == null ? null : this.treeView.SelectedTreeNode.Tag as TableOfContentTreeElement; }
		}

		/// <summary>
		/// Shows the annotation and proposal items only for a locked document (they are written to
		/// the locked package); the change report is always offered. Returns whether any item shows.
		/// </summary>
		public Boolean SetPopupButtonsVisibility(Boolean isLocked)
		{
			this.mnuSetAreaName.Visible = isLocked;
			this.mnuAddComment.Visible = isLocked;
			this.mnuAppendProposion.Visible = isLocked;
			this.mnuRepealProposion.Visible = isLocked;
			this.mnuNewContentProposion.Visible = isLocked;
			this.mnuTrackingChangesReport.Visible = true;

			return this.popupMenu.Items.Cast<ToolStripItem>().Any(x => x.Available);
		}

		#endregion

		#region --Prywatne--

        private static void AddTabUnits(IEnumerable<XElement> elements, List<TableOfContentTreeElement> entities,
         TableOfContentTreeElement parent)
        {
            foreach (var item in elements)
            {
                var name = item.Name.LocalName;
                if (name == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.uzasadnienie.GetElementName() ||
                    name == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.cz.GetElementName() ||
                    name == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.akapit.GetElementName())
                {
                    // Each tab unit takes its own id attribute and hands it down. AddUnits passes
                    // the id on unchanged, so every unit below carries the id of its nearest
                    // enclosing tab unit, or null outside one.
                    string id = item.Attribute("id").Value();
                    var element = new TableOfContentTreeElement(parent, item, id);
                    entities.Add(element);
                    if (item.HasElements)
                    {
                        AddUnits(item.Elements(), entities, element, id);
                    }
                }

            }
        }

		private static void AddUnits(IEnumerable<XElement> elements, List<TableOfContentTreeElement> entities,
			TableOfContentTreeElement parent, string id)
		{
			foreach (var item in elements)
			{
				var name = item.Name.LocalName;
                // Elements whose names are not listed here are not descended into, so units nested
                // inside them never reach the tree.
                if (name == RedactionalUnit.ust.GetElementName()||
					name == RedactionalUnit.pkt.GetElementName() ||
					name == RedactionalUnit.lit.GetElementName() ||
					name == RedactionalUnit.tir.GetElementName() ||
                    name == RedactionalUnit.akapit.GetElementName() ||
                    name == RedactionalUnit.czesc.GetElementName() ||
                    name == RedactionalUnit.dzial.GetElementName() ||
                    name == RedactionalUnit.rozdzial.GetElementName() ||
                    name == RedactionalUnit.oddzial.GetElementName() ||
                    name == RedactionalUnit.paragraf.GetElementName() ||
                    name == RedactionalUnit.artykul.GetElementName() ||
                    name == RedactionalUnit.rozdzial.GetElementName() ||
                    name == RedactionalUnit.jednostkaRedakcyjnaWyliczenia.GetElementName() ||
                    name == RedactionalUnit.rozdzial.GetElementName() ||
                    name == RedactionalUnit.rozdzial.GetElementName() ||
                    name == RedactionalUnit.statdef.GetElementName() ||
                    name == RedactionalUnit.statobj.GetElementName() ||
                    name == RedactionalUnit.redakcjaUzasadnienia.GetElementName()||
                    (parent!=null && name == RedactionalUnit.tabela.GetElementName()) ||
                    name==RedactionalUnit.zalacznik.GetElementName() )


				{
					// The element is added before its children are walked, so the flat list is in
					// pre-order and a parent always precedes its descendants.
					var element = new TableOfContentTreeElement(parent, item, id);
					entities.Add(element);
					if (item.HasElements)
					{
						AddUnits(item.Elements(), entities, element, id);
					}
				}
                else if (name == "zalaczniki" && item.HasElements)
                    AddTabUnits(item.Elements(), entities, parent);
			}
		}

		#region --Metody----

		/// <summary>
		/// Inicjalizuje TreeView
		/// </summary>
		private void IntializeTreeView()
		{
			this.treeView = new TableOfContentTreeControl();


			this.treeView.Dock = DockStyle.Fill;
            // Editing and drag-and-drop are turned off so the tree only mirrors the act's
            // structure.
            this.treeView.IsEditable = false;
            this.treeView.ShowFilter = false;
            treeView.ShowPlusMinus = true;
            this.treeView.AllowDragAndDrop = false;
            this.treeView.AllowDragAndDropRoots = false;
			
            this.treeView.NodeMouseClick += new EventHandler<System.Windows.Forms.TreeNodeMouseClickEventArgs>(this.treeView_NodeMouseClick);
			this.treeView.RefreshContent += new EventHandler<EventArgs>(this.treeView_RefreshContent);
			this.treeView.AfterTreePopulate += new EventHandler(this.treeView_AfterTreePopulate);
			this.treeView.AfterSelect += new EventHandler<TreeViewEventArgs>(this.treeView_AfterSelect);
            this.treeView.AfterChecked += this.treeView_AfterChecked;

			this.Controls.Add(this.treeView);

			this.popupMenu = new ContextMenuStrip();
			this.mnuSetAreaName = AddPopupItem("Nazwa obszaru", () => this.SetAreaName);
			this.mnuAddComment = AddPopupItem("Dodaj komentarz", () => this.AddComment);
			this.mnuAppendProposion = AddPopupItem("Propozycja dodania", () => this.AppendProposion);
			this.mnuRepealProposion = AddPopupItem("Propozycja uchylenia", () => this.RepealProposion);
			this.mnuNewContentProposion = AddPopupItem("Propozycja nowej treści", () => this.NewContentProposion);
			this.mnuTrackingChangesReport = AddPopupItem("Raport zmian", () => this.TrackingChangesReport);
		}

		/// <summary>
		/// A menu item that raises the event of the selected element; the event is read on click.
		/// </summary>
		private ToolStripMenuItem AddPopupItem(String text, Func<EventHandler<EventArgs<TableOfContentTreeElement>>> handler)
		{
			var item = new ToolStripMenuItem(text);
			item.Click += (sender, e) =>
			{
				var element = this.SelectedNode;
				if (element != null && handler() != null)
				{
					handler()(this, new EventArgs<TableOfContentTreeElement>(element));
				}
			};
			this.popupMenu.Items.Add(item);
			return item;
		}
		#endregion

		#endregion
		#region --Eventy--

		/// <summary>
		/// Zdarzenie nawigacji po drzewie
		/// </summary>
		public event EventHandler<EventArgs<TableOfContentTreeElement>> Navigate;

		/// <summary>
		/// Zdarzenie odswiezenia zawartosci drzewa
		/// </summary>
		public event EventHandler<EventArgs> RefreshContent;

		/// <summary>
		/// Raised before the node menu shows; cancelling it keeps the menu closed.
		/// </summary>
		public event CancelEventHandler BeforePopup;

		public event EventHandler<EventArgs<TableOfContentTreeElement>> SetAreaName;

		public event EventHandler<EventArgs<TableOfContentTreeElement>> AddComment;

		public event EventHandler<EventArgs<TableOfContentTreeElement>> AppendProposion;

		public event EventHandler<EventArgs<TableOfContentTreeElement>> RepealProposion;

		public event EventHandler<EventArgs<TableOfContentTreeElement>> NewContentProposion;

		public event EventHandler<EventArgs<TableOfContentTreeElement>> TrackingChangesReport;
		#endregion

		#region --Zdarzenia--
		
		/// <summary>
		/// Only the units of the act body, which amendments point at, are shown: the
		/// justification parts are left out.
		/// </summary>
		public bool PopulateOnlyAmendmentsUnits { get; set; }

		public bool ShowRefreshButton
		{
			get { return this.treeView.ShowRefreshButton; }
			set { this.treeView.ShowRefreshButton = value; }
		}

		/// <summary>
		/// The inner tree control.
		/// </summary>
		public TableOfContentTreeControl InnerControl
		{
			get { return this.treeView; }
		}

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public bool CheckBoxes
		{
			get { return this.treeView.CheckBoxes; }
			set { this.treeView.CheckBoxes = value; }
		}

		/// <summary>
		/// Pobiera wszystkie elementy drzewa
		/// </summary>
		public List<ITree<TableOfContentTreeElement, TableOfContentTreeElement>> Entities
		{
			get
			{
				return this.treeView.Entities;
			}
		}

		
		/// <summary>
		/// Number of attachments ("zalacznik" elements) of the act the tree shows, read from its XML;
		/// 0 for an empty tree.
		/// </summary>
		public int AttachmentsCount
		{
			get
			{
				var element = this.treeView.Entities == null ? null : this.treeView.Entities.OfType<TableOfContentTreeElement>().FirstOrDefault(x => x.Xml != null);
				return element == null ? 0 : element.Xml.AncestorsAndSelf().Last().Descendants()
					.Count(x => x.Name.LocalName == RedactionalUnit.zalacznik.GetElementName());
			}
		}

		/// <summary>
		/// Pobiera zaznaczone elementy drzewa
		/// </summary>
		public IEnumerable<TableOfContentTreeElement> CheckedEntities
		{
			get
			{
				return this.treeView.CheckedEntities;
			}
		}
		

		#endregion

        private void treeView_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.Node != null)
            {
                // The clicked node is selected first, so the handlers of BeforePopup and of the
                // items read it as SelectedNode.
                this.treeView.SelectElement(e.Node.Tag as TableOfContentTreeElement);

                var args = new CancelEventArgs();
                if (this.BeforePopup != null)
                {
                    this.BeforePopup(this, args);
                }

                if (!args.Cancel)
                {
                    this.popupMenu.Show(this.treeView, this.treeView.PointToClient(Control.MousePosition));
                }
            }
        }

        void treeView_RefreshContent(object sender, EventArgs e)
        {
            if (this.RefreshContent != null)
            {
                // The sender is replaced with this control, so subscribers see the table of
                // contents rather than the inner tree.
                RefreshContent(this, e);
            }
        }

        void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                // element is null when the node's Tag is not a TableOfContentTreeElement, and
                // Navigate is still raised with it.
                TableOfContentTreeElement element = e.Node.Tag as TableOfContentTreeElement;

                if (this.Navigate != null)
                {
                    Navigate(this, new EventArgs<TableOfContentTreeElement>(element));
                }

            }
        }
        
		#endregion

        private void treeView_AfterChecked(object sender, TreeViewEventArgs e)
        {
        }
    }
}
