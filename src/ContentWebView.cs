/*
 * WebView that turns links containing marker strings into callbacks and cancels that navigation
 * instead of loading it.
 */
using System;
using Xamarin.Forms;

namespace NorviBex
{
	public class ContentWebView :WebView
	{
		public Action PlayVideoAction { get; set; }
		public Action ShowGalleryAction { get; set; }

		public ContentWebView ()
		{
			this.Navigating += (sender, e) => {
				// Case-insensitive substring match; a URL holding both markers fires both actions.
				if(e.Url.ToLower().Contains("norvibex.playvideo")){
					PlayVideoAction();
					e.Cancel = true;
				}
				if(e.Url.ToLower().Contains("norvibex.showgallery")){
					ShowGalleryAction();
					e.Cancel =true;
				}
			};
		}
	}
}
