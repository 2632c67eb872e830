/*
 * Holds one Item for a detail page and uses its Text as the page title. With no item, Title and
 * Item stay at their defaults.
 */
using CylaLia.Models;

namespace CylaLia.ViewModels
{
    public class ItemDetailViewModel : BaseViewModel
    {
        public Item Item { get; set; }
        public ItemDetailViewModel(Item item = null)
        {
            if (item != null)
            {
                Title = item.Text;
                Item = item;
            }
        }
    }
}
