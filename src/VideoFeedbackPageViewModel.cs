/*
 * Loads the content choices and the contacts once, when the view model is created. Send builds a
 * mailto link from the two picks and hands it to the phone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace NorviBex
{
    /// <summary>
    /// Asks a coach for feedback on a video: Send opens a mail to the coach naming the content the
    /// video is of.
    /// </summary>
    public class VideoFeedbackPageViewModel
    {
        public List<VideoFeedbackContentViewModel> Content { get; }
        public Contact[] Coaches { get; }
        public VideoFeedbackContentViewModel SelectedContent { get; set; }
        public Contact SelectedCoach { get; set; }
        public ICommand SendCommand { get; }

        public VideoFeedbackPageViewModel(IContentRepository contentRepository, IContactRepository contactRepository)
        {
            Content = contentRepository.GetContentForVideoFeedbackSelection();
            // Every stored contact is offered as a coach.
            Coaches = contactRepository.GetContacts();
            SendCommand = new Command(Send);
        }

        async void Send()
        {
            // Both picks are required; otherwise the user gets an alert and no mail is opened.
            if (SelectedContent == null || SelectedCoach == null)
            {
                await Application.Current.MainPage.DisplayAlert("Video feedback", "Pick what the video is of and a coach.", "OK");
                return;
            }
            // For example, Name "Serve" and ContentId 12 give "Video feedback: Serve (content
            // 12)".
            var subject = "Video feedback: " + SelectedContent.Name + " (content " + SelectedContent.ContentId + ")";
            // The subject is escaped for the URI, so its spaces become %20.
            Device.OpenUri(new Uri("mailto:" + SelectedCoach.Email + "?subject=" + Uri.EscapeDataString(subject)));
        }
    }
}
