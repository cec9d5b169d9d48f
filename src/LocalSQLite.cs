using System;
using System.IO;
using SQLite;

namespace NorviBex
{
    /// <summary>
    /// The app's database file, NorviBex.db3, in the phone's personal folder.
    /// </summary>
    public class LocalSQLite : ISQLite
    {
        public SQLiteConnection GetConnection()
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), "NorviBex.db3");
            return new SQLiteConnection(path);
        }
    }
}
