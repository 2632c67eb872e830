/*
 * Lists items from the shared data store for the browse page. LoadItemsCommand replaces the
 * observable collection with the store's current items; IsBusy guards it, so a load started during
 * another load is ignored. AddItemCommand shows a new item at once and then saves it to the store.
 */
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using CylaLia.Models;
using CylaLia.Services;
using CylaLia.ViewModels;
using CylaLia.Helpers;
namespace CylaLia.ViewModels
{
    public class ItemsViewModel : BaseViewModel
    {
        public ObservableCollection<Item> Items { get; set; }
        public Command LoadItemsCommand { get; set; }
        public Command AddItemCommand { get; set; }

        public ItemsViewModel()
        {
            Title = "Browse";
            Items = new ObservableCollection<Item>();
            // The async lambdas become async void actions, so Execute returns before loading
            // finishes.
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            AddItemCommand = new Command<Item>(async (item) => await AddItem(item));
        }

        async Task ExecuteLoadItemsCommand()
        {
            // A load already in progress makes this call a no-op.
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                var items = await DataStore.GetItemsAsync(true);
                // The list is cleared before refilling so items are not duplicated across loads. A
                // failure in GetItemsAsync leaves the old list in place; a failure during the loop
                // leaves it partly filled.
                Items.Clear();
                foreach (var item in items)
                {
                    Items.Add(item);
                }
            }
            catch (Exception)
            {
                
            }
            finally
            {
                // Reset in finally so that a failed load does not block later loads.
                IsBusy = false;
            }
        }
        async Task AddItem(Item item)
        {
            // The item is added to the visible list before the store call, so it shows while the
            // save is still running.
            Items.Add(item);

            await DataStore.AddItemAsync(item);
        }
    }
}
