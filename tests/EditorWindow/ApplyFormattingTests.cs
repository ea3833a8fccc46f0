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
        public void FormattingTwiceGivesTheTextOfFormattingOnceWithOneHeadingAndTheSpaceAfterEachNumber()
        {
            InEditor(CreatePackage(Path.Combine(dir, "akt.zipx"), "Art. 1. Uchwala się budżet.\r\n1) pierwszy;\r\n2) drugi."), form =>
            {
                form.ZipxConf.DocumentOptions = DocumentOptionsData.Default;
                string once = Format(form);
                string twice = Format(form);

                // the heading drawn from the mark, the article's text before its points and the numbers stay as once
                Assert.Equal(once, twice);
                Assert.Single(twice.Split('\r').Where(x => x.StartsWith("Uchwała Nr XII/45/2024")));
                Assert.Contains("Art. 1.\u00A0Uchwala się budżet.\r\n", twice);
                Assert.Contains("1)\u00A0pierwszy;", twice);
            });
        }
    }
}
