/*
 * Turns a shield into display info, titled with its name and with details from a
 * ShieldDetailWriter that is given the label set.
 */
using Vellezo.Rlcs.Equipment.Shields;
using Vellezo.Rlcs.Inventory.UI.Items;

namespace Vellezo.Rlcs.Inventory.UI.InfoRetrievers
{
    public class ShieldDisplayInfoRetriever: IItemDisplayInfoRetriever
    {
        private Shield shield;
        private ShieldDetailsLabelSet labels;

        public ShieldDisplayInfoRetriever(Shield shield, ShieldDetailsLabelSet labels)
        {
            this.shield = shield;
            this.labels = labels;
        }

        public ItemInfoForDisplay RetrieveInfo()
        {
            // When no shield is held, this yields info with only an empty title rather than
            // reaching the writer with null.
            if (this.shield == null)
            {
                return new ItemInfoForDisplay(string.Empty);
            }

            IItemDetailsWriter writer = new ShieldDetailWriter(this.shield, this.labels);
            string itemDetails = writer.ProduceDetails();
            return new ItemInfoForDisplay(shield.DisplayName())
            {
                Details = itemDetails
            };
        }
    }
}
