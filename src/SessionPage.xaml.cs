/*
 * The code-behind of a session page: tapping an item clears the selection and lets
 * SessionViewModel open the content the item names.
 */
using Xamarin.Forms;

namespace NorviBex
{
    public partial class SessionPage : ContentPage
    {
        public SessionPage()
        {
            InitializeComponent();
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection raises this event again with null, which returns here.
            if (e.SelectedItem == null)
            {
                return;
            }
            ((ListView)sender).SelectedItem = null;
            await ((SessionViewModel)BindingContext).OpenItem((MobileSessionItemViewModel)e.SelectedItem);
        }
    }
}
