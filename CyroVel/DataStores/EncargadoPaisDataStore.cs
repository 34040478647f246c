/*
 * Manages EncargadoPais rows in the connection at App.SQLite._database for the
 * IDataStore<EncargadoPais> contract. Every call touches the database synchronously and returns a
 * completed task, so the true results only mean the call did not throw; an exception surfaces as a
 * faulted task. Reads by id and the full list filter on elim being false, while the query methods
 * pass SQL straight through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyroVel.Models;
using CyroVel.Services;
using Xamarin.Forms;

namespace CyroVel.DataStores
{
    public class EncargadoPaisDataStore : IDataStore<EncargadoPais>
    {
        public async Task<bool> AddItemAsync(EncargadoPais item)
        {
            App.SQLite._database.Insert(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> AddItemAsync(List<EncargadoPais> items, bool deletePrev = false)
        {
            if (deletePrev)
            {
                App.SQLite._database.Execute("DELETE FROM EncargadoPais");
            }

            if (items != null)
            {
                // InsertAll is skipped for a null list, so a call with deletePrev true and items
                // null only clears EncargadoPais.
                App.SQLite._database.InsertAll(items, true);
            }

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            // Unlike GetItemAsync, id is bound to the ? parameter as text with no int.Parse, and
            // the row is removed rather than flagged through elim.
            App.SQLite._database.Execute("DELETE FROM EncargadoPais WHERE IdEncargadoPais = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(EncargadoPais item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(List<EncargadoPais> items)
        {
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<EncargadoPais> ExecuteItemQueryAsync(string query)
        {
            var item = App.SQLite._database.Query<EncargadoPais>(query);

            // Only the first row is kept; an empty result yields the default, null for a reference
            // type.
            return item.FirstOrDefault();
        }

        public async Task<List<EncargadoPais>> ExecuteListQueryAsync(string query)
        {
            var list = App.SQLite._database.Query<EncargadoPais>(query);

            return list;
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<EncargadoPais> GetItemAsync(string id)
        {
            int ID = int.Parse(id);
            // Both conditions must hold: a matching IdEncargadoPais whose elim is true gives the
            // same default result as an id that is not there.
            return await Task.FromResult(App.SQLite._database.Table<EncargadoPais>().Where(x => x.IdEncargadoPais == ID && x.elim == false).FirstOrDefault());
        }

        public async Task<List<EncargadoPais>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(App.SQLite._database.Table<EncargadoPais>().Where(x => x.elim == false).ToList());
        }

        public async Task<bool> UpdateItemAsync(EncargadoPais item)
        {
            App.SQLite._database.Update(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<EncargadoPais> items)
        {
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
