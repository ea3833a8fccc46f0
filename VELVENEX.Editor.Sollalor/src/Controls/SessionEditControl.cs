/*
 * Edits one session record through DevExpress editors: a term picked from a lookup, a meeting type
 * chosen from all TermType values shown by their descriptions, a date, a number and a free-text
 * description. Each property reads or writes its editor directly, so the control holds no other
 * state. Terms must be assigned before Term, because the Term setter searches the current term
 * list. IsValid checks the required fields before the caller uses the values.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService;

namespace VELVENEX.Editor.Sollalor.Controls
{
    public partial class SessionEditControl : XtraUserControl
    {
        public IEnumerable<Term> Terms 
        {
            get { return cbxTerms.Properties.DataSource as IEnumerable<Term>; }
			set 
			{ 
				if (value != null)
				{
					// The sequence is copied into a list so it is enumerated only once. A null
					// value leaves the previous list in place, and a non-empty list selects its
					// first item.
					var dataSource = value.ToList();
					cbxTerms.Properties.DataSource = dataSource;
					cbxTerms.Properties.ShowHeader = false;
					cbxTerms.Properties.ShowFooter = false;
					if (dataSource.Count > 0)
						cbxTerms.EditValue = dataSource[0];
				}
			}
        }
        public Term Term 
        {
            get { return (Term)cbxTerms.EditValue; }
            set
            {
                // Matching by Id selects the list's own instance, even when the given Term is a
                // different object. With no list, a null value or no match, the selection stays as
                // it was.
                if (Terms != null && value != null)
                {
					var dataSource = Terms.ToList();
					foreach (var t in dataSource)
					{
						if (t.Id == value.Id)
						{
							cbxTerms.EditValue = t;
							break;
						}
					}
                }
            }
        }
        public TermType TermType
        {
            get { return (TermType)txtMeetingType.EditValue; }
            set { txtMeetingType.EditValue = value; }
        }

     
        public System.DateTime? Date
        {
            get { return txtMeetingDate.GetDateTime(); }
            set { txtMeetingDate.SetDateTime(value); }
        }
        public string Number
        {
            get
            {
                return txtMeetingNumber.Text;
            }
            set
            {
                txtMeetingNumber.Text = value;
            }
        }
        public string Description
        {
            get { return txtMeetingDescription.Text; }
            set { txtMeetingDescription.Text = value; }
        }

        public SessionEditControl()
        {
            InitializeComponent();
            txtMeetingType.Properties.DataSource = EnumExtensions.GetEnumValues<TermType>();
            txtMeetingType.Properties.ShowHeader = false;
            txtMeetingType.Properties.ShowFooter = false;
            txtMeetingType.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            txtMeetingType.Properties.DisplayFormat.Format = new EnumDescriptionFormatter();
            txtMeetingType.Refresh();
        }

        /// <summary>
        /// Ustaw rodzaj posiedzenia na podstawie nazwy organu ustawodawczego.
        /// </summary>
        /// <param name="legislativeBodyName">Nazwa organu ustawodawczego</param>
        public void SetTermType(string legislativeBodyName)
        {
            // Only the first space-separated word is used, lowercased, and matched as a substring
            // of each type's description. For example, "Rada Miasta" searches for "rada". The
            // first match wins, and no match leaves the type unchanged.
            string[] lbName = legislativeBodyName.Trim().Split(new char[] { ' ' });
            if (lbName.Length > 0)
            {
                string bodyNameToLower = lbName[0].ToLower();
                var termTypes= txtMeetingType.Properties.DataSource as IEnumerable<TermType>;
                foreach(var tt in termTypes)
                {
                    if (tt.GetDescription().ToLower().Contains(bodyNameToLower))
                    {
                        txtMeetingType.EditValue = tt;
                        return;
                    }
                }
            }
        }

		public bool IsValid()
		{
			var type = txtMeetingType.EditValue as TermType?;
			// Checks run in a fixed order: term, then number, then date. Only the first missing
			// field is reported.
			if (this.Term == null)
			{
				VelvenexMessageBox.ShowWarning("Nie wybrano kadencji!");
				return false;
			}
			if (string.IsNullOrEmpty(this.Number))
			{
				VelvenexMessageBox.ShowWarning("Nie wybrano numeru posiedzenia!");
				return false;
			}
			if (!this.Date.HasValue)
			{
				VelvenexMessageBox.ShowWarning("Nie wybrano daty posiedzenia!");
				return false;
			}
			return true;
		}

        private void txtMeetingType_GetNotInListValue(object sender, DevExpress.XtraEditors.Controls.GetNotInListValueEventArgs e)
        {
            if (null != e)
            {
                try
                {
                    // The row index is cast straight to TermType, which treats it as the enum's
                    // numeric value. Any exception leaves e.Value unchanged.
                    e.Value = ((TermType)e.RecordIndex).GetDescription();
                }
                catch { }
            }
        }

    }
}
#pragma warning restore 1591
