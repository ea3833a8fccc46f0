/*
 * Parses a small act and checks that TableOfContentControl.Populate turns its units into entries
 * with ids, kinds, numbers and parent links. It then checks that selecting a tree node raises
 * Navigate with that node's entry.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Data;
using Xunit;

namespace Tests.EditorCore
{
    public class TableOfContentControlTests
    {
        /// <summary>
        /// One document covers nesting (part, chapter, article, paragraph), a unit that must be
        /// left out because of where it sits, and a justification section with its own child.
        /// </summary>
        private const string Act =
            "<akt><czesc id='c1' nr='1'><rozdzial id='r1' nr='2'><artykul id='a1' nr='3' par='7'><ustep id='u1' nr='1'/></artykul></rozdzial></czesc>" +
            "<blok><artykul id='hidden'/></blok>" +
            "<uzasadnienie id='z1'><akapit id='p1'/></uzasadnienie></akt>";

        [Fact]
        public void PopulateBuildsTheUnitTreeAndSelectingANodeNavigatesToItsElement()
        {
            var toc = new TableOfContentControl();
            // Gives the control a handle, as it would have on screen, before it is populated and
            // its tree is driven.
            toc.CreateControl();
            toc.Populate(XElement.Parse(Act));

            // Units nested in elements that are not walked (blok) stay out; the justification follows the body.
            Assert.Equal(new[] { "c1", "r1", "a1", "u1", "z1", "p1" }, toc.Entities.Cast<TableOfContentTreeElement>().Select(e => e.UnitId));
            TableOfContentTreeElement article = toc.GetTableOfContentTreeElement("a1");
            Assert.Equal(RedactionalUnit.Article, article.Unit);
            Assert.Equal("3", article.UnitNumber);
            Assert.Equal(7, article.ParagraphIndex);
            Assert.Equal("r1", article.GetParentTabUnit().UnitId);
            Assert.Equal(RedactionalUnit.Part, article.GetParent.GetParent.Unit);
            Assert.Null(toc.GetTableOfContentTreeElement("hidden"));

            TableOfContentTreeElement navigated = null;
            toc.Navigate += (s, e) => navigated = e.Entity;
            TreeView tree = toc.Controls.OfType<TableOfContentTreeControl>().Single().Controls.OfType<TreeView>().Single();
            // Only the part and the justification sit at the root of the tree.
            Assert.Equal(2, tree.Nodes.Count);
            // Part, then chapter, then article: the node for a1, whose selection must report the
            // same entry returned by the lookup above.
            tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
            Assert.Same(article, navigated);
        }
    }
}
