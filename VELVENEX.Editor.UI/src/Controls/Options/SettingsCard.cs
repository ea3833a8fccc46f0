/*
 * Provides the options card for editor settings and for the default numbering position used with
 * articles and paragraphs. Construction builds the controls and loads data. The initialize method
 * fills the lookups and sets defaults. Then loadSettingsFromConfigFile overwrites those defaults
 * with whatever records ConfigFile returns. Saving reverses the path. The editor settings record
 * is always written, and a new one is created if none exists. The document options record is
 * written only when one already exists. The lookups must get their data sources before their edit
 * values are set, which is why initialize runs before the load.
 */
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Configuration.Export;
using VELVENEX.Editor.Common.Options;
using System;
using System.Windows.Forms;

namespace VELVENEX.Editor.UI.Controls.Options
{
    public partial class SettingsCard : UserControl, IOptionsCard
    {
        /// <summary>
        /// Data is loaded in the constructor, so IsDataLoaded is already true once the card exists.
        /// </summary>
        public SettingsCard()
        {
            InitializeComponent();
            LoadData();
        }

        #region IOptionsCard Members

        /// <summary>
        /// Reports success unconditionally; any exception from the save path propagates to the
        /// caller instead of producing false.
        /// </summary>
        public bool SaveOptions()
        {
            saveSettingsToConfigFile();
            return true;
        }

        public bool IsDataLoaded { get; private set; }

        public string CardName { get { return "Ustawienia edytora"; } }

        /// <summary>
        /// Each call runs initialize first, so reloading resets every control to its defaults
        /// before reading the config and discards unsaved edits.
        /// </summary>
        public void LoadData()
        {
            initialize();
            loadSettingsFromConfigFile();
            IsDataLoaded = true;
        }

        #endregion IOptionsCard Members

        private void initialize()
        {
            // The lookup lists the SettingsLogic values themselves, defaults to XPS and shows each
            // value through EnumDescriptionFormatter instead of its raw name.
            this.txtLogic.Properties.DataSource = EnumExtensions.GetEnumValues<Solmeren.Zipx.Package.Properties.SettingsElements.SettingsLogic>();
            this.txtLogic.Properties.ShowHeader = false;
            this.txtLogic.Properties.ShowFooter = false;
            this.txtLogic.EditValue = Solmeren.Zipx.Package.Properties.SettingsElements.SettingsLogic.XPS;
            this.txtLogic.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtLogic.Properties.DisplayFormat.Format = new EnumDescriptionFormatter();

            this.txtParagraphLogic_Edit.Properties.Columns.Clear();
            this.txtParagraphLogic_Edit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo() { FieldName = "Name", Caption = "Typ" });
            // Display and value both come from the Name column, so EditValue is a string. Loading
            // sets that string from the enum's description, and saving parses it back by
            // description. The Name column must therefore carry the same text for a stored value
            // to appear selected.
            this.txtParagraphLogic_Edit.Properties.DataSource = TypeExtensions.GetEnumTable<NumberPosition>(new string[0]);
            this.txtParagraphLogic_Edit.Properties.DisplayMember = "Name";
            this.txtParagraphLogic_Edit.Properties.ValueMember = "Name";
            this.txtParagraphLogic_Edit.Properties.ShowFooter = false;
            this.txtParagraphLogic_Edit.Properties.ShowHeader = false;

            this.txtArticleLogic_Edit.Properties.Columns.Clear();
            this.txtArticleLogic_Edit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo() { FieldName = "Name", Caption = "Typ" });
            this.txtArticleLogic_Edit.Properties.DataSource = TypeExtensions.GetEnumTable<NumberPosition>(new string[0]);
            this.txtArticleLogic_Edit.Properties.DisplayMember = "Name";
            this.txtArticleLogic_Edit.Properties.ValueMember = "Name";
            this.txtArticleLogic_Edit.Properties.ShowFooter = false;
            this.txtArticleLogic_Edit.Properties.ShowHeader = false;

