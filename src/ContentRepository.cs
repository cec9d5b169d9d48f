/*
 * Keeps the content library as one JSON string with its etag in the first row of a local table.
 * GetContent parses that string lazily and caches the resulting model. StoreContentLibrary
 * overwrites the row and drops the cache so the next read parses the new JSON. The lookup methods
 * all walk the heading tree through Search, each with its own predicate.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NorviBex
{
    public class ContentRepository :IContentRepository
    {
        ILocalDb localDb;
        /// <summary>
        /// Parsed library; null until the first successful GetContent, and null again after each
        /// store.
        /// </summary>
        LibraryModel libraryModel;

        public ContentRepository(ILocalDb localDb)
        {
            this.localDb = localDb;
        }

        public void StoreContentLibrary(string contentLibrary, string etag)
        {
            // Reuses the first row when one exists, so repeated stores update it instead of
            // building a new object.
            var storageObject = localDb.ReturnTable<ContentStore>().FirstOrDefault ();
            if (storageObject == null)
            {
                storageObject = new ContentStore();
            }
            storageObject.Content = contentLibrary;
            storageObject.Etag = etag;
            localDb.SaveItem(storageObject);
            // Clears the cache so GetContent parses the newly stored JSON.
            this.libraryModel = null;
        }

        public string GetEtag()
        {
            var storageObject = localDb.ReturnTable<ContentStore>().FirstOrDefault ();
            if (storageObject == null)
            {
                return null;
            }
            return storageObject.Etag;
        }

        public ContentWithTitle[] GetContent()
        {
            if (libraryModel == null)
            {
                var storageObject = localDb.ReturnTable<ContentStore>().FirstOrDefault();

                // Nothing is stored yet, so this returns an empty array and leaves the cache null;
                // a later call checks the table again.
                if (storageObject == null || storageObject.Content == null)
                {
                    return new ContentWithTitle[] { };
                }

                libraryModel = JsonConvert.DeserializeObject<LibraryModel>(storageObject.Content);
            }
            return libraryModel.TopLevelHeadings;
        }

        /// <summary>
        /// Depth-first walk with an explicit stack that tests every node, parent or child. Results
        /// are not in tree order: for top-level [A, B] where A has child A1, the stack pops B, then
        /// A, then pushes and pops A1, giving B, A, A1.
        /// </summary>
        IEnumerable<ContentWithTitle> Search(Func<ContentWithTitle, bool> predicate, IEnumerable<ContentWithTitle> contentToSearch)
        {
            if (contentToSearch == null || !contentToSearch.Any())
            {
                return new List<ContentWithTitle>();
            }
            var headingsToProcess = new Stack<ContentWithTitle>(contentToSearch);
            List<ContentWithTitle> results = new List<ContentWithTitle>();
            while (headingsToProcess.Any())
            {
                var headingToProcess = headingsToProcess.Pop();
                if (predicate(headingToProcess))
                {
                    results.Add(headingToProcess);
                }
                if (headingToProcess.Children != null)
                {
                    foreach (var child in headingToProcess.Children)
                    {
                        headingsToProcess.Push(child);
                    }
                }
            }
            return results;
        }

        public ContentWithTitle GetContentItem(int id)
        {
            var content = GetContent();
            // With duplicate ids, the first match in Search order wins; returns null if none
            // matches.
            return Search(x => x.Id == id && x.IsContentItem(), content).FirstOrDefault();
        }

        public ContentWithTitle[] GetFeaturedContent()
        {
            var content = GetContent();
            if (!content.Any())
            {
                return new ContentWithTitle[] { };
            }
            // Orders the matches by random Guid keys to shuffle them, then keeps at most five.
            return Search(x => x.IsFeatured, content).OrderBy(a => Guid.NewGuid()).Take(5).ToArray();
        }

        public List<VideoFeedbackContentViewModel> GetContentForVideoFeedbackSelection()
        {
            var content = GetContent();

            // Sorted by title, with each content item mapped to its id and title.
            return Search(x => x.IsContentItem(), content).OrderBy(x => x.Title).Select(x => new VideoFeedbackContentViewModel { ContentId = x.Id, Name = x.Title }).ToList();
        }
    }
}
