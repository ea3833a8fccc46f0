/*
 * A modal find dialog for a WebBrowser editor. FindNext passes the typed text to Editor.FindText
 * and keeps the returned range in FoundRange for subclasses such as the replace dialog. The
 * protected constructor builds the layout and buttons. The static FindText shows the dialog owned
 * by the editor's parent form and disposes it when it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using mshtml;

namespace VELVENEX.Data.Extensions
{
    /// <summary>
    /// Okno wyszukiwania tekstu w edytorze HTML; każde "Znajdź następny" szuka od ostatniego
    /// trafienia (WebBrowserExtensions.FindText).
    /// </summary>
    public class FindTextForm : XtraForm
    {
        protected readonly WebBrowser Editor;
        protected readonly TextEdit txtFind = new TextEdit { Location = new Point(100, 12), Width = 220 };
        protected readonly SimpleButton btnFindNext = new SimpleButton { Text = "Znajdź następny", Location = new Point(330, 10), Width = 120 };
        /// <summary>
        /// DialogResult Cancel makes this button close the modal dialog without a click handler.
        /// </summary>
        protected readonly SimpleButton btnClose = new SimpleButton { Text = "Zamknij", DialogResult = DialogResult.Cancel, Width = 120 };

        /// <summary>Ostatnio znalezione wystąpienie (null, gdy brak).</summary>
        protected IHTMLTxtRange FoundRange { get; private set; }

        protected FindTextForm(WebBrowser editor, string textToFind, string caption)
        {
            Editor = editor;
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(462, 80);
            Controls.Add(new LabelControl { Text = "Znajdź:", Location = new Point(12, 15) });
            Controls.Add(txtFind);
            Controls.Add(btnFindNext);
            btnClose.Location = new Point(330, 44);
            Controls.Add(btnClose);
            // Enter runs Find next and Escape closes the dialog.
            AcceptButton = btnFindNext;
            CancelButton = btnClose;
            // A null starting text becomes empty.
            txtFind.Text = textToFind ?? string.Empty;
            btnFindNext.Click += (s, e) => FindNext();
        }

        protected bool FindNext()
        {
            // FoundRange is replaced on every search, so a failed search clears the previous
            // match, which the Replace button depends on.
            FoundRange = Editor.FindText(txtFind.Text, 0);
            // An empty search text fails without a message; only a non-empty text that is not
            // found is reported.
            if (FoundRange == null && !string.IsNullOrEmpty(txtFind.Text))
            {
                XtraMessageBox.Show(this, "Nie znaleziono tekstu \"" + txtFind.Text + "\".", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return FoundRange != null;
        }

        /// <summary>Pokazuje okno wyszukiwania nad formą edytora.</summary>
        public static void FindText(WebBrowser editor, string textToFind)
        {
            using (var form = new FindTextForm(editor, textToFind, "Znajdź"))
            {
                form.ShowDialog(editor.ParentForm());
            }
        }
    }
}
