/*
 * Plain data holder that pairs a StartIndex and EndIndex span with two flags, IsRemoval and
 * IsInset, and has no behaviour of its own.
 */
namespace VELVENEX.Editor.Core.Controls
{
    class TrackingChangesRangeInfo
    {
        public bool IsRemoval { get; set; }

        public bool IsInset { get; set; }

        public int StartIndex { get; set; }

        public int EndIndex { get; set; }
    }
}
