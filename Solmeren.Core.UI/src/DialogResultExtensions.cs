using System.Windows.Forms;

namespace Solmeren.Core.UI
{
    public static class DialogResultExtensions
    {
        /// <summary>
        /// OK and Yes (saved) refresh the list, Retry (saved, another new record wanted) asks for a
        /// new entity, anything else (cancelled, closed) leaves the list alone.
        /// </summary>
        public static EditFormResult ToEditFormResult(this DialogResult result)
        {
            switch (result)
            {
                case DialogResult.OK:
                case DialogResult.Yes:
                    return EditFormResult.Refresh;
                case DialogResult.Retry:
                    return EditFormResult.NewEntity;
                default:
                    return EditFormResult.Ignore;
            }
        }
    }
}
