/*
 * SQLite row for a sub-heading, linked to its heading by a string id; its items are private and
 * are not stored as a column.
 */
using System.Collections.Generic;
using SQLite;

namespace NorviBex
{
    internal class SubHeading : IModelWithId
    {
        [PrimaryKeyAttribute]
        public int Id { get; set; }
        public string HeadingId { get; set; }
        public string Title { get; set; }

        [IgnoreAttribute]
        private IEnumerable<Item> Items { get; set; }
    }
}
