using System.Drawing;

namespace System
{
    /// <summary>
    /// Tells tracked changes by their formatting: in tracking mode text is added underlined and removed struck out,
    /// in a colour of its author, so any colour other than the automatic one (empty) or black marks a change.
    /// </summary>
    public static class TrackingChangesColorExtensions
    {
        public static bool ProbablyIsAddedOrDeleted(this Color color)
        {
            return !color.IsEmpty && color.ToArgb() != Color.Black.ToArgb();
        }

        public static bool IsAdded(this Color color, bool underlined)
        {
            return underlined && color.ProbablyIsAddedOrDeleted();
        }

        public static bool IsAdded(this Color? color, bool underlined)
        {
            return color.HasValue && color.Value.IsAdded(underlined);
        }

        public static bool IsDeleted(this Color color, bool struckOut)
        {
            return struckOut && color.ProbablyIsAddedOrDeleted();
        }

        public static bool IsDeleted(this Color? color, bool struckOut)
        {
            return color.HasValue && color.Value.IsDeleted(struckOut);
        }
    }
}
