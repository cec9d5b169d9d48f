/*
 * Starts a login by clearing any previous session and free-trial flag and recording the new user
 * name locally. It then keeps the password in the platform password store and hands the
 * credentials to the web service, whose task carries the result. LoginChangedMessage is a shared
 * message key.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NorviBex
{
    public class LoginService : ILoginService
    {
        private IUserDetailsRepository userDetailsRepository;
        private INorviBexWebService webService;

        public LoginService(IUserDetailsRepository userDetailsRepository, INorviBexWebService webService)
        {
            this.userDetailsRepository = userDetailsRepository;
            this.webService = webService;
        }

        UserDetails GetUserDetails()
        {
            return userDetailsRepository.Retrieve();
        }

        public Task<AuthenticationResult> ValidateLogin(string userName, string password)
        {
            // Logout runs first so that an earlier user's stored password and schedule are dropped
            // before the new name is saved. The details are then read after both changes, so
            // saving them does not undo those changes.
            userDetailsRepository.Logout();
            userDetailsRepository.StopTryingFree();

            var config = GetUserDetails();
            config.UserName = userName;

            DependencyService.Get<IPasswordStore>().Save(userName, password);
            userDetailsRepository.Save(config);
            return webService.Login(userName, password);
        }

        public static string LoginChangedMessage = "LoginChanged";
    }
}
