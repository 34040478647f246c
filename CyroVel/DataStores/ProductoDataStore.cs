/*
 * Persists Producto rows to the local SQLite database at App.SQLite._database, as the
 * IDataStore<Producto> implementation. Work is done synchronously inside each method and then
 * handed back as a completed task. Write methods report true unless the database call throws, so a
 * false result never occurs. GetItemAsync only returns rows whose elim flag is false, while
 * deletes remove rows completely. Raw SQL can be passed in through the Execute methods, which run
 * it unchanged.
 */
using SQLite;
using CyroVel.Models;
using CyroVel.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyroVel.DataStores
{
    public class ProductoDataStore : IDataStore<Producto>
    {
        public async Task<bool> AddItemAsync(Producto item)
        {
            App.SQLite._database.Insert(item);

            return await Task.FromResult(true);
        }

        /// <summary>
        /// A true deletePrev empties Producto before anything is added, so a null items list with
        /// true leaves the table empty.
        /// </summary>
        public async Task<bool> AddItemAsync(List<Producto> items, bool deletePrev = false)
        {
            if (deletePrev)
            {
                App.SQLite._database.Execute("DELETE FROM Producto");
            }

            if (items != null)
            {
                // The true argument makes the whole list go in as one transaction; the prior
                // DELETE is committed on its own, so a failed insert does not bring old rows back.
                App.SQLite._database.InsertAll(items, true);
            }

            return await Task.FromResult(true);
        }
        public async Task<bool> DeleteItemAsync(string id)
        {
            // Matches IdProducto through a bound parameter and erases the row even if elim is
            // already true.
            App.SQLite._database.Execute("DELETE FROM Producto WHERE IdProducto = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(Producto item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }
        

        public async Task<bool> DeleteItemAsync(List<Producto> items)
        {
            // There is no transaction around this loop: a failure on one item leaves those before
            // it deleted, and a null list throws.
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<Producto> ExecuteItemQueryAsync(string query)
        {
            // Maps the query's columns onto Producto and gives the first row, or null for an empty
            // result.
            return App.SQLite._database.Query<Producto>(query).FirstOrDefault();
        }

        public async Task<List<Producto>> ExecuteListQueryAsync(string query)
        {
            return App.SQLite._database.Query<Producto>(query);
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<Producto> GetItemAsync(string id)
        {
            // int.Parse turns "25" into 25 and throws for null or text like "abc"; a row flagged
            // elim true is treated as absent and gives null.
            var ID = int.Parse(id);
            var result = await Task.FromResult(
                App.SQLite._database.Table<Producto>()
                .Where(x => x.IdProducto == ID
                    && x.elim == false)
                .FirstOrDefault());
            return result;
        }

        public async Task<List<Producto>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(
                App.SQLite._database.Table<Producto>()
                .Where(x => 
                    x.elim == false)
                .ToList());
        }

        public async Task<bool> UpdateItemAsync(Producto item)
        {
            App.SQLite._database.Update(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<Producto> items)
        {
            // With true, the library runs every update in one transaction and rolls all back if
            // one fails.
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
