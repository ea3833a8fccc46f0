/*
 * Shows and edits the metrics of a legal act (type, number, date, issuing body and title) held in
 * a configuration's Mark.FullTitle. The private ShowConfiguration opens the form modally, falling
 * back to the default settings when given null. On OK it applies the values to that same
 * configuration object and returns it. On cancel it returns null and changes nothing. The two
 * public overloads differ only in which outputs they pass back: the final state of the "save as
 * default" checkbox, or the cancel flag. The legislative-body list and the body lookup both come
 * from the config-file singleton.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Zipx.Package.Properties;

namespace VELVENEX.Editor.UI.Forms
{
    /// <summary>
    /// The metrics of a new or open legal act (type, number, date, title, issuing body) before its
    /// package is made or changed. With no configuration given, the program's default settings
    /// are the starting point. A cancelled form gives null.
    /// </summary>
    public class ZipxConfigurationForm : XtraForm
    {
        /// <summary>
        /// DropDownList allows only the enum values added in the constructor.
        /// </summary>
        private readonly ComboBox type = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly TextBox number = new TextBox { Dock = DockStyle.Top };
        /// <summary>
        /// With the checkbox, the date can be left empty. Apply stores an unchecked date as
        /// DateTime.MinValue.
        /// </summary>
        private readonly DateTimePicker date = new DateTimePicker { Dock = DockStyle.Top, ShowCheckBox = true };
        /// <summary>
        /// The body can be typed freely, but Apply records it only when the text exactly matches a
        /// configured genitive name.
        /// </summary>
        private readonly ComboBox legislativeBody = new ComboBox { Dock = DockStyle.Top };
        private readonly TextBox title = new TextBox { Dock = DockStyle.Top, Multiline = true, Height = 60 };
        private readonly CheckBox asDefault = new CheckBox { Text = "Zapisz jako domyślne", Dock = DockStyle.Top };
        private readonly IZipxConfiguration configuration;

        public ZipxConfigurationForm(IZipxConfiguration configuration, bool readOnly)
        {
            this.configuration = configuration;
            Text = "Metryka aktu prawnego";
            Width = 480;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;

            // In read-only mode OK is disabled, so the dialog can only close cancelled, and
            // ShowConfiguration then returns null.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right, Enabled = !readOnly };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;

            // The array is in reverse screen order because Top-docked controls stack from the last
            // added downward. On screen, the "Rodzaj aktu" label is at the top and the checkbox is
            // at the bottom.
            foreach (var control in new Control[] { asDefault, title, Label("Tytuł"), legislativeBody, Label("Organ wydający"), date, Label("Data"), number, Label("Numer"), type, Label("Rodzaj aktu") })
            {
                // Labels stay enabled in read-only mode. Everything else, including the checkbox,
                // is disabled.
                control.Enabled = control is Label || !readOnly;
                Controls.Add(control);
            }
            // Added last, so it is docked first and keeps the bottom strip.
            Controls.Add(buttons);

            foreach (LegalActType value in Enum.GetValues(typeof(LegalActType)))
                type.Items.Add(value);
            var configFile = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>().ConfigFile;
            // Without a config file the list stays empty, but a name can still be typed.
            if (configFile != null)
                legislativeBody.Items.AddRange(configFile.LegislativeBodies.Select(x => x.NameGenitive).Where(x => !string.IsNullOrEmpty(x)).Cast<object>().ToArray());

            var fullTitle = configuration.Mark.FullTitle;
            type.SelectedItem = fullTitle.Type;
            number.Text = fullTitle.GetDefaultNumber();
            // DateTime.MinValue marks "no date" and leaves the picker unchecked. Any other value
            // is shown.
            date.Checked = fullTitle.Date != DateTime.MinValue;
            if (date.Checked) date.Value = fullTitle.Date;
            legislativeBody.Text = fullTitle.GetLegislativeBodyNameGenetive();
            title.Text = fullTitle.Title;
        }

        private static Label Label(string text)
        {
            return new Label { Text = text, Dock = DockStyle.Top, Height = 18 };
        }

        /// <summary>
        /// The form's values written into the configuration's metrics.
        /// </summary>
        private void Apply()
        {
            // This changes the configuration passed to the constructor in place, so the caller's
            // object carries the edits.
            var fullTitle = configuration.Mark.FullTitle;
            // With no selection, the previous type is kept.
            if (type.SelectedItem != null) fullTitle.Type = (LegalActType)type.SelectedItem;
            fullTitle.SetDefaultNumber(number.Text.Trim());
            // .Date drops the time of day. For example, 5 March at 14:30 is stored as 5 March at
            // 00:00.
            fullTitle.Date = date.Checked ? date.Value.Date : DateTime.MinValue;
            fullTitle.Title = title.Text.Trim();

            var configFile = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>().ConfigFile;
            // The first body whose genitive name equals the text exactly is used. With no match,
            // or no config file, the act's previous body is left unchanged.
            var body = configFile?.LegislativeBodies.FirstOrDefault(x => x.NameGenitive == legislativeBody.Text);
            if (body != null)
                fullTitle.SetLegislativeBody(body.NameNominative, body.NameGenitive);
        }

        /// <summary>
        /// asDefault supplies the checkbox's starting state and receives its final state, even on
        /// cancel. The cancel flag is discarded, so callers tell cancel apart by the null result.
        /// </summary>
        public static IZipxConfiguration ShowConfiguration(IZipxConfiguration configuration, bool readOnly, ref bool asDefault)
        {
            bool cancel;
            return ShowConfiguration(configuration, readOnly, asDefault, out cancel, out asDefault);
        }

        /// <summary>
        /// Reports cancel separately, and discards the checkbox's final state.
        /// </summary>
        public static IZipxConfiguration ShowConfiguration(IZipxConfiguration configuration, bool readOnly, bool asDefault, out bool cancel)
        {
            bool chosenAsDefault;
            return ShowConfiguration(configuration, readOnly, asDefault, out cancel, out chosenAsDefault);
        }

        private static IZipxConfiguration ShowConfiguration(IZipxConfiguration configuration, bool readOnly, bool asDefault, out bool cancel, out bool chosenAsDefault)
        {
            // Null falls back to the program's default settings, which become both the object
            // edited and the object returned.
            if (configuration == null)
                configuration = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>().GetDefaultSettings();

            using (var form = new ZipxConfigurationForm(configuration, readOnly))
            {
                form.asDefault.Checked = asDefault;
                cancel = form.ShowDialog() != DialogResult.OK;
                // This is read before the cancel check, so the checkbox state is reported on both
                // paths.
                chosenAsDefault = form.asDefault.Checked;
                if (cancel) return null;

                // Apply runs only after OK, so a cancelled dialog never changes the configuration.
                form.Apply();
                return configuration;
            }
        }
    }
}
