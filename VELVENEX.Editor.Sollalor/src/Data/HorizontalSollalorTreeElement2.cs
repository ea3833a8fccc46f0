/*
 * Wraps a TreeElementPreview as a node for the Solmeren ITree interface. Parent and children are
 * not stored on the node; every read asks the HorizontalSollalorTreeElementsManager passed to the
 * constructor, so the node only resolves once that manager knows its tag. Name is the tag's
 * display name and orders tags that are not of a fixed type.
 */
using Solmeren.Core.TreeFramework;
using DALDADOR.Common;
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using System;
using System.Collections.Generic;

namespace VELVENEX.Editor.Sollalor.Data
{
    public class HorizontalSollalorTreeElement2 : ITree<HorizontalSollalorTreeElement2, TreeElementPreview>
    {
        public HorizontalSollalorTreeElementsManager Manager { get; private set; }

        public string Name
        {
            get
            {
                return Tag.DisplayName;
            }
        }

        public HorizontalSollalorTreeElement2 GetParent
        {
            get
            {
                // Each access repeats the manager lookup, so callers walking up the tree pay that
                // cost per step.
                return this.Manager.GetParent(this);
            }
        }

        public IEnumerable<HorizontalSollalorTreeElement2> GetChildren
        {
            get
            {
                return this.Manager.GetChildren(this);
            }
        }

        public TreeElementPreview Tag
        {
            get;set;
        }

        public HorizontalSollalorTreeElement2(TreeElementPreview tag, HorizontalSollalorTreeElementsManager manager)
        {
            Tag = tag;
            Manager = manager;
        }

        /// <summary>
        /// Fixed types sort ahead of others; between two fixed tags this returns 1 when this
        /// tag's number is lower, -1 when it is higher, otherwise 0.
        /// </summary>
        public int CompareTo(ITree<HorizontalSollalorTreeElement2, TreeElementPreview> other)
        {
            if (Tag.Type.IsFixed() && other.Tag.Type.IsFixed())
            {
                // The order is reversed for fixed tags: comparing 3 with 5 returns 1, so the tag
                // with the higher number sorts first.
                if (Tag.ToInt() < other.Tag.ToInt())
                {
                    return 1;
                }
                if (Tag.ToInt() > other.Tag.ToInt())
                {
                    return -1;
                }
                return 0;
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
                // Culture-sensitive comparison; a null Name sorts before any non-null one.
                return string.Compare(this.Name, other.Name);
            }
        }
    }
}
