/*
 * Holds EncargadoZona rows in the shared connection at App.SQLite._database, implementing
 * IDataStore<EncargadoZona>. Every method runs its database call synchronously and wraps the
 * result in a completed task. Writes return true once the call returns, and any exception faults
 * the task. The GetItemAsync overloads skip rows with elim set; the query and delete methods
 * ignore that flag.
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
    public class EncargadoZonaDataStore : IDataStore<EncargadoZona>
    {
        public async Task<bool> AddItemAsync(EncargadoZona item)
        {
            App.SQLite._database.Insert(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> AddItemAsync(List<EncargadoZona> items, bool deletePrev = false)
        {
            if (deletePrev)
            {
                // Deletion comes before InsertAll so the incoming list replaces the table;
                // deletePrev true with a null list leaves EncargadoZona empty.
                App.SQLite._database.Execute("DELETE FROM EncargadoZona");
            }

            if (items != null)
            {
                App.SQLite._database.InsertAll(items, true);
            }

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            // id is bound as the ? parameter without conversion, and the matching row is removed
            // outright, not marked via elim.
            App.SQLite._database.Execute("DELETE FROM EncargadoZona WHERE IdEncargadoZona = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(EncargadoZona item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(List<EncargadoZona> items)
        {
            // One Delete per item; an empty list is a no-op returning true, and a null list faults
            // the task.
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<EncargadoZona> ExecuteItemQueryAsync(string query)
        {
            var item = App.SQLite._database.Query<EncargadoZona>(query);

            return item.FirstOrDefault();
        }

        public async Task<List<EncargadoZona>> ExecuteListQueryAsync(string query)
        {
            var list = App.SQLite._database.Query<EncargadoZona>(query);

            return list;
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<EncargadoZona> GetItemAsync(string id)
        {
            int ID = int.Parse(id);
            return await Task.FromResult(App.SQLite._database.Table<EncargadoZona>().Where(x => x.IdEncargadoZona == ID && x.elim == false).FirstOrDefault());
        }

        public async Task<List<EncargadoZona>> GetItemAsync(bool forceRefresh = false)
        {
            // Returns all rows whose elim is false; the forceRefresh value does not affect the
            // query.
            return await Task.FromResult(App.SQLite._database.Table<EncargadoZona>().Where(x => x.elim == false).ToList());
        }

        public async Task<bool> UpdateItemAsync(EncargadoZona item)
        {
            App.SQLite._database.Update(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<EncargadoZona> items)
        {
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
