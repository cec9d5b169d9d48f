using NorviBex;
using Xamarin.Forms;
using Xunit;

public class AppTests
{
    [Fact]
    public void StartShowsNameMenuFeaturedContentAndNextSession()
    {
        var phone = new TestPhone();
        phone.LogIn("sam", "coverdrive");

        // TestPhone rewrites sam's schedule so that Batting nets starts tomorrow evening, which
        // the main page names as Tomorrow.
        Assert.StartsWith("== NorviBex ==\nNORVIBEX\nNext session: Batting nets, Tomorrow ", phone.Screen);
        foreach (var entry in new[] { "Video Library", "Training Schedule", "Video Feedback", "Settings", "Front foot drive", "Pull shot", "Yorkers" })
        {
            Assert.Contains("] " + entry, phone.Screen);
        }
        // Once logged in, no featured item carries the lock icon.
        Assert.DoesNotContain("lock_icon.png", phone.Screen);
    }

    [Fact]
    public void ReturningToTheMainPageShowsWhatTheSiteChanged()
    {
        var phone = new TestPhone();
        phone.LogIn("alex", "yorker");
        // alex's sample schedule has no session booked yet.
        Assert.Contains("No session booked", phone.Screen);

        var schedule = Path.Combine(TestPhone.Data, "schedule", "alex.json");
        File.WriteAllText(schedule, "{ \"Sessions\": [ { \"Start\": \"" + DateTime.Today.AddDays(1).AddHours(9).ToString("s") + "\", \"Name\": \"Fielding drills\" } ] }");
        try
        {
            // Going to Settings and back makes the main page appear again, and the session written
            // above only shows if the schedule is fetched anew.
            phone.Tap("Settings");
            phone.Do("back");
            Assert.Contains("Next session: Fielding drills, Tomorrow", phone.Screen);
        }
        finally
        {
            // Every test in the run shares the data folder, so alex has to be left without a
            // session again.
            File.Delete(schedule);
        }
    }

    [Fact]
    public void LoginSaysWhyItFailedAndIsFilledFromWhatIsStored()
    {
        var phone = new TestPhone();
        Assert.StartsWith("== Log in ==", phone.Screen);
        phone.LogIn("sam", "wrong");
        Assert.Contains("alert: Log in: The user name or password is not right.", phone.Output.ToString());
        Assert.StartsWith("== Log in ==", phone.Screen);

        // The second phone's login page is filled from what the failed attempt stored: the name
        // sam and five stars, one for each letter of the wrong password.
        phone = new TestPhone();
        Assert.Contains("User name: sam\n", phone.Screen);
        Assert.Contains("Password: *****\n", phone.Screen);
        phone.Type("Password:", "coverdrive");
        phone.Tap("Log in");
        Assert.StartsWith("== NorviBex ==", phone.Screen);
    }

    [Fact]
    public void TryingItFreeShowsNonPublicItemsLocked()
    {
        var phone = new TestPhone();
        phone.Tap("Try it free");

        Assert.Contains("No session booked", phone.Screen);
        Assert.Contains("] Pull shot (lock_icon.png)", phone.Screen);
        Assert.Contains("] Yorkers (lock_icon.png)", phone.Screen);
        Assert.Contains("] Front foot drive\n", phone.Screen);
    }

    [Fact]
    public void SettingsShowsWhoIsLoggedInAndLogsOutToTheLoginPage()
    {
        var phone = new TestPhone();
        phone.LogIn("sam", "coverdrive");
        phone.Tap("Settings");
        Assert.Contains("] Logged in as sam", phone.Screen);
        Assert.Contains("] Version | " + Constants.AppVersion, phone.Screen);
        phone.Tap("Privacy policy");
        Assert.Contains("open: " + Constants.LivePrivacyPolicyUrl, phone.Output.ToString());

        phone.Tap("Log out");
        Assert.StartsWith("== Log in ==", phone.Screen);
        Assert.Contains("User name: \n", phone.Screen);
    }

    [Fact]
    public void SettingsHasNoAboutSectionWhereThePhoneShowsNoPrivacyPolicy()
    {
        // DependencyService hands out one shared PlatformSettings, the one Phone registered, so
        // this change reaches the app and is undone in finally for the other tests.
        var settings = (Phone.PlatformSettings)DependencyService.Get<IPlatformSettings>();
        var phone = new TestPhone();
        phone.Tap("Try it free");
        settings.ShowPrivacyPolicy = false;
        try
        {
            phone.Tap("Settings");
            Assert.Contains("] Trying it free", phone.Screen);
            Assert.DoesNotContain("About", phone.Screen);
        }
        finally
        {
            settings.ShowPrivacyPolicy = true;
        }
    }
}
