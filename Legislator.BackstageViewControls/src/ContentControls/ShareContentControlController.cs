/*
 * Supplies the share tab's content, a control with only a header, built on the first read of
 * ContentControl and returned again on every later read; refreshing it changes nothing.
 */
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContentControls
{
    public class ShareContentControlController : IShareContentControlController
    {
        private BackstageContentControl contentControl;

        public Control ContentControl
        {
            get
            {
                if (contentControl == null)
                {
                    contentControl = new BackstageContentControl() { Name = "shareContentControl" };
                    contentControl.AddHeader("Udostępnij");
                }
                return contentControl;
            }
        }

        public void RefreshContent()
        {
        }
    }
}
