/*
 * SQLite row for the local user record: the login name, session cookie, trial flag and whether the
 * welcome screen was dismissed.
 */
using SQLite;

namespace NorviBex
{
    public class UserDetails : IModelWithId
    {
        /// <summary>
        /// Auto-increment leaves new rows at Id zero until they are inserted, which is how SaveItem
        /// tells inserts from updates.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        public int Id { get; set; }

        public bool WelcomeScreenDismissed { get; set; }

        public string UserName { get; set; }

        public string AuthCookie { get; set; }

        public bool IsTryingFree { get; set; }
    }
}
