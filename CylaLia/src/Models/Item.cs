/*
 * Plain item record with a string id, display text and description, used by the item data store
 * and the item view models.
 */
using System.ComponentModel;

namespace CylaLia.Models
{
    public class Item
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
    }
}
