/*
 * Opens packages in EditorForm through the sandbox and checks the tabs bound to internal
 * relations. CreatePackage writes the main text, one content file per relation and the relations
 * configuration. InEditor then shows the window, and RelationTabs picks the relation tabs out of
 * the tab control. The tests check tab captions and content, that an added attachment survives a
 * save and a reopen, and that renumbering rewrites both numbers and content file names in the
 * package.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTab;
using Solmeren.Common.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.UI;
using VELVENEX.Editor.UI.Forms;
using Xunit;

namespace Tests.EditorWindow
{
    /// <summary>
    /// The window's internal-document tabs, through EditorForm as the main program opens a package
    /// (IEditorControllerSingleton.OpenLegalActFromFile, OpenFile, Show).
    /// </summary>
    [Collection("ConfigFile")]
    public class DocumentTabsTests : EditorWindowSandbox
    {
        /// <summary>
        /// A package with the main text and the given relations; each text relation's content file
        /// holds "&lt;its tab name&gt; tekst", a binary one a few bytes.
        /// </summary>
        private string CreatePackage(params InternalRelation[] relations)
        {
            // The main text's first line is the act's title and its second is § 1, so every test
            // here starts with a one-paragraph act.
            return CreatePackage(Path.Combine(dir, "uchwala.zipx"), "w sprawie budżetu gminy\r\n§ 1. Uchwala się budżet.", zipx =>
            {
                SaveFormatting(zipx);
                var internalRelations = new InternalRelations();
                foreach (var relation in relations)
                {
                    internalRelations.Add(relation);
                    // Binary attachments are stored under their own file name as raw bytes, while
                    // text relations go to the content path derived from their file name, so the
                    // two kinds sit in different places in the package.
                    if (relation.RelationType == InternalRelationType.AttachmentBinary)
                        zipx.Save(relation.FileName, new byte[] { 1, 2, 3 }, false);
                    else
                        zipx.Save(ZipxFiles.GetContentFilePath(relation.FileName), Document(relation.GetTabName() + " tekst"), false);
                }
                // The configuration is written once, after the loop, so it lists the relations in
                // argument order; with no arguments it holds an empty set.
                zipx.SaveConfig(internalRelations);
            });
        }

        private static InternalRelation Relation(InternalRelationType type, string id, string fileName, string number)
        {
            // Every optional text field gets an empty string rather than null, and every relation
            // is Master.
            return new InternalRelation { Type = SuperiorityType.Master, RelationType = type, Id = id, FileName = fileName, Number = number, Title = string.Empty, BinaryAttachmentName = string.Empty, AmendmentNumber = string.Empty };
        }

        private static XtraTabPage[] RelationTabs(EditorForm form)
        {
            // Filtering on the Tag leaves out the main text's tab and any other page not bound to
            // a relation; the order is that of TabPages.
            return form.EditorTabs.TabPages.Where(x => x.Tag is InternalRelation).ToArray();
        }

        [Fact]
        public void APackageWithAttachmentsAndJustificationOpensWithATabForEach()
        {
            // The justification is given an empty number, so its expected caption below has no
            // number.
            string path = CreatePackage(
                Relation(InternalRelationType.Attachment, "z1", ZipxFiles.GetContentAttachmentFileName("1"), "1"),
                Relation(InternalRelationType.AttachmentBinary, "z2", "Zalacznik2.pdf", "2"),
                Relation(InternalRelationType.Justification, "u1", "JustificationData.dat", string.Empty));

            InEditor(path, form =>
            {
                var tabs = RelationTabs(form);
                // The tab order follows the relation order, and each relation type gets its own
                // caption wording.
                Assert.Equal(new[] { "Załącznik 1", "Załącznik binarny 2", "Uzasadnienie" }, tabs.Select(x => x.Text));
                Assert.Contains("Załącznik 1 tekst", form.getEditor(tabs[0]).Text);
                // A binary attachment's tab holds a BinaryAttachmentControl instead of a text
                // editor, so getEditor is not used on it.
                Assert.NotNull(tabs[1].GetControl<BinaryAttachmentControl>());
                Assert.Contains("Uzasadnienie tekst", form.getEditor(tabs[2]).Text);
            });
        }

        [Fact]
        public void AnAttachmentAddedGetsItsTabAndRelationAndIsThereOnReopening()
        {
            // No relations to begin with, so the added attachment is the only one and takes number
            // "1".
            string path = CreatePackage();

            InEditor(path, form =>
            {
                AddAttachment(form);

                var tab = Assert.Single(RelationTabs(form));
                var relation = Assert.Single(form.ZipxConf.InternalRelations);
                // Same, not Equal: the tab's Tag is the very relation object held in the form's
                // configuration.
                Assert.Same(relation, tab.Tag);
                Assert.Equal(InternalRelationType.Attachment, relation.RelationType);
                Assert.Equal("1", relation.Number);
                var editor = form.getEditor(tab);
                // the attachment's header, made from the act's mark
                Assert.Contains("Załącznik do uchwały Nr XII/45/2024", editor.Text);
                editor.Document.AppendText("Wykaz jednostek budżetowych");
                // The second window reads the package from disk, so the typed text is only found
                // there if this save returns true.
                Assert.True(form.Save(false, true));
            });

            InEditor(path, form =>
            {
                var tab = Assert.Single(RelationTabs(form));
                Assert.Equal("Załącznik 1", tab.Text);
                Assert.Contains("Wykaz jednostek budżetowych", form.getEditor(tab).Text);
            });
        }

        [Fact]
        public void RenumberingGivesTheAttachmentsTheNumbersOfTheirTabOrder()
        {
            // The numbers 1 and 3 leave a gap, so renumbering must change the second attachment.
            string path = CreatePackage(
                Relation(InternalRelationType.Attachment, "z1", ZipxFiles.GetContentAttachmentFileName("1"), "1"),
                Relation(InternalRelationType.Attachment, "z3", ZipxFiles.GetContentAttachmentFileName("3"), "3"));

            InEditor(path, form =>
            {
                // The second tab moves from 3 to 2, while the first keeps 1.
                form.RenumerateAllAttachments();

                var tabs = RelationTabs(form);
                Assert.Equal(new[] { "Załącznik 1", "Załącznik 2" }, tabs.Select(x => x.Text));
                var renumbered = (InternalRelation)tabs[1].Tag;
                Assert.Equal("2", renumbered.Number);
                // The file name is rebuilt from the new number, not kept from number 3.
                Assert.Equal("AttachmentData2.dat", renumbered.FileName);
            });

            // Once the window is closed, the package on disk holds the content under the new name
            // and none under the old one.
            using (var zipx = ZipxFileController.Open(path))
            {
                Assert.True(zipx.FileExists(ZipxFiles.GetContentFilePath("AttachmentData2.dat")));
                Assert.False(zipx.FileExists(ZipxFiles.GetContentFilePath("AttachmentData3.dat")));
            }
        }
    }
}
