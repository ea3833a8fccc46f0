/*
 * Mutable pair of an EditorCommandId and its Number, kept as text.
 */
namespace VELVENEX.Editor.Common.Commands
{
    public class EditorCommandIdInfo
    {
        public EditorCommandId Id { get; set; }
        public string Number { get; set; }
    }
}
