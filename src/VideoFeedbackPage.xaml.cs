/*
 * The code-behind of the video feedback page; its view model supplies the bindings.
 */
using Xamarin.Forms;

namespace NorviBex
{
    public partial class VideoFeedbackPage : ContentPage
    {
        public VideoFeedbackPage()
        {
            InitializeComponent();
        }
    }
}
