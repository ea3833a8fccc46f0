/*
 * Adapts a flat list of organizational-structure elements with access flags to a DevExpress
 * virtual tree list. Each node wraps one TreeElementPreview, and every node holds the same shared
 * collection, from which child nodes are found by matching ParentId to the node's Id. The tree
 * reads cells by column name through VirtualTreeGetCellValue and writes edits back into the flags
 * or the element's DisplayName through VirtualTreeSetCellValue.
 */
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using DevExpress.XtraTreeList;

namespace VELVENEX.Editor.Sollalor.Controls.OrganizationalStucture.Norvodex
{
    public class CollectionAccessManage : TreeList.IVirtualTreeListData
    {
        /// <summary>
        /// Full flat list of nodes that child lookups search; it must be set on a node before the
        /// tree asks for its children.
        /// </summary>
        public List<CollectionAccessManage> collection { get; set; }

        public TreeElementPreview Value { get; set; }

        public LegalActAccessType Access;

        public bool Read { get; set; }
        public bool Edit { get; set; }
        public bool Add { get; set; }
        public bool Remove { get; set; }
        public bool Denied { get; set; }
        public bool Individual { get; set; }

        /// <summary>
        /// Maps the element type to a sorting index through the DALDADOR extension; any exception,
        /// including one from a null Value, yields 0.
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
        /// Derived from Value, so assignments through the setter are ignored; a node without Value
        /// reports null and is treated as the root.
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

        public CollectionAccessManage()
        {
            this.Individual = this.Denied = this.Edit = this.Add = this.Edit = this.Read = false;
            // Access starts at None; the boolean flags all start false.
            this.Access = LegalActAccessType.None;
        }

        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            if (info.Column.Name == "colName")
            {
                var v = info.Node as CollectionAccessManage;

                // Elements whose type is not one of these five unit types have their name shown in
                // upper case, so a stored name "x" is displayed as "X"; unit names keep their
                // case.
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
            // The remaining columns show the boolean flags; an unknown column name leaves CellData
            // unset.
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
            if (info.Column.Name == "colAdd")
            {
                info.CellData = Add;
                return;
            }
            if (info.Column.Name == "colRemove")
            {
                info.CellData = Remove;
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
            // A node with no Id acts as the invisible root and gets every entry lacking a
            // ParentId; any other node gets the entries whose ParentId equals its Id, so a node
            // with Id 5 lists the entries with ParentId 5.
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

        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            // Any exception while applying the new value, such as calling ToString on a null
            // NewCellData for the name column, is discarded and the field keeps its previous
            // value.
            try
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
                if (info.Column.Name == "colAdd")
                {
                    Add = info.NewCellData.ToBool();
                    return;
                }
                if (info.Column.Name == "colRemove")
                {
                    Remove = info.NewCellData.ToBool();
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
            catch (Exception)
            {
            }
        }
    }
}
