/*
 * Persists Consulta records through the shared connection at App.SQLite._database, implementing
 * IDataStore<Consulta>. No method waits on real asynchronous work: each runs its database call on
 * the calling thread and hands back a finished task. Writes return true unless the call throws, in
 * which case the task faults. Lookups by id and the full listing leave out rows with elim set.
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
    public class ConsultaDataStore : IDataStore<Consulta>
    {
        public async Task<bool> AddItemAsync(Consulta item)
        {
            App.SQLite._database.Insert(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> AddItemAsync(List<Consulta> items, bool deletePrev = false)
        {
            if (deletePrev)
            {
                // Runs before InsertAll so a resync replaces every row; when items is null and
                // deletePrev is true, the table simply ends up empty.
                App.SQLite._database.Execute("DELETE FROM Consulta");
            }

            if (items != null)
            {
                App.SQLite._database.InsertAll(items, true);
            }

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            App.SQLite._database.Execute("DELETE FROM Consulta WHERE IdConsulta = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(Consulta item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(List<Consulta> items)
        {
            // Deletes one item at a time; an empty list is a no-op that returns true, and a null
            // list faults the task.
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<Consulta> ExecuteItemQueryAsync(string query)
        {
            var item = App.SQLite._database.Query<Consulta>(query);

            return item.FirstOrDefault();
        }

        public async Task<List<Consulta>> ExecuteListQueryAsync(string query)
        {
            // Returns every row the SQL yields, including those with elim set, since no filter is
            // added here.
            var list = App.SQLite._database.Query<Consulta>(query);

            return list;
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<Consulta> GetItemAsync(string id)
        {
            // The id must be decimal integer text: "15" parses to 15, while null, letters or a
            // value past int range throw.
            int ID = int.Parse(id);
            return await Task.FromResult(App.SQLite._database.Table<Consulta>().Where(x => x.IdConsulta == ID && x.elim == false).FirstOrDefault());
        }

        public async Task<List<Consulta>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(App.SQLite._database.Table<Consulta>().Where(x => x.elim == false).ToList());
        }

        public async Task<bool> UpdateItemAsync(Consulta item)
        {
            App.SQLite._database.Update(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<Consulta> items)
        {
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
