namespace NorviBex
{
    /// <summary>
    /// The phone's keychain; each platform registers its own in DependencyService.
    /// </summary>
    public interface IPasswordStore
    {
        void Save(string userName, string password);
        string GetPassword(string userName);
        void Delete(string userName);
    }
}
