/*
 * Reads and writes EncargadoProducto rows through the single connection at App.SQLite._database,
 * implementing IDataStore<EncargadoProducto>. Each method does its work synchronously before
 * returning an already finished task. Write methods return true after the call and fault the task
 * if it throws. The two GetItemAsync overloads exclude rows with elim set, while the raw query
 * methods return whatever the SQL selects.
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
    public class EncargadoProductoDataStore : IDataStore<EncargadoProducto>
    {
        public async Task<bool> AddItemAsync(EncargadoProducto item)
        {
            App.SQLite._database.Insert(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> AddItemAsync(List<EncargadoProducto> items, bool deletePrev = false)
        {
            // Clearing happens first so the inserted list becomes the whole table; with items null
            // this leaves EncargadoProducto empty.
            if (deletePrev)
            {
                App.SQLite._database.Execute("DELETE FROM EncargadoProducto");
            }

            if (items != null)
            {
                App.SQLite._database.InsertAll(items, true);
            }

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            App.SQLite._database.Execute("DELETE FROM EncargadoProducto WHERE IdEncargadoProducto = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(EncargadoProducto item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(List<EncargadoProducto> items)
        {
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<EncargadoProducto> ExecuteItemQueryAsync(string query)
        {
            var item = App.SQLite._database.Query<EncargadoProducto>(query);

            // The first row of the result, or the default (null for a reference type) if the query
            // matches nothing.
            return item.FirstOrDefault();
        }

        public async Task<List<EncargadoProducto>> ExecuteListQueryAsync(string query)
        {
            var list = App.SQLite._database.Query<EncargadoProducto>(query);

            return list;
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<EncargadoProducto> GetItemAsync(string id)
        {
            // Parsing happens before the lookup: "3" becomes 3, but null, an empty string or
            // non-digits throw and fault the task.
            int ID = int.Parse(id);
            return await Task.FromResult(App.SQLite._database.Table<EncargadoProducto>().Where(x => x.IdEncargadoProducto == ID && x.elim == false).FirstOrDefault());
        }

        public async Task<List<EncargadoProducto>> GetItemAsync(bool forceRefresh = false)
        {
            // Lists every row whose elim is false, with no ordering applied.
            return await Task.FromResult(App.SQLite._database.Table<EncargadoProducto>().Where(x => x.elim == false).ToList());
        }

        public async Task<bool> UpdateItemAsync(EncargadoProducto item)
        {
            App.SQLite._database.Update(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<EncargadoProducto> items)
        {
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
