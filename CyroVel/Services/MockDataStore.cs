/*
 * In-memory IDataStore for Item, seeded with six items whose ids are fresh GUIDs on every
 * construction, so ids differ between instances. The single-item methods all work on one list with
 * no locking and report true. The list-based overloads, the query overloads and the parameterless
 * GetItemAsync throw NotImplementedException.
 */
using CyroVel.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyroVel.Services
{
    public class MockDataStore : IDataStore<Item>
    {
        /// <summary>
        /// The only state; every implemented method reads or edits this list.
        /// </summary>
        readonly List<Item> items;

        public MockDataStore()
        {
            items = new List<Item>()
            {
                new Item { Id = Guid.NewGuid().ToString(), Text = "First item", Description="This is an item description." },
                new Item { Id = Guid.NewGuid().ToString(), Text = "Second item", Description="This is an item description." },
                new Item { Id = Guid.NewGuid().ToString(), Text = "Third item", Description="This is an item description." },
                new Item { Id = Guid.NewGuid().ToString(), Text = "Fourth item", Description="This is an item description." },
                new Item { Id = Guid.NewGuid().ToString(), Text = "Fifth item", Description="This is an item description." },
                new Item { Id = Guid.NewGuid().ToString(), Text = "Sixth item", Description="This is an item description." }
            };
        }

        /// <summary>
        /// No duplicate check; an item whose Id already exists is added again.
        /// </summary>
        public async Task<bool> AddItemAsync(Item item)
        {
            items.Add(item);

            return await Task.FromResult(true);
        }

        /// <summary>
        /// Removes the first item with the same Id and appends the new one, so an updated item
        /// moves to the end. With no match, Remove gets null, nothing is removed, and the item is
        /// simply added.
        /// </summary>
        public async Task<bool> UpdateItemAsync(Item item)
        {
            var _item = items.Where((Item arg) => arg.Id == item.Id).FirstOrDefault();
            items.Remove(_item);
            items.Add(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            // An unknown id leaves the list unchanged and still yields true.
            var _item = items.Where((Item arg) => arg.Id == id).FirstOrDefault();
            items.Remove(_item);

            return await Task.FromResult(true);
        }

        /// <summary>
        /// Yields null when no item has that id.
        /// </summary>
        public async Task<Item> GetItemAsync(string id)
        {
            return await Task.FromResult(items.FirstOrDefault(s => s.Id == id));
        }

        public async Task<IEnumerable<Item>> GetItemsAsync(bool forceRefresh = false)
        {
            // Hands out the backing list itself, so later adds and removals show through the
            // returned sequence.
            return await Task.FromResult(items);
        }

        public Task<bool> AddItemAsync(List<Item> items, bool deletePrev = false)
        {
            throw new NotImplementedException();
        }

        public Task<bool> UpdateItemAsync(List<Item> items)
        {
            throw new NotImplementedException();
        }

        public Task<bool> DeleteItemAsync(Item item)
        {
            throw new NotImplementedException();
        }

        public Task<bool> DeleteItemAsync(List<Item> items)
        {
            throw new NotImplementedException();
        }

        public Task<List<Item>> GetItemAsync(bool forceRefresh = false)
        {
            throw new NotImplementedException();
        }

        public Task<bool> ExecuteNonQueryAsync(string query)
        {
            throw new NotImplementedException();
        }

        public Task<List<Item>> ExecuteListQueryAsync(string query)
        {
            throw new NotImplementedException();
        }

        public Task<Item> ExecuteItemQueryAsync(string query)
        {
            throw new NotImplementedException();
        }
    }
}
