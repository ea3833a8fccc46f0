/*
 * Keeps the request's list of legal acts in Master.LegalActs, a list shared with the master
 * presenter and shown by the view. When the master raises its content-setup event, the presenter
 * takes the master's provider and sets the view to request or withdraw mode. It then handles the
 * view's add, delete and select events. Adds and deletes change the shared list and then call
 * SetLegalActs, which hands the list to the view and updates the add and remove flags.
 * ValidateInput re-checks IsValid, which needs at least one act. The append and select handlers
 * use legalActsProvider, so setup must run before them.
 */
namespace Solmeren.OfficeMailbox.Forms.Presentation.Controls
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Solmeren.CommonClasses;
    using Solmeren.OfficeMailbox.Forms.LegalActsProviders;
    using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
    using Solmeren.OfficeMailbox.Providers;
    using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
    using System.Collections.Generic;
    using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
    using Solmeren.Security;

    public class
        RequestContentControlPresenter : BaseControlPresenter<IRequestContentControlView,
                                                              IMasterPresenter>
    {
        /// <summary>
        /// Assigned only in Master_SetupContentControl and null until then; it picks both the
        /// append path and the view mode.
        /// </summary>
        ILegalActsProvider legalActsProvider;
        /// <summary>
        /// Built once in Initialize and given, as the same instance, to each withdraw dialog; this
        /// presenter never adds to it or removes from it.
        /// </summary>
        List<RequestAttachment> _actSelectedOnTree;

        public RequestContentControlPresenter(IRequestContentControlView view, IMasterPresenter master)
            : base(view, master) {
            // Without a master the setup handler is never attached, so the provider is never set.
            if (Master.IsNotNull()) {
                Master.SetupContentControl += Master_SetupContentControl;
            }
        }

        protected override void Initialize() {
            base.Initialize();
            View.AppendLegalAct += View_AppendLegalAct;
            View.DeleteLegalAct += View_DeleteLegalAct;
            View.LegalActSelected += View_LegalActSelected;
            // Must exist before the first append, because View_AppendLegalAct passes it to the
            // dialog.
            _actSelectedOnTree = new List<RequestAttachment>();
        }

        private void SetLegalActs() {
            // The view gets the master's list itself, so later adds and removes change the same
            // list the view holds.
            View.LegalActs = Master.LegalActs;
            // Both branches set the same flags, so the mode makes no difference here.
            switch (legalActsProvider.Type) {
                case LegalActsProviderTypes.Withdraw:
                    // For example, after the last act is deleted the count is 0 and removing is
                    // turned off.
                    View.CanRemoveLegalAct = Master.LegalActs.Count > 0;
                    View.CanAddLegalAct = true;
                    break;

                default:
                    View.CanRemoveLegalAct = Master.LegalActs.Count > 0;
                    View.CanAddLegalAct = true;
                    break;
            }
        }

        private void AddLegalAct(ILegalActInfo legalAct) {
            // Only an explicit No from the question stops an unsigned act; any other answer goes
            // on to the duplicate check.
            if (!legalAct.IsSigned) {
                DialogResult dr = View.ShowQuestion(string.Format("Akt prawny" +
                    "{1}{0}{1}NIE ZOSTAŁ podpisany bezpiecznym podpisem elektronicznym." +
                    "{1}Czy na pewno chcesz go wysłać do Redakcji Dziennika Urzędowego?",
                    legalAct.DisplayName, Environment.NewLine));
                if (DialogResult.No == dr) {
                    return;
                }
            }
            // Duplicates are matched on the main file path; a duplicate is never added, and
            // outside New mode the existing act is shown instead.
            var duplicatedAct = Master.LegalActs.Where(la => la.MainFile.FilePath == legalAct.MainFile.FilePath).FirstOrDefault();
            if (duplicatedAct != null) {
                View.ShowErrorMessage(string.Format("Plik aktu o nazwie {0} jest już dodany do innego aktu.!", legalAct.MainFile.FileName));
                if (legalActsProvider.Type == LegalActsProviderTypes.Zipx) {
                    return;
                }
                legalActsProvider.ShowLegalAct(legalAct);
            }
            else {
                Master.LegalActs.Add(legalAct);
                // Re-validates at once, so the step turns valid as soon as the first act is added.
                ValidateInput();
            }
        }

        /// <summary>
        /// Unlike AddLegalAct, this path has no file-path duplicate check and shows no message.
        /// </summary>
        private void AddLegalActToWithDraw(ILegalActInfo legalAct) {
            if (!legalAct.IsSigned) {
                DialogResult dr = View.ShowQuestion(string.Format("Akt prawny" +
                    "{1}{0}{1}NIE ZOSTAŁ podpisany bezpiecznym podpisem elektronicznym." +
                    "{1}Czy na pewno chcesz go wysłać do Redakcji Dziennika Urzędowego?",
                    legalAct.DisplayName, Environment.NewLine));
                if (DialogResult.No == dr) {
                    return;
                }
            }
            // For withdrawal, duplicates are matched on Id and skipped with no message.
            var duplicatedAct = Master.LegalActs.Where(la => la.Id == legalAct.Id).FirstOrDefault();
            if (duplicatedAct == null) {
                Master.LegalActs.Add(legalAct);
                ValidateInput();
            }
        }
        
        protected override bool IsValid() {
            return Master.LegalActs.Count > 0;
        }

        private void Master_SetupContentControl(object sender, EventArgs e) {
            if (Master.GetLegalActProvider() == null) {
                // The content step cannot run without a provider set on the master.
                throw new Exception("Dostawca aktów prawnych musi zostać zainicjowany!");
            }
            // Switching provider type clears the acts, because acts from one provider kind must
            // not stay in a request of another kind.
            if (legalActsProvider == null || legalActsProvider.Type != Master.GetLegalActProvider().Type) {
                legalActsProvider = Master.GetLegalActProvider();
                Master.LegalActs.Clear();
                SetLegalActs();
            }

            // Provider types not listed here leave the view in whatever mode it was in.
            switch (legalActsProvider.Type) {
                case LegalActsProviderTypes.Zipx:
                case LegalActsProviderTypes.NonZipx:
                    View.SetRequestMode();
                    break;

                case LegalActsProviderTypes.Withdraw:
                    View.SetWithdrawMode();
                    break;
            }
            // Runs on every setup, even when the provider type has not changed and the acts were
            // kept.
            ValidateInput();
        }

        private void View_LegalActSelected(object sender, EventArgs<ILegalActInfo> e) {
            // An empty selection is ignored, so the provider is never asked to show null.
            if (e.Entity == null) {
                return;
            }
            legalActsProvider.ShowLegalAct(e.Entity);
        }

        private void View_DeleteLegalAct(object sender, EventArgs<ILegalActInfo> e) {
            // SetLegalActs follows so the view's flags match the smaller list.
            Master.LegalActs.Remove(e.Entity);
            SetLegalActs();
        }

        private void View_AppendLegalAct(object sender, EventArgs e) {
            if (legalActsProvider.Type == LegalActsProviderTypes.Withdraw) {
                List<ILegalActInfo> actsToWithdraw = new List<ILegalActInfo>();
                // The dialog gets the master and the shared tree selection; its actsToWithdraw is
                // read only after an OK result.
                var dialog = new LegalActInfoWithdrawForm(Master, _actSelectedOnTree);
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK) {
                    actsToWithdraw.AddRange(dialog.actsToWithdraw);
                    // The list is cleared only on OK, so the dialog's result replaces the previous
                    // selection; on cancel nothing changes.
                    Master.LegalActs.Clear();
                }

                // On cancel actsToWithdraw is still empty, so this loop adds nothing.
                foreach (var act in actsToWithdraw) {
                    AddLegalActToWithDraw(act);
                }
            }
            else {
                // Outside withdraw mode the provider's own selection is used. For example, a
                // 101-character file name is rejected with a message, while a 100-character name
                // goes on to AddLegalAct.
                var acts = legalActsProvider.SelectLegalActs();
                foreach (var act in acts) {
                    // Names over 100 characters are rejected one by one; the other acts are still
                    // added.
                    if (act.MainFile != null && act.MainFile.FileName.Length > 100) {
                        string errMsg = string.Format("Za długa nazwa pliku: {0}{1}Plik nie został dodany!", act.MainFile.FileName, Environment.NewLine);
                        View.ShowErrorMessage(errMsg);
                    }
                    else {
                        AddLegalAct(act);
                    }
                }
            }
            // Called after every append so CanRemoveLegalAct follows the new count.
            SetLegalActs();
        }
    }
}
