/*
 * Extends the find dialog with a replacement box and a Replace button, enlarging the form and
 * moving Close down to make room. Replace works on the current match held in FoundRange, searching
 * first when there is none. It then searches again so the next match is ready for the next click.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace VELVENEX.Data.Extensions
{
    /// <summary>
    /// Okno wyszukiwania i zamiany tekstu w edytorze HTML: "Zamień" zastępuje bieżące trafienie
    /// i szuka następnego.
    /// </summary>
    public class FindReplaceForm : FindTextForm
    {
        readonly TextEdit txtReplace = new TextEdit { Location = new Point(100, 46), Width = 220 };
        readonly SimpleButton btnReplace = new SimpleButton { Text = "Zamień", Location = new Point(330, 44), Width = 120 };

        FindReplaceForm(WebBrowser editor, string textToFind)
            : base(editor, textToFind, "Znajdź i zamień")
        {
            ClientSize = new Size(462, 114);
            btnClose.Location = new Point(330, 78);
            Controls.Add(new LabelControl { Text = "Zamień na:", Location = new Point(12, 49) });
            Controls.Add(txtReplace);
            Controls.Add(btnReplace);
            btnReplace.Click += (s, e) =>
            {
                // When there is no current match and FindNext finds none, nothing is replaced, and
                // FindNext has already shown its message.
                if (FoundRange != null || FindNext())
                {
                    WebBrowserExtensions.Replace(FoundRange, txtReplace.Text);
                    FindNext();
                }
            };
        }

        /// <summary>Pokazuje okno wyszukiwania i zamiany nad formą edytora.</summary>
        public static new void FindText(WebBrowser editor, string textToFind)
        {
            // The new modifier hides the base FindText, so only calls made through FindReplaceForm
            // open this dialog. The using block disposes the dialog after it closes.
            using (var form = new FindReplaceForm(editor, textToFind))
            {
                form.ShowDialog(editor.ParentForm());
            }
        }
    }
}
