/*
 * Tests the editor window's side panel on packages built from a two-paragraph act: its table of
 * contents, its text search, its signatures tab, and the tracking-changes legend with its history
 * dialog. Where the panel needs the act's XML, a first window saves the package and a second one
 * inspects it. Controls are found by walking the panel's tree with All rather than by name, and
 * the spell checker is off in every window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using SBX509;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Security.Forms;
using Solmeren.Security.SBXML.Signing;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Data;
using VELVENEX.Editor.Core.Forms;
using VELVENEX.Editor.UI.Forms;
using Xunit;

namespace Tests.EditorWindow
{
    /// <summary>
    /// The editor window's side panel as the main program opens a package: its table of
    /// contents, the document search and the signatures tab.
    /// </summary>
    [Collection("ConfigFile")]
    public class NavigatePanelTests : EditorWindowSandbox
    {
        /// <summary>
        /// "gminy" appears once in § 1 and "Gminy" once in § 2, which the search test relies on.
        /// </summary>
        private const string Text = "§ 1. Uchwala się budżet gminy Testowo na rok 2024.\r\n§ 2. Wykonanie uchwały powierza się Wójtowi Gminy.";

        private string CreatePackage(string text)
        {
            return CreatePackage(Path.Combine(dir, "akt.zipx"), text);
        }

        /// <summary>
        /// Depth-first and pre-order: every child comes before its own descendants. The control
        /// passed in is not itself yielded.
        /// </summary>
        internal static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (var inner in All(child))
                    yield return inner;
            }
        }

        [Fact]
        public void TheTableOfContentsListsTheActsUnitsAndGoesToTheOneClicked()
        {
            string path = CreatePackage(Text);
            InEditor(path, form =>
            {
                // saving writes the act's XML into the package
                Assert.True(form.Save(true, true));
            }, useSpellChecker: false);

            // The second window sees the package as the first one saved it.
            InEditor(path, form =>
            {
                var panel = form.NavigateControl;
                Assert.Same(form.StructurePanel, panel.Parent);
                // Only entries at paragraph level count; their numbers are strings.
                var units = panel.TOC.Entities.OfType<TableOfContentTreeElement>().Where(x => x.Unit == RedactionalUnit.Paragraph).ToList();
                Assert.Equal(new[] { "1", "2" }, units.Select(x => x.UnitNumber));

                // Navigating to the second entry moves the caret; the check reads the paragraph
                // that holds the caret.
                panel.TOC.DoNavigate(units[1]);
                var document = form.MainEditor.Document;
                Assert.StartsWith("§ 2. Wykonanie", document.GetText(document.Paragraphs.Get(document.CaretPosition).Range));
            }, useSpellChecker: false);
        }

        [Fact]
        public void SearchListsEveryPlaceOfTheWordAndAClickSelectsIt()
        {
            InEditor(CreatePackage(Text), form =>
            {
                var panel = form.NavigateControl;
                // The panel must contain exactly one ButtonEdit, and clicking its first button
                // runs the search.
                var search = All(panel).OfType<ButtonEdit>().Single();
                search.Text = "gminy";
                search.PerformClick(search.Properties.Buttons[0]);

                // the search ignores case: "gminy" of § 1 and "Gminy" of § 2
                var results = All(All(panel).OfType<XtraTabControl>().First().SelectedTabPage).OfType<LabelControl>().ToList();
                // One label per match, in text order. The first label shows the found word in bold
                // markup.
                Assert.Equal(2, results.Count);
                Assert.Contains("<b>gminy</b>", results[0].Text);

                // OnClick is protected, so reflection raises it on the second result.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(results[1], new object[] { EventArgs.Empty });
                var selection = form.MainEditor.Document.Selection;
                Assert.Equal("Gminy", form.MainEditor.Document.GetText(selection));
                // The selection must start after "§ 2", so it is the second match and not the
                // first one.
                Assert.True(selection.Start.ToInt() > Text.IndexOf("§ 2"));
            }, useSpellChecker: false);
        }

        [Fact]
        public void TheSignaturesTabListsTheSignatureOfASignedPackage()
        {
            string path = CreatePackage(Text);
            // Saving first puts the act's XML in the package, so there is something to sign.
            InEditor(path, form =>
            {
                Assert.True(form.Save(true, true));
            }, useSpellChecker: false);

            // the act's XML signed as the signer signs it
            string actPath = Path.Combine(dir, "akt.xml");
            using (var zipx = ZipxFileController.Open(path))
            {
                // Signing works on a file, so the XML is copied out of the package and signed in
                // place, since its source and destination are the same path.
                zipx.GetXml().Save(actPath);
            }
            // A fixed signing time and the tests' certificate.
            var settings = new SignSettings(new DateTime(2024, 5, 6, 10, 0, 0))
            {
                FileName = actPath,
                Certificate = new TElX509Certificate(Tests.Security.TestCertificate.Load()),
                XAdESType = XadesType.BES,
                SignerRole = "Wójt",
                City = "Testowo",
                CountryName = "PL",
            };
            SigningFormController.Sign(new SigningWorkEventArgs { SourceFilePath = actPath, DestFilePath = actPath, Settings = settings });
            using (var zipx = ZipxFileController.Open(path))
            {
                // The signed XML replaces the act's XML in the package before the third window
                // opens it.
                zipx.Save(ZipxFiles.XML, XElement.Load(actPath));
            }

            InEditor(path, form =>
            {
                var panel = form.NavigateControl;
                var signatures = All(panel).OfType<SignaturesControl>().Single();
                // The signatures control sits on a tab page, and that page must be shown for a
                // signed package.
                Assert.True(signatures.Parent is XtraTabPage page && page.PageVisible);
                var tree = All(signatures).OfType<TreeList>().Single();
                // One root holding one signature, whose caption names the signer and says the
                // whole document is signed.
                var root = tree.Nodes.Cast<TreeListNode>().Single();
                var signature = root.Nodes.Cast<TreeListNode>().Single();
                Assert.Contains("Jan Testowy", signature.GetValue(0).ToString());
                Assert.Contains("Podpis całego dokumentu", signature.GetValue(0).ToString());
            }, useSpellChecker: false);
        }
        [Fact]
        public void ATrackingChangesPackageShowsItsUsersInTheLegendAndTheHistoryListsThemWithoutRenumberingThePackage()
        {
            string path = CreatePackage(Text);
            // The configuration is loaded, given tracking mode and two users with one change each,
            // and written back before any window opens.
            var conf = new ZipxConfiguration().LoadFromZipx(path);
            conf.UnitTrackingChanges.TrackingChangesMode = true;
            conf.UnitTrackingChanges.UsersChanges.Add(new UserTrackingChange { Key = "Anna Kowalska", UserName = "Anna Kowalska", AuthorName = "Anna Kowalska", ChangeColor = Color.Navy, ChangesCount = 1 });
            conf.UnitTrackingChanges.UsersChanges.Add(new UserTrackingChange { Key = "Bogdan Nowak", UserName = "Bogdan Nowak", AuthorName = "Bogdan Nowak", ChangeColor = Color.Blue, ChangesCount = 1 });
            conf.AddToZipx(path);
            // tracking-changes mode asks for the user's name in the options
            DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>().ConfigFile.EditorSettings.UserName = "Anna Kowalska";

            InEditor(path, form =>
            {
                // The legend is the group captioned "Legenda" and must be visible for this
                // package.
                var legend = All(form.NavigateControl).OfType<GroupControl>().Single(x => x.Text == "Legenda");
                Assert.True(legend.Visible);
                // The legend's grid lists one colour row per user, in the order the users were
                // added.
                var colors = Assert.IsAssignableFrom<IEnumerable<UserTrackingChangeColor>>(All(legend).OfType<DevExpress.XtraGrid.GridControl>().Single().DataSource);
                Assert.Equal(new[] { "Anna Kowalska", "Bogdan Nowak" }, colors.Select(x => x.Author));

                // "Pokaż historię zmian" opens the history dialog; it is read and closed while it shows
                object history = null;
                string caption = null;
                // A WinForms timer ticks on the UI thread even while the modal dialog runs its own
                // message loop. It reads the dialog and closes it, and PerformClick below returns
                // only after that.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    var dialog = Application.OpenForms.OfType<GridDialogForm>().FirstOrDefault();
                    if (dialog != null)
                    {
                        timer.Stop();
                        caption = dialog.CaptionText;
                        history = All(dialog).OfType<DevExpress.XtraGrid.GridControl>().First().DataSource;
                        dialog.Close();
                    }
                };
                timer.Start();
                All(legend).OfType<Button>().Single().PerformClick();
                // If no dialog ever opened, caption is still null here and the Contains below
                // fails.
                timer.Dispose();

                Assert.Contains("Autor dokumentu", caption);
                var changes = Assert.IsAssignableFrom<IEnumerable<UserTrackingChange>>(history).ToList();
                Assert.Equal(new[] { "Anna Kowalska", "Bogdan Nowak" }, changes.Select(x => x.Key));
                // The history gives each user the number 1.
                Assert.Equal(new[] { 1, 1 }, changes.Select(x => x.ChangeNumber));
                // The form's configuration still holds 0 for both users, so the history's
                // numbering does not reach the package's data.
                Assert.Equal(new[] { 0, 0 }, form.ZipxConf.UnitTrackingChanges.UsersChanges.Select(x => x.ChangeNumber));
            }, useSpellChecker: false);
        }
    }
}
