/*
 * Maps one SQLite row holding schedule content and its Etag, keyed by an auto-incremented Id.
 */
using SQLite;

namespace NorviBex
{
    public class ScheduleStore : IModelWithId
    {
        [PrimaryKey]
        [AutoIncrement]
        public int Id { get; set; }

        public string Content { get; set; }

        public string Etag { get; set; }
    }
}
