/*
 * Tests drive a TreeViewBaseControl subclass over string-named elements. A flat list becomes a
 * nested TreeView sorted by name, and selecting a node raises AfterSelect. Append and delete act
 * on the selected node, and checked values are read and written. Each test builds its own
 * elements, and Element links each child to its parent before the list is given to Entities.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Core.TreeFramework;
using Solmeren.Core.UI.Controls;
using Xunit;

namespace Tests.Core
{
    public class TreeViewBaseControlTests
    {
        /// <summary>
        /// Makes the base's protected treeView and node operations public so the tests can call
        /// them directly.
        /// </summary>
        private class NamesTree : TreeViewBaseControl<TreeElement<string>, string>
        {
            public TreeView Tree { get { return treeView; } }
            public void Select(TreeElement<string> e) { SetSelectedTreeNode(e); }
            public void Append(TreeElement<string> e) { AppendNode(e); }
            public void Delete() { DeleteNode(); }
        }

        /// <summary>
        /// The element's value is its upper-cased name, so "b" gets "B". When a parent is given,
        /// the element is added as its child. CheckedEntities works on these values.
        /// </summary>
        private static TreeElement<string> Element(string name, TreeElement<string> parent)
        {
            var e = new TreeElement<string>(name, parent, name.ToUpper());
            if (parent != null) parent.AddChild(e);
            return e;
        }

        [Fact]
        public void FlatListBecomesSortedTreeAndSelectingRaisesAfterSelect()
        {
            var b = Element("b", null);
            var a = Element("a", null);
            var c = Element("c", b);
            var tree = new NamesTree();
            tree.CreateControl();
            // The list is flat and unsorted (b, c, a), and c is a child of b. Only roots appear at
            // the top level, sorted by name, with c nested under b.
            tree.Entities = new List<ITree<TreeElement<string>, string>> { b, c, a };

            Assert.Equal(new[] { "a", "b" }, tree.Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Index 1 is b, because sorting puts a first.
            Assert.Same(c, tree.Tree.Nodes[1].Nodes[0].Tag);

            TreeNode selected = null;
            tree.AfterSelect += (s, e) => selected = e.Node;
            tree.Select(c);
            Assert.Same(c, selected.Tag);

            // New elements go under the selected node; deleting the selected node drops its subtree.
            var d = Element("d", c);
            tree.Append(d);
            // c is selected, so d is appended under c.
            Assert.Same(d, tree.Tree.Nodes[1].Nodes[0].Nodes[0].Tag);
            tree.Delete();
            // Entities keeps the list's own order minus the deleted c, not the tree's sorted
            // order.
            Assert.Equal(new[] { "b", "a" }, tree.Entities.Select(x => x.Name));
            Assert.Empty(tree.Tree.Nodes[1].Nodes);
        }

        [Fact]
        public void CheckedEntitiesReadsAndSetsTheValues()
        {
            var a = Element("a", null);
            var b = Element("b", a);
            var tree = new NamesTree { CheckBoxes = true };
            tree.Entities = new List<ITree<TreeElement<string>, string>> { a, b };

            // Checked entities are matched by value ("B" is b's value), not by name.
            tree.CheckedEntities = new[] { "B" };

            Assert.Equal(new[] { "B" }, tree.CheckedEntities);
            // Checking b leaves its parent a unchecked.
            Assert.False(tree.Tree.Nodes[0].Checked);
        }
    }
}
