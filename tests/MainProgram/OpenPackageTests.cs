using System;
using System.IO;
using System.Windows.Forms;
using VELVENEX.Editor.UI.Forms;
using Xunit;

namespace Tests.MainProgram
{
    /// <summary>
    /// Opening a legal-act package as the main program does it: the editor controller from the
    /// container builds the editor window, which loads the act's text once shown.
    /// </summary>
    [Collection("ConfigFile")]
    public class OpenPackageTests : Tests.EditorWindow.EditorWindowSandbox
    {
        [Fact]
        public void APackageOpensInTheEditorWithTheActsText()
        {
            // the main content as the editor saves it
            string path = CreatePackage(Path.Combine(dir, "akt.zipx"), "w sprawie budżetu gminy\r\n§ 1. Uchwala się budżet gminy Testowo na rok 2024.");

            InEditor(path, form =>
            {
                Assert.Equal("akt", form.Text);
                Assert.Contains("§ 1. Uchwala się budżet gminy Testowo na rok 2024.", form.MainEditor.Text);
            });
        }
    }
}
