using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraTab;
using Legislator.Configuration.Models;
using Solmeren.CommonClasses;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Forms;

namespace VELVENEX.Editor.UI.Forms
{
    /// <summary>
    /// The tracking-changes half of the window: the user editing a document in tracking-changes mode is one of its
    /// users in his colour, the changes marked in each tab go into the package's tracked changes on saving, and a
    /// marked change is accepted or rejected from the text's menu, as the binary-attachment tab does for an
    /// attachment.
    /// </summary>
    public partial class EditorForm
    {
        /// <summary>
        /// The user as the tracked changes are signed in this window (the user name of the options, read anew each
        /// time, so a name changed in the options gives another user), in the colour the editor marks with.
        /// </summary>
        internal UserTrackingChange GetTrackingChangesUser()
        {
            var settings = this.ConfigFileController.ConfigFile.EditorSettings;
            return new UserTrackingChange
            {
                Key = settings.GetTrackingChangesUserName(false),
                UserName = settings.GetTrackingChangesUserName(true),
                AuthorName = settings.UserName,
                AuthorFunction = settings.UserFunction,
                AuthorOrganizationalUnit = settings.UserOrganizationalUnit,
                ChangeColor = this.MainEditor.GetUserColor()
            };
        }

        /// <summary>
        /// On opening a document in tracking-changes mode: the user is added to its users, whom the side panel
        /// lists in their colours, and the editors offer accepting and rejecting the change under the caret.
        /// </summary>
        private void InitializeTrackingChanges()
        {
            if (!this.ZipxConf.UnitTrackingChanges.TrackingChangesMode)
                return;

            this.ZipxConf.UnitTrackingChanges.AddUser(GetTrackingChangesUser());
            this.NavigateControl.UpdateUserColorsPanel(this.ZipxConf);
            foreach (XtraTabPage page in this.EditorTabs.TabPages)
            {
                var editor = getEditor(page);
                if (editor != null)
                {
                    editor.BeforeShowPopupMenu -= TrackingChanges_BeforeShowPopupMenu;
                    editor.BeforeShowPopupMenu += TrackingChanges_BeforeShowPopupMenu;
                }
            }
        }

        /// <summary>
        /// Takes the changes marked in each tab's text into the package's tracked changes (before the configuration
        /// is written into the package).
        /// </summary>
        private void RecordTrackingChanges()
        {
            if (!this.ZipxConf.UnitTrackingChanges.TrackingChangesMode)
                return;

            var user = GetTrackingChangesUser();
            foreach (XtraTabPage page in this.EditorTabs.TabPages)
            {
                var editor = getEditor(page);
                if (editor != null)
                {
                    var relation = page.Tag as InternalRelation;
                    this.ZipxConf.UnitTrackingChanges.AddChanges(editor.GetXml(false), relation == null ? null : relation.Id, user);
                }
            }
        }

        private void TrackingChanges_BeforeShowPopupMenu(object sender, EventArgs<PopupMenu> e)
        {
            var editor = sender as EditorControl;
            var changes = this.ZipxConf.UnitTrackingChanges;
            // Under AuthorOnly only the document's author may accept or reject, as on the binary-attachment tab.
            if (editor == null || (changes.Strategy == UnitTrackingChangesStrategy.AuthorOnly &&
                !this.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(true).Equals(changes.Author)))
                return;

            DocumentRange range = GetTrackedChange(editor);
            if (range == null)
                return;

            var types = this.ConfigFileController.ConfigFile.EditorSettings.AcceptanceTypes;
            var items = types.Disabled
                ? new List<AcceptanceTypeData>
                {
                    new AcceptanceTypeData() { CauseRequired = false, Kind = UnitTrackingChangeStatus.Accepted, Name = "Akceptacja" },
                    new AcceptanceTypeData() { CauseRequired = true, Kind = UnitTrackingChangeStatus.Rejected, Name = "Odrzucenie" }
                }
                : types.Where(x => x.Kind == UnitTrackingChangeStatus.Accepted || x.Kind == UnitTrackingChangeStatus.Rejected).ToList();
            bool first = true;
            foreach (var type in items)
            {
                var item = new BarButtonItem(e.Entity.Manager, (type.Kind == UnitTrackingChangeStatus.Accepted ? "Zaakceptuj zmianę: " : "Odrzuć zmianę: ") + type.Name) { Tag = type };
                item.ItemClick += (s, a) => DecideTrackedChange(editor, range, a.Item.Tag as AcceptanceTypeData);
                e.Entity.AddItem(item).BeginGroup = first;
                first = false;
            }
        }

