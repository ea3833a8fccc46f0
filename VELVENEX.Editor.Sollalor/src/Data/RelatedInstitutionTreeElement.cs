/*
 * Adapts flat records to the DevExpress TreeList virtual-data mode. Each node wraps one
 * ITreeElement value and holds a flat list of nodes. The tree asks each node for its cell text and
 * its children, and children are found by filtering that list on parent id. Edits made in the
 * display column are written back to the wrapped value's name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList;

namespace VELVENEX.Editor.Sollalor.Data
{
    public class RelatedInstitutionTreeElementMember: ITreeElement
    {
        public int Id { get; set; }
        public int InstitutionId { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }

        #region Implementation of ITreeElement

        /// <summary>
        /// The tree identity is InstitutionId, not Id, so TreeElementParentId values must be
        /// institution ids for children to be matched to parents.
        /// </summary>
        public int TreeElementId
        {
            get { return InstitutionId; }
            set { InstitutionId = value; }
        }

        public int TreeElementParentId
        {
            get { return ParentId; }
            set { ParentId = value; }
        }

        public string TreeElementDisplayName
        {
            get { return Name; }
            set { Name = value; }
        }

        #endregion
    }

    public class RelatedInstitutionsTreeElements : TreeElementBase<RelatedInstitutionTreeElementMember, RelatedInstitutionsTreeElements>
    {
        public override string DisplayColumnName
        {
            get
            {
                return "colInstName";
            }
        }
    }

    /// <summary>
    /// V is the concrete subclass itself, so Collection and the child lists handed to the tree hold
    /// nodes of that same type.
    /// </summary>
    public abstract class TreeElementBase<T, V>: TreeList.IVirtualTreeListData where T: ITreeElement where V: TreeElementBase<T,V>
    {
        public abstract string DisplayColumnName { get; }

        /// <summary>
        /// This is the flat list that child lookups filter. It must be set before the tree requests
        /// children, because Where on a null list throws.
        /// </summary>
        public List<V>          Collection { get; set; }
        public T                Value { get; set; }
        /// <summary>
        /// Id and ParentId are null when Value is null, and their setters discard what they are
        /// given.
        /// </summary>
        public virtual int?     Id
        {
            get 
            {
                var val = Value;

                if (val != null)
                    return val.TreeElementId;

                return null; 
            }
            set
            { }
        }

        public virtual int?     ParentId
        { 
            get 
            {
                var val = Value;

                if (val != null)
                    return val.TreeElementParentId;

                return null; 
            }
            set
            { }
        }

        public virtual void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            // Only the column named by DisplayColumnName gets data; every other column is left
            // empty.
            if (info.Column.Name == DisplayColumnName)
            {
                info.CellData = Value.TreeElementDisplayName;
            }
        }

        /// <summary>
        /// A node with no id or id 0 acts as the root and receives the nodes whose ParentId is null
        /// or 0. A node with Id 5 receives only the nodes whose ParentId is 5.
        /// </summary>
        public virtual void  VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            if (Id == null || Id == 0)
                info.Children = (IList)Collection.Where(c => c.ParentId  == null || c.ParentId == 0).ToList();
            else
                info.Children = (IList)Collection.Where(c => c.ParentId != null && Id == c.ParentId).ToList();
        }

        public virtual void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            // Edits in any column other than the display column are ignored.
            if (info.Column.Name == DisplayColumnName)
            {
                T value = Value;
                value.TreeElementDisplayName = info.NewCellData.ToString();
            }
        }
    }
}
