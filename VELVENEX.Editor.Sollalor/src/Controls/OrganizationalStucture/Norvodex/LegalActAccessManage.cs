/*
 * Adapts organizational-structure elements, each paired with a set of access flags, to a
 * DevExpress TreeList in virtual mode. The tree asks each node for its children, which are found
 * by matching ParentId against Id across a flat Collection. It then asks for cell values by column
 * name, and edits return through the setter, which writes one flag or the element's display name.
 * Id and ParentId are read from the wrapped element, so a node without a Value acts as the
 * invisible root. Each node filters its own Collection reference, so nodes holding different lists
 * would show different subtrees.
 */
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using DevExpress.XtraTreeList;

namespace VELVENEX.Editor.Sollalor.Controls.OrganizationalStucture.Norvodex
{
    /// <summary>
    /// Access node for legal acts; its column names do not all match the property names, as the
    /// setter below shows.
    /// </summary>
    public class LegalActAccessManage : TreeList.IVirtualTreeListData
    {
        /// <summary>
        /// Flat list of every node in the tree, scanned in full on each child request; it must be
        /// set before the tree expands this node, or the Where call throws ArgumentNullException.
        /// </summary>
        public List<LegalActAccessManage> Collection { get; set; }

        public TreeElementPreview Value { get; set; }

        public LegalActAccessType Access;

        public bool Metrick { get; set; }

        public bool Content { get; set; }

        public bool Edit { get; set; }

        public bool Remove { get; set; }

        public bool Denied { get; set; }

        public bool Individual { get; set; }

        /// <summary>
        /// The element's Type is converted to an int and cast by number to the DALDADOR enum, whose
        /// extension supplies the index. Any exception, such as a null Value or a failed
        /// conversion, makes the property return 0.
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
        /// Derived from Value on every read; the setter body is empty, so assigning Id leaves it
        /// unchanged.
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

        /// <summary>
        /// Same as Id: null without a Value, and assignments have no effect.
        /// </summary>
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

        public LegalActAccessManage()
        {
            // Edit appears twice and Remove is not assigned; it is false only by default.
            this.Individual = this.Denied = this.Edit = this.Content = this.Edit = this.Metrick = false;
            this.Access = LegalActAccessType.None;
        }

        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            if (info.Column.Name == "colName")
            {
                var v = info.Node as LegalActAccessManage;

                // The name is upper-cased for every type outside these five. For example, an
                // element whose Type is Office is shown exactly as stored, while any other type is
                // shown in capitals. The type is read from the node supplied by the tree, and the
                // text comes from this instance.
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
            // Reads come from colMetrick; the setter writes Metrick from colMetrick or colRead.
            if (info.Column.Name == "colMetrick")
            {
                info.CellData = Metrick;
                return;
            }
            if (info.Column.Name == "colContent")
            {
                info.CellData = Content;
                return;
            }
            if (info.Column.Name == "colEdit")
            {
                info.CellData = Edit;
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

        /// <summary>
        /// For the root (Id null), the children are the elements with no ParentId. For a node whose
        /// Id is 5, they are every element whose ParentId is 5. Each call builds a new list, and an
        /// empty list marks a leaf.
        /// </summary>
        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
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

        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            // Swallows any exception, including a null Value or a failed conversion, and keeps the
            // previous value.
            try
            {
                if (info.Column.Name == "colName")
                {
                    Value.DisplayName = info.NewCellData.ToString();
                    return;
                }
                // colRead and colMetrick map to Metrick here.
                if (info.Column.Name == "colRead" || info.Column.Name == "colMetrick")
                {
                    // ToBool is applied to the raw cell data. If it throws, the catch below leaves
                    // Metrick at its previous value.
                    Metrick = info.NewCellData.ToBool();
                    return;
                }
                if (info.Column.Name == "colContent")
                {
                    Content = info.NewCellData.ToBool();
                    return;
                }
                // colAdd and colEdit map to Edit.
                if (info.Column.Name == "colAdd" || info.Column.Name == "colEdit")
                {
                    Edit = info.NewCellData.ToBool();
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
