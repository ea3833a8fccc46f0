/*
 * Keeps the legal acts the user has picked for withdrawal, passes issue, page and attachment
 * lookups to the master presenter, and turns the picked attachments into legal act info objects
 * for the request. The control counts as valid once at least one act is picked. A selection set
 * from outside is pruned to acts the master still lists, and progress calls go straight to the
 * view.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Solmeren.Common.Enumerations;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Models;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Controls
{
    public class LegalActToWithdrawControlPresenter : BaseControlPresenter<ILegalActToWithdrawControlView,IMasterPresenter>
    {
        List<RequestAttachment> _selectedActs;

        public LegalActToWithdrawControlPresenter(ILegalActToWithdrawControlView view, IMasterPresenter master)
            : base(view, master)
        {
            // Starts empty, so IsValid reports false until AddAct or SetSelectedAct supplies acts.
            _selectedActs = new List<RequestAttachment>();
        }

        public List<IssuesWithAttachmentsModel> GetIssuesWithAttachment(int pageID)
        {
            // Without a master, this lookup and the two below return null rather than an empty
            // list.
            if (Master != null)
            {
                return Master.GetIssues(pageID);
            }
            return null;
        }

        public List<RequestAttachment> GetAttachments(int issueID)
        {
            if (Master != null)
            {
                return Master.GetIssuseAttachments(issueID);
            }
            return null;
        }

        public List<int> GetPagesID()
        {
            if (Master != null)
            {
                return Master.GetPagesId();
            }
            return null;
        }

        public void AddAct(RequestAttachment act)
        {
            _selectedActs.Add(act);
        }

        public void RemoveAct(RequestAttachment act)
        {
            _selectedActs.Remove(act);
        }

        public List<ILegalActInfo> GetSelectedAct()
        {
            var result = new List<ILegalActInfo>();
            foreach (var item in _selectedActs)
            {
                LegalActToWithdrawInfo lawi = new LegalActToWithdrawInfo();
                // Falls back to the genitive form when the nominative is null or empty, so the
                // genitive then serves as both names.
                string leg = item.LegislativeBodyNominative.IsNotNullOrEmpty() 
                    ? item.LegislativeBodyNominative : item.LegislativeBodyGenetive;
                LegislativeBody lb = new LegislativeBody(leg, item.LegislativeBodyGenetive);
                LegalActType lat = item.Kind;
                // If ActDate does not parse, TryParse leaves dt at DateTime.MinValue, which then
                // stands for no date.
                DateTime dt = DateTime.MinValue;
                DateTime.TryParse(item.ActDate, out dt);
                // The literal text "1-01-01" is also treated as no date even when it parses.
                if (dt != DateTime.MinValue && item.ActDate == "1-01-01")
                {
                    dt = DateTime.MinValue;
                }
                // Maps Kind to the common LegalActType by its name; Enum.Parse throws if that name
                // has no match in the target enum.
                lawi.SetMark(item.ID, (Solmeren.Common.Enumerations.LegalAct.LegalActType)Enum.Parse(typeof(Solmeren.Common.Enumerations.LegalAct.LegalActType), lat.ToString()), lb, dt, item.ActNumber, item.Title);
                lawi.SetMainFile(item.FileName);
                result.Add(lawi);
            }
            return result;
        }

        public bool IsSelected(RequestAttachment attachment)
        {
            // Matches on both ID and IssueID, so the same attachment ID under another issue does
            // not count as selected.
            var result = _selectedActs
                .Where(s => s.ID == attachment.ID && s.IssueID == attachment.IssueID)
                .FirstOrDefault();
            if (result == null)
            {
                return false;
            }
            return true;
        }

        protected override bool IsValid()
        {
            return _selectedActs.Count > 0;
        }


        public void ShowProgress(int value, int max, string message)
        {
            if (View != null)
            {
                View.ShowProgress();
                View.OnStatus(message);
                View.OnProgress(value, max);
            }
        }

        public void HideProgress()
        {
            if (View != null)
            {
                View.HideProgress();
            }
        }

        public void ChangeValue(int value, int max)
        {
            if (View != null)
            {
                View.OnProgress(value, max);
            }
        }

        public void SetSelectedAct(List<RequestAttachment> selectedActs)
        {
            if (selectedActs != null)
            {
                // Keeps the caller's list itself, not a copy, so the pruning below also changes
                // the caller's list.
                _selectedActs = selectedActs;
                CheckSelectedActs();
            }
        }

        private void CheckSelectedActs()
        {
            if (_selectedActs != null)
            {
                // Drops each selected act whose ID is not among Master.LegalActs; i-- keeps the
                // index on the item that shifted into the removed slot.
                for (int i = 0; i < _selectedActs.Count; i++)
                {
                    var act = Master.LegalActs
                         .Where(l => l.Id == _selectedActs[i].ID)
                         .FirstOrDefault();
                    if (act == null)
                    {
                        _selectedActs.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        public List<RequestAttachment> GetSelectedActOnTree()
        {
            // Returns the internal list, so changes made by the caller alter the selection and
            // what IsValid reports.
            return _selectedActs;
        }
    }
}
