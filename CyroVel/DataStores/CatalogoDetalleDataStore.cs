/*
 * Stores CatalogoDetalle rows in the shared App.SQLite._database connection behind
 * IDataStore<CatalogoDetalle>. Writes pass straight to sqlite-net and report true unless they
 * throw, and reads leave out rows whose elim flag is set. The key-based delete matches
 * IdCatalogoDetalle, but the single-item lookup filters on IdProducto, so the two string-id
 * methods address different columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyroVel.Services;
using CyroVel.Models;

namespace CyroVel.DataStores
{
    public class CatalogoDetalleDataStore : IDataStore<CatalogoDetalle>
    {
        public async Task<bool> AddItemAsync(CatalogoDetalle item)
        {
            App.SQLite._database.Insert(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> AddItemAsync(List<CatalogoDetalle> items, bool deletePrev = false)
        {
            if (deletePrev)
            {
                // Clears every CatalogoDetalle row, whatever its elim value, before the new list
                // is inserted.
                App.SQLite._database.Execute("DELETE FROM CatalogoDetalle");
            }
            if (items != null)
            {
                // The true argument makes InsertAll run all inserts in one transaction. A failure
                // rolls back the whole batch but not the earlier delete.
                App.SQLite._database.InsertAll(items, true);
            }
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            App.SQLite._database.Execute("DELETE FROM CatalogoDetalle WHERE IdCatalogoDetalle = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(CatalogoDetalle item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(List<CatalogoDetalle> items)
        {
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<CatalogoDetalle> ExecuteItemQueryAsync(string query)
        {
            return App.SQLite._database.Query<CatalogoDetalle>(query).FirstOrDefault();
        }

        public async Task<List<CatalogoDetalle>> ExecuteListQueryAsync(string query)
        {
            return App.SQLite._database.Query<CatalogoDetalle>(query);
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<CatalogoDetalle> GetItemAsync(string id)
        {
            int ID = int.Parse(id);
            // When several live rows share one IdProducto, FirstOrDefault returns whichever one
            // SQLite yields first. For example, id "12" finds a live detail for product 12, not
            // the detail whose IdCatalogoDetalle is 12.
            return await Task.FromResult(App.SQLite._database.Table<CatalogoDetalle>().Where(x => x.IdProducto == ID && x.elim == false).FirstOrDefault());
        }

        public async Task<List<CatalogoDetalle>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(App.SQLite._database.Table<CatalogoDetalle>().Where(x => x.elim == false).ToList());
        }

        public async Task<bool> UpdateItemAsync(CatalogoDetalle item)
        {
            App.SQLite._database.Update(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<CatalogoDetalle> items)
        {
            // Runs all updates in a single transaction and ignores the count of rows changed.
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
