/*
 * Adapts a flat list of organizational-structure elements to a DevExpress virtual tree list,
 * pairing each element with read, edit, manage, individual and denied flags. Nodes share one
 * collection, children are found by ParentId, and cells are read and written by column name.
 */
using System;
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using DevExpress.XtraTreeList;

namespace VELVENEX.Editor.Sollalor.Controls.OrganizationalStucture.Norvodex
{
    public class ElementAccessManage : TreeList.IVirtualTreeListData
    {
        /// <summary>
        /// Shared flat list of all nodes; it must be assigned before children are requested.
        /// </summary>
        public List<ElementAccessManage> collection { get; set; }

        public TreeElementPreview Value { get; set; }

        public LegalActAccessType Access;

        public bool Read { get; set; }

        public bool Edit { get; set; }

        public bool Manage { get; set; }

        public bool Individual { get; set; }

        public bool Denied { get; set; }

        /// <summary>
        /// Computed from Value, so the setter ignores assignments; null when Value is null, which
        /// marks the root.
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

        public ElementAccessManage()
        {
            // Flags start false and Access at None.
            this.Individual = this.Denied = this.Manage = this.Edit = this.Read = false;
            this.Access = LegalActAccessType.None;
        }

        /// <summary>
        /// Called by the tree for each visible cell; it fills info.CellData from this node by
        /// matching the column's Name against fixed strings, so renaming a designer column breaks
        /// the mapping.
        /// </summary>
        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            // Names are shown exactly as stored, with no upper-casing by element type; unknown
            // columns leave CellData unset.
            if (info.Column.Name == "colName")
            {
                info.CellData = Value.DisplayName;
                return;
            }
            if (info.Column.Name == "colRead")
            {
                info.CellData = Read;
                return;
            }
            if (info.Column.Name == "colEdit")
            {
                info.CellData = Edit;
                return;
            }
            if (info.Column.Name == "colManage")
            {
                info.CellData = Manage;
                return;
            }
            if (info.Column.Name == "colIndividualAccess")
            {
                info.CellData = Individual;
                return;
            }
            if (info.Column.Name == "colDenied")
            {
                info.CellData = Denied;
                return;
            }
            return;
        }

        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            // Root nodes are the entries without a ParentId; otherwise a node with Id 7 gets the
            // entries whose ParentId is 7.
            if (this.Id == null)
            {
                // populate root nodes 
                info.Children = collection.Where(c => !c.ParentId.HasValue).ToList();
            }
            else
            {
                info.Children = collection.Where(c => c.ParentId.HasValue && this.Id == c.ParentId.Value).ToList();
                return;
            }
        }

        /// <summary>
        /// There is no exception handling here, so a failed conversion or a null Value reaches the
        /// tree list caller.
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
            if (info.Column.Name == "colEdit")
            {
                Edit = info.NewCellData.ToBool();
                return;
            }
            if (info.Column.Name == "colManage")
            {
                Manage = info.NewCellData.ToBool();
                return;
            }
            if (info.Column.Name == "colIndividualAccess")
            {
                Individual = info.NewCellData.ToBool();
                return;
            }
            if (info.Column.Name == "colDenied")
            {
                Denied = info.NewCellData.ToBool();
                return;
            }
        }
    }
}
