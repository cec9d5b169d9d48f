/*
 * SQLite row for a top-level heading; its sub-headings are private and are not stored as a column.
 */
using System.Collections.Generic;
using SQLite;

namespace NorviBex
{
    internal class Heading : IModelWithId
    {
        [PrimaryKeyAttribute]
        public int Id { get; set; }

        public string Title { get; set; }

        [IgnoreAttribute]
        private IEnumerable<SubHeading> SubHeadings { get; set; }
    }
}
