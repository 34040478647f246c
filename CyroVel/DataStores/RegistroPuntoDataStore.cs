/*
 * Saves and loads RegistroPunto rows through the shared SQLite connection App.SQLite._database, as
 * an IDataStore<RegistroPunto>. Every operation completes synchronously before its task is
 * returned, so callers awaiting the task are really waiting on nothing. Writes return true unless
 * the library throws. Reads filter out rows whose elim flag is true, whereas all deletes
 * physically remove rows. Rows are identified by IdRegistroPunto for the id-based lookup and
 * delete.
 */
using SQLite;
using CyroVel.Models;
using CyroVel.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyroVel.DataStores
{
    public class RegistroPuntoDataStore : IDataStore<RegistroPunto>
    {
        public async Task<bool> AddItemAsync(RegistroPunto item)
        {
            App.SQLite._database.Insert(item);

            return await Task.FromResult(true);
        }

        /// <summary>
        /// With deletePrev true, RegistroPunto is wiped before inserting, so null items combined
        /// with true means the table ends up empty.
        /// </summary>
        public async Task<bool> AddItemAsync(List<RegistroPunto> items, bool deletePrev = false)
        {
            if (deletePrev)
            {
                App.SQLite._database.Execute("DELETE FROM RegistroPunto");
            }

            if (items != null)
            {
                // The true flag inserts the whole list in one transaction; the wipe is a separate
                // statement already applied, so a failure here leaves the table without its
                // previous rows.
                App.SQLite._database.InsertAll(items, true);
            }

            return await Task.FromResult(true);
        }
        public async Task<bool> DeleteItemAsync(string id)
        {
            // The id is bound as a parameter, and the matching row is removed whatever its elim
            // value.
            App.SQLite._database.Execute("DELETE FROM RegistroPunto WHERE IdRegistroPunto = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(RegistroPunto item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }
        

        public async Task<bool> DeleteItemAsync(List<RegistroPunto> items)
        {
            // Deletes proceed item by item outside a transaction: a failure stops the loop with
            // prior deletions kept, and a null list throws.
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<RegistroPunto> ExecuteItemQueryAsync(string query)
        {
            // Runs the SQL as given and returns the first RegistroPunto mapped from it, or null
            // when nothing comes back.
            return App.SQLite._database.Query<RegistroPunto>(query).FirstOrDefault();
        }

        public async Task<List<RegistroPunto>> ExecuteListQueryAsync(string query)
        {
            return App.SQLite._database.Query<RegistroPunto>(query);
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<RegistroPunto> GetItemAsync(string id)
        {
            // int.Parse throws on null or non-numeric text, so "40" becomes 40 and "4O" throws. A
            // row with elim true is treated like a missing one and yields null.
            var ID = int.Parse(id);
            var result = await Task.FromResult(
                App.SQLite._database.Table<RegistroPunto>()
                .Where(x => x.IdRegistroPunto == ID
                    && x.elim == false)
                .FirstOrDefault());
            return result;
        }

        public async Task<List<RegistroPunto>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(
                App.SQLite._database.Table<RegistroPunto>()
                .Where(x => 
                    x.elim == false)
                .ToList());
        }

        public async Task<bool> UpdateItemAsync(RegistroPunto item)
        {
            App.SQLite._database.Update(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<RegistroPunto> items)
        {
            // All updates share one transaction via the true argument, so a failing row rolls back
            // the rest.
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
