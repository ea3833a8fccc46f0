/*
 * Drives the editor window's attachment order window and attachment removal against a package
 * built with two text attachments and one binary attachment. Each test creates that package under
 * dir, opens it with InEditor, and acts through ribbon buttons, controls found by name and form
 * methods. It checks the captions of the tabs whose Tag is an InternalRelation. Modal questions
 * are answered by a WinForms timer that clicks the affirmative button while the triggering click
 * is still blocked. Packages are reopened afterwards to confirm that the new order or numbering
 * was written to the file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Solmeren.Common.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Tests.SystemPart;
using VELVENEX.Editor.UI.Forms;
using Xunit;

namespace Tests.EditorWindow
{
    /// <summary>
    /// The attachment order window (ribbon Załączniki → Kolejność) over the editor window as the
    /// main program opens a package.
    /// </summary>
    [Collection("ConfigFile")]
    public class TabOrderTests : EditorWindowSandbox
    {
        /// <summary>
        /// Builds a master relation with the given type, id, file and number, and fills the
        /// remaining text fields with empty strings so none of them is null.
        /// </summary>
        private static InternalRelation Relation(InternalRelationType type, string id, string fileName, string number)
        {
            return new InternalRelation { Type = SuperiorityType.Master, RelationType = type, Id = id, FileName = fileName, Number = number, Title = string.Empty, BinaryAttachmentName = string.Empty, AmendmentNumber = string.Empty };
        }

        /// <summary>
        /// Returns the captions of tabs tagged with an InternalRelation, in tab order, so the main
        /// document's tab and any other tabs are left out.
        /// </summary>
        private static string[] RelationTabs(EditorForm form)
        {
            return form.EditorTabs.TabPages.Where(x => x.Tag is InternalRelation).Select(x => x.Text).ToArray();
        }

        /// <summary>A package with Załącznik 1, Załącznik 2 and a binary attachment, Załącznik binarny 3.</summary>
        private string CreatePackageWithThreeAttachments()
        {
            // The text attachments take their file names from ZipxFiles for numbers 1 and 2. The
            // binary one keeps a plain PDF name, so its number exists only in the relation.
            var relations = new[]
            {
                Relation(InternalRelationType.Attachment, "z1", ZipxFiles.GetContentAttachmentFileName("1"), "1"),
                Relation(InternalRelationType.Attachment, "z2", ZipxFiles.GetContentAttachmentFileName("2"), "2"),
                Relation(InternalRelationType.AttachmentBinary, "z3", "Zalacznik3.pdf", "3"),
            };
            return CreatePackage(Path.Combine(dir, "uchwala.zipx"), "w sprawie budżetu gminy\r\n§ 1. Uchwala się budżet.", zipx =>
            {
                SaveFormatting(zipx);
                // Text attachment content is stored under the content path for its file name,
                // while the binary entry is stored at the package root under its own name.
                zipx.Save(ZipxFiles.GetContentFilePath(relations[0].FileName), Document("Załącznik 1 tekst"), false);
                zipx.Save(ZipxFiles.GetContentFilePath(relations[1].FileName), Document("Załącznik 2 tekst"), false);
                zipx.Save(relations[2].FileName, new byte[] { 1, 2, 3 }, false);
                var internalRelations = new InternalRelations();
                foreach (var relation in relations)
                    internalRelations.Add(relation);
                // Saving the relations into the package config is what makes the editor open the
                // three entries as attachment tabs.
                zipx.SaveConfig(internalRelations);
            });
        }

        [Fact]
        public void MovingTheBinaryAttachmentFirstAfterRemovingAttachment1RenumbersItTo1AndTheOrderIsSaved()
        {
            string path = CreatePackageWithThreeAttachments();

            InEditor(path, form =>
            {
                // Removing Załącznik 1 leaves the other two attachments with their old numbers, 2
                // and 3, until a renumbering runs.
                form.RemoveSelectedAttachment(form.EditorTabs.TabPages.Single(x => x.Text == "Załącznik 1"), true);
                form.Ribbon.Items.Cast<BarItem>().Single(x => x.Caption == "Kolejność").PerformClick();
                var order = Application.OpenForms.Cast<Form>().Single(x => x.Text == "Kolejność załączników");
                ((ImageListBoxControl)order.Controls.Find("list", true).Single()).SelectedIndex = 1;
                ((SimpleButton)order.Controls.Find("btnUp", true).Single()).PerformClick();
                // Selecting index 1 (the binary attachment) and pressing up moves it to the top,
                // and the editor tabs are expected to follow at once, still carrying their old
                // numbers.
                Assert.Equal(new[] { "Załącznik binarny 3", "Załącznik 2" }, RelationTabs(form));

                // OK closes the window, which asks whether to renumber the attachments
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        // Any modal, visible form is taken to be the question. The button is
                        // matched by its Polish or English caption so the test works in either UI
                        // language.
                        var question = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Visible);
                        if (question != null)
                            Ui.Find<Button>(question, x => x.Text == "Tak" || x.Text == "Yes").PerformClick();
                    };
                    timer.Start();
                    ((SimpleButton)order.Controls.Find("btnApply", true).Single()).PerformClick();
                }

                // After the affirmative answer, numbers follow position: the binary attachment,
                // now first, becomes 1, and Załącznik 2, now second, keeps 2.
                Assert.Equal(new[] { "Załącznik binarny 1", "Załącznik 2" }, RelationTabs(form));
                // Save must return true; a false result fails the test.
                Assert.True(form.Save(false, true));
            });

            // Reopening the file shows that the order and numbers were written into the package
            // and not only shown in the tabs.
            InEditor(path, form => Assert.Equal(new[] { "Załącznik binarny 1", "Załącznik 2" }, RelationTabs(form)));
        }

        [Fact]
        public void TheOrderWindowOpenedFromAnotherEditorListsThatEditorsTabs()
        {
            string path = CreatePackageWithThreeAttachments();
            string other = Path.Combine(dir, "uchwala2.zipx");
            File.Copy(path, other);

            // The first editor stays open on the original file while the second edits a copy, so
            // the two windows hold different attachment lists.
            var first = Open(path);
            try
            {
                InEditor(other, second =>
                {
                    second.RemoveSelectedAttachment(second.EditorTabs.TabPages.Single(x => x.Text == "Załącznik 1"), true);
                    // Both editors' Kolejność buttons are clicked, yet the Single lookup below
                    // expects exactly one order window. Its list must be the second editor's,
                    // which no longer has Załącznik 1.
                    first.Ribbon.Items.Cast<BarItem>().Single(x => x.Caption == "Kolejność").PerformClick();
                    second.Ribbon.Items.Cast<BarItem>().Single(x => x.Caption == "Kolejność").PerformClick();
                    var order = Application.OpenForms.Cast<Form>().Single(x => x.Text == "Kolejność załączników");
                    var list = (ImageListBoxControl)order.Controls.Find("list", true).Single();
                    Assert.Equal(new[] { "Załącznik 2", "Załącznik binarny 3" }, list.Items.Cast<object>().Select(x => x.ToString()));
                    order.Close();
                });
            }
            finally
            {
                // Closing in finally keeps the first editor from staying open into later tests of
                // the collection.
                Close(first);
            }
        }

        [Fact]
        public void RemovingAttachment1TakesItsFileOutOfThePackageSoTheOthersRenumberTo1And2()
        {
            string path = CreatePackageWithThreeAttachments();

            InEditor(path, form =>
            {
                form.RemoveSelectedAttachment(form.EditorTabs.TabPages.Single(x => x.Text == "Załącznik 1"), true);
                // what the order window's OK runs on Tak to "Czy przenumerować załączniki?"
                form.RenumerateAllAttachments();
                // Renumbering by position turns Załącznik 2 into 1 and the binary attachment into
                // 2.
                Assert.Equal(new[] { "Załącznik 1", "Załącznik binarny 2" }, RelationTabs(form));
                Assert.True(form.Save(false, true));
            });

            // The package must now hold only the renumbered text file and the renamed PDF, so the
            // removed attachment's file is gone and the others were renamed to their new numbers.
            // Sorting makes the comparison independent of entry order.
            using (var zipx = ZipxFileController.Open(path))
                Assert.Equal(new[] { "Content/AttachmentData1.dat", "Zalacznik2.pdf" }, zipx.FindPattern("AttachmentData|Zalacznik").OrderBy(x => x));
            // The tab now captioned Załącznik 1 must hold the former second attachment's text, so
            // the content moved along with the renumbering.
            InEditor(path, form => Assert.Contains("Załącznik 2 tekst", form.getEditor(form.EditorTabs.TabPages.Single(x => x.Text == "Załącznik 1")).Text));
        }
    }
}
