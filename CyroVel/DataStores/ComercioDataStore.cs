/*
 * Keeps Comercio rows in the database connection held at App.SQLite._database, behind the
 * IDataStore<Comercio> interface. Each method makes its database call synchronously and returns an
 * already completed task. Writes report true once the call returns, and any database exception
 * faults the task instead. The typed reads skip rows whose elim is true; the raw queries do not.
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
    public class ComercioDataStore : IDataStore<Comercio>
    {
        public async Task<bool> AddItemAsync(Comercio item)
        {
            App.SQLite._database.Insert(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> AddItemAsync(List<Comercio> items, bool deletePrev = false)
        {
            // The table is cleared before inserting so the new list replaces it; deletePrev true
            // with a null list leaves Comercio empty.
            if (deletePrev)
            {
                App.SQLite._database.Execute("DELETE FROM Comercio");
            }

            if (items != null)
            {
                App.SQLite._database.InsertAll(items, true);
            }

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            // The id string is bound to the ? placeholder without parsing, and the row is deleted
            // outright rather than marked through elim.
            App.SQLite._database.Execute("DELETE FROM Comercio WHERE IdComercio = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(Comercio item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(List<Comercio> items)
        {
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<Comercio> ExecuteItemQueryAsync(string query)
        {
            var item = App.SQLite._database.Query<Comercio>(query);

            // Gives the first returned row, or the default (null for a reference type) when the
            // query yields none.
            return item.FirstOrDefault();
        }

        public async Task<List<Comercio>> ExecuteListQueryAsync(string query)
        {
            var list = App.SQLite._database.Query<Comercio>(query);

            return list;
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<Comercio> GetItemAsync(string id)
        {
            // int.Parse throws on null or non-numeric text: "7" becomes 7, while "x" faults the
            // returned task.
            int ID = int.Parse(id);
            return await Task.FromResult(App.SQLite._database.Table<Comercio>().Where(x => x.IdComercio == ID && x.elim == false).FirstOrDefault());
        }

        public async Task<List<Comercio>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(App.SQLite._database.Table<Comercio>().Where(x => x.elim == false).ToList());
        }

        public async Task<bool> UpdateItemAsync(Comercio item)
        {
            App.SQLite._database.Update(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<Comercio> items)
        {
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
