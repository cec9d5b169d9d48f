namespace NorviBex
{
    /// <summary>
    /// A library entry as a list cell shows it; a locked entry shows the lock image.
    /// </summary>
    public class ContentWithTitleViewModel
    {
        public ContentWithTitle ContentItem { get; set; }

        public string Title => ContentItem.Title;

        public string ImageUrl => ContentItem.PreviewImageUrl;
    }
}
