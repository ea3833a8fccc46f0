/*
 * Checks that inserting a signature table with a title, first name and last name leaves those
 * three words in the editor's document text, space-separated and in that order. The editor is
 * built from a configuration with default document options.
 */
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.Formatting;
using VELVENEX.Editor.Core;
using VELVENEX.Editor.Core.Commands.Common;
using VELVENEX.Editor.Core.Controls;
using Xunit;

namespace Tests.EditorCore
{
    [Collection("ConfigFile")]
    public class InsertSignatureCommandTests
    {
        [Fact]
        public void ASignatureShowsTheTitleFirstNameAndLastNameInTheOrderTyped()
        {
            // The shared registration flag must hold before the editor is built. The ConfigFile
            // collection keeps this test from running in parallel with the other tests that share
            // the configuration file.
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
            using (var editor = new EditorControl(new ZipxConfiguration { DocumentOptions = DocumentOptionsData.Default }))
            {
                new InsertSignatureCommand(editor).AddTable(new SignatureFormData { Title = "dr", FirstName = "Jan", LastName = "Kowalski" });

                Assert.Contains("dr Jan Kowalski", editor.Document.Text);
            }
        }
    }
}
