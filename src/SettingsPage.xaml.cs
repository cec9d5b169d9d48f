/*
 * Settings page that hides the About section when platform settings say not to show the privacy
 * policy.
 */
using Xamarin.Forms;

namespace NorviBex
{
    public partial class SettingsPage : ContentPage
	{
		public SettingsPage ()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
		}

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // The binding context can change to null, and there is nothing to read then.
            if (BindingContext == null)
            {
                return;
            }
            var model = (SettingsPageViewModel)this.BindingContext;
            if (!model.platformSettings.ShowPrivacyPolicy)
            {
                Table.Root.Remove(About);
            }

        }
    }
}
