namespace NorviBex
{
    public class VideoFeedbackPageViewModel
    {
    }
}
