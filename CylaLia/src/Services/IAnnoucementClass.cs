/*
 * Declares a generic contract with one asynchronous method that returns a sequence of T.
 */
using System.Collections.Generic;
using CylaLia.Models;
using System.Threading.Tasks;
using CylaLia.Database;

namespace CylaLia.Services
{
    public interface IAnnoucementClass<T>
    {
        Task<IEnumerable<T>> GetAnnoucements();
    }
}
