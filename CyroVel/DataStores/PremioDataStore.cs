/*
 * Stores and reads Premio rows in the local SQLite database reached through App.SQLite._database,
 * as an IDataStore<Premio>. Each method makes its database call synchronously and then returns an
 * already completed task, so awaiting it adds no background work. The write methods return true
 * whenever the library call does not throw. GetItemAsync hides rows whose elim flag is true, while
 * every delete path removes rows physically. The class holds no fields, so all instances work on
 * the same shared connection.
 */
using SQLite;
using CyroVel.Models;
using CyroVel.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyroVel.DataStores
{
    public class PremioDataStore : IDataStore<Premio>
    {
        public async Task<bool> AddItemAsync(Premio item)
        {
            App.SQLite._database.Insert(item);

            return await Task.FromResult(true);
        }

        /// <summary>
        /// When deletePrev is true the table is emptied first, even if items is null, so calling
        /// with null and true clears Premio and adds nothing.
        /// </summary>
        public async Task<bool> AddItemAsync(List<Premio> items, bool deletePrev = false)
        {
            if (deletePrev)
            {
                App.SQLite._database.Execute("DELETE FROM Premio");
            }

            if (items != null)
            {
                // The true argument has the library insert every row inside one transaction; the
                // DELETE above runs separately, so a failing insert leaves the table already
                // emptied.
                App.SQLite._database.InsertAll(items, true);
            }

            return await Task.FromResult(true);
        }
        public async Task<bool> DeleteItemAsync(string id)
        {
            // The id is bound as a parameter, and the row goes regardless of its elim flag.
            App.SQLite._database.Execute("DELETE FROM Premio WHERE IdPremio = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(Premio item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }
        

        /// <summary>
        /// Each item is deleted by its own call with no shared transaction, so an exception midway
        /// leaves earlier items removed; a null list throws at the loop.
        /// </summary>
        public async Task<bool> DeleteItemAsync(List<Premio> items)
        {
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<Premio> ExecuteItemQueryAsync(string query)
        {
            // The caller's SQL runs unchanged and its columns are mapped onto Premio; no rows
            // gives null.
            return App.SQLite._database.Query<Premio>(query).FirstOrDefault();
        }

        public async Task<List<Premio>> ExecuteListQueryAsync(string query)
        {
            return App.SQLite._database.Query<Premio>(query);
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<Premio> GetItemAsync(string id)
        {
            // int.Parse throws on null or non-numeric text, so "7" becomes 7 but "7a" throws; a
            // missing row or one with elim true yields null.
            var ID = int.Parse(id);
            var result = await Task.FromResult(
                App.SQLite._database.Table<Premio>()
                .Where(x => x.IdPremio == ID
                    && x.elim == false)
                .FirstOrDefault());
            return result;
        }

        public async Task<List<Premio>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(
                App.SQLite._database.Table<Premio>()
                .Where(x => 
                    x.elim == false)
                .ToList());
        }

        public async Task<bool> UpdateItemAsync(Premio item)
        {
            App.SQLite._database.Update(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<Premio> items)
        {
            // The true argument wraps all updates in one transaction, so a failure rolls every row
            // back.
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
