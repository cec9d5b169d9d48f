/*
 * The schedule store: its ETag and JSON, the next session, the upcoming weeks, and deletion.
 */
namespace NorviBex
{
    public interface IScheduleRepository
    {
        MobileSessionViewModel GetNextSession();
        string GetEtag();
        void StoreSchedule(string scheduleJson, string etag);
        void DeleteSchedule();
        ScheduleWeek[] GetUpcomingWeeks();
    }
}
