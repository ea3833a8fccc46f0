using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System;
using System.Windows.Forms;

namespace VELVENEX.Editor.Core.Forms.Spartakus
{
    /// <summary>
    /// Window of the law changes observatory: the history page of one unit of an act, with a button
    /// that opens the unit in the legal information system (SIP).
    /// </summary>
    public class SipSolmerenUnitRibbonForm : RibbonForm
    {
        private readonly WebBrowserControl browser = new WebBrowserControl { Dock = DockStyle.Fill };
        private readonly RibbonControl ribbonControl = new RibbonControl();
        private readonly BarButtonItem btnOpenInSip = new BarButtonItem { Caption = "Otwórz w SIP" };
        private string sipUrl;

        public SipSolmerenUnitRibbonForm()
        {
            var page = new RibbonPage { Text = "Narzedzia główne" };
            var group = new RibbonPageGroup { Text = "Narzędzia" };
            group.ItemLinks.Add(this.btnOpenInSip);
            page.Groups.Add(group);
            this.ribbonControl.Pages.Add(page);
            this.Ribbon = this.ribbonControl;
            this.Controls.Add(this.browser);
            this.Controls.Add(this.ribbonControl);
            this.ClientSize = new System.Drawing.Size(900, 650);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.btnOpenInSip.ItemClick += (s, e) => System.Diagnostics.Process.Start(this.sipUrl);
        }

        /// <summary>
        /// Shows the page under the caption; without a web address the SIP button is disabled.
        /// </summary>
        public void LoadData(string html, string caption, string sipUrl)
        {
            this.Text = caption;
            this.sipUrl = sipUrl;
            Uri uri;
            this.btnOpenInSip.Enabled = Uri.TryCreate(sipUrl, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
            this.browser.LoadHtmlText(html);
        }
    }
}
