/*
 * Names the two kinds of log entry, each with a display label in its Description attribute.
 */
using System.ComponentModel;

namespace VELVENEX.Update.UI
{
    internal enum UpdateLogStatus
    {
        [Description("Informacja")]
        Information = 0,
        [Description("Błąd")]
        Error = 1
    }
}
