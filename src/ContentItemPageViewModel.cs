namespace NorviBex
{
    /// <summary>
    /// A content item as its page shows it: Description is the HTML body of ContentHtml, with links
    /// that ContentWebView catches to play the video and to show the gallery.
    /// </summary>
    public class ContentItemPageViewModel
    {
        public ContentWithTitle Content { get; private set; }
        public string Title => Content.Title;
        public string Description { get; private set; }
        public ContentGalleryItem[] ContentGalleryItems => Content.ContentGalleryItems;

        public void Load(ContentWithTitle content)
        {
            Content = content;
            Description = content.ContentHtml;
            if (content.VideoUrl != null)
            {
                Description += "<p><a href=\"norvibex.playvideo\">Play video</a></p>";
            }
            if (ContentGalleryItems != null && ContentGalleryItems.Length > 0)
            {
                Description += "<p><a href=\"norvibex.showgallery\">Show gallery</a></p>";
            }
        }
    }
}
