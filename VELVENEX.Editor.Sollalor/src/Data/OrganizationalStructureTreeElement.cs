/*
 * Wraps a TreeElementPreview as a node of the organizational structure for the Solmeren ITree
 * interface. The node stores only its tag and the OrganizationalStructureTreeElementsManager that
 * created it. Parent and children are computed by that manager on every read, so the node depends
 * on the manager's current maps. Name is the tag's display name and orders non-fixed tags
 * alphabetically after all fixed ones.
 */
using Solmeren.Core.TreeFramework;
using DALDADOR.Common;
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using System;
using System.Collections.Generic;

namespace VELVENEX.Editor.Sollalor.Data
{
    public class OrganizationalStructureTreeElement : ITree<OrganizationalStructureTreeElement, TreeElementPreview>
    {
        public OrganizationalStructureTreeElementsManager Manager { get; private set; }

        public string Name
        {
            get
            {
                return Tag.DisplayName;
            }
        }

        public OrganizationalStructureTreeElement GetParent
        {
            get
            {
                // Delegates to the manager each time, so the result reflects moves made through
                // MoveNode.
                return this.Manager.GetParent(this);
            }
        }

        public IEnumerable<OrganizationalStructureTreeElement> GetChildren
        {
            get
            {
                return this.Manager.GetChildren(this);
            }
        }

        public TreeElementPreview Tag
        {
            get; set;
        }

        public OrganizationalStructureTreeElement(TreeElementPreview tag, OrganizationalStructureTreeElementsManager manager)
        {
            Tag = tag;
            Manager = manager;
        }

        /// <summary>
        /// Fixed types sort ahead of others; for two fixed tags this returns 1 when this tag's
        /// number is smaller, -1 when it is larger, otherwise 0.
        /// </summary>
        public int CompareTo(ITree<OrganizationalStructureTreeElement, TreeElementPreview> other)
        {
            if (Tag.Type.IsFixed() && other.Tag.Type.IsFixed())
            {
                if (Tag.ToInt() < other.Tag.ToInt())
                {
                    return 1;
                }
                // Higher numbers sort first: this tag 7 against 2 returns -1, and equal numbers
                // return 0.
                return Tag.ToInt() > other.Tag.ToInt() ? -1 : 0;
            }
            else if (Tag.Type.IsFixed())
            {
                return -1;
            }
            else if (other.Tag.Type.IsFixed())
            {
                return 1;
            }
            else
            {
                // Culture-sensitive comparison; a null Name sorts first.
                return string.Compare(this.Name, other.Name);
            }
        }
    }
}
