using System.Linq;

namespace NorviBex
{
    /// <summary>
    /// A list of library entries: the top-level headings, or the children of the heading opened.
    /// </summary>
    public class VideoLibraryPageViewModel : ContentNavigationViewModel
    {
        public string Title { get; private set; }
        public ContentWithTitleViewModel[] Content { get; private set; }

        public VideoLibraryPageViewModel(IContentRepository contentRepository)
        {
            Load("Video Library", contentRepository.GetContent());
        }

        public void Load(string title, ContentWithTitle[] content)
        {
            Title = title;
            Content = content.Select(x => new ContentWithTitleViewModel { ContentItem = x }).ToArray();
        }
    }
}
