/*
 * Two insert targets with implicit values ATTACHMENT = 0 and DOCUMENT = 1.
 */
namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument {
    public enum AttachmentInsertPlace {
        ATTACHMENT,
        DOCUMENT,
    }
}
