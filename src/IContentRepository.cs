using System.Collections.Generic;

namespace NorviBex
{
    /// <summary>
    /// The content library store: the downloaded JSON with its ETag, the entry tree, single items
    /// by id, featured entries, and the choices for video feedback.
    /// </summary>
    public interface IContentRepository
    {
        void StoreContentLibrary(string contentLibrary, string etag);
        string GetEtag();
        ContentWithTitle[] GetContent();
        ContentWithTitle GetContentItem(int id);
        ContentWithTitle[] GetFeaturedContent();
        List<VideoFeedbackContentViewModel> GetContentForVideoFeedbackSelection();
    }
}
