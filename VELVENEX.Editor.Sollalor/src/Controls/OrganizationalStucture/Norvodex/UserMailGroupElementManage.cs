/*
 * Adapts a flat list of organizational-structure elements to a DevExpress virtual tree list,
 * keeping only read and individual flags per node. Every node holds the same Collection, children
 * are found by matching ParentId to Id, and cells are read and written by column name.
 */
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using DevExpress.XtraTreeList;

namespace VELVENEX.Editor.Sollalor.Controls.OrganizationalStucture.Norvodex
{
    public class UserMailGroupElementManage : TreeList.IVirtualTreeListData
    {
        /// <summary>
        /// Shared flat list of every node; child lookups search it, so it must be set before the
        /// tree expands a node.
        /// </summary>
        public List<UserMailGroupElementManage> Collection { get; set; }

        public TreeElementPreview Value { get; set; }

        public bool Read { get; set; }

        public bool Individual { get; set; }

        /// <summary>
        /// Sorting index from the element type via the DALDADOR extension, or 0 when Value is null
        /// or the lookup throws.
        /// </summary>
        public int SortingIndex
        {
            get
            {
                try
                {
                    return global::DALDADOR.Common.OrganizationalStructureElementTypeExtensions.GetSortingIndex((global::DALDADOR.Common.OrganizationalStructureElementType)this.Value.Type.ToInt());
                }
                catch { return 0; }
            }
        }

        /// <summary>
        /// Read from Value and ignores assignments; a null result marks the root node.
        /// </summary>
        public int? Id
        {
            get
            {
                if (Value == null) return null;
                return Value.Id;
            }
            set
            {

            }
        }

        public int? ParentId
        {
            get
            {
                if (Value == null) return null;
                return Value.ParentId;
            }
            set
            {

            }
        }
        /// <summary>
        /// Both flags start false.
        /// </summary>
        public UserMailGroupElementManage()
        {
            this.Read = this.Individual = false;
        }

        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            if (info.Column.Name == "colName")
            {
                var v = info.Node as UserMailGroupElementManage;
                // When the node has no Value, nothing is returned for the name cell and CellData
                // stays unset.
                if (v.Value != null)
                {
                    // Types outside these five unit kinds are upper-cased; unit names are shown as
                    // stored.
                    if (v.Value.Type != OrganizationalStructureElementType.Department &&
                        v.Value.Type != OrganizationalStructureElementType.Office &&
                        v.Value.Type != OrganizationalStructureElementType.DepartmentManagement &&
                        v.Value.Type != OrganizationalStructureElementType.MainDepartment &&
                        v.Value.Type != OrganizationalStructureElementType.InternalOffice)
                    {
                        info.CellData = Value.DisplayName.ToUpper();
                    }
                    else
                    {
                        info.CellData = Value.DisplayName;
                    }
                    return;
                }
            }
            else
            {
                // Only the read and individual flags are served; other column names leave CellData
                // unset.
                if (info.Column.Name == "colRead")
                {
                    info.CellData = Read;
                    return;
                }
                if (info.Column.Name == "colIndividualAccess")
                {
                    info.CellData = Individual;
                    return;
                }
            }
        }

        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            // With no Id this node is the root and receives entries lacking a ParentId; otherwise,
            // for Id 3, it receives the entries with ParentId 3.
            if (this.Id == null)
            {
                // populate root nodes 
                info.Children = Collection.Where(c => !c.ParentId.HasValue).ToList();
            }
            else
            {
                info.Children = Collection.Where(c => c.ParentId.HasValue && this.Id == c.ParentId.Value).ToList();
                return;
            }
        }

        /// <summary>
        /// Has no exception handling, unlike the collection access model's setter, so conversion
        /// failures or a null Value reach the caller.
        /// </summary>
        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            if (info.Column.Name == "colName")
            {
                Value.DisplayName = info.NewCellData.ToString();
                return;
            }
            if (info.Column.Name == "colRead")
            {
                Read = info.NewCellData.ToBool();
                return;
            }
            if (info.Column.Name == "colIndividualAccess")
            {
                Individual = info.NewCellData.ToBool();
                return;
            }
        }
    }
}
