/*
 * Manages the UserDetails row that records who is signed in. Retrieve creates and saves an empty
 * row the first time, so callers always get a record. The other methods read the row through
 * Retrieve, change it and write it back. Being logged in means having an auth cookie; logging out
 * also removes the stored password and the schedule.
 */
using System.Linq;
using Xamarin.Forms;

namespace NorviBex
{
    public class UserDetailsRepository : IUserDetailsRepository
    {
        private IScheduleRepository scheduleRepository;

        public UserDetailsRepository(IScheduleRepository scheduleRepository)
        {
            this.scheduleRepository = scheduleRepository;
        }

        public UserDetails Retrieve()
        {
            var localDb = DependencyService.Get<ILocalDb>();

            // Only the first row is used, so a single user record is assumed.
            var userDetails = localDb.ReturnTable<UserDetails>().FirstOrDefault();

            if (userDetails == null)
            {
                userDetails = new UserDetails();
                localDb.SaveItem(userDetails);
            }

            return userDetails;
        }

        public void Save(UserDetails config)
        {
            var localDb = DependencyService.Get<ILocalDb>();

            localDb.SaveItem(config);
        }

        public void Logout()
        {
            var config = Retrieve();
            // Acts only when both the cookie and the name are set. A record with only a user name,
            // such as the one ValidateLogin saves before the server replies, is left unchanged.
            if (config.AuthCookie != null && config.UserName != null)
            {
                DependencyService.Get<IPasswordStore>().Delete(config.UserName);
                scheduleRepository.DeleteSchedule();
                config.AuthCookie = null;
                config.UserName = null;
                Save(config);
            }
        }

        public void StopTryingFree()
        {
            var config = Retrieve();
            config.IsTryingFree = false;
            Save(config);
        }

        public string GetKeyChainPassword()
        {
            // If no user name is stored, null is passed on to the password store.
            return DependencyService.Get<IPasswordStore>().GetPassword(Retrieve().UserName);
        }

        public void SetTryingFree()
        {
            var config = Retrieve();
            Logout();
            // config was read before Logout, so its name and cookie are cleared again here.
            // Otherwise saving it would write the old values back over what Logout saved.
            config.UserName = null;
            config.AuthCookie = null;
            config.IsTryingFree = true;
            Save(config);
        }

        public bool IsLoggedIn()
        {
            return Retrieve().AuthCookie != null;
        }

        public bool IsTryingFree()
        {
            return Retrieve().IsTryingFree;
        }
    }
}
