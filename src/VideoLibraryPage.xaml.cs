/*
 * The code-behind of a library list: tapping an entry hands its content to the view model, which
 * shows the subscriber alert, an item page or a list of the entry's children.
 */
using Xamarin.Forms;

namespace NorviBex
{
    public partial class VideoLibraryPage : ContentPage
    {
        public VideoLibraryPage()
        {
            InitializeComponent();
        }

        async void OnContentSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection raises this event again with null, which stops here.
            if (e.SelectedItem == null)
            {
                return;
            }
            // Cleared first so the same entry can be chosen again on return.
            ((ListView)sender).SelectedItem = null;
            await ((VideoLibraryPageViewModel)BindingContext).NavigateToContent(((ContentWithTitleViewModel)e.SelectedItem).ContentItem);
        }
    }
}
