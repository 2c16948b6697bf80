/*
 * Saved shield item that stores nothing beyond the item id in SavedItem.
 */
namespace Vellezo.Rlcs.Management.Persistence.Data.Items
{
    [System.Serializable]
    public class SavedShield : SavedItem
    {
        public SavedShield(string itemId) : base(itemId)
        {
        }
    }
}
