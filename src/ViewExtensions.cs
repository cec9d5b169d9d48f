/*
 * Wraps a view in a transparent, shadowless Frame so padding can be added around it without a
 * visible border. The two-value form builds the frame with the single-value form and then replaces
 * the padding.
 */
using Xamarin.Forms;

namespace NorviBex
{
    public static class ViewExtensions
    {
        public static Frame WithPadding(this View content, int padding)
        {
            return new Frame
            {
                Content = content,
                HasShadow = false,
                OutlineColor = Color.Transparent,
                BackgroundColor = Color.Transparent,
                Padding = new Thickness(padding)
            };
        }
        public static Frame WithPadding(this View content, int horizontalPadding, int verticalPadding)
        {
            var frame = content.WithPadding(0);
            // The first value sets the left and right padding, and the second sets the top and
            // bottom.
            frame.Padding = new Thickness(horizontalPadding, verticalPadding);
            return frame;
        }
    }
}
