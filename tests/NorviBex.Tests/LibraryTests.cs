/*
 * Walks the video library through TestPhone: headings open pages of their children, items show
 * their text, links in an item's web view go out through the phone, and a locked item only raises
 * an alert while the user is trying the app free.
 */
using Xunit;

public class LibraryTests
{
    [Fact]
    public void HeadingsOpenTheirChildrenAndAnItemShowsItsContent()
    {
        var phone = new TestPhone();
        phone.LogIn("sam", "coverdrive");
        phone.Tap("Video Library");
        Assert.StartsWith("== Video Library ==\n[1] Batting\n[2] Bowling\n", phone.Screen);

        phone.Tap("Bowling");
        Assert.StartsWith("== Bowling ==\n[1] Grip and run-up\n[2] Yorkers\n", phone.Screen);
        phone.Tap("Grip and run-up");
        // This is Equal, not StartsWith: an item page shows its text and nothing tappable.
        Assert.Equal("== Grip and run-up ==\nSeam upright, and a run-up of the same length every time.\n", phone.Screen);
    }

    [Fact]
    public void FeaturedItemLinksPlayItsVideoAndShowItsGallery()
    {
        var phone = new TestPhone();
        phone.LogIn("sam", "coverdrive");
        phone.Tap("Front foot drive");
        Assert.Contains("Lead with the head and get the front foot to the pitch of the ball.", phone.Screen);

        // A link tap passes through the web view's Navigating event, and the video link ends with
        // the phone printing "open:" and its address.
        phone.Tap("link: Play video");
        Assert.Contains("open: https://www.cricket-coaching.example/Admin/videos/front-foot-drive.mp4", phone.Output.ToString());
        phone.Tap("link: Show gallery");
        Assert.Contains("Head over the front knee\nFull face of the bat\n", phone.Screen);
    }

    [Fact]
    public void ALockedItemSaysItIsForSubscribers()
    {
        var phone = new TestPhone();
        phone.Tap("Try it free");
        phone.Tap("Video Library");
        phone.Tap("Batting");
        Assert.Contains("] Pull shot (lock_icon.png)", phone.Screen);

        phone.Tap("Pull shot");
        Assert.Contains("alert: Pull shot: This is for subscribers. Log in to see it. [OK]", phone.Output.ToString());
        // After the alert the locked item is not opened, so the heading's page stays on top.
        Assert.StartsWith("== Batting ==", phone.Screen);
    }
}
