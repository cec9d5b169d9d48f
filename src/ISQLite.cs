/*
 * Supplies a connection to the app's SQLite database.
 */
using SQLite;

namespace NorviBex
{
    public interface ISQLite
    {
        SQLiteConnection GetConnection();
    }
}
