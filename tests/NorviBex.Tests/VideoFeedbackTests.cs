/*
 * Tests drive a simulated phone through login and the Video Feedback screen, checking that Send
 * opens a mail link to the chosen coach, or shows an alert without one.
 */
using Xunit;

public class VideoFeedbackTests
{
    [Fact]
    public void SendMailsThePickedCoachNamingThePickedContent()
    {
        var phone = new TestPhone();
        phone.LogIn("sam", "coverdrive");
        phone.Tap("Video Feedback");
        Assert.Contains("The video is of:  (1 Front foot drive, 2 Grip and run-up, 3 Pull shot, 4 Yorkers)", phone.Screen);
        Assert.Contains("Coach:  (1 Priya Shah, 2 Tom Hale)", phone.Screen);

        // Choices are typed as list numbers, so 4 picks Yorkers and 2 picks Tom Hale.
        phone.Type("The video is of:", "4");
        phone.Type("Coach:", "2");
        phone.Tap("Send");
        // The subject is percent-encoded: %3A is the colon, %28 and %29 the parentheses.
        Assert.Contains("open: mailto:tom.hale@cricket-coaching.example?subject=Video feedback%3A Yorkers %28content 22%29", phone.Output.ToString());
    }

    [Fact]
    public void SendWithoutACoachSaysWhatToPick()
    {
        var phone = new TestPhone();
        phone.LogIn("sam", "coverdrive");
        phone.Tap("Video Feedback");
        phone.Type("The video is of:", "1");
        phone.Tap("Send");

        Assert.Contains("alert: Video feedback: Pick what the video is of and a coach. [OK]", phone.Output.ToString());
        // Confirms the failed Send opened no mail link.
        Assert.DoesNotContain("open:", phone.Output.ToString());
    }
}
