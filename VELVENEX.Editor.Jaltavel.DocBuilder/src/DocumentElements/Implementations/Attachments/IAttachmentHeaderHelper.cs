/*
 * Declares what an attachment header needs: three text getters and two read-only flags telling
 * whether a legislative body and an act date are present.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Attachments
{
    public interface IAttachmentHeaderHelper
    {
        string GetAttachmentNumberActType();
        string GetLegislativeBodyText();
        string GetDateText();
        bool HasLegislativeBody { get; }
        bool HasActDate { get; }
    }
}
