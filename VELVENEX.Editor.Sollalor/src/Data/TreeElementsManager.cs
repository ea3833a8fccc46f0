/*
 * Specializes the generic tree element manager for TreeElementPreview tags. It tells the base
 * class how to read a tag's id and parent id and how to wrap a tag in a
 * HorizontalSollalorTreeElement2 node. It adds lookup by id, removal of a child, and a move that
 * detaches a node before attaching it elsewhere. HorizontalSollalorElementMember is a plain record
 * whose ElementId merges two kinds of id into one number.
 */
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using System.Collections.Generic;
using System.Linq;

namespace VELVENEX.Editor.Sollalor.Data
{
    public class HorizontalSollalorElementMember
    {
        public int ElementId
        {
            get
            {
                // The institution id is used when one is set; otherwise Id is negated. For
                // example, Id 7 with InstitutionId 0 gives -7, which keeps the two kinds apart
                // when both are positive. The setter ignores its value.
                return InstitutionId == 0 ? -Id : InstitutionId;
            }
            set
            {

            }
        }

        public int Id { get; set; }
        public int InstitutionId { get; set; }
        public int MasterInstitutionId { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }
    }

    public class HorizontalSollalorTreeElementsManager : TreeElementsManager<HorizontalSollalorTreeElement2, TreeElementPreview>
    {
        #region Overrides of TreeElementsManager<HorizontalSollalorTreeElement2,TreeElementPreview>

        protected override HorizontalSollalorTreeElement2 GetTreeElement(TreeElementPreview tag)
        {
            return new HorizontalSollalorTreeElement2(tag, this);
        }

        /// <summary>
        /// This is lazy and yields every node whose tag Id matches, so more than one node can be
        /// returned.
        /// </summary>
        internal IEnumerable<HorizontalSollalorTreeElement2> GetElement(int id)
        {
            foreach (var item in Elements)
            {
                var tag = item.Value.Tag as TreeElementPreview;

                if(tag.Id == id)
                    yield return item.Value;
            }
        }

        protected override int? GetTagParentId(TreeElementPreview tag)
        {
            return tag.ParentId;
        }

        protected override int GetTagId(TreeElementPreview tag)
        {
            return tag.Id;
        }

        public void AddChildrenToParent(int parentId, TreeElementPreview element)
        {
            base.AddChildrenToParent(parentId, element);
        }

        /// <summary>
        /// An unknown parent or a missing child makes this a no-op, and only the first child with a
        /// matching tag Id is removed.
        /// </summary>
        public override void RemoveChild(int parentId, int childId)
        {
            if (_children.ContainsKey(parentId))
            {
                var children = _children[parentId];
                var data     = children.Where(p=> p.Tag.Id == childId).FirstOrDefault();

                if(data!= null)
                    children.Remove(data);
            }
                
        }

        /// <summary>
        /// The steps run in order: drop the node from the old parent's child list, remove it from
        /// the manager, then register it under the new parent.
        /// </summary>
        public void MoveNode(int oldParentId, int newParentId, TreeElementPreview element)
        {
            RemoveChild(oldParentId, element.Id);
            Remove(element);

            AddChildrenToParent(newParentId, element);
        }

        #endregion
}
}
