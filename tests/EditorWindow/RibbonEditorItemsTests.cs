/*
 * Drives the editor window's ribbon items by their captions and checks what they do to the act.
 * Each item is found by caption and clicked. The effect is then read from the package's XML after
 * the window closes, from the editor's text, or from the structure passed to the XmlChanged event
 * during the click. The captions are what the tests depend on, so renaming a ribbon item breaks
 * them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.Formatting;
using VELVENEX.Editor.UI.Forms;
using Xunit;

namespace Tests.EditorWindow
{
    /// <summary>
    /// The editor window as the main program opens it: saving writes the act's XML, the
    /// formatting and the ribbon's editor items act on the text.
    /// </summary>
    [Collection("ConfigFile")]
    public class RibbonEditorItemsTests : EditorWindowSandbox
    {
        private string CreatePackage(string text)
        {
            return CreatePackage(Path.Combine(dir, "akt.zipx"), text);
        }

        private static BarItem RibbonItem(EditorForm form, string caption)
        {
            // Single fails if no ribbon item or more than one has this caption.
            return form.Ribbon.Items.Cast<BarItem>().Single(x => x.Caption == caption);
        }

        [Fact]
        public void ZapiszWritesTheActXmlOfTheWindowAndReopeningShowsTheAppendedUnit()
        {
            string path = CreatePackage("§ 1. Uchwala się budżet gminy Testowo na rok 2024.");
            InEditor(path, form =>
            {
                var document = form.MainEditor.Document;
                // The leading line break makes the appended text a new paragraph, § 2.
                document.InsertText(document.Range.End, "\r\n§ 2. Uchwała wchodzi w życie z dniem podjęcia.");
                RibbonItem(form, "Zapisz").PerformClick();
            });

            // The window is closed by now, so this reads what "Zapisz" wrote to disk: a "paragraf"
            // element with nr "2".
            using (var zipx = ZipxFileController.Open(path))
            {
                var unit = zipx.GetXml().Descendants().Single(x => x.Name.LocalName == "paragraf" && (string)x.Attribute("nr") == "2");
                Assert.Contains("Uchwała wchodzi w życie z dniem podjęcia.", unit.Value);
            }

            InEditor(path, form =>
            {
                Assert.Contains("§ 2. Uchwała wchodzi w życie z dniem podjęcia.", form.MainEditor.Text);
            });
        }
    
        [Fact]
        public void StosowanieFormatowaniaRebuildsTheTextFromTheActsXmlWithItsMark()
        {
            InEditor(CreatePackage("§ 1. Uchwala się budżet gminy Testowo na rok 2024."), form =>
            {
                // The package's document options are replaced by the defaults, so formatting uses
                // only those.
                form.ZipxConf.DocumentOptions = DocumentOptionsData.Default;
                RibbonItem(form, "Stosowanie formatowania").PerformClick();

                // The rebuilt text starts with the act's mark. Its § 1 marker may carry a
                // non-breaking space, which is replaced before the check.
                Assert.StartsWith("Uchwała Nr XII/45/2024", form.MainEditor.Text);
                Assert.Contains("§ 1.", form.MainEditor.Text.Replace('\u00A0', ' '));
                Assert.Contains("Uchwala się budżet gminy Testowo na rok 2024.", form.MainEditor.Text);
                Assert.True(form.ZipxConf.Settings.IsFormatted);
            });
        }

        [Fact]
        public void AutonumJednostekNumbersTheUnitsInOrder()
        {
            InEditor(CreatePackage("§ 1. Uchwala się budżet gminy Testowo na rok 2024.\r\n§ 5. Wykonanie uchwały powierza się Wójtowi Gminy."), form =>
            {
                form.ZipxConf.DocumentOptions = DocumentOptionsData.Default;
                XElement structure = null;
                // The handler keeps the last structure raised. If the click raises no XmlChanged,
                // structure stays null and the query below throws.
                form.XmlChanged += (sender, e) => structure = e.Entity;
                RibbonItem(form, "Autonum. jednostek").PerformClick();

                var numbers = structure.Descendants().Where(x => x.Name.LocalName == "paragraf").Select(x => (string)x.Attribute("nr"));
                // § 1 and § 5 come out numbered 1 and 2.
                Assert.Equal(new[] { "1", "2" }, numbers);
            });
        }

        [Fact]
        public void ZapiszKeepsTheSpaceBetweenTwoNonBreakingSpaces()
        {
            // Non-breaking space, plain space, non-breaking space, between "się" and "budżet".
            InEditor(CreatePackage("§ 1. Uchwala się\u00A0 \u00A0budżet gminy."), form =>
            {
                XElement structure = null;
                form.XmlChanged += (sender, e) => structure = e.Entity;
                RibbonItem(form, "Zapisz").PerformClick();

                // the non-breaking spaces are empty elements, so without the space the words run together
                Assert.Equal(" Uchwala się budżet gminy.", structure.Descendants().Single(x => x.Name.LocalName == "paragraf").Value);
            });
        }

        [Fact]
        public void ZapiszRemovesOnlyTheClosingMarkOfACitation()
        {
            // The cited § 2 is wrapped in „…” and holds its own nested „gmina”.
            string path = CreatePackage("§ 1. W uchwale Nr I/1/2020 § 2 otrzymuje brzmienie:\r\n„§ 2. Pojęcie „gmina” oznacza gminę Testowo.”\r\n§ 2. Uchwała wchodzi w życie z dniem podjęcia.");
            InEditor(path, form => RibbonItem(form, "Zapisz").PerformClick());

            using (var zipx = ZipxFileController.Open(path))
            {
                var citation = zipx.GetXml().Descendants().Single(x => x.Name.LocalName == "cytowanie");
                // The citation's text loses the cited unit's marker and the outer closing
                // quotation mark but keeps the inner quotation marks.
                Assert.Equal("Pojęcie „gmina” oznacza gminę Testowo.", citation.Value);
            }
        }

        [Fact]
        public void ZaznaczWszystkoSelectsTheWholeText()
        {
            InEditor(CreatePackage("§ 1. Uchwala się budżet gminy Testowo na rok 2024."), form =>
            {
                RibbonItem(form, "Zaznacz wszystko").PerformClick();

                var document = form.MainEditor.Document;
                // The selection spans the whole document range.
                Assert.Equal(document.Range.Length, document.Selection.Length);
            });
        }
    }
}
