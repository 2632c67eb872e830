/*
 * Asynchronous CRUD contract for a store of T keyed by string id. Each change reports success as a
 * bool, and GetItemsAsync takes a forceRefresh flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CylaLia.Models;

namespace CylaLia.Services
{
    public interface IDataStore<T>
    {
        Task<bool> AddItemAsync(T item);
        Task<bool> UpdateItemAsync(T item);
        Task<bool> DeleteItemAsync(T item);
        Task<T> GetItemAsync(string id);
        Task<IEnumerable<T>> GetItemsAsync(bool forceRefresh = false);
    }
}
