/*
 * Generic tree node holding a name, a parent link and a tag value, whose child list changes only
 * through AddChild and RemoveChild, which also set or clear the child's Parent. Nodes order by
 * name alone.
 */
using System;
using System.Collections.Generic;

namespace Solmeren.Core.TreeFramework
{
    public class TreeElement<T> : ITree<TreeElement<T>, T> where T : class
    {
        /// <summary>
        /// Kept free of duplicates because AddChild checks Contains, which uses reference equality
        /// here since Equals is not overridden.
        /// </summary>
        private List<TreeElement<T>> children = new List<TreeElement<T>>();

        public TreeElement<T> Parent { get; private set; }
        public T Tag { get; private set; }
        public string Name { get; private set; }

        public TreeElement<T> GetParent
        {
            get
            {
                return Parent;
            }
        }

        public IEnumerable<TreeElement<T>> GetChildren
        {
            get
            {
                return children;
            }
        }

        public TreeElement(string name, TreeElement<T> parent, T tag)
        {
            Name = name;
            Parent = parent;
            Tag = tag;
        }

        public void AddChild(TreeElement<T> node)
        {
            if (node == null)
                return;

            // Init the parent node    
            node.Parent = this;

            // Add the child node
            if (!children.Contains(node))
                children.Add(node);
        }

        public void RemoveChild(TreeElement<T> node)
        {
            if (node == null)
                return;

            // Clear the parent node    
            if (node.Parent == this)
                node.Parent = null;

            // Remove the child node
            if (children.Contains(node))
                children.Remove(node);
        }

        public int CompareTo(ITree<TreeElement<T>, T> other)
        {
            // Uses culture-sensitive comparison, with a null Name sorting before any other name;
            // other must be non-null.
            return String.Compare(this.Name, other.Name);
        }
    }
}
