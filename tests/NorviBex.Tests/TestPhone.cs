using Microsoft.Extensions.Hosting;
using System.Text.RegularExpressions;
using NorviBex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The app on the phone stand-in, against the mobile API stand-in on a free loopback port over a
/// copy of its sample data, where sam's schedule is rewritten around today. Each phone starts with
/// nobody logged in.
/// </summary>
class TestPhone
{
    public static readonly string Data = Directory.CreateTempSubdirectory("norvibex-tests").FullName;
    public StringWriter Output = new StringWriter();
    public Phone Phone;
    public string Screen;

    static TestPhone()
    {
        var sample = Path.Combine(AppContext.BaseDirectory, "data");
        foreach (var file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
        {
            var copy = Path.Combine(Data, Path.GetRelativePath(sample, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        var tomorrow = DateTime.Today.AddDays(1);
        // sam's sessions fall one day and eight days after today, so tests can expect Tomorrow and
        // the next week's heading. The session items are listed out of their Order.
        File.WriteAllText(Path.Combine(Data, "schedule", "sam.json"), $$"""
            { "Sessions": [
              { "Start": "{{tomorrow.AddHours(18):s}}", "End": "{{tomorrow.AddHours(19):s}}", "Name": "Batting nets", "Location": "Lane 2", "Notes": "Bring a helmet.",
                "SessionItems": [ { "Order": 2, "Name": "Front foot drive", "Duration": 45, "ContentId": 11 }, { "Order": 1, "Name": "Warm-up", "Duration": 15 } ] },
              { "Start": "{{tomorrow.AddDays(7).AddHours(10):s}}", "Name": "Bowling clinic", "Location": "Main ground" } ] }
            """);
        Environment.SetEnvironmentVariable("HOME", Data);
        // Port 0 lets the system pick a free port, and after Start, Urls holds the real address.
        var api = MobileApi.Build(new[] { "--urls", "http://127.0.0.1:0", "--data", Data, "--Logging:LogLevel:Default", "Warning" });
        api.Start();
        Environment.SetEnvironmentVariable("NORVIBEX_API_URL", api.Urls.First() + "/MobileApi/");
    }

    public TestPhone()
    {
        // Resolver is set only once an earlier phone has started. Its repositories outlive that
        // phone, so the earlier test's login and free trial are undone here.
        if (Resolver.IsSet)
        {
            var userDetails = Resolver.Resolve<IUserDetailsRepository>();
            userDetails.Logout();
            userDetails.StopTryingFree();
        }
        Phone = Phone.Start(Output);
        Screen = Phone.Render();
        // The apps of earlier tests go, so that only this one hears a login change.
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }

    public void Do(string line)
    {
        Phone.Do(line);
        Screen = Phone.Render();
    }

    public void Tap(string text) => Do(Number(text));

    public void Type(string entry, string text) => Do(Number(entry) + " " + text);

    public void LogIn(string userName, string password)
    {
        Type("User name:", userName);
        Type("Password:", password);
        Tap("Log in");
    }

    string Number(string text)
    {
        // The first line that starts with the given text wins, so a label such as "Password:"
        // finds its entry whatever the field holds.
        var match = Regex.Match(Screen, @"\[(\d+)\] " + Regex.Escape(text));
        Assert.True(match.Success, "no " + text + " on\n" + Screen);
        return match.Groups[1].Value;
    }
}
