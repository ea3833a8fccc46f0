using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using Solmeren.Zipx.Package.Properties;
using VELVENEX.Editor.Common;

namespace Legislator.Editor
{
    /// <summary>
    /// The rich edit control the legislative editors build on. It holds the package configuration of the document it
    /// edits and marks tracked changes: text added in tracking mode is underlined, text removed is struck out, both in
    /// the colour of the user who made the change. Changes made by commands are bracketed by BeforeMarkAs and
    /// AfterMarkAs, so the document is updated once for the whole change.
    /// </summary>
    public class LegislatorEditor : RichEditControl, ILegislatorEditor
    {
        /// <summary>
        /// Colours given to the users, chosen by their name so one user keeps the same colour in every document.
        /// </summary>
        private static readonly Color[] UserColors =
        {
            Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple,
            Color.DarkCyan, Color.Brown, Color.DeepPink, Color.Olive, Color.Navy
        };

        private int markDepth;

        public IZipxConfiguration ZipxConf { get; set; }

        /// <summary>
        /// True while the document is edited in tracking-changes mode.
        /// </summary>
        public bool TrackingChanges { get; set; }

        /// <summary>
        /// True while a command runs on the document.
        /// </summary>
        public bool IsBusy { get; set; }

        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        public ILogFileControllerSingleton LogFileController { get; private set; }

        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        public ConfigFile ConfigFile => ConfigFileController?.ConfigFile;

        /// <summary>
        /// The name tracked changes are signed with: the user name of the settings, else the Windows logon name.
        /// </summary>
        public virtual string UserName
        {
            get
            {
                string name = ConfigFile?.EditorSettings.GetTrackingChangesUserName(false);
                return string.IsNullOrEmpty(name) ? Environment.UserName : name;
            }
        }

        /// <summary>
        /// Raised when the number of paragraphs of the document changed.
        /// </summary>
        public event EventHandler ParagraphCountChanged;

        public LegislatorEditor()
        {
            // The controllers come from the container only at run time, so the designer can create the control.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
                LogFileController = MessageBoxController?.LogFileController;
                ConfigFileController = LogFileController?.ConfigFileController;
            }

            KeyDown += (sender, e) => OnKeyDownEvent(sender, e);
            KeyUp += (sender, e) => OnKeyUpEvent(sender, e);
        }

        /// <summary>
        /// The colour of the current user's tracked changes.
        /// </summary>
        public virtual Color GetUserColor()
        {
            string name = UserName ?? string.Empty;
            int sum = 0;
            foreach (char c in name)
            {
                sum = unchecked(sum * 31 + c);
            }
            return UserColors[(sum & int.MaxValue) % UserColors.Length];
        }

        public virtual void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
        }

        public virtual void OnKeyUpEvent(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Opens a tracked change: the document is updated once, when the matching AfterMarkAs closes the last one.
        /// </summary>
        public void BeforeMarkAs(object state = null)
        {
            if (markDepth++ == 0)
            {
                Document.BeginUpdate();
            }
        }

        /// <summary>
        /// Closes the tracked change opened by BeforeMarkAs.
        /// </summary>
        public void AfterMarkAs(object state = null)
        {
            if (markDepth > 0 && --markDepth == 0)
            {
                Document.EndUpdate();
            }
        }

        /// <summary>
        /// Marks a range as added by the current user: underlined, not struck out, in the user's colour.
        /// </summary>
        public void MarkAsAdded(DocumentRange range, object state = null)
        {
            if (range == null || range.Length == 0)
            {
                return;
            }
            CharacterProperties properties = Document.BeginUpdateCharacters(range);
            properties.ForeColor = GetUserColor();
            properties.Underline = UnderlineType.Single;
            properties.Strikeout = StrikeoutType.None;
            Document.EndUpdateCharacters(properties);
        }

        /// <summary>
        /// Marks a range as removed by the current user: struck out in the user's colour; the text stays until the
        /// change is accepted.
        /// </summary>
        public void MarkAsDeleted(DocumentRange range, object state = null)
        {
            if (range == null || range.Length == 0)
            {
                return;
            }
            CharacterProperties properties = Document.BeginUpdateCharacters(range);
            properties.ForeColor = GetUserColor();
            properties.Strikeout = StrikeoutType.Single;
            Document.EndUpdateCharacters(properties);
        }

        public IEditorCharacterProperties GetCharacterProperties(int start, int length)
        {
            DocumentRange range = Document.CreateRange(start, length);
            CharacterProperties properties = Document.BeginUpdateCharacters(range);
            var result = new EditorCharacterProperties(properties, start, length);
            Document.EndUpdateCharacters(properties);
            return result;
        }

        protected void RaiseParagraphCountChanged(object sender, EventArgs e)
        {
            ParagraphCountChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Reads a non-public property of the control (null when there is none or it is of another type).
        /// </summary>
        protected T GetInternalProperty<T>(string propertyName) where T : class
        {
            return ClassHelper.GetInternalProperty<T>(this, propertyName);
        }
    }
}
