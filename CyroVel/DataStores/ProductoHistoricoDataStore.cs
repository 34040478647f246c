/*
 * Holds ProductoHistorico rows in the local SQLite database via App.SQLite._database, implementing
 * IDataStore<ProductoHistorico>. Each call executes synchronously and the result is wrapped in a
 * task that is already complete. IdProducto is the key used for id lookups and id deletes, and
 * nothing here stops several rows from sharing it: a single lookup returns the first match, while
 * the id delete removes all of them. Queries exclude rows with elim true, but deletes remove rows
 * from the table.
 */
using SQLite;
using CyroVel.Models;
using CyroVel.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyroVel.DataStores
{
    public class ProductoHistoricoDataStore : IDataStore<ProductoHistorico>
    {
        public async Task<bool> AddItemAsync(ProductoHistorico item)
        {
            App.SQLite._database.Insert(item);

            return await Task.FromResult(true);
        }

        /// <summary>
        /// Setting deletePrev clears every ProductoHistorico row first; when items is null that
        /// leaves the table empty with nothing added.
        /// </summary>
        public async Task<bool> AddItemAsync(List<ProductoHistorico> items, bool deletePrev = false)
        {
            if (deletePrev)
            {
                App.SQLite._database.Execute("DELETE FROM ProductoHistorico");
            }

            if (items != null)
            {
                // The rows are inserted under a single transaction because of the true argument;
                // the clearing DELETE ran before it, so a rollback here cannot undo that deletion.
                App.SQLite._database.InsertAll(items, true);
            }

            return await Task.FromResult(true);
        }
        public async Task<bool> DeleteItemAsync(string id)
        {
            // Removes all rows carrying this IdProducto, including those already marked with elim.
            App.SQLite._database.Execute("DELETE FROM ProductoHistorico WHERE IdProducto = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(ProductoHistorico item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }
        

        public async Task<bool> DeleteItemAsync(List<ProductoHistorico> items)
        {
            // Each row is deleted in its own call without a transaction, so a mid-loop exception
            // keeps the earlier deletions; a null list throws immediately.
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<ProductoHistorico> ExecuteItemQueryAsync(string query)
        {
            // Executes the supplied SQL verbatim and returns the first row mapped to
            // ProductoHistorico, or null if there are none.
            return App.SQLite._database.Query<ProductoHistorico>(query).FirstOrDefault();
        }

        public async Task<List<ProductoHistorico>> ExecuteListQueryAsync(string query)
        {
            return App.SQLite._database.Query<ProductoHistorico>(query);
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<ProductoHistorico> GetItemAsync(string id)
        {
            // The id must parse as an int; "3" gives 3, while null or "3.5" throws. A row with
            // elim true, or no row, returns null; otherwise the first match is returned.
            var ID = int.Parse(id);
            var result = await Task.FromResult(
                App.SQLite._database.Table<ProductoHistorico>()
                .Where(x => x.IdProducto == ID
                    && x.elim == false)
                .FirstOrDefault());
            return result;
        }

        public async Task<List<ProductoHistorico>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(
                App.SQLite._database.Table<ProductoHistorico>()
                .Where(x => 
                    x.elim == false)
                .ToList());
        }

        public async Task<bool> UpdateItemAsync(ProductoHistorico item)
        {
            App.SQLite._database.Update(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<ProductoHistorico> items)
        {
            // Updates go through one transaction, so either every row is written or, on failure,
            // none is.
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
