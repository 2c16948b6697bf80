/*
 * Carries an item's display name, fixed at construction, and a details text that stays null until
 * set. An empty name is what ItemDetailModalDisplay treats as nothing to show.
 */
namespace Vellezo.Rlcs.Inventory.UI
{
    public class ItemInfoForDisplay
    {
        private string name;
        private string details;

        public ItemInfoForDisplay(string name)
        {
            Name = name;
        }

        public string Name
        {
            get => name;
            private set => name = value;
        }

        public string Details
        {
            get => details;
            set => details = value;
        }
    }
}
