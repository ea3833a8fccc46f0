/*
 * Plain data holder for displaying one legal-basis entry: its texts, a link target, and expiry and
 * completion flags.
 */
namespace VELVENEX.Editor.Core.Common
{
    public class LegalBasisItemDisplay
    {
        public bool IsExpired { get; set; }
        public string ObligedTO { get; set; }
        public string NavigateUrl { get; set; }
        public string DisplayText { get; set; }
        public string Title { get; set; }
        public bool IsFailToComplete { get; set; }
    }
}
