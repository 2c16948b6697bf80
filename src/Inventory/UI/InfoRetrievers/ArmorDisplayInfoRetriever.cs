/*
 * Builds the display text for one armor piece. The piece's name becomes the title, and the details
 * come from an ArmorDetailsWriter using the given labels.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Inventory.Slots;
using Vellezo.Rlcs.Inventory.UI.Items;

namespace Vellezo.Rlcs.Inventory.UI.InfoRetrievers
{
    public class ArmorDisplayInfoRetriever: IItemDisplayInfoRetriever
    {
        private Armor armor;
        private ArmorDetailsLabelSet labels;

        public ArmorDisplayInfoRetriever(Armor armor, ArmorDetailsLabelSet labels)
        {
            this.armor = armor;
            this.labels = labels;
        }

        public ItemInfoForDisplay RetrieveInfo()
        {
            // An empty slot passes null here. The result then carries only an empty title, so the
            // caller can display it without a check of its own.
            if (armor == null)
            {
                return new ItemInfoForDisplay(string.Empty);
            }

            IItemDetailsWriter writer = new ArmorDetailsWriter(armor, this.labels);
            string itemDetails = writer.ProduceDetails();

            return new ItemInfoForDisplay(armor.DisplayName())
                {
                    Details = itemDetails
                };
        }
    }
}
