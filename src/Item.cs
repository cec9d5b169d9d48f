/*
 * SQLite row for a content item, linked to its sub-heading by a string id.
 */
using SQLite;

namespace NorviBex
{
    internal class Item : IModelWithId
    {
        [PrimaryKeyAttribute]
        public int Id { get; set; }

        public string SubHeadingId { get; set; }

        public string SubHeading { get; set; }

        public string Title { get; set; }

    }
}
