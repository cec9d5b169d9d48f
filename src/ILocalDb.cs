using System;
using System.Collections.Generic;

namespace NorviBex
{
    /// <summary>
    /// The local database that the repositories use: saving one or many rows, reading whole tables,
    /// filtered rows or raw SQL results, and deleting by key.
    /// </summary>
    public interface ILocalDb
    {
        void Delete<T>(int key);
        int SaveItem<T>(T item) where T : IModelWithId;
        void InsertItems<T>(IEnumerable<T> items) where T : IModelWithId;
        T[] ReturnTable<T>() where T : new();
        T[] ReturnWhere<T>(Func<T, bool> whereClause) where T : new();
        T[] ReturnSql<T>(string sql, params object[] queryParams) where T : new();
    }
}
