/*
 * Wraps a SQLite database whose connection comes from the platform's ISQLite service. Every
 * operation opens a fresh connection and disposes it afterwards. A static lock serialises all
 * reads and writes across instances, and writes run inside a transaction, so an action that throws
 * rolls back. Constructing an instance creates the four tables the app stores.
 */
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System;
using Xamarin.Forms;

namespace NorviBex
{
    public class LocalDb : ILocalDb
    {
        /// <summary>
        /// Static, so every LocalDb instance shares the same lock.
        /// </summary>
        static object locker = new object();

        public LocalDb()
        {
            using (var db = GetConnection())
            {
                db.CreateTable<UserDetails>();
                db.CreateTable<ContentStore>();
                db.CreateTable<ScheduleStore>();
                db.CreateTable<ContactStore>();
            }
        }

        public void Delete<T>(int key)
        {
            RunInTransaction(db =>
             {
                 db.Delete<T>(key);
             });
        }

        SQLiteConnection GetConnection()
        {
            return DependencyService.Get<ISQLite>().GetConnection();
        }

        public int SaveItem<T>(T item) where T : IModelWithId
        {
            RunInTransaction(db =>
            {
                // An Id above zero is taken as an existing row and updated, while zero or less
                // inserts. With an auto-increment key, the insert fills in the generated Id, so
                // the returned value is the new row's id.
                if (item.Id > 0)
                {
                    db.Update(item);
                }
                else
                {
                    db.Insert(item);
                }
            });

            return item.Id;
        }

        public void InsertItems<T>(IEnumerable<T> items) where T : IModelWithId
        {
            RunInTransaction(db =>
            {
                db.InsertAll(items, true);
            });
        }

        void RunInTransaction(Action<SQLiteConnection> updateAction)
        {
            lock (locker)
            {
                using (var db = GetConnection())
                {
                    db.RunInTransaction(() => { updateAction(db); });
                }
            }
        }

        public T[] ReturnTable<T>() where T : new()
        {
            lock (locker)
            {
                using (var db = GetConnection())
                {
                    return db.Table<T>().ToArray();
                }
            }
        }

        public T[] ReturnWhere<T>(Func<T, bool> whereClause) where T : new()
        {
            lock (locker)
            {
                using (var db = GetConnection())
                {
                    // The filter is a Func rather than an expression, so every row is read first
                    // and the filter then runs in memory.
                    return db.Table<T>().Where(whereClause).ToArray();
                }
            }
        }

        public T[] ReturnSql<T>(string sql, params object[] queryParams) where T : new()
        {
            lock (locker)
            {
                using (var db = GetConnection())
                {
                    // The values in queryParams are bound in order to the placeholders in sql.
                    return db.Query<T>(sql, queryParams).ToArray<T>();
                }
            }
        }
    }
}
