/*
 * Stores TipoConsulta records through the shared App.SQLite._database connection as an
 * IDataStore<TipoConsulta>. Bulk loads can empty the table first. Reads by id and the full list
 * skip rows whose elim flag is true, while the raw-query methods return whatever the SQL selects.
 * The bool results are always true, and a failing statement surfaces as an exception carried by
 * the returned task.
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
    /// Keeps TipoConsulta rows in the shared App.SQLite connection. Every method here runs synchronously
    /// and hands back a task that is already complete.
    /// </summary>
    public class TipoConsultaDataStore : IDataStore<TipoConsulta>
    {
        public async Task<bool> AddItemAsync(TipoConsulta item)
        {
            App.SQLite._database.Insert(item);
            return await Task.FromResult(true);
        }

        /// <summary>
        /// With deletePrev the whole table is emptied before the insert, which makes the call a
        /// full replace; with a null list it just leaves the table empty. The true argument runs
        /// all inserts in one transaction.
        /// </summary>
        public async Task<bool> AddItemAsync(List<TipoConsulta> items, bool deletePrev = false)
        {
            if (deletePrev)
            {
                App.SQLite._database.Execute("DELETE FROM TipoConsulta");
            }
            if (items != null)
            {
                App.SQLite._database.InsertAll(items, true);
            }
            return await Task.FromResult(true);
        }

        /// <summary>
        /// Removes the row outright by key rather than setting elim, so it also disappears from raw
        /// queries.
        /// </summary>
        public async Task<bool> DeleteItemAsync(string id)
        {
            App.SQLite._database.Execute("DELETE FROM TipoConsulta WHERE IdTipoConsulta = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(TipoConsulta item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(List<TipoConsulta> items)
        {
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<TipoConsulta> ExecuteItemQueryAsync(string query)
        {
            // No elim filter is applied here: the result is the first row the SQL returns, or null
            // when it returns none.
            return App.SQLite._database.Query<TipoConsulta>(query).FirstOrDefault();
        }

        public async Task<List<TipoConsulta>> ExecuteListQueryAsync(string query)
        {
            return App.SQLite._database.Query<TipoConsulta>(query);
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<TipoConsulta> GetItemAsync(string id)
        {
            // A non-numeric id such as "abc" makes int.Parse throw; because the method is async,
            // the exception is stored in the returned task and appears when that task is awaited.
            int ID = int.Parse(id);
            return await Task.FromResult(App.SQLite._database.Table<TipoConsulta>().Where(x => x.IdTipoConsulta == ID && x.elim == false).FirstOrDefault());
        }

        public async Task<List<TipoConsulta>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(App.SQLite._database.Table<TipoConsulta>().Where(x => x.elim == false).ToList());
        }

        public async Task<bool> UpdateItemAsync(TipoConsulta item)
        {
            App.SQLite._database.Update(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<TipoConsulta> items)
        {
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
