/*
 * Drives DocumentOptionsControl directly: loading options data, picking a preset from its lookup
 * list, saving to a file and reading it back, writing edited settings out through Save, and how
 * Enabled affects HeaderType. The private settingsList field is reached by reflection through
 * Field, so these tests depend on that field name and on the DataTable behind its lookup editor.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using CommonShared.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using VELVENEX.Configuration.Export.Controls;
using Xunit;

namespace Tests.Configuration
{
    /// <summary>
    /// The ConfigFile collection makes xUnit run these tests one after another with the other
    /// classes in that collection, never in parallel with them.
    /// </summary>
    [Collection("ConfigFile")]
    public class DocumentOptionsControlTests
    {
        /// <summary>
        /// Reads a private instance field by reflection; a wrong name makes GetField return null,
        /// and the call then fails with NullReferenceException.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void PresetsAreListedChosenAndSaved()
        {
            using (var ctrl = new DocumentOptionsControl())
            {
                ctrl.LoadData(DocumentOptionsData.Default);
                var list = Field<DevExpress.XtraBars.BarEditItem>(ctrl, "settingsList");
                var table = (DataTable)((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit)list.Edit).DataSource;
                // Single requires exactly one preset row whose Path ends with that file name; none
                // or several fail the test here.
                var twoColumns = table.Rows.Cast<DataRow>().Single(r => ((string)r["Path"]).EndsWith("4_2_kolumny_techniki_prawodowacze.lapc"));

                // Setting EditValue picks the preset, and the asserts below expect this to load
                // its two-column page setup into Options.
                list.EditValue = twoColumns["Path"];

                Assert.True(table.Rows.Count >= 7);
                Assert.Equal(2, ctrl.Options.PageSetup.Columns);
                // A Guid in N format gives 32 hex digits without dashes, so each run writes to its
                // own file in the temp folder.
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".lapc");
                try
                {
                    ctrl.SaveToFile(file, "Moje");
                    Assert.Equal("Moje", XElement.Load(file).Attribute("Name").Value);
                    Assert.Equal(2, new DocumentOptionsData().Load(file).PageSetup.Columns);
                }
                finally { File.Delete(file); }
            }
        }

        [Fact]
        public void EditedPanelsAreWrittenBackBySave()
        {
            using (var ctrl = new DocumentOptionsControl())
            {
                var options = DocumentOptionsData.Default;
                options.Srodtytul.IsBold = false;
                options.PodstawaPrawna.FontFamily = string.Empty;
                ctrl.LoadData(options);

                var saved = ctrl.Save();

                // a subtitle that is not bold is replaced with the bold centred default
                Assert.True(saved.Srodtytul.IsBold);
                Assert.Equal(TextAlignment.Center, saved.Srodtytul.Alignment);
                // an empty legal-basis font takes the document font
                Assert.Equal(options.LegalActFormatting.FontFamily, saved.PodstawaPrawna.FontFamily);
                // Settings left untouched above must pass through LoadData and Save unchanged.
                Assert.Equal(options.Rozdzial.NumberOptions.VisualType, saved.Rozdzial.NumberOptions.VisualType);
                Assert.Equal(options.Cytowanie.DisablePostfixLogic, saved.Cytowanie.DisablePostfixLogic);
            }
        }

        [Fact]
        public void HeaderTypeIsIgnoredWhileDisabled()
        {
            using (var ctrl = new DocumentOptionsControl())
            {
                ctrl.LoadData(DocumentOptionsData.Default);
                var before = ctrl.HeaderType;
                // While the control is disabled the setter must leave HeaderType as it was; after
                // enabling, the same assignment takes effect.
                ctrl.Enabled = false;
                ctrl.HeaderType = LegalActHeaderType.Law;
                Assert.Equal(before, ctrl.HeaderType);
                ctrl.Enabled = true;
                ctrl.HeaderType = LegalActHeaderType.Law;
                Assert.Equal(LegalActHeaderType.Law, ctrl.HeaderType);
            }
        }
    }
}
