/*
 * Compares tree nodes by the sorting index of their organizational structure element type, so
 * sibling nodes are ordered by type and not by text. Both arguments must be TreeNodes. Their Tag
 * must be an OrganizationalStructureTreeElement whose own Tag is a TreeElementBase. Any other
 * argument throws, including null.
 */
using DALDADOR.Common;
using VELVENEX.Editor.Sollalor.Data;
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using System;
using System.Collections;
using System.Windows.Forms;

namespace VELVENEX.Editor.Sollalor.Sorters
{
    internal class OrganizationalStructureTreePositionTypeSorter : IComparer
    {
        public int Compare(object thisObj, object otherObj)
        {
            var thisNode = thisObj as TreeNode;
            var otherNode = otherObj as TreeNode;

            // The element's Type is converted to an int and then cast to
            // OrganizationalStructureElementType, which GetSortingIndex needs.
            var thisTag = (OrganizationalStructureElementType)((TreeElementBase)((OrganizationalStructureTreeElement)thisNode.Tag).Tag).Type.ToInt();
            var otherTag = (OrganizationalStructureElementType)((TreeElementBase)((OrganizationalStructureTreeElement)otherNode.Tag).Tag).Type.ToInt();

            var thisSortingIndex = thisTag.GetSortingIndex();
            var otherSortingIndex = otherTag.GetSortingIndex();

            return thisSortingIndex.CompareTo(otherSortingIndex);
        }
    }
}
