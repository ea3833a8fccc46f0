using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContentControls
{
    public class ExportContentControlController : IExportContentControlController
    {
        private BackstageContentControl contentControl;

        public Control ContentControl
        {
            get
            {
                if (contentControl == null)
                {
                    contentControl = new BackstageContentControl() { Name = "exportContentControl" };
                    contentControl.AddHeader("Eksportuj");
                }
                return contentControl;
            }
        }

        public void SelectTab(string tabName)
        {
            ((BackstageContentControl)ContentControl).ShowItem(tabName);
        }

        public void RefreshContent()
        {
        }
    }
}
