/*
 * Writes and reads Sucursal rows in the local SQLite database held by App.SQLite._database, as the
 * IDataStore<Sucursal> implementation. All database work happens synchronously inside the method,
 * and the result is returned as an already completed task. Write methods report true unless the
 * library throws. Rows with elim true are invisible to GetItemAsync, but every delete removes rows
 * from the table itself. Id lookups and deletes use IdSucursal.
 */
using SQLite;
using CyroVel.Models;
using CyroVel.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyroVel.DataStores
{
    public class SucursalDataStore : IDataStore<Sucursal>
    {
        public async Task<bool> AddItemAsync(Sucursal item)
        {
            App.SQLite._database.Insert(item);

            return await Task.FromResult(true);
        }

        /// <summary>
        /// A true deletePrev clears Sucursal before inserting, so null items with true leaves the
        /// table with no rows.
        /// </summary>
        public async Task<bool> AddItemAsync(List<Sucursal> items, bool deletePrev = false)
        {
            if (deletePrev)
            {
                App.SQLite._database.Execute("DELETE FROM Sucursal");
            }

            if (items != null)
            {
                // The true argument wraps every insert in one transaction; the clearing DELETE is
                // outside it, so a failed insert does not restore what was cleared.
                App.SQLite._database.InsertAll(items, true);
            }

            return await Task.FromResult(true);
        }
        public async Task<bool> DeleteItemAsync(string id)
        {
            // Deletes by IdSucursal through a bound parameter, ignoring the elim flag.
            App.SQLite._database.Execute("DELETE FROM Sucursal WHERE IdSucursal = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(Sucursal item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }
        

        public async Task<bool> DeleteItemAsync(List<Sucursal> items)
        {
            // Each item is removed separately with no transaction, so a failure partway keeps
            // earlier deletions, and a null list throws.
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<Sucursal> ExecuteItemQueryAsync(string query)
        {
            // Maps the query result onto Sucursal and returns the first row, or null if the query
            // returns none.
            return App.SQLite._database.Query<Sucursal>(query).FirstOrDefault();
        }

        public async Task<List<Sucursal>> ExecuteListQueryAsync(string query)
        {
            return App.SQLite._database.Query<Sucursal>(query);
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<Sucursal> GetItemAsync(string id)
        {
            // The id must parse as an int: "15" becomes 15, while null or "15x" throws. A missing
            // row or one flagged elim true returns null.
            var ID = int.Parse(id);
            var result = await Task.FromResult(
                App.SQLite._database.Table<Sucursal>()
                .Where(x => x.IdSucursal == ID
                    && x.elim == false)
                .FirstOrDefault());
            return result;
        }

        public async Task<List<Sucursal>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(
                App.SQLite._database.Table<Sucursal>()
                .Where(x => 
                    x.elim == false)
                .ToList());
        }

        public async Task<bool> UpdateItemAsync(Sucursal item)
        {
            App.SQLite._database.Update(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<Sucursal> items)
        {
            // Updates run in a single transaction, so one failing row rolls back the whole list.
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
