/*
 * The SQLite row holding the contacts JSON and the ETag it came with.
 */
using SQLite;

namespace NorviBex
{
    public class ContactStore : IModelWithId
    {
        [PrimaryKey]
        [AutoIncrement]
        public int Id { get; set; }

        public string Content { get; set; }

        public string Etag { get; set; }
    }
}
