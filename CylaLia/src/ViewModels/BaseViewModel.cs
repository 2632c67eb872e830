/*
 * Holds a busy flag and title, and fetches the Item store from ServiceLocator on each read.
 */
using CylaLia.Helpers;
using CylaLia.Models;
using CylaLia.Services;

namespace CylaLia.ViewModels
{
    public class BaseViewModel
    {
        public IDataStore<Item> DataStore => ServiceLocator.Instance.Get<IDataStore<Item>>();

        public bool IsBusy { get; set; }

        public string Title { get; set; }
    }
}
