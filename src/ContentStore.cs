/*
 * SQLite row holding one serialized content library and the etag it came with.
 */
using SQLite;

namespace NorviBex
{
    public class ContentStore :IModelWithId
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Content { get; set; }
        public string Etag { get; set; }
    }
}
