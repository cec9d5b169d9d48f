/*
 * Opens sam's schedule, which TestPhone rewrites around today, and checks its week headings, the
 * order of a session's items, and that an item opens its content.
 */
using NorviBex;
using Xunit;

public class ScheduleTests
{
    [Fact]
    public void ScheduleShowsEachWeekWithItsSessions()
    {
        var phone = new TestPhone();
        phone.LogIn("sam", "coverdrive");
        phone.Tap("Training Schedule");

        var tomorrow = DateTime.Today.AddDays(1);
        Assert.StartsWith("== Training Schedule ==\n-- " + tomorrow.StartOfWeek().WeekString() + " --\n[1] Batting nets | Tomorrow ", phone.Screen);
        // Bowling clinic starts a week after tomorrow, so it falls under the next week's heading.
        Assert.Contains(", Lane 2\n-- " + tomorrow.AddDays(7).StartOfWeek().WeekString() + " --\n[2] Bowling clinic | ", phone.Screen);
    }

    [Fact]
    public void SessionShowsItsItemsInOrderAndOpensTheirContent()
    {
        var phone = new TestPhone();
        phone.LogIn("sam", "coverdrive");
        phone.Tap("Training Schedule");
        phone.Tap("Batting nets");
        // Warm-up comes first because of its Order, even though sam.json lists it second.
        Assert.Contains("Bring a helmet.\n[1] Warm-up | 15 mins\n[2] Front foot drive | 45 mins\n", phone.Screen);

        phone.Tap("Front foot drive");
        Assert.StartsWith("== Front foot drive ==\nLead with the head", phone.Screen);
    }
}
