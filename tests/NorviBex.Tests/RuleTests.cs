/*
 * Checks repository and update rules directly, without tapping through pages. It covers how
 * UpdateContentLibrary treats a reply with no new JSON and a second call while one is running, how
 * unreadable schedule JSON is cleared, which session counts as next, and how weeks are cut and
 * named. A TestPhone is started only so that the app's repositories can be taken from Resolver,
 * and the WebService fake stands in for the network.
 */
using System.Globalization;
using NorviBex;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xunit;

/// <summary>
/// The rules that the pages rest on, on the repositories that the app joins up.
/// </summary>
public class RuleTests
{
    IContentRepository content;
    IContactRepository contacts;
    IScheduleRepository schedule;

    public RuleTests()
    {
        // Starting a phone leaves Resolver set up, and xUnit builds this class anew for each test,
        // so each test starts with nobody logged in.
        new TestPhone();
        content = Resolver.Resolve<IContentRepository>();
        contacts = Resolver.Resolve<IContactRepository>();
        schedule = Resolver.Resolve<IScheduleRepository>();
    }

    /// <summary>
    /// Every GetResourceJson call waits on the same Answer task, so a test chooses when the update
    /// gets its reply and what the reply holds.
    /// </summary>
    class WebService : INorviBexWebService
    {
        public TaskCompletionSource<JsonServiceResult> Answer = new TaskCompletionSource<JsonServiceResult>();
        public Task<JsonServiceResult> GetResourceJson(string etag, string resource) => Answer.Task;
        public Task<AuthenticationResult> Login(string userName, string password) => throw new NotSupportedException();
    }

    [Fact]
    public async Task UnmodifiedLibraryAndContactsAreNotStoredAgain()
    {
        content.StoreContentLibrary("{ \"TopLevelHeadings\": [] }", "\"stored\"");
        contacts.StoreContacts("[]", "\"stored\"");
        var webService = new WebService();
        // A reply that carries only Success has to leave the stored etags and the empty library as
        // they were.
        webService.Answer.SetResult(new JsonServiceResult { Success = true });

        Assert.True(await new UpdateContentLibrary(webService, content, contacts).ExecuteAsync());
        Assert.Equal("\"stored\"", content.GetEtag());
        Assert.Equal("\"stored\"", contacts.GetEtag());
        Assert.Empty(content.GetContent());
    }

    [Fact]
    public async Task AnUpdateWhileOneRunsReturnsFalseAtOnce()
    {
        var webService = new WebService();
        var update = new UpdateContentLibrary(webService, content, contacts);
        // This call is not awaited: it waits on the unset Answer, so the update is still running
        // when the second call starts.
        var first = update.ExecuteAsync();

        var second = update.ExecuteAsync();
        Assert.True(second.IsCompleted);
        Assert.False(await second);
        webService.Answer.SetResult(new JsonServiceResult { Success = true });
        Assert.True(await first);
    }

    [Fact]
    public void UnreadableScheduleJsonIsClearedAndShowsNoSessions()
    {
        schedule.StoreSchedule("{ not json", "\"etag\"");

        Assert.Empty(schedule.GetUpcomingWeeks());
        Assert.Null(DependencyService.Get<ILocalDb>().ReturnTable<ScheduleStore>().First().Content);
    }

    MobileSessionViewModel NextOf(params MobileSessionViewModel[] sessions)
    {
        schedule.StoreSchedule(JsonConvert.SerializeObject(new MobileScheduleViewModel { Sessions = sessions }), null);
        return schedule.GetNextSession();
    }

    [Fact]
    public void NextSessionIsTheFirstNotEndedOrWithoutEndStartedInTheLastHalfHour()
    {
        var now = DateTime.Now;
        if (now.TimeOfDay < TimeSpan.FromHours(1))
        {
            return; // sessions of the last hour would start before midnight, and only today's count
        }
        var ended = new MobileSessionViewModel { Name = "ended", Start = now.AddMinutes(-40), End = now.AddMinutes(-5) };
        var running = new MobileSessionViewModel { Name = "running", Start = now.AddMinutes(-50), End = now.AddMinutes(10) };
        var justStarted = new MobileSessionViewModel { Name = "just started", Start = now.AddMinutes(-10) };
        var startedLongAgo = new MobileSessionViewModel { Name = "started long ago", Start = now.AddMinutes(-45) };
        // Measured from now: ended finished 5 minutes ago, running ends in 10 minutes, just
        // started began 10 minutes ago, and started long ago began 45 minutes ago with no end,
        // which is past the half hour.
        var tomorrow = new MobileSessionViewModel { Name = "tomorrow", Start = now.AddDays(1) };

        // tomorrow comes first in the list but loses to running, so the order of the list does not
        // decide which session is next.
        Assert.Equal("running", NextOf(tomorrow, ended, running).Name);
        Assert.Equal("just started", NextOf(tomorrow, startedLongAgo, ended, justStarted).Name);
        Assert.Equal("tomorrow", NextOf(tomorrow, startedLongAgo, ended).Name);
    }

    [Fact]
    public void WeeksStartOnMondayAndNameTheirDays()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

        // A Sunday evening belongs to the week of the Monday six days before, and a Monday morning
        // belongs to its own Monday, each taken at midnight.
        Assert.Equal(new DateTime(2026, 12, 7), new DateTime(2026, 12, 13, 20, 0, 0).StartOfWeek());
        Assert.Equal(new DateTime(2026, 12, 14), new DateTime(2026, 12, 14, 9, 0, 0).StartOfWeek());
        Assert.Equal("07 - 13 December", new DateTime(2026, 12, 7).WeekString());
        // A week that crosses the end of a month names both months in short form.
        Assert.Equal("28 Dec - 03 Jan", new DateTime(2026, 12, 28).WeekString());
    }
}
