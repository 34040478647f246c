/*
 * Keeps PremioHistorico rows in the local SQLite database behind App.SQLite._database,
 * implementing IDataStore<PremioHistorico>. Calls go to the database synchronously, and results
 * come back as finished tasks, so nothing runs after the method returns. Lookups by id match on
 * IdPremio, which this table can hold on several rows; single lookups keep only the first match,
 * while the id delete removes all of them. Reads leave out rows whose elim flag is true, but
 * deletes erase rows outright.
 */
using SQLite;
using CyroVel.Models;
using CyroVel.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyroVel.DataStores
{
    public class PremioHistoricoDataStore : IDataStore<PremioHistorico>
    {
        public async Task<bool> AddItemAsync(PremioHistorico item)
        {
            App.SQLite._database.Insert(item);

            return await Task.FromResult(true);
        }

        /// <summary>
        /// Passing deletePrev true wipes the whole table before inserting; with items null the
        /// table simply ends up empty.
        /// </summary>
        public async Task<bool> AddItemAsync(List<PremioHistorico> items, bool deletePrev = false)
        {
            if (deletePrev)
            {
                App.SQLite._database.Execute("DELETE FROM PremioHistorico");
            }

            if (items != null)
            {
                // The true argument puts all inserts in one transaction, but the earlier DELETE is
                // not part of it, so an insert failure cannot restore the wiped rows.
                App.SQLite._database.InsertAll(items, true);
            }

            return await Task.FromResult(true);
        }
        public async Task<bool> DeleteItemAsync(string id)
        {
            // Every row whose IdPremio equals id is removed, whatever its elim value.
            App.SQLite._database.Execute("DELETE FROM PremioHistorico WHERE IdPremio = ?", id);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(PremioHistorico item)
        {
            App.SQLite._database.Delete(item);
            return await Task.FromResult(true);
        }
        

        public async Task<bool> DeleteItemAsync(List<PremioHistorico> items)
        {
            // Rows are deleted one call at a time outside any transaction; an exception stops the
            // loop with earlier rows already gone, and a null list throws.
            foreach (var item in items)
            {
                App.SQLite._database.Delete(item);
            }
            return await Task.FromResult(true);
        }

        public async Task<PremioHistorico> ExecuteItemQueryAsync(string query)
        {
            // Runs the raw SQL and returns the first mapped row, or null when the result is empty.
            return App.SQLite._database.Query<PremioHistorico>(query).FirstOrDefault();
        }

        public async Task<List<PremioHistorico>> ExecuteListQueryAsync(string query)
        {
            return App.SQLite._database.Query<PremioHistorico>(query);
        }

        public async Task<bool> ExecuteNonQueryAsync(string query)
        {
            App.SQLite._database.Execute(query);
            return await Task.FromResult(true);
        }

        public async Task<PremioHistorico> GetItemAsync(string id)
        {
            // Non-numeric or null id throws from int.Parse; "12" parses to 12 and then only a row
            // with IdPremio 12 and elim false qualifies, the first one found being returned.
            var ID = int.Parse(id);
            var result = await Task.FromResult(
                App.SQLite._database.Table<PremioHistorico>()
                .Where(x => x.IdPremio == ID
                    && x.elim == false)
                .FirstOrDefault());
            return result;
        }

        public async Task<List<PremioHistorico>> GetItemAsync(bool forceRefresh = false)
        {
            return await Task.FromResult(
                App.SQLite._database.Table<PremioHistorico>()
                .Where(x => 
                    x.elim == false)
                .ToList());
        }

        public async Task<bool> UpdateItemAsync(PremioHistorico item)
        {
            App.SQLite._database.Update(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(List<PremioHistorico> items)
        {
            // All rows are updated by primary key within one transaction, so any failure leaves
            // none of them changed.
            App.SQLite._database.UpdateAll(items, true);
            return await Task.FromResult(true);
        }
    }
}
