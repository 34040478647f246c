/*
 * Reads and writes Catalogo rows in the SQLite database held by App.SQLite._database, acting as
 * the IDataStore<Catalogo>. Calls go straight to the connection with no caching, so forceRefresh
 * has no effect and each read hits the table. Both GetItemAsync overloads filter out rows flagged
 * elim, and nothing in this class sets that flag itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyroVel.Services;
using CyroVel.Models;

namespace CyroVel.DataStores
{
    public class CatalogoDataStore : IDataStore<Catalogo>
    {
        public async Task<bool> AddItemAsync(Catalogo item)
        {
            App.SQLite._database.Insert(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> AddItemAsync(List<Catalogo> items, bool deletePrev = false)
        {
            if (deletePrev)
            {
                App.SQLite._database.Execute("DELETE FROM Catalogo");
            }
            if (items != null)
            {
                App.SQLite._database.InsertAll(items, true);
            }
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            // The id is bound as a query parameter rather than concatenated into the SQL. The row
            // is removed even if elim is already set.
            App.SQLite._database.Execute("DELETE FROM Catalogo WHERE IdCatalogo = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(Catalogo item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }

        /// <summary>
        /// Each Delete runs as its own statement outside a transaction, so an exception partway
        /// leaves the earlier items deleted. A null list throws.
        /// </summary>
        public async Task<bool> DeleteItemAsync(List<Catalogo> items)
        {
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<Catalogo> ExecuteItemQueryAsync(string query)
        {
            // Takes the first mapped row of whatever the raw SQL returns, or default when it
            // returns none.
            return App.SQLite._database.Query<Catalogo>(query).FirstOrDefault();
        }

        public async Task<List<Catalogo>> ExecuteListQueryAsync(string query)
        {
            return App.SQLite._database.Query<Catalogo>(query);
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<Catalogo> GetItemAsync(string id)
        {
            int ID = int.Parse(id);
            return await Task.FromResult(App.SQLite._database.Table<Catalogo>().Where(x => x.IdCatalogo == ID && x.elim == false).FirstOrDefault());
        }

        public async Task<List<Catalogo>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(App.SQLite._database.Table<Catalogo>().Where(x => x.elim == false).ToList());
        }

        public async Task<bool> UpdateItemAsync(Catalogo item)
        {
            // The affected-row count from Update is discarded, so an item whose key matches no row
            // still yields true.
            App.SQLite._database.Update(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<Catalogo> items)
        {
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
