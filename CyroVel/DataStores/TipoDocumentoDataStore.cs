/*
 * Stores TipoDocumento records through the shared App.SQLite._database connection as an
 * IDataStore<TipoDocumento>. Inserts, updates and deletes act on the table at once, and the bulk
 * insert can clear the table first. Reads by id and the full list hide rows marked elim, while raw
 * queries see every row. Each bool result is true, and an error reaches the caller as an exception
 * in the returned task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyroVel.Services;
using CyroVel.Models;

namespace CyroVel.DataStores
{
    /// <summary>
    /// Keeps TipoDocumento rows in the shared App.SQLite connection. Every method here runs synchronously
    /// and hands back a task that is already complete.
    /// </summary>
    public class TipoDocumentoDataStore : IDataStore<TipoDocumento>
    {
        public async Task<bool> AddItemAsync(TipoDocumento item)
        {
            App.SQLite._database.Insert(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> AddItemAsync(List<TipoDocumento> items, bool deletePrev = false)
        {
            // Clearing the table before inserting turns the call into a replacement of its whole
            // contents; a null list after clearing leaves it empty.
            if (deletePrev)
            {
                App.SQLite._database.Execute("DELETE FROM TipoDocumento");
            }
            if (items != null)
            {
                // The true argument wraps all inserts in a single transaction.
                App.SQLite._database.InsertAll(items, true);
            }
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            App.SQLite._database.Execute("DELETE FROM TipoDocumento WHERE IdTipoDocumento = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(TipoDocumento item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(List<TipoDocumento> items)
        {
            // Each item is deleted by its own statement, with no surrounding transaction, so a
            // failure partway leaves the earlier rows already deleted.
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<TipoDocumento> ExecuteItemQueryAsync(string query)
        {
            return App.SQLite._database.Query<TipoDocumento>(query).FirstOrDefault();
        }

        public async Task<List<TipoDocumento>> ExecuteListQueryAsync(string query)
        {
            return App.SQLite._database.Query<TipoDocumento>(query);
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<TipoDocumento> GetItemAsync(string id)
        {
            // Example: "7" parses to 7 and matches IdTipoDocumento 7 only while that row's elim is
            // false; otherwise the result is null.
            int ID = int.Parse(id);
            return await Task.FromResult(App.SQLite._database.Table<TipoDocumento>().Where(x => x.IdTipoDocumento == ID && x.elim == false).FirstOrDefault());
        }

        public async Task<List<TipoDocumento>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(App.SQLite._database.Table<TipoDocumento>().Where(x => x.elim == false).ToList());
        }

        public async Task<bool> UpdateItemAsync(TipoDocumento item)
        {
            App.SQLite._database.Update(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<TipoDocumento> items)
        {
            // The true argument runs every update inside one transaction.
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
