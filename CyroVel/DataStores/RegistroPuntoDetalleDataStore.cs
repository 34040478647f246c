/*
 * Handles RegistroPuntoDetalle rows in the local SQLite database App.SQLite._database,
 * implementing IDataStore<RegistroPuntoDetalle>. The methods talk to the database synchronously
 * and wrap their outcome in a task that has already completed. Id-based reads and deletes match on
 * IdRegistroPuntoDetalle. Read methods skip rows with elim true, while every delete path erases
 * rows for good. Write methods report true unless the library throws, so callers learn of failure
 * only through exceptions.
 */
using SQLite;
using CyroVel.Models;
using CyroVel.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyroVel.DataStores
{
    public class RegistroPuntoDetalleDataStore : IDataStore<RegistroPuntoDetalle>
    {
        public async Task<bool> AddItemAsync(RegistroPuntoDetalle item)
        {
            App.SQLite._database.Insert(item);

            return await Task.FromResult(true);
        }

        /// <summary>
        /// If deletePrev is true every RegistroPuntoDetalle row is deleted first; passing null
        /// items at the same time just empties the table.
        /// </summary>
        public async Task<bool> AddItemAsync(List<RegistroPuntoDetalle> items, bool deletePrev = false)
        {
            if (deletePrev)
            {
                App.SQLite._database.Execute("DELETE FROM RegistroPuntoDetalle");
            }

            if (items != null)
            {
                // The true argument runs all inserts as one transaction; the DELETE before it is
                // already committed, so if the insert fails the old rows stay deleted.
                App.SQLite._database.InsertAll(items, true);
            }

            return await Task.FromResult(true);
        }
        public async Task<bool> DeleteItemAsync(string id)
        {
            // A bound parameter picks the row by IdRegistroPuntoDetalle, and it is deleted even
            // when elim is already true.
            App.SQLite._database.Execute("DELETE FROM RegistroPuntoDetalle WHERE IdRegistroPuntoDetalle = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(RegistroPuntoDetalle item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }
        

        public async Task<bool> DeleteItemAsync(List<RegistroPuntoDetalle> items)
        {
            // No transaction spans the loop, so if one delete throws, the items before it remain
            // deleted; a null list throws at the foreach.
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<RegistroPuntoDetalle> ExecuteItemQueryAsync(string query)
        {
            // The SQL text is run exactly as passed in; the first row mapped to
            // RegistroPuntoDetalle is returned, or null for no rows.
            return App.SQLite._database.Query<RegistroPuntoDetalle>(query).FirstOrDefault();
        }

        public async Task<List<RegistroPuntoDetalle>> ExecuteListQueryAsync(string query)
        {
            return App.SQLite._database.Query<RegistroPuntoDetalle>(query);
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<RegistroPuntoDetalle> GetItemAsync(string id)
        {
            // Parsing throws for null or non-numeric ids; "8" becomes 8 and then only a row with
            // that key and elim false is returned, otherwise null.
            var ID = int.Parse(id);
            var result = await Task.FromResult(
                App.SQLite._database.Table<RegistroPuntoDetalle>()
                .Where(x => x.IdRegistroPuntoDetalle == ID
                    && x.elim == false)
                .FirstOrDefault());
            return result;
        }

        public async Task<List<RegistroPuntoDetalle>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(
                App.SQLite._database.Table<RegistroPuntoDetalle>()
                .Where(x => 
                    x.elim == false)
                .ToList());
        }

        public async Task<bool> UpdateItemAsync(RegistroPuntoDetalle item)
        {
            App.SQLite._database.Update(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<RegistroPuntoDetalle> items)
        {
            // The list is updated inside one transaction, so an error on any row leaves all of
            // them unchanged.
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
