/*
 * Backs the settings page: who is logged in, the app version and a privacy policy link. Logging
 * out clears both the login and the trying-free state, sends the login-change message and goes
 * back.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace NorviBex
{
    public class SettingsPageViewModel
    {
        IUserDetailsRepository userDetailsRepository;
        public IPlatformSettings platformSettings;

        public ICommand LogoutCommand { get; }
        /// <summary>
        /// The privacy command needs no instance state, so it is built with the object.
        /// </summary>
        public ICommand PrivacyPolicyCommand { get; } = new Command(() => Device.OpenUri(new Uri(Constants.LivePrivacyPolicyUrl)));
        public string Version => Constants.AppVersion;

        public SettingsPageViewModel(IUserDetailsRepository userDetailsRepository, IPlatformSettings platformSettings)
        {
            this.userDetailsRepository = userDetailsRepository;
            this.platformSettings = platformSettings;
            LogoutCommand = new Command(Logout);
        }

        public string LoggedInAs
        {
            get
            {
                // Login is checked before trying free, so a user who is logged in and also marked
                // as trying free shows as logged in.
                if (userDetailsRepository.IsLoggedIn())
                {
                    return "Logged in as " + userDetailsRepository.Retrieve().UserName;
                }
                return userDetailsRepository.IsTryingFree() ? "Trying it free" : "Not logged in";
            }
        }

        /// <summary>
        /// Going back to the main page shows the login page there, as nobody is logged in.
        /// </summary>
        async void Logout()
        {
            userDetailsRepository.Logout();
            userDetailsRepository.StopTryingFree();
            // The message makes MainPageViewModel run a forced update with the login state just
            // cleared.
            MessagingCenter.Send<object>(this, LoginService.LoginChangedMessage);
            await Application.Current.MainPage.Navigation.PopAsync();
        }
    }
}
