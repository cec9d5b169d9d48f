namespace NorviBex
{
    /// <summary>
    /// What differs between the phones; each platform registers its own in DependencyService.
    /// </summary>
    public interface IPlatformSettings
    {
        bool ShowPrivacyPolicy { get; }
    }
}
