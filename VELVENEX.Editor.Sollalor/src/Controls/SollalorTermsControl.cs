/*
 * Shows the terms of one legislative body, with the sessions of each term, in a tree. The
 * constructor builds the tree control. Setup loads the terms from the legal acts service, newest
 * DateFrom first, and then loads the sessions of each term. It collects one root element per term
 * and one child element per session in a flat list, then hands that list to the tree. The tree's
 * Entities are assigned only in Setup, so Setup must run before the tree has content, and it can
 * run again to reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Core.TreeFramework;
using Solmeren.WindowsForms.ControlLibrary;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using VELVENEX.Editor.Sollalor.Data;
using VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService;
using VELVENEX.Editor.Services;

namespace VELVENEX.Editor.Sollalor.Controls
{
    public class SollalorTermsControl : XtraUserControl
    {
        /// <summary>
        /// Passed to the tree control at construction; Setup reads its Id for loading and its Name
        /// for the warning text.
        /// </summary>
        private LegislativeBody legislativeBody;
    
        private List<Term> terms;
        
        private List<Session> sessions;
        
        #region [ Content ]

        /// <summary>
        /// Flat list of term roots and session children together; each session element is created
        /// with its term's root element as second argument.
        /// </summary>
        private List<TermTreeElement> entities;

        #endregion

        #region [ Properties ]
		
		/// <summary>
		/// False before Setup and also after a failed term load, since a null result is replaced
		/// with an empty list.
		/// </summary>
		public bool HasTerms
		{
			get
			{
				return terms.Count > 0;
			}
		} 

        #endregion

        #region [ Constructor ]

        public SollalorTermsControl(LegislativeBody legislativeBody, bool isReadOnly)
        {
            // Must be assigned before InitializeTreeView, which passes it on to the tree control.
            this.legislativeBody = legislativeBody;
            InitializeComponent();
            InitializeTreeView(isReadOnly);

            this.sessions = new List<Session>();
            this.terms = new List<Term>();
            this.entities = new List<TermTreeElement>();
        }

        #endregion
		
		#region [ Methods ]

        internal void Setup()
        {
            // Both lists start empty on each call, so repeated calls do not pile up sessions from
            // earlier loads.
            terms.Clear();
            sessions.Clear();

            IEnumerable<Term> loadedTerms = LegalActsServiceProxy.Instance.GetTerms(legislativeBody.Id);

            // A null result is reported as a warning and treated as no terms, so the tree is left
            // empty instead of throwing.
            if (loadedTerms == null)
            {
                VelvenexMessageBox.ShowWarning(String.Format("Błąd pobrania listy kadencji {0}!", legislativeBody.Name));
                loadedTerms = new List<Term>();
            }

            // Newest start date first; term roots enter entities in this order, each followed by
            // its own sessions.
            this.terms = loadedTerms.OrderByDescending(x=>x.DateFrom).ToList();
            
            entities.Clear();            

			foreach (Term term in this.terms)
            {
                var root = AddRoot(term);

                IEnumerable<Session> termSessions = LegalActsServiceProxy.Instance.GetSessions(term.Id);

                if (termSessions == null)
                {
                    VelvenexMessageBox.ShowWarning(String.Format("Błąd pobrania listy posiedzeń dla {0}!", term.Name));
                    // The term's root was already added above, so a term whose sessions fail to
                    // load still appears, just without children.
                    continue;
                }

                this.sessions.AddRange(termSessions.ToList());

                foreach (Session session in termSessions)
                {
                    AddSession(root, session);
                }
            }    

            // OfType keeps only elements that implement ITree<TermTreeElement, object>, and the
            // tree receives a new list on each call.
            treeView.Entities = this.entities.OfType<ITree<TermTreeElement, object>>().ToList();
        }
       
        private void AddSession(TermTreeElement root, Session session)
        {
            TermTreeElement item = new TermTreeElement(session, root);
            this.entities.Add(item);
        }

        private TermTreeElement AddRoot(Term term)
        {
            TermTreeElement result = new TermTreeElement(term);
            entities.Add(result);
            return result;
        }

		#endregion

		#region [ Components ]

        private System.ComponentModel.IContainer components = null;

        private SollalorTermsTreeControl treeView;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SollalorTermsControl";
            this.Size = new System.Drawing.Size(523, 497);
            this.ResumeLayout(false);
        }

        private void InitializeTreeView(bool isReadOnly)
        {
            treeView = new SollalorTermsTreeControl(legislativeBody, isReadOnly);
            treeView.Dock = DockStyle.Fill;
            // The tree fills the whole control and its filter is hidden.
            treeView.ShowFilter = false;

            Controls.Add(treeView);
        }
		#endregion
    }
}
