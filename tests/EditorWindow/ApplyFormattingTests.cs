using System.IO;
using System.Linq;
using DevExpress.XtraBars;
using Solmeren.Zipx.Package.Properties.Formatting;
using VELVENEX.Editor.UI.Forms;
using Xunit;

namespace Tests.EditorWindow
{
    /// <summary>
    /// "Stosowanie formatowania" in the editor window as the main program opens it: the text it
    /// builds from the act's XML is read back the same way on the next run.
    /// </summary>
    [Collection("ConfigFile")]
    public class ApplyFormattingTests : EditorWindowSandbox
    {
        private string Format(EditorForm form)
        {
            form.Ribbon.Items.Cast<BarItem>().Single(x => x.Caption == "Stosowanie formatowania").PerformClick();
            return form.MainEditor.Text;
        }

        [Fact]
        public void FormattingTwiceGivesTheTextOfFormattingOnceWithOneHeading()
        {
            InEditor(CreatePackage(Path.Combine(dir, "akt.zipx"), "§ 1. Uchwala się budżet gminy Testowo na rok 2024."), form =>
            {
                form.ZipxConf.DocumentOptions = DocumentOptionsData.Default;
                string once = Format(form);
                string twice = Format(form);

                Assert.Equal(once, twice);
                Assert.Single(twice.Split('\r').Where(x => x.StartsWith("Uchwała Nr XII/45/2024")));
            });
        }

        [Fact]
        public void FormattingKeepsTheSpaceBetweenTheUnitsNumberAndItsText()
        {
            InEditor(CreatePackage(Path.Combine(dir, "akt.zipx"), "§ 1. Uchwala się budżet gminy Testowo na rok 2024."), form =>
            {
                form.ZipxConf.DocumentOptions = DocumentOptionsData.Default;

                Assert.Contains("§ 1.\u00A0Uchwala się budżet", Format(form));
            });
        }

        [Fact]
        public void FormattingTwiceKeepsTheArticlesTextBeforeItsPoints()
        {
            InEditor(CreatePackage(Path.Combine(dir, "akt.zipx"), "Art. 1. Uchwala się budżet.\r\n1) pierwszy;\r\n2) drugi."), form =>
            {
                form.ZipxConf.DocumentOptions = DocumentOptionsData.Default;
                string once = Format(form);

                Assert.Equal(once, Format(form));
            });
        }
    }
}
