using System.Windows.Forms;

namespace VELVENEX.UI.Viewer.Home
{
    /// <summary>
    /// The viewer's start page: the recently opened files on the left (filled by MainForm's MRU list) and a browser
    /// that shows the links the ribbon's link buttons hand to Navigate.
    /// </summary>
    public class StartPageForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private readonly System.Windows.Forms.WebBrowserControl browser;

        public Panel MRUControl { get; private set; }

        public StartPageForm()
        {
            Text = "Strona startowa";
            Icon = VELVENEX.UI.Viewer.Properties.Resources.startpageicon;
            browser = new System.Windows.Forms.WebBrowserControl() { ToolbarVisible = false, Dock = DockStyle.Fill };
            MRUControl = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            GroupBox recent = new GroupBox { Text = "Ostatnio otwierane pliki", Dock = DockStyle.Left, Width = 300 };
            recent.Controls.Add(MRUControl);
            Controls.Add(browser);
            Controls.Add(recent);
            if (MainForm.Instance != null)
                MainForm.Instance.LoadMRUList(MRUControl);
        }

        public void Navigate(string link)
        {
            browser.Navigate(link);
        }
    }
}
