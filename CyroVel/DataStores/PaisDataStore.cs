/*
 * Reads and writes Pais rows through the connection at App.SQLite._database, implementing
 * IDataStore<Pais>. Each method finishes its database call before returning an already completed
 * task. Write methods report true after the call, and an exception faults the task instead.
 * Lookups by id and the full listing drop rows whose elim is true; raw queries return them.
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
    public class PaisDataStore : IDataStore<Pais>
    {
        public async Task<bool> AddItemAsync(Pais item)
        {
            App.SQLite._database.Insert(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> AddItemAsync(List<Pais> items, bool deletePrev = false)
        {
            if (deletePrev)
            {
                // The table is emptied before the insert so the list replaces it; when items is
                // null and deletePrev is true, Pais ends up empty.
                App.SQLite._database.Execute("DELETE FROM Pais");
            }

            if (items != null)
            {
                App.SQLite._database.InsertAll(items, true);
            }

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            App.SQLite._database.Execute("DELETE FROM Pais WHERE IdPais = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(Pais item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(List<Pais> items)
        {
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<Pais> ExecuteItemQueryAsync(string query)
        {
            var item = App.SQLite._database.Query<Pais>(query);

            // Keeps just the first row; a query with no rows gives the default, null for a
            // reference type.
            return item.FirstOrDefault();
        }

        public async Task<List<Pais>> ExecuteListQueryAsync(string query)
        {
            // Every row the SQL selects is returned, including rows with elim set.
            var list = App.SQLite._database.Query<Pais>(query);

            return list;
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<Pais> GetItemAsync(string id)
        {
            // "4" parses to 4; null, blank or non-numeric text throws and faults the returned
            // task.
            int ID = int.Parse(id);
            return await Task.FromResult(App.SQLite._database.Table<Pais>().Where(x => x.IdPais == ID && x.elim == false).FirstOrDefault());
        }

        public async Task<List<Pais>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(App.SQLite._database.Table<Pais>().Where(x => x.elim == false).ToList());
        }

        public async Task<bool> UpdateItemAsync(Pais item)
        {
            App.SQLite._database.Update(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<Pais> items)
        {
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
