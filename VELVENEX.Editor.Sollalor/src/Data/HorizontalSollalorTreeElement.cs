/*
 * Adapts one element of a flat list to the DevExpress virtual TreeList: each node holds the whole
 * shared Collection and finds its children by filtering that list on ParentId, so no child lists
 * are stored. The tree list asks a node for its child nodes, reads the "colName" cell through it
 * and writes edits back into the wrapped Value object. A node whose Id is null or zero acts as the
 * root and returns the top-level elements.
 */
using DevExpress.XtraTreeList;
using System.Collections.Generic;
using System.Linq;

namespace VELVENEX.Editor.Sollalor.Data
{
    public class HorizontalSollalorTreeElement : TreeList.IVirtualTreeListData
    {

        public List<HorizontalSollalorTreeElement> Collection { get; set; }
        public HorizontalSollalorElementMember Value { get; set; }


        public List<HorizontalSollalorTreeElement> Childrens
        {
            get
            {
                // Scans the entire collection on every access, matching each element's ParentId
                // against this ElementId; HasChildrens repeats the same scan.
                return this.Collection.Where(x => x.Value.ParentId == this.Value.ElementId).ToList();
            }
        }

        public bool HasChildrens
        {
            get
            {
                return this.Childrens.Count > 0;
            }
        }

        public int? Id
        {
            get
            {
                if (Value != null)
                    return Value.ElementId;
                else
                    return null;

            }
            // Id is derived from Value, so assignments through this setter are ignored; the same
            // holds for ParentId.
            set
            {
            }
        }

        public int? ParentId
        {
            get
            {
                if (Value != null)
                    return Value.ParentId;
                else
                    return null;
            }
            set
            {
            }
        }

        public HorizontalSollalorTreeElement()
        {
        }

        public int GetHorizontalSollalorId()
        {
            // Value must be set; there is no null check here.
            return this.Value.Id; ;
        }


        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            if (info.Column.Name == "colName")
            {
                HorizontalSollalorTreeElement node = info.Node as HorizontalSollalorTreeElement;
                // Elements with a negative ElementId are shown with their name in upper case, e.g.
                // ElementId -1 named "Dział" displays "DZIAŁ".
                if (this.Value.ElementId >= 0)
                {
                    info.CellData = this.Value.Name;
                }
                else
                {
                    info.CellData = this.Value.Name.ToUpper();
                }

            }
        }

        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            // A root with Id null or 0 gets every element whose ParentId is null or 0, e.g. an
            // element with ParentId 0 appears at the top level.
            if (this.Id == null || this.Id == 0)
            {
                info.Children = this.Collection.Where(c => c.ParentId == null || c.ParentId == 0).ToList();
            }
            else
            {
                // Other nodes get the elements whose ParentId equals this node's Id.
                info.Children = this.Collection.Where(c => c.ParentId != null && Id == c.ParentId.Value).ToList();
            }
        }

        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            if (info.Column.Name == "colName")
            {
                // Edits go straight into the shared Value object, so every node wrapping the same
                // Value sees the new name.
                this.Value.Name = info.NewCellData.ToString();
            }
        }
    }
}
