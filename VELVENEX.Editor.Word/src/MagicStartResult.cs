/*
 * Holds a success flag together with a LegislatorMagicAddinType value for the caller.
 */
namespace VELVENEX.Editor.Word
{
    public class MagicStartResult
    {
        public bool Success { get; set; }

        public LegislatorMagicAddinType Type { get; set; }
    }
}
