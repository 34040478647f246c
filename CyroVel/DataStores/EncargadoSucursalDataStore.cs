/*
 * Stores EncargadoSucursal rows in the connection at App.SQLite._database, as the
 * IDataStore<EncargadoSucursal> implementation. All methods block on their database call and
 * return a task that is already complete. The true results come back whenever the call does not
 * throw; exceptions become faulted tasks. Typed reads hide rows with elim set, and raw queries and
 * deletions act on rows regardless of it.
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
    public class EncargadoSucursalDataStore : IDataStore<EncargadoSucursal>
    {
        public async Task<bool> AddItemAsync(EncargadoSucursal item)
        {
            App.SQLite._database.Insert(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> AddItemAsync(List<EncargadoSucursal> items, bool deletePrev = false)
        {
            if (deletePrev)
            {
                App.SQLite._database.Execute("DELETE FROM EncargadoSucursal");
            }

            if (items != null)
            {
                // The null check lets deletePrev work alone: passing true with items null just
                // empties EncargadoSucursal.
                App.SQLite._database.InsertAll(items, true);
            }

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            App.SQLite._database.Execute("DELETE FROM EncargadoSucursal WHERE IdEncargadoSucursal = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(EncargadoSucursal item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(List<EncargadoSucursal> items)
        {
            // Each item gets its own Delete call; an empty list returns true having done nothing,
            // and a null list throws into the task.
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<EncargadoSucursal> ExecuteItemQueryAsync(string query)
        {
            var item = App.SQLite._database.Query<EncargadoSucursal>(query);

            return item.FirstOrDefault();
        }

        public async Task<List<EncargadoSucursal>> ExecuteListQueryAsync(string query)
        {
            var list = App.SQLite._database.Query<EncargadoSucursal>(query);

            return list;
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            // Runs the SQL text exactly as given and reports true whether or not any rows were
            // affected, since the Execute result is discarded.
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<EncargadoSucursal> GetItemAsync(string id)
        {
            int ID = int.Parse(id);
            // The id is parsed first: "21" gives 21, while null or non-numeric text throws; a row
            // with elim true gives the same default as a missing one.
            return await Task.FromResult(App.SQLite._database.Table<EncargadoSucursal>().Where(x => x.IdEncargadoSucursal == ID && x.elim == false).FirstOrDefault());
        }

        public async Task<List<EncargadoSucursal>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(App.SQLite._database.Table<EncargadoSucursal>().Where(x => x.elim == false).ToList());
        }

        public async Task<bool> UpdateItemAsync(EncargadoSucursal item)
        {
            App.SQLite._database.Update(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<EncargadoSucursal> items)
        {
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
