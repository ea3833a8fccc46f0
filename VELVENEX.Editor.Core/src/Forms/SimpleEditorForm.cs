/*
 * Builds a dialog around a SimpleEditorControl: a description panel and a bar of style buttons at
 * the top, OK and Cancel at the bottom. It exposes the editor's text, RTF and tracking flag and
 * the description as properties, which the caller sets before showing and reads afterwards. The
 * style buttons act directly on the editor's current selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.API.Native;
using Solmeren.Zipx.Package.Properties;
using VELVENEX.Editor.Core.Controls;

namespace VELVENEX.Editor.Core.Forms
{
    /// <summary>
    /// A small text editor in a dialog: formatted text (optionally with its changes tracked) and,
    /// above it, a description.
    /// </summary>
    public class SimpleEditorForm : XtraForm
    {
        private readonly SimpleEditorControl editor = new SimpleEditorControl { Dock = DockStyle.Fill };
        private readonly Panel descriptionPanel = new Panel { Dock = DockStyle.Top, Height = 70, Padding = new Padding(5) };
        private readonly TextBox description = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
        private readonly FlowLayoutPanel editBars = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };

        public SimpleEditorForm(IZipxConfiguration zipxConf)
        {
            editor.ZipxConf = zipxConf;

            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(600, 400);

            descriptionPanel.Controls.Add(description);
            // The label is added after the text box, so it docks first and sits above the text box
            // that fills the rest of the panel.
            descriptionPanel.Controls.Add(new Label { Text = "Opis:", Dock = DockStyle.Top, Height = 18 });

            AddFontStyleButton("B", FontStyle.Bold, (p, v) => p.Bold = v, p => p.Bold);
            AddFontStyleButton("I", FontStyle.Italic, (p, v) => p.Italic = v, p => p.Italic);
            // Underline counts as on only when it is Single. Any other underline type reads as
            // off, so a click sets Single.
            AddFontStyleButton("U", FontStyle.Underline, (p, v) => p.Underline = v ? UnderlineType.Single : UnderlineType.None, p => p.Underline == UnderlineType.Single);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Width = 75 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 75 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // Only CancelButton is set, so Enter does not press OK.
            CancelButton = cancel;

            // Docking runs in reverse order of adding. The buttons take the bottom edge and the
            // description panel the top. The edit bar docks below the description, and the editor,
            // added first, fills what is left.
            Controls.Add(editor);
            Controls.Add(editBars);
            Controls.Add(descriptionPanel);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Whether the changes typed in are marked as the tracking-changes editor marks them.
        /// </summary>
        public bool TrackingChanges
        {
            get { return editor.TrackingChanges; }
            set { editor.TrackingChanges = value; }
        }

        public string RtfText
        {
            get { return editor.RtfText; }
            set { editor.RtfText = value; }
        }

        /// <summary>
        /// The text without formatting.
        /// </summary>
        public string EditorText
        {
            get { return editor.Text; }
        }

        public string Description
        {
            get { return description.Text; }
            set { description.Text = value; }
        }

        public bool ShowDescriptionPanel
        {
            get { return descriptionPanel.Visible; }
            set { descriptionPanel.Visible = value; }
        }

        /// <summary>
        /// Whether the bold / italic / underline buttons show above the text.
        /// </summary>
        public bool ShowEditBars
        {
            get { return editBars.Visible; }
            set { editBars.Visible = value; }
        }

        private void AddFontStyleButton(string text, FontStyle style, Action<CharacterProperties, bool> set, Func<CharacterProperties, bool?> get)
        {
            var button = new Button { Text = text, Width = 28, Font = new Font(Font, style) };
            button.Click += (sender, e) =>
            {
                // Between BeginUpdateCharacters and EndUpdateCharacters, the click reads the
                // selection's current value. True turns the style off; false, or null for a mixed
                // selection, turns it on. Example: a half-bold selection gives null, so the click
                // makes all of it bold.
                var properties = editor.Document.BeginUpdateCharacters(editor.Document.Selection);
                set(properties, get(properties) != true);
                editor.Document.EndUpdateCharacters(properties);
                // Focus goes back to the editor so typing can continue right after a click.
                editor.Focus();
            };
            editBars.Controls.Add(button);
        }
    }
}