        /// <summary>
        /// The marked change the caret is in or just after: the characters around it formatted as it is (added:
        /// underlined, deleted: struck out, in its author's colour); null outside a change.
        /// </summary>
        private static DocumentRange GetTrackedChange(EditorControl editor)
        {
            int caret = editor.Document.CaretPosition.ToInt();
            int length = editor.Document.Range.Length;
            string mark = GetChangeMark(editor, caret, length);
            if (mark == null)
            {
                mark = GetChangeMark(editor, --caret, length);
                if (mark == null)
                    return null;
            }

            int start = caret, end = caret + 1;
            while (GetChangeMark(editor, start - 1, length) == mark)
                start--;
            while (GetChangeMark(editor, end, length) == mark)
                end++;
            return editor.Document.CreateRange(start, end - start);
        }

        private static string GetChangeMark(EditorControl editor, int position, int length)
        {
            if (position < 0 || position >= length)
                return null;

            var range = editor.Document.CreateRange(position, 1);
            if (editor.Document.GetText(range).IndexOfAny(new[] { '\r', '\n' }) >= 0)
                return null;
            CharacterProperties properties = editor.Document.BeginUpdateCharacters(range);
            try
            {
                bool deleted = properties.ForeColor.IsDeleted(properties.Strikeout == StrikeoutType.Single);
                bool added = properties.ForeColor.IsAdded(properties.Underline == UnderlineType.Single);
                return deleted || added ? (deleted ? "D" : "A") + properties.ForeColor.Value.ToArgb() : null;
            }
            finally
            {
                editor.Document.EndUpdateCharacters(properties);
            }
        }

        /// <summary>
        /// Accepts or rejects the marked change of the range as the binary-attachment tab does an attachment's: the
        /// change's record gets the decision, its author and date, the acceptance type and, where the type asks for
        /// it, the cause. The text follows the decision: an accepted addition or rejected deletion stays unmarked,
        /// an accepted deletion or rejected addition goes.
        /// </summary>
        private void DecideTrackedChange(EditorControl editor, DocumentRange range, AcceptanceTypeData type)
        {
            string cause = null;
            if (type.CauseRequired)
            {
                using (var reasonForm = new SimpleEditorForm(null) { Text = "Przyczyna odrzucenia:", TrackingChanges = false, ShowDescriptionPanel = false, ShowEditBars = false, Width = 800, Height = 600, StartPosition = FormStartPosition.CenterParent })
                {
                    if (reasonForm.ShowDialog(this) != DialogResult.OK)
                        return;
                    cause = reasonForm.EditorText;
                }
            }

            // The change is recorded first, so a change marked since the last saving is decided as well.
            RecordTrackingChanges();

            string text = editor.Document.GetText(range).TrimEnd('\r', '\n');
            string mark = GetChangeMark(editor, range.Start.ToInt(), editor.Document.Range.Length);
            bool deleted = mark.StartsWith("D");
            int color = int.Parse(mark.Substring(1));
            var relation = editor.Parent is XtraTabPage ? (editor.Parent as XtraTabPage).Tag as InternalRelation : null;
            string attachmentId = relation == null ? string.Empty : relation.Id;
            var change = this.ZipxConf.UnitTrackingChanges.Reverse()
                .Where(x => (x.AttachmentId ?? string.Empty) == attachmentId)
                .SelectMany(x => x.Changes)
                .FirstOrDefault(x => x.Status == UnitTrackingChangeStatus.None && x.Deleted == deleted && x.Text == text &&
                    this.ZipxConf.UnitTrackingChanges.UsersChanges.Any(u => u.ChangeColorName == x.TextColor && u.ChangeColor.ToArgb() == color));
            if (change != null)
            {
                change.Status = type.Kind;
                change.StatusAuthor = this.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(false);
                change.StatusDate = DateTime.Now;
                change.StatusDescription = cause;
                change.AcceptanceType = type.Name;
            }

            if (deleted == (type.Kind == UnitTrackingChangeStatus.Accepted))
            {
                editor.Document.Delete(range);
            }
            else
            {
                CharacterProperties properties = editor.Document.BeginUpdateCharacters(range);
                properties.ForeColor = Color.Black;
                properties.Underline = UnderlineType.None;
                properties.Strikeout = StrikeoutType.None;
                editor.Document.EndUpdateCharacters(properties);
            }
            this.NavigateControl.UpdateUserColorsPanel(this.ZipxConf);
            this.IsModified = true;
        }
    }
}
