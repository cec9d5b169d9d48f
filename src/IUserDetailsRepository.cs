namespace NorviBex
{
    /// <summary>
    /// The stored user details: the saved record, the keychain password, logging out, and the
    /// trying-free flag.
    /// </summary>
    public interface IUserDetailsRepository
    {
        UserDetails Retrieve();
        void Save(UserDetails config);
        void Logout();
        void StopTryingFree();
        string GetKeyChainPassword();
        void SetTryingFree();
        bool IsLoggedIn();
        bool IsTryingFree();
    }
}
