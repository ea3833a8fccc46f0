/*
 * Specializes the generic tree element manager for organizational structure previews. It supplies
 * how a tag is wrapped and where its id and parent id are read from, adds lookup by element id and
 * type, and moves nodes between parents. Child lists are keyed by parent id and hold element
 * objects, which are matched by Tag.Id when removed.
 */
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using System.Collections.Generic;
using System.Linq;

namespace VELVENEX.Editor.Sollalor.Data
{
    public class OrganizationalStructureTreeElementsManager
        : TreeElementsManager<OrganizationalStructureTreeElement, TreeElementPreview>
    {
        public OrganizationalStructureTreeElementsManager()
        {
        }

        protected override OrganizationalStructureTreeElement GetTreeElement(TreeElementPreview tag)
        {
            return new OrganizationalStructureTreeElement(tag, this);
        }

        /// <summary>
        /// Id and ElementId are distinct fields; several nodes can share one ElementId and type, so
        /// every match is yielded lazily.
        /// </summary>
        internal IEnumerable<OrganizationalStructureTreeElement> GetElement(int elementId, OrganizationalStructureElementType type)
        {
            foreach (var pair in this.Elements)
            {
                var element = pair.Value.Tag;
                if (element.ElementId == elementId && element.Type == type)
                {
                    yield return pair.Value;
                }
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

        /// <summary>
        /// Declared with new, this method is reached only through a reference typed as this class.
        /// </summary>
        public new void AddChildrenToParent(int parentId, TreeElementPreview element)
        {
            base.AddChildrenToParent(parentId, element);
        }

        public override void RemoveChild(int parentId, int childId)
        {
            // An unknown parentId is ignored, and only the first child whose Tag.Id matches is
            // removed.
            if (_children.ContainsKey(parentId))
            {
                var children = _children[parentId];
                var element = children.Where(p => p.Tag.Id == childId).FirstOrDefault();
                if (element != null)
                {
                    children.Remove(element);
                }
            }
        }

        /// <summary>
        /// Order matters: the child is detached from the old parent's list, then removed, then
        /// added under newParentId; an oldParentId with no list only skips the first step.
        /// </summary>
        public void MoveNode(int oldParentId, int newParentId, TreeElementPreview element)
        {
            this.RemoveChild(oldParentId, element.Id);
            this.Remove(element);
            this.AddChildrenToParent(newParentId, element);
        }
    }
}
