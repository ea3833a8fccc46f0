/*
 * Covers tree building from an act, ribbon enabling, and helpers for text editors and the main
 * window. Act is an HTML-like document in which the body becomes the root node and divs with an id
 * become nodes under it, while the div without an id is left out. Images supplies image keys for
 * two classes only. Ribbon fills a RibbonControl with named buttons so enabling rules can be
 * checked by name. WordWindow records the path and the window state at the moment the wait for
 * Word is called.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests.SystemPart
{
    [Collection("WinForms dialogs")]
    public class TreeAndRibbonTests
    {
        /// <summary>
        /// The blok div has no key in Images, and the last artykul has no id.
        /// </summary>
        private static readonly XElement Act = XElement.Parse(
            "<html><body class='akt' id='b1'>" +
            "<div class='artykul' id='a1'><span class='nr' id='n1'>Art. 1.</span><span class='text' id='t1'>Ustala się regulamin.</span>" +
            "<div class='ustep' id='u1'><span class='nrl' id='n2'>1.</span><span class='text' id='t2'>Pierwszy ustęp.</span></div></div>" +
            "<div class='blok' id='x1'><span class='text' id='t3'>Wstawka</span></div>" +
            "<div class='artykul'><span class='text'>Bez identyfikatora</span></div>" +
            "</body></html>");

        private static ImageList Images()
        {
            var images = new ImageList();
            images.Images.Add("artykul", new Bitmap(16, 16));
            images.Images.Add("ustep", new Bitmap(16, 16));
            return images;
        }

        [Fact]
        public void TreeHasTheBodyAndItsIdentifiedUnitsCaptionedByNumberAndText()
        {
            var tree = new TreeView();
            // Judging by the asserts, units whose class has an image take the first colour and the
            // blok takes the second.
            TreeViewUtils.BuildTree(tree, Act, Images(), Color.Black, Color.Silver);

            TreeNode root = tree.Nodes.Cast<TreeNode>().Single();
            // The body is tagged root, and node paths start from it, e.g. root/artykul/ustep.
            Assert.Equal("root", ((TreeNodeTag)root.Tag).LocalName);
            Assert.Equal(new[] { "a1", "x1" }, root.Nodes.Cast<TreeNode>().Select(n => n.Name));
            TreeNode article = root.Nodes[0];
            // The caption joins the number span and the text span with a space.
            Assert.Equal("Art. 1. Ustala się regulamin.", article.Text);
            Assert.Equal("1.", ((TreeNodeTag)article.Nodes[0].Tag).Number);
            Assert.Equal("root/artykul/ustep", ((TreeNodeTag)article.Nodes[0].Tag).Path);
            Assert.Equal(Color.Black, article.ForeColor);
            Assert.Equal(Color.Silver, root.Nodes[1].ForeColor);
            // The cast picks the FindNode overload taking an object;
            // AUnitIsFoundByTheIdTheDocumentGives uses the string one, and both find the ustep
            // node.
            Assert.Same(article.Nodes[0], tree.FindNode((object)"u1"));
        }

        [Fact]
        public void RebuildingTheTreeKeepsWhatWasOpenOrClosed()
        {
            var tree = new TreeView();
            TreeViewUtils.BuildTree(tree, Act, Images(), Color.Black, Color.Silver);
            // a1 is collapsed before the rebuild; afterwards the root is still expanded and a1
            // still collapsed.
            tree.FindNode((object)"a1").Collapse();

            TreeViewUtils.BuildTree(tree, Act, Images(), Color.Black, Color.Silver);

            Assert.True(tree.Nodes[0].IsExpanded);
            Assert.False(tree.FindNode((object)"a1").IsExpanded);
        }

        [Fact]
        public void AUnitIsFoundByTheIdTheDocumentGives()
        {
            var tree = new TreeView();
            TreeViewUtils.BuildTree(tree, Act, Images(), Color.Black, Color.Silver);

            Assert.Same(tree.Nodes[0].Nodes[0].Nodes[0], tree.FindNode("u1"));
        }

        [Fact]
        public void RebuildingATreeWhoseNodesShareANameWorks()
        {
            var tree = new TreeView();
            // Both nodes have an empty Name; the rebuild replaces them with the single body node
            // named b1.
            tree.Nodes.Add("Pierwszy");
            tree.Nodes.Add("Drugi");

            TreeViewUtils.BuildTree(tree, Act, Images(), Color.Black, Color.Silver);

            Assert.Equal("b1", tree.Nodes.Cast<TreeNode>().Single().Name);
        }

        private static RibbonControl Ribbon(params string[] names)
        {
            var ribbon = new RibbonControl();
            foreach (string name in names)
            {
                ribbon.Items.Add(new BarButtonItem { Name = name });
            }

            return ribbon;
        }

        [Fact]
        public void DisablingTheRibbonSparesTheFileCommandsUnlessAllAreAskedFor()
        {
            var ribbon = Ribbon("btnSaveProject", "btnOpenedFile3", "btnBold", "lblProgress");
            // With false, the file commands (save project, opened files) and the progress label
            // stay enabled; with true, only the label stays. EnabledRibbon(false) then enables
            // every item.
            ribbon.DisableRibbon(false);
            Assert.Equal(new[] { "btnSaveProject", "btnOpenedFile3", "lblProgress" }, ribbon.Items.Cast<BarItem>().Where(i => i.Enabled).Select(i => i.Name));

            ribbon.DisableRibbon(true);
            Assert.Equal("lblProgress", ribbon.Items.Cast<BarItem>().Single(i => i.Enabled).Name);

            ribbon.EnabledRibbon(false);
            Assert.True(ribbon.Items.Cast<BarItem>().All(i => i.Enabled));
        }

        [Fact]
        public void FindByNameIsExactAndCaseSensitive()
        {
            var ribbon = Ribbon("btnSave");
            Assert.NotNull(ribbon.FindByName("btnSave"));
            Assert.Null(ribbon.FindByName("btnsave"));
        }

        [Fact]
        public void NullableIntEditorsReadEmptyMinusOneAndNonNumbersAsNoValue()
        {
            var edit = new TextEdit();
            edit.SetNullableInt(12);
            Assert.Equal(12, edit.GetNullableInt());
            edit.SetNullableInt(null);
            Assert.Null(edit.GetNullableInt());
            // Like empty text and non-numbers, -1 reads as no value.
            edit.Text = "-1";
            Assert.Null(edit.GetNullableInt());
            edit.Text = "abc";
            Assert.Null(edit.GetNullableInt());
        }

        private class WordWindow : TopMostRibbonForm
        {
            public string WaitedFor;
            public FormWindowState StateWhileWaiting;

            public override void WaitForOpenWordFile(string filePath)
            {
                WaitedFor = filePath;
                StateWhileWaiting = WindowState;
            }
        }

        [Fact]
        public void MainWindowMinimisesOnlyAfterWordHasTheFile()
        {
            var window = new WordWindow();
            // The recorded state is Normal and the final one Minimized, so the wait for Word comes
            // before minimising.
            window.MinimizeOnWordOpen("/tmp/akt.docx");
            Assert.Equal("/tmp/akt.docx", window.WaitedFor);
            Assert.Equal(FormWindowState.Normal, window.StateWhileWaiting);
            Assert.Equal(FormWindowState.Minimized, window.WindowState);
        }
    }
}
