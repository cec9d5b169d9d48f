/*
 * Models a tree of library content, where each node may carry HTML, a video, a thumbnail, gallery
 * items and child nodes. A node with neither content nor children counts as locked and shows a
 * lock icon instead of its image. Relative video and image paths are turned into absolute ones by
 * prefixing the live content directory.
 */
using System;
using System.Linq;

namespace NorviBex
{
    public class LibraryModel
    {
        public ContentWithTitle[] TopLevelHeadings { get; set; }
    }

    public class ContentWithTitle
    {
        public string Title { get; set; }
        public int Id { get; set; }
        public string SectionIcon { get; set; }
        public ContentWithTitle[] Children { get; set; }
        public string VideoUrl { get; set; }
        public string HlsVideoUrl { get; set; }
        public string ContentHtml { get; set; }
        public string VideoImageUrl { get; set; }
        
        public bool ShowOnPublic { get; set; }
        public bool IsFeatured { get; set; }
        public ContentGalleryItem[] ContentGalleryItems { get; set; }

        public bool IsContentItem()
        {
            // A node with HTML or a video counts as a content item even if it also has children.
            return ContentHtml != null || VideoUrl != null;
        }

        public bool IsLocked()
        {
            // An empty Children array counts the same as a null one, so a heading with no children
            // and no content is locked.
            return !IsContentItem() && (Children == null || !Children.Any());
        }

        public string PreviewImageUrl
        {
            get
            {
                if (this.IsLocked())
                {
                    return "lock_icon.png";
                }
                else
                {
                    return FullVideoImageUrl;
                }
            }
        }

        public string FullVideoImageUrl {
            get {
                // Any path containing "http" anywhere, in any letter case, is returned unchanged,
                // and null stays null; otherwise "img/a.png" becomes the content directory
                // followed by "img/a.png".
                if (VideoImageUrl != null && !VideoImageUrl.ToLower().Contains("http"))
                {
                    return Constants.WebService.LiveContentDirectory + VideoImageUrl;
                }

                return VideoImageUrl;
            }
        }

        public string FullVideoUrl
        {
            get
            {
                // Applies the same rule as FullVideoImageUrl to the video path.
                if (VideoUrl != null && !VideoUrl.ToLower().Contains("http"))
                {
                    return Constants.WebService.LiveContentDirectory + VideoUrl;
                }

                return VideoUrl;
            }
        }
    }

    public class ContentGalleryItem
    {
        public string ImageUrl { get; set; }
        public string Caption { get; set; }
    }
}
