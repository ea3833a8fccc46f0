/*
 * Opens the tab-order window for an XtraTabControl as a modeless form and reacts when it closes.
 * Show records the control and the window in the tabs and tabOrderForm properties. OnFormClosed
 * uses them to offer renumbering of all attachments of the parent EditorForm when the user moved
 * any tab.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraTab;
using Legislator.Forms.Controllers;
using Legislator.DependencyInjection;

namespace VELVENEX.Editor.UI.Forms
{
    public class TabOrderFormController
    {
        private IMessageBoxControllerSingleton MessageBoxController;

        private XtraTabControl tabs { get; set; }

        private TabOrderForm tabOrderForm { get; set; }

        public TabOrderFormController()
        {
            this.MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
        }

        public void Show(XtraTabControl control)
        {
            // An open order window for the same tab control is reused and its list reloaded
            // instead of opening a second one; one for another control is closed first.
            TabOrderForm openForm = null;
            foreach (Form form in Application.OpenForms)
            {
                if (form is TabOrderForm)
                {
                    if (((TabOrderForm)form).Control != control)
                    {
                        openForm = form as TabOrderForm;
                        break;
                    }
                    // A reused window keeps the FormClosed handler of the controller that opened
                    // it, since this branch only records the window and does not subscribe.
                    this.tabOrderForm = form as TabOrderForm;
                    this.tabOrderForm.Activate();
                    this.tabOrderForm.LoadControl(-1);
                    return;
                }
            }

            if (openForm != null)
            {
                openForm.Close();
            }
            this.tabs = control;
            this.tabOrderForm = new TabOrderForm(control);
            this.tabOrderForm.FormClosed += this.OnFormClosed;
            this.tabOrderForm.Show();
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Pending messages are processed before Moved is read and the question is shown. A
            // window that is still visible is hidden first, so it does not stay on screen
            // alongside the question.
            Application.DoEvents();
            bool moved = false;
            if (this.tabOrderForm.IsNotNull())
            {
                moved = this.tabOrderForm.Moved;
                if (this.tabOrderForm.Visible)
                {
                    this.tabOrderForm.Hide();
                    Application.DoEvents();
                }
            }

            if (moved && this.tabs.IsNotNull())
            {
                EditorForm form = this.tabs.GetParentForm<EditorForm>();
                // Renumbering runs only after a Yes answer, and only when the tab control still
                // has an EditorForm as its parent.
                if (form.IsNotNull() && MessageBoxController.ShowQuestion("Czy przenumerować załączniki?") == DialogResult.Yes)
                {
                    form.RenumerateAllAttachments();
                }
            }
        }
    }
}
