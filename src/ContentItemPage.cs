using System;
using Xamarin.Forms;

namespace NorviBex
{
    /// <summary>
    /// Shows ContentHtml of its model in a ContentWebView: the video link opens the video, and the
    /// gallery link a page of GalleryHtml.
    /// </summary>
    public class ContentItemPage : ContentPage
    {
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var model = (ContentItemPageViewModel)BindingContext;
            Title = model.Title;
            Content = new ContentWebView
            {
                Source = new HtmlWebViewSource { Html = new ContentHtml { Model = model }.GenerateString() },
                PlayVideoAction = () => Device.OpenUri(new Uri(model.Content.FullVideoUrl)),
                ShowGalleryAction = () => Navigation.PushAsync(new ContentPage
                {
                    Title = model.Title,
                    Content = new WebView { Source = new HtmlWebViewSource { Html = new GalleryHtml { Model = model }.GenerateString() } }
                })
            };
        }
    }
}
