/*
 * A content choice for video feedback: its library id and name.
 */
namespace NorviBex
{
    public class VideoFeedbackContentViewModel
    {
        public int ContentId { get; set; }
        public string Name { get; set; }
    }
}
