/*
 * Keeps the downloaded schedule JSON and its ETag in a single ScheduleStore row and turns it into
 * sessions on demand. The parsed model is cached in memory until StoreSchedule replaces the
 * content, which clears the cache; DeleteSchedule goes through StoreSchedule with null values.
 * Sessions can be queried as the next upcoming one, or grouped into Monday-based weeks starting
 * from the current week.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using NorviBex;
using Newtonsoft.Json.Converters;

namespace NorviBex
{
    public class MobileScheduleViewModel
    {
        public MobileSessionViewModel[] Sessions { get; set; }
    }

    public class MobileSessionViewModel
    {
        public DateTime Start { get; set; }
        public DateTime? End { get; set; }
        public string Name { get; set; }
        public string Team { get; set; }
        public string Notes { get; set; }
        public string Location { get; set; }
        public MobileSessionItemViewModel[] SessionItems { get; set; }
    }

    public class MobileSessionItemViewModel
    {
        public int Duration { get; set; }
        public int Order { get; set; }
        public int? ContentId { get; set; }
        public string OneOffContentString { get; set; }
        public string Name { get; set; }

        public string DurationString
        {
            get
            {
                // A zero duration shows as blank text; a duration of 45 shows as "45 mins".
                if (Duration == 0)
                {
                    return "";
                }
                return Duration + " mins";
            }
        }
    }

    public class ScheduleWeek
    {
        public DateTime WeekStart { get; set; }

        public MobileSessionViewModel[] Sessions { get; set; }
    }

    public class ScheduleRepository : IScheduleRepository
    {
        private ILocalDb localDb;
        private MobileScheduleViewModel model;

        public ScheduleRepository(ILocalDb localDb)
        {
            this.localDb = localDb;
        }

        public MobileSessionViewModel GetNextSession()
        {
            // Only sessions starting after midnight today count; of these, the earliest that has
            // not ended yet, or without an end started no more than 30 minutes ago, is returned.
            return GetSessions().OrderBy(x => x.Start).FirstOrDefault(x => x.Start > DateTime.Today && ((x.End != null && x.End > DateTime.Now) || (x.End == null && x.Start > DateTime.Now.AddMinutes(-30))));
        }

        public string GetEtag()
        {
            // Returns null until a schedule row exists. After DeleteSchedule the row remains, but
            // its ETag is null.
            var scheduleStore = localDb.ReturnTable<ScheduleStore>().FirstOrDefault();

            if (scheduleStore == null)
            {
                return null;
            }

            return scheduleStore.Etag;
        }

        public void StoreSchedule(string scheduleJson, string etag)
        {
            // Only the first row is read, so this code keeps at most one schedule row. A new row
            // has Id zero, so SaveItem inserts it.
            var scheduleStore = localDb.ReturnTable<ScheduleStore>().FirstOrDefault();

            if (scheduleStore == null)
            {
                scheduleStore = new ScheduleStore();
            }

            scheduleStore.Content = scheduleJson;
            scheduleStore.Etag = etag;

            localDb.SaveItem(scheduleStore);

            // Clearing the cache makes the next read parse the newly stored JSON.
            model = null;
        }

        public void DeleteSchedule()
        {
            StoreSchedule(null, null);
        }

        private MobileSessionViewModel[] GetSessions()
        {
            if (model == null)
            {
                var scheduleStore = localDb.ReturnTable<ScheduleStore>().FirstOrDefault();

                // No cache is set when there is no content, so each call reads the table again
                // until content is stored.
                if (scheduleStore == null || scheduleStore.Content == null)
                {
                    return new MobileSessionViewModel[] { };
                }

                try
                {
                    model = JsonConvert.DeserializeObject<MobileScheduleViewModel>(scheduleStore.Content);
                }
                catch (Exception)
                {
                    // Content that fails to parse is wiped and saved back, so the same bad JSON is
                    // not parsed again on every call; the ETag is kept.
                    scheduleStore.Content = null;
                    localDb.SaveItem(scheduleStore);

                    return new MobileSessionViewModel[] { };
                }
            }

            // JSON that parses to null, or has no sessions, gives an empty array.
            if (model == null || model.Sessions == null)
            {
                return new MobileSessionViewModel[] { };
            }

            return model.Sessions;
        }

        public ScheduleWeek[] GetUpcomingWeeks()
        {
            // Sessions before this week's Monday are dropped. The rest are grouped by the Monday
            // of their own week, and the weeks are sorted earliest first; within each week,
            // sessions keep their stored order.
            var startOfThisWeek = DateTime.Now.StartOfWeek();
            return GetSessions()
                .Where(x => x.Start >= startOfThisWeek)
                .GroupBy(x => x.Start.StartOfWeek())
                .Select(x => new ScheduleWeek()
{
                    WeekStart = x.Key,
                    Sessions = x.ToArray()
                })
                .OrderBy(x => x.WeekStart)
                .ToArray();
        }
    }
}
