/*
 * Decides whether one node of the organizational structure tree may be dropped onto another, and
 * returns a success or an error result with a message for the user. CanNodeBeDraged runs three
 * checks in order: the element types, whether the target lies inside the dragged subtree, and
 * whether both nodes belong to the same institution. Each check returns an ActionResult.
 * ProcessResult throws on a failed one, so the first failure skips the remaining checks, and the
 * catch turns that exception into the returned error. Service element types are mapped to common
 * types with ToCommonType before the type rules are applied.
 */
using Solmeren.Common.Responses;
using VELVENEX.Editor.Sollalor.Data;
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using Solmeren.Core.TreeFramework;
using System;
using System.Linq;
using DALDADOR.Common;
using ServiceOrganizationalStructureElementType = VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService.OrganizationalStructureElementType;

namespace DALDADOR.Common.Validators
{
    public class OrganizationalStructureTreeDragDropValidator
    {
        public ActionResult<string> CanNodeBeDraged(ITree<OrganizationalStructureTreeElement, TreeElementPreview> sourceElement, ITree<OrganizationalStructureTreeElement, TreeElementPreview> destinationElement)
        {
            try
            {
                ActionResult<string> result = ActionResult<string>.CreateError();
                // A subordinate own unit is judged by its parent's type, so dropping onto it
                // counts as dropping onto the unit that owns it; the later two checks still use
                // the node itself.
                if (destinationElement.Tag.Type == ServiceOrganizationalStructureElementType.SubordinateOwnUnitOfAnOrganizationalUnit)
                {
                    result = AreTypesValid(sourceElement, destinationElement.GetParent);
                }
                else
                    result = AreTypesValid(sourceElement, destinationElement);

                // Throws on a failed check, and the catch below converts that into the error
                // result, so the later checks never run.
                ProcessResult(result);

                result = IsSourceElementMovingToOwnChild(sourceElement, destinationElement);
                ProcessResult(result);

                result = AreSameInstitutions(sourceElement, destinationElement);
                ProcessResult(result);

                // Reached only when all three checks pass, so this holds the success result from
                // the institution check.
                return result;
            }
            catch (Exception ex)
            {
                return ActionResult<string>.CreateError(ex);
            }

        }

        /// <summary>
        /// Only the InstitutionId values of the two node tags are compared; parents are not
        /// consulted.
        /// </summary>
        private ActionResult<string> AreSameInstitutions(ITree<OrganizationalStructureTreeElement, TreeElementPreview> sourceElement, ITree<OrganizationalStructureTreeElement, TreeElementPreview> destinationElement)
        {
            if (sourceElement.Tag.InstitutionId != destinationElement.Tag.InstitutionId)
                return ActionResult<string>.CreateError("Nie możesz przenosić elementów pomiędzy instytucjami");
            return ActionResult<string>.CreateSuccess();
        }

        private ActionResult<string> IsSourceElementMovingToOwnChild(ITree<OrganizationalStructureTreeElement, TreeElementPreview> sourceElement, ITree<OrganizationalStructureTreeElement, TreeElementPreview> destinationElement)
        {
            // Dropping a node onto itself is rejected with the same message as dropping it onto
            // one of its descendants.
            if (destinationElement.Tag.Id == sourceElement.Tag.Id)
                return ActionResult<string>.CreateError("Nie możesz przenieść elementu nadrzędnego do jego dziecka");
            var sourceChildren = sourceElement.GetChildren;
            bool isChildren = false;
            // The source itself and its descendants, down to any depth, are searched, and nodes are
            // compared by Id.
            foreach (OrganizationalStructureTreeElement sourceChild in sourceChildren)
            {
                isChildren = IsChild(destinationElement.Tag, sourceChild);
                if (isChildren)
                    return ActionResult<string>.CreateError("Nie możesz przenieść elementu nadrzędnego do jego dziecka");
            }
            return ActionResult<string>.CreateSuccess();
        }

        /// <summary>
        /// Depth-first search that returns true as soon as the given node or any node below it has
        /// the destination's Id; a leaf without a match returns false.
        /// </summary>
        private bool IsChild(TreeElementPreview destinationElement, OrganizationalStructureTreeElement sourceChild)
        {
            if (destinationElement.Id == sourceChild.Tag.Id)
                return true;

            var sourceChildren = sourceChild.GetChildren;
            foreach (OrganizationalStructureTreeElement sourceChildChild in sourceChildren)
            {
                var isChild = IsChild(destinationElement, sourceChildChild);

                if (isChild)
                    return true;
            }

            return false;
        }

        private void ProcessResult(ActionResult<string> result)
        {
            if (!result.Success)
                throw new Exception(result.Message);
        }

        private ActionResult<string> AreTypesValid(ITree<OrganizationalStructureTreeElement, TreeElementPreview> sourceElement, ITree<OrganizationalStructureTreeElement, TreeElementPreview> destinationElement)
        {
            var sourceType = sourceElement.Tag.Type;
            var destinationType = destinationElement.Tag.Type;
            var sourceElementType = sourceType.ToCommonType();
            var destinationElementType = destinationType.ToCommonType();
            // Whether the source may move at all is checked before the pairing, so a non-movable
            // source gets the shorter message, which names no destination.
            bool result = IsSourceTypeValid(sourceType);
            if (!result)
                return ActionResult<string>.CreateError($"Nie możesz przenieść {sourceElementType.GetGenitiveName()}");

            result = CanSourceTypeBeMovedToDestinationType(sourceType, destinationType);
            if (!result)
                return ActionResult<string>.CreateError($"Nie możesz przenieść {sourceElementType.GetGenitiveName()} do {destinationElementType.GetGenitiveName() }");
            return ActionResult<string>.CreateSuccess();
        }

        private bool CanSourceTypeBeMovedToDestinationType(ServiceOrganizationalStructureElementType sourceElementType, ServiceOrganizationalStructureElementType destinationType)
        {
            // FirstOrDefault yields the matching entry from the destination type's allowed
            // children, or the default value when none matches, and that is compared with the
            // source's common type.
            var canBeMoved = destinationType.ToCommonType().Children().Where(c => c == sourceElementType.ToCommonType()).FirstOrDefault() == sourceElementType.ToCommonType();
            if (canBeMoved)
                return canBeMoved;

            // A position may also go under a department even when Department's list of children
            // does not include it.
            if ((sourceElementType.ToCommonType() == OrganizationalStructureElementType.Position) && (destinationType.ToCommonType() == OrganizationalStructureElementType.Department))
                return true;
            return canBeMoved;
        }

        private bool IsSourceTypeValid(ServiceOrganizationalStructureElementType sourceElementType)
        {
            // Types for which IsFixed is true, and organizational units, can never be dragged,
            // whatever the destination.
            if (sourceElementType.ToCommonType().IsFixed())
                return false;
            if (sourceElementType.ToCommonType() == OrganizationalStructureElementType.OrganizationalUnit)
                return false;
            return true;
        }
    }
}
