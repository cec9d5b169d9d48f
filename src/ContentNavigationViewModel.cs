using System.Threading.Tasks;
using Xamarin.Forms;

namespace NorviBex
{
    /// <summary>
    /// Base of the view models whose lists hold library content, so that every list opens it the
    /// same way.
    /// </summary>
    public class ContentNavigationViewModel
    {
        /// <summary>
        /// A locked entry says it is for subscribers; an item opens its page; a heading opens a
        /// library page of its children.
        /// </summary>
        public async Task NavigateToContent(ContentWithTitle content)
        {
            var mainPage = Application.Current.MainPage;
            if (content.IsLocked())
            {
                await mainPage.DisplayAlert(content.Title, "This is for subscribers. Log in to see it.", "OK");
            }
            else if (content.IsContentItem())
            {
                await mainPage.Navigation.PushAsync(ViewFactory.CreatePage<ContentItemPageViewModel>(x => x.Load(content)));
            }
            else
            {
                await mainPage.Navigation.PushAsync(ViewFactory.CreatePage<VideoLibraryPageViewModel>(x => x.Load(content.Title, content.Children)));
            }
        }
    }
}
