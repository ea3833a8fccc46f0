/*
 * Carries a clicked link's text or resolved path and its category to LinkClicked subscribers.
 */
using System;

namespace Solmeren.Wpf.ControlLibrary.Xps
{
	public delegate void XpsLinkClickedEventHandler(object sender, LinkClickedArgs e);

	public class LinkClickedArgs : EventArgs
	{
        public string Uri { get; set; }

        public LinkType Type { get; set; }
	}

	public enum LinkType
	{
		Url,
		LegalActId,
		LocalFile,
		Text
	}
}
