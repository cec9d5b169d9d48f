/*
 * Backs the main page: featured library entries and a line about the next booked session, both
 * read from the repositories. UpdateData first runs the content library update. For a logged-in
 * user it then downloads the schedule with the stored ETag and stores it only when the server sent
 * a new copy. It then redraws through ShowData. A login-change message, sent by the login and
 * settings view models, forces an update.
 */
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace NorviBex
{
    public class MainPageViewModel : ContentNavigationViewModel, INotifyPropertyChanged
    {
        IContentRepository contentRepository;
        IScheduleRepository scheduleRepository;
        IUserDetailsRepository userDetailsRepository;
        IUpdateContentLibrary updateContentLibrary;
        INorviBexWebService webService;
        /// <summary>
        /// Set while UpdateData runs, so that an unforced call arriving meanwhile returns at once.
        /// </summary>
        bool updating;

        public event PropertyChangedEventHandler PropertyChanged;

        public ContentWithTitleViewModel[] FeaturedContent { get; private set; }

        public string NextSession { get; private set; }

        public MainPageViewModel(IContentRepository contentRepository, IScheduleRepository scheduleRepository, IUserDetailsRepository userDetailsRepository, IUpdateContentLibrary updateContentLibrary, INorviBexWebService webService)
        {
            this.contentRepository = contentRepository;
            this.scheduleRepository = scheduleRepository;
            this.userDetailsRepository = userDetailsRepository;
            this.updateContentLibrary = updateContentLibrary;
            this.webService = webService;
            // The update is forced, so a login change is not dropped while an earlier update is
            // still running.
            MessagingCenter.Subscribe<object>(this, LoginService.LoginChangedMessage, sender => UpdateData(true));
            // Shows the stored data at once, before any download has finished.
            ShowData();
        }

        void ShowData()
        {
            FeaturedContent = contentRepository.GetFeaturedContent().Select(x => new ContentWithTitleViewModel { ContentItem = x }).ToArray();
            var nextSession = scheduleRepository.GetNextSession();
            // With no session it shows "No session booked"; otherwise, for example, "Next session:
            // " followed by the name, a comma and the relative start time.
            NextSession = nextSession == null ? "No session booked" : "Next session: " + nextSession.Name + ", " + nextSession.Start.ToLongTermRelativeDateTime();
            // The properties raise no events themselves, so ShowData announces both after it sets
            // them.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(FeaturedContent)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(NextSession)));
        }

        /// <summary>
        /// Downloads the content library and contacts, then the schedule when logged in, and shows
        /// them. force runs it even while an earlier update is still running, as after a login
        /// change.
        /// </summary>
        public async void UpdateData(bool force)
        {
            // For example, updating true and force false returns at once; updating true and force
            // true runs a second update beside the first.
            if (updating && !force)
            {
                return;
            }
            updating = true;
            await updateContentLibrary.ExecuteAsync();
            if (userDetailsRepository.IsLoggedIn())
            {
                // A null ETag, meaning no schedule is stored yet, sends no If-None-Match and so
                // gets the full schedule.
                var schedule = await webService.GetResourceJson(scheduleRepository.GetEtag(), Constants.WebService.ScheduleResource);
                // A Not Modified reply or a failure leaves the stored schedule as it is.
                if (schedule.Success && schedule.Modified)
                {
                    scheduleRepository.StoreSchedule(schedule.Json, schedule.Etag);
                }
            }
            updating = false;
            ShowData();
        }

        /// <summary>
        /// Shows the login page unless a user is logged in, is trying it free, or the login page
        /// is already showing.
        /// </summary>
        public async void CheckForLoginDetails()
        {
            var navigation = Application.Current.MainPage.Navigation;
            // The ModalStack check keeps a second login page from being pushed over one that is
            // already showing.
            if (!userDetailsRepository.IsLoggedIn() && !userDetailsRepository.IsTryingFree() && !navigation.ModalStack.Any())
            {
                await navigation.PushModalAsync(ViewFactory.CreatePage<LoginPageViewModel>());
            }
        }
    }
}
