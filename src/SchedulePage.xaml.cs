/*
 * The code-behind of the schedule list: tapping a session opens a session page for it.
 */
using Xamarin.Forms;

namespace NorviBex
{
    public partial class SchedulePage : ContentPage
    {
        public SchedulePage()
        {
            InitializeComponent();
        }

        async void OnSessionSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem below raises this event again with null, which ends here.
            if (e.SelectedItem == null)
            {
                return;
            }
            ((ListView)sender).SelectedItem = null;
            var session = ((SessionViewModel)e.SelectedItem).Session;
            await Navigation.PushAsync(ViewFactory.CreatePage<SessionViewModel>(x => x.Session = session));
        }
    }
}
