/*
 * Backs a slot button: it publishes the slot's image, supplies item details, and creates the stash
 * content shown for that slot.
 */
using Vellezo.Rlcs.Inventory.UI.Stash;

namespace Vellezo.Rlcs.Inventory.UI.Slots
{
    /// <summary>
    /// 
    /// PATTERNS: FACTORY METHOD
    /// </summary>
    public interface ISlotButtonItem
    {
        void PublishImage();
        IStashDisplayContent CreateStashDisplayContent();
        ItemInfoForDisplay GetItemDetails();
    }
}
