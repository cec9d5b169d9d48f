/*
 * Home page with a slide-out menu and a featured content list. The menu opens by shifting
 * mainLayout to the right, and menuOpen records which way it last moved; any menu or list tap
 * closes it first. Menu taps map item names to pages built by ViewFactory and pushed on the
 * navigation stack. Featured taps are passed to the page's MainPageViewModel. Each time the page
 * appears, it asks that view model to check login details and refresh data.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using System.Threading.Tasks;
using System;

namespace NorviBex
{
    public partial class MainPage : ContentPage
    {
        bool menuOpen = false;

        public MainPage()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            Title = "NorviBex";

            menuItems.ItemsSource = new List<MenuItemViewModel> { 
                new MenuItemViewModel { Name = "Video Library", Image = "menuVideoLibrary.png" },
                new MenuItemViewModel { Name = "Training Schedule", Image = "menuTrainingSchedule.png" },
                new MenuItemViewModel { Name = "Video Feedback", Image = "menuVideoFeedback.png" },
                new MenuItemViewModel { Name = "Settings", Image = "menuSettings.png"} };

            menuItems.ItemSelected += async (sender, e) =>
            {
                CloseMenu();                

                if (e.SelectedItem == null)
                {
                    return; //ignore tap on whitespace
                }
                // Clearing the selection lets the same item be tapped again; this raises
                // ItemSelected once more with a null item, which the check above ignores.
                menuItems.SelectedItem = null;

                Page page = null;

                // Names must match the list above exactly; any other name leaves page null, and
                // nothing is pushed.
                switch ((e.SelectedItem as MenuItemViewModel).Name)
                {
                    case "Video Library":
                        page = ViewFactory.CreatePage<VideoLibraryPageViewModel>();
                        break;
                    case "Training Schedule":
                        page = ViewFactory.CreatePage<SchedulePageViewModel>();
                        break;
                    case "Video Feedback":
                        page = ViewFactory.CreatePage<VideoFeedbackPageViewModel>();
                        break;
                    case "Settings":
                        page = ViewFactory.CreatePage<SettingsPageViewModel>();
                        break;
                }

                if (page != null)
                {
                    await Navigation.PushAsync(page);
                }
            };

            var featuredContentListView = this.FindByName<ListView>("FeaturedContentListView");

            featuredContentListView.ItemSelected += async (sender, e) =>
            {
                CloseMenu();

                await this.HandleContentSelected(featuredContentListView, e);
            };
        }

        async Task HandleContentSelected(ListView sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
            {
                return; //ignore tap on whitespace
            }

            // Assumes the list's items are ContentWithTitleViewModel and the BindingContext is
            // MainPageViewModel; if either cast fails, it throws.
            var contentViewModel = (ContentWithTitleViewModel)e.SelectedItem;

            var model = (MainPageViewModel)this.BindingContext;
            sender.SelectedItem = null;

            await model.NavigateToContent(contentViewModel.ContentItem);
        }

        private void OnToggleMenu(object sender, EventArgs args)
        {
            if (!menuOpen)
            {
                OpenMenu();
            }
            else
            {
                CloseMenu();
            }
        }

        private void OpenMenu()
        {
            // The 250 ms slide is not awaited, so menuOpen changes as soon as the slide starts.
            mainLayout.TranslateTo(100, 0, 250, Easing.SinInOut);
            menuOpen = true;
        }

        private void CloseMenu()
        {
            mainLayout.TranslateTo(0, 0, 250, Easing.SinInOut);
            menuOpen = false;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            var model = (MainPageViewModel)this.BindingContext;
            model.CheckForLoginDetails();
            // Runs on every appearance, including each return from a page pushed above this one.
            model.UpdateData(false);
        }
    }
}