            this.txtFontFamilly.EditValue = "Times New Roman";
            // The default size is the string "11", while loading assigns the stored number. Saving
            // converts either form with ToInt.
            this.txtFontSize.EditValue = "11";
        }

        private void loadSettingsFromConfigFile()
        {
            EditorSettingsData editorSettingsData = ConfigFile.GetEditorSettingsData();
            DocumentOptionsData documentOptionsData = ConfigFile.GetDocumentOptionsData();

            // Each record is loaded when present; if the editor settings are missing, the card keeps
            // the defaults from initialize (XPS, Times New Roman, 11).
            if (documentOptionsData != null)
            {
                // Stored positions are shown by their description text so they match the string
                // ValueMember of the lookups.
                this.txtParagraphLogic_Edit.EditValue = documentOptionsData.Paragraf.NrPosition.GetDescription();
                this.txtArticleLogic_Edit.EditValue = documentOptionsData.Artykul.NrPosition.GetDescription();
            }

            if (editorSettingsData != null)
            {
                // The config keeps the logic as an int; it is cast to SettingsLogic here and cast
                // back to int on save.
                this.txtLogic.EditValue = (Solmeren.Zipx.Package.Properties.SettingsElements.SettingsLogic)editorSettingsData.Logic;

                this.txtAllowParagraphs_Edit.EditValue = editorSettingsData.AllowParagraphs;
                this.txtAllowAttachmentsParagraphs_Edit.EditValue = editorSettingsData.AllowAttachmentsParagraphs;
                this.txtGenerateSimpleXmlInAttachments_Edit.EditValue = editorSettingsData.GenerateSimpleXmlInAttachments;

                this.txtFontFamilly.EditValue = editorSettingsData.FontFamily;
                this.txtFontSize.EditValue = editorSettingsData.FontSize;
            }
        }

        /// <summary>
        /// When the lookup needs a value outside its list, the record index is treated as a
        /// SettingsLogic value and its description is used. Any exception is swallowed, leaving
        /// e.Value as it was.
        /// </summary>
        private void txtLogic_GetNotInListValue(object sender, DevExpress.XtraEditors.Controls.GetNotInListValueEventArgs e)
        {
            if (e != null)
            {
                try
                {
                    e.Value = ((Solmeren.Zipx.Package.Properties.SettingsElements.SettingsLogic)e.RecordIndex).GetDescription();
                }
                catch { }
            }
        }

        private void txtParagraphAlignmentLogic_GetNotInListValue(object sender, DevExpress.XtraEditors.Controls.GetNotInListValueEventArgs e)
        {
        }

        /// <summary>
        /// Any entry that converts to 0 is replaced with 11 and marked handled. For example, typing
        /// "0" leaves the editor holding 11.
        /// </summary>
        private void txtFontSize_ParseEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value.ToInt() == 0)
            {
                e.Value = 11;
                e.Handled = true;
            }
        }

        private void txtLogic_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// An existing editor record is updated from the font, logic and three check boxes. Without
        /// one, a record is built with font and logic from the controls and fixed values for the
        /// spell-check and paragraph flags.
        /// </summary>
        private void saveSettingsToConfigFile()
        {
            EditorSettingsData data = ConfigFile.GetEditorSettingsData();

            if (data != null)
            {
                data.FontFamily = this.txtFontFamilly.EditValue.ToString();
                data.FontSize = this.txtFontSize.EditValue.ToInt();
                data.Logic = (int)((Solmeren.Zipx.Package.Properties.SettingsElements.SettingsLogic)this.txtLogic.EditValue);

                data.AllowAttachmentsParagraphs = this.txtAllowAttachmentsParagraphs_Edit.Checked;
                data.AllowParagraphs = this.txtAllowParagraphs_Edit.Checked;
                data.GenerateSimpleXmlInAttachments = this.txtGenerateSimpleXmlInAttachments_Edit.Checked;
            }
            else
            {
                data = new EditorSettingsData()
                            {
                                FontFamily = this.txtFontFamilly.EditValue.ToString(),
                                FontSize = this.txtFontSize.EditValue.ToInt(),
                                Logic = (int)((Solmeren.Zipx.Package.Properties.SettingsElements.SettingsLogic)this.txtLogic.EditValue),

                                SpellCheckAsYouType = false,
                                UseSpellChecker = true,
                                GenerateSimpleXmlInAttachments = false,
                                AllowParagraphs = false,
                                AllowAttachmentsParagraphs = true
                            };
            }

            // Whichever record was updated or built is written back.
            ConfigFile.SetEditorSettingsData(data);

            // Document options are only updated, never created; if the config has no such record,
            // the two position lookups are not saved.
            DocumentOptionsData documentOptionsData = ConfigFile.GetDocumentOptionsData();

            if (documentOptionsData != null)
            {
                // The description strings from the lookups are turned back into NumberPosition
                // values by matching their description attribute.
                documentOptionsData.Artykul.NrPosition =
                    (NumberPosition)(typeof(NumberPosition)).GetEnumByDescriptionAttributeString(this.txtArticleLogic_Edit.EditValue.ToString());

                documentOptionsData.Paragraf.NrPosition =
                    (NumberPosition)(typeof(NumberPosition)).GetEnumByDescriptionAttributeString(this.txtParagraphLogic_Edit.EditValue.ToString());

                ConfigFile.SetDocumentOptionsData(documentOptionsData);
            }
        }
    }
}
