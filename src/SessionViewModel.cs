using System.Linq;
using System.Threading.Tasks;

namespace NorviBex
{
    /// <summary>
    /// A session as the schedule's row and the session page show it; its items run in Order.
    /// </summary>
    public class SessionViewModel : ContentNavigationViewModel
    {
        IContentRepository contentRepository;

        public SessionViewModel(IContentRepository contentRepository)
        {
            this.contentRepository = contentRepository;
        }

        public MobileSessionViewModel Session { get; set; }
        public string Name => Session.Name;
        public string When => Session.Start.ToRelativeDate() + " " + Session.Start.ToString("t") + ", " + Session.Location;
        public string Notes => Session.Notes;
        public MobileSessionItemViewModel[] Items => (Session.SessionItems ?? new MobileSessionItemViewModel[] { }).OrderBy(x => x.Order).ToArray();

        /// <summary>
        /// An item that names library content opens it; others do nothing.
        /// </summary>
        public async Task OpenItem(MobileSessionItemViewModel item)
        {
            var content = item.ContentId == null ? null : contentRepository.GetContentItem(item.ContentId.Value);
            if (content != null)
            {
                await NavigateToContent(content);
            }
        }
    }
}
