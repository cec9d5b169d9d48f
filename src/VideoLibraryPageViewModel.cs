using System.Linq;

namespace NorviBex
{
    /// <summary>
    /// A list of library entries: the top-level headings, or the children of the heading opened.
    /// </summary>
    public class VideoLibraryPageViewModel : ContentNavigationViewModel
    {
        public ContentWithTitleViewModel[] Content { get; private set; }

        public VideoLibraryPageViewModel(IContentRepository contentRepository)
        {
            Load(contentRepository.GetContent());
        }

        public void Load(ContentWithTitle[] content)
        {
            Content = content.Select(x => new ContentWithTitleViewModel { ContentItem = x }).ToArray();
        }
    }
}
