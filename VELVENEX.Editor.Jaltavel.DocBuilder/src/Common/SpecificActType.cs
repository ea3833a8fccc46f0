/*
 * Holds the act type string constant that marks a notice.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
    public class SpecificActType
    {
        public const string ActType_NOTICE = "obwieszczenie";
    }
}
