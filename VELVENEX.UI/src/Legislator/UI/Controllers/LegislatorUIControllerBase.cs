/*
 * Gives Legislator UI controllers shared helpers for the static WaitForm and for closing an
 * editor. The Show methods run message through FormatString only when at least one argument is
 * supplied; otherwise the text is shown unchanged. HideWaitForm acts only while the form is
 * visible.
 */
using System;
using Solmeren.Core.UI.Views;
using Solmeren.WindowsForms.Splash;
using VELVENEX.Editor.UI.Forms;
using Legislator.Forms.Controllers;
using System.Windows.Forms;

namespace Legislator.UI.Controllers
{
    public abstract class LegislatorUIControllerBase : ILegislatorUIControllerBase
    {
        public void HideWaitForm()
        {
            if (WaitForm.IsVisible())
            {
                WaitForm.Hide();
                // Pumps pending messages right after hiding, before the cursor is restored.
                Application.DoEvents();
                Cursor.Current = Cursors.Default;
            }
        }

        public void ShowWaitFormWithHeader(string header, string message, params string[] args)
        {
            if (args.IsNotNull() && args.Length > 0)
            {
                WaitForm.Show(header, message.FormatString(args));
            }
            else
            {
                WaitForm.Show(header, message);
            }
        }

        public void ShowWaitForm(string message, params string[] args)
        {
            if (args.IsNotNull() && args.Length > 0)
            {
                WaitForm.Show(message.FormatString(args));
            }
            else
            {
                WaitForm.Show(message);
            }
        }
        
        protected void CloseEditor(Form form)
        {
            if (form.IsNotNull())
            {
                // Forms that are not an EditorForm are left open.
                EditorForm editorForm = form as EditorForm;
                if (editorForm.IsNotNull())
                {
                    // AbortNow is set before Close, so it is already true while the editor closes.
                    editorForm.AbortNow = true;
                    editorForm.Close();
                }
            }
        }
    }
}
