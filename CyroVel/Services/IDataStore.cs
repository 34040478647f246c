/*
 * Declares an asynchronous generic store contract. It covers adding, updating and deleting single
 * items or lists, fetching by string id or as a whole list, and running raw query strings.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyroVel.Services
{
    public interface IDataStore<T>
    {
        Task<bool> AddItemAsync(T item);
        /// <summary>
        /// The list overload takes a deletePrev flag, which defaults to false.
        /// </summary>
        Task<bool> AddItemAsync(List<T> items, bool deletePrev = false);
        Task<bool> UpdateItemAsync(T item);
        Task<bool> UpdateItemAsync(List<T> items);
        Task<bool> DeleteItemAsync(string id);
        Task<bool> DeleteItemAsync(T item);
        Task<bool> DeleteItemAsync(List<T> items);
        Task<T> GetItemAsync(string id);
        /// <summary>
        /// Unlike the string id overload, this one takes no key and returns a List&lt;T&gt;, with
        /// forceRefresh off by default.
        /// </summary>
        Task<List<T>> GetItemAsync(bool forceRefresh = false);

        /// <summary>
        /// The raw query methods return a success flag, a list, or a single item.
        /// </summary>
        Task<bool> ExecuteNonQueryAsync(string query);
        Task<List<T>> ExecuteListQueryAsync(string query);
        Task<T> ExecuteItemQueryAsync(string query);
    }
}
