/*
 * Hosts a web browser that logs into a legal-act search site before it opens a search page for an
 * act reference. A login page is loaded when the control is first shown. Navigate builds the
 * search address, and if the timer has marked the session as expired, it logs in first and opens
 * the saved address once the login page completes. The isLogin flag makes the next completed page
 * count as the login step, and only pages loaded outside that step are passed on through the
 * DocumentCompleted event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Solmeren.CommonClasses;

namespace Solmeren.WindowsForms.ControlLibrary.Controls
{
	public class LegalisBrowserControl : DevExpress.XtraEditors.XtraUserControl
	{
		private const string LOGIN_URL = "https://legalis.net.pl/login.do?login=YOUR_LOGIN&password=YOUR_PASSWORD";
		/// <summary>
		/// Navigate fills the slots in this order: a fixed search value, publisher, year, position
		/// and unit.
		/// </summary>
		private const string LEGALACT_URL = "https://legalis.net.pl/searchAkt.do?SEARCH_DATE={0}&PUB_PUBLISHER={1}&PUB_YEAR={2}&PUB_ITEM={3}&AP_ART={4}";
		private bool isLogin;
		private bool isSearch;
		private Timer timer;
		private System.ComponentModel.IContainer components;
		private WebBrowserControl webBrowser;

		public event EventHandler<EventArgs<WebBrowserDocumentCompletedEventArgs>> DocumentCompleted;

		public LegalisBrowserControl()
		{
			this.InitializeComponent();
			// The timer fires every 240000 ms (4 * 60 * 1000). It only marks login as required, so
			// the next search logs in again.
			this.timer = new Timer()
			{
				Interval = 4 * 60 * 1000,
				Enabled = true,
			};
			this.timer.Tick += new EventHandler(this.timer_Tick);
			this.webBrowser.DocumentCompleted += new EventHandler<EventArgs<WebBrowserDocumentCompletedEventArgs>>(this.webBrowser_DocumentCompleted);
		}

		private string url = string.Empty;
		/// <summary>
		/// Starts as true, so the first search goes through login.
		/// </summary>
		private bool isLoginRequired = true;

		public void Navigate(string publisher, int year, int position, string unit)
		{
			// Set even when no login is needed, so the first page completed after this call is
			// handled as the login step and leads to a second navigation to url.
			this.isLogin = true;
			this.url = string.Format(LEGALACT_URL, "36760", publisher, year, position, unit);
			this.Navigate(this.url);
		}

		/// <summary>
		/// When login is required, url is not opened here; the completion handler opens the stored
		/// url after the login page loads.
		/// </summary>
		private void Navigate(string url)
		{
			if (this.isLoginRequired)
			{
				this.Login();
				return;
			}
			this.webBrowser.Navigate(url);
			this.isSearch = true;
		}

		private void Login()
		{
			this.isLogin = true;
			this.webBrowser.Navigate(LOGIN_URL);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Only runs when no search came before loading. Storing LOGIN_URL stops the completion
			// handler from navigating onward.
			if (this.url == string.Empty)
			{
				this.url = LOGIN_URL;
				this.Navigate(LOGIN_URL);
			}
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			this.isLoginRequired = true;
		}

		private void webBrowser_DocumentCompleted(object sender, EventArgs<WebBrowserDocumentCompletedEventArgs> e)
		{
			if (this.isLogin)
			{
				this.isLogin = false;
				this.isLoginRequired = false;
				if (this.url != LOGIN_URL)
				{
					this.Navigate(this.url);
				}
				return;
			}

			if (this.DocumentCompleted != null)
			{
				this.DocumentCompleted(sender, e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.webBrowser = new WebBrowserControl();
			this.SuspendLayout();
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = DockStyle.Fill;
			this.webBrowser.Location = new Point(0, 0);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.PrintButtonVisible = false;
			this.webBrowser.SaveAsPDFButtonVisible = true;
			this.webBrowser.Size = new Size(756, 529);
			this.webBrowser.StatusBarVisible = true;
			this.webBrowser.TabIndex = 0;
			this.webBrowser.ToolbarVisible = true;
			// 
			// LegalisBrowserControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.webBrowser);
			this.Name = "LegalisBrowserControl";
			this.Size = new Size(756, 529);
			this.ResumeLayout(false);
		}
	}
}
