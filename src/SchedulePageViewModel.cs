/*
 * Builds the schedule page's groups once, in the constructor, from the upcoming weeks. Each week
 * becomes a ScheduleWeekViewModel titled by its start date, with one SessionViewModel for each
 * session. A later schedule download does not change a page that already exists.
 */
using System.Collections.Generic;
using System.Linq;

namespace NorviBex
{
    /// <summary>
    /// A week of the schedule as a list group: its sessions under the week's days.
    /// </summary>
    public class ScheduleWeekViewModel : List<SessionViewModel>
    {
        public string WeekString { get; set; }
    }

    public class SchedulePageViewModel
    {
        public ScheduleWeekViewModel[] Weeks { get; }

        public SchedulePageViewModel(IScheduleRepository scheduleRepository, IContentRepository contentRepository)
        {
            Weeks = scheduleRepository.GetUpcomingWeeks().Select(week =>
            {
                var weekViewModel = new ScheduleWeekViewModel { WeekString = week.WeekStart.WeekString() };
                // Each session row gets the content repository, so the items on its session page
                // can open library content.
                weekViewModel.AddRange(week.Sessions.Select(x => new SessionViewModel(contentRepository) { Session = x }));
                return weekViewModel;
            }).ToArray();
        }
    }
}
