using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Forms
{
    /// <summary>
    /// Helpers that walk every node of a TreeView, at all depths, to save or restore expansion and
    /// to search by text or tag.
    /// </summary>
    public static class TreeViewExtensions
    {
        #region Public Methods

        /// <summary>
        /// Zapisuje stan drzewa, aby później można było go przywrócić.
        /// Bazuje na właściwości Name elementu drzewa, do niego się trzeba również odwoływać przy przywracaniu.
        /// </summary>
        /// <param name="tree">Element drzewa.</param>
        /// <returns>Zapisany stan drzewa jako słownik treeNode.Name -> treeNode.IsExpanded</returns>
        public static Dictionary<string, bool> SaveTreeState(this TreeView tree)
        {
            // Nodes sharing the same Name share one entry; the last such node in depth-first
            // order decides its value.
            var treeState = new Dictionary<string, bool>();

            foreach (var node in GetNodes(tree))
            {
                treeState[node.Name] = node.IsExpanded;
            }

            return treeState;
        }

        /// <summary>
        /// Przywraca stan drzewa w oparciu o zapamiętany stan.
        /// </summary>
        /// <param name="tree">Element drzewa.</param>
        /// <param name="treeState">Zapamiętany stan drzewa.</param>
        public static void RestoreTreeState(this TreeView tree, Dictionary<string, bool> treeState)
        {
            // Nodes whose Name is not in the saved state keep their current expansion.
            foreach (var node in GetNodes(tree))
            {
                if (treeState.ContainsKey(node.Name))
                {
                    if (treeState[node.Name])
                    {
                        node.Expand();
                    }
                    else
                    {
                        node.Collapse();
                    }
                }
            }
        }

        /// <summary>
        /// Pobiera kolekcję elementów TreeNode.
        /// </summary>
        /// <param name="tv">Element drzewa TreeView.</param>
        /// <returns>Redukcja wszystkich TreeNode.</returns>
        public static IEnumerable<TreeNode> GetNodes(this TreeView tv)
        {
            // Nodes are collected depth-first: each root is followed by all its descendants before
            // the next root. Select hands out a lazy wrapper rather than the collection itself.
            var nodes = new Collections.ObjectModel.Collection<TreeNode>();
            foreach (TreeNode tn in tv.Nodes)
            {
                nodes.Add(tn);
                populateNodes(tn, nodes);
            }

            return nodes.Select(xe => xe);
        }

        /// <summary>
        /// Wyszukuje element drzewa na podstawie tekstu. 
        /// </summary>
        /// <param name="tv">Element drzewa.</param>
        /// <param name="text">Tekst elementu.</param>
        /// <returns>Kolekcja znalezionych elementów.</returns>
        public static IEnumerable<TreeNode> FindNodesByText(this TreeView tv, string text)
        {
            var nodes = new Collections.ObjectModel.Collection<TreeNode>();
            foreach (TreeNode tn in tv.Nodes)
            {
                nodes.Add(tn);
                populateNodes(tn, nodes);
            }

            // Both sides are trimmed and lowercased with the current culture, so "  Solmeren"
            // matches "solmeren". The filter runs when the result is enumerated, against the nodes
            // gathered now.
            return nodes.Where(xe => xe.Text.Trim().ToLower() == text.Trim().ToLower());
        }

        /// <summary>
        /// Wyszukuje element drzewa po jego Tag.
        /// </summary>
        /// <typeparam name="T">Typ Tag.</typeparam>
        /// <param name="tv">Element drzewa.</param>
        /// <param name="tag">Obiekt reprezentujący Tag.</param>
        /// <returns>Odnaleziony element.</returns>
        public static TreeNode FindNode<T>(this TreeView tv, T tag) where T : class, new()
        {
            var nodes = new System.Collections.ObjectModel.Collection<TreeNode>();
            foreach (TreeNode tn in tv.Nodes)
            {
                nodes.Add(tn);
                populateNodes(tn, nodes);
            }

            // Only tags of type T that are Equal to tag match. Returns the first in depth-first
            // order, or null when none matches. The constraint on T leaves string and int ids to
            // the overload below, which matches them against TreeNodeTag.Id.
            return nodes.Where(x => x.Tag.IsNotNull() && x.Tag is T &&
                x.Tag.Equals(tag)).FirstOrDefault();
        }

        /// <summary>
        /// Wyszukuje element drzewa po jago Tag.
        /// </summary>
        /// <param name="tv">Element drzewa.</param>
        /// <param name="Tag">Tag wyszukiwanego elementu.</param>
        /// <returns></returns>
        public static TreeNode FindNode(this TreeView tv, object Tag)
        {
            // A null Tag always returns null.
            if (Tag != null)
            {
                var nodes = new Collections.ObjectModel.Collection<TreeNode>();
                if (tv.Nodes != null)
                {
                    foreach (TreeNode tn in tv.Nodes)
                    {
                        // Ids are compared with Tag.ToString(), so passing the int 5 matches a
                        // TreeNodeTag whose Id is "5". A matching root returns before its subtree
                        // is walked.
                        if (tn.Tag != null && tn.Tag is TreeNodeTag && (tn.Tag as TreeNodeTag).Id == Tag.ToString())
                        {
                            return tn;
                        }
                        else
                        {
                            nodes.Add(tn);
                            populateNodes(tn, nodes);
                        }
                    }
                    IEnumerable<TreeNode> result = nodes.Where(xe => xe.Tag != null && xe.Tag is TreeNodeTag && (xe.Tag as TreeNodeTag).Id == Tag.ToString());
                    if (result.Count() > 0)
                    {
                        return result.First();
                    }
                }
            }

            return null;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Pobiera potomkow danego elementu.
        /// </summary>
        /// <param name="parent">Węzeł, którego potomkowie zostaną dodani do pełnej listy.</param>
        /// <param name="nodes">Pełna lista zawierająca wszystkie węzeły elementu drzewa.</param>
        private static void populateNodes(TreeNode parent, Collections.ObjectModel.Collection<TreeNode> nodes)
        {
            // Recursion depth equals the depth of the tree.
            foreach (TreeNode childnode in parent.Nodes)
            {
                nodes.Add(childnode);
                populateNodes(childnode, nodes);
            }
        }

        #endregion Private Methods
    }
}
