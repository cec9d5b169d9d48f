/*
 * Backs the login page. It fills the fields from the saved user name and the keychain password. It
 * then either logs in through ILoginService or marks the user as trying the app free. Both paths
 * close the modal page and send the login-change message.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace NorviBex
{
    public class LoginPageViewModel
    {
        ILoginService loginService;
        IUserDetailsRepository userDetailsRepository;

        public string UserName { get; set; }
        public string Password { get; set; }
        public ICommand LoginCommand { get; }
        public ICommand TryFreeCommand { get; }

        public LoginPageViewModel(ILoginService loginService, IUserDetailsRepository userDetailsRepository)
        {
            this.loginService = loginService;
            this.userDetailsRepository = userDetailsRepository;
            UserName = userDetailsRepository.Retrieve().UserName;
            Password = userDetailsRepository.GetKeyChainPassword();
            LoginCommand = new Command(Login);
            TryFreeCommand = new Command(TryFree);
        }

        async void Login()
        {
            var result = await loginService.ValidateLogin(UserName, Password);
            // On failure the page stays open and shows the server's message, so the user can
            // correct the fields and try again.
            if (!result.Success)
            {
                await Application.Current.MainPage.DisplayAlert("Log in", result.Message, "OK");
                return;
            }
            await Close();
        }

        async void TryFree()
        {
            userDetailsRepository.SetTryingFree();
            await Close();
        }

        async Task Close()
        {
            // The modal page is closed first, and then the message makes MainPageViewModel run a
            // forced update.
            await Application.Current.MainPage.Navigation.PopModalAsync();
            MessagingCenter.Send<object>(this, LoginService.LoginChangedMessage);
        }
    }
}
