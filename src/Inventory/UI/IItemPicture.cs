/*
 * Shows an item icon together with its crafting and material quality, both given as strings.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Inventory.UI
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface IItemPicture
    {
        void PublishItem(Sprite itemIcon, string craftingQ, string materialQ);
    }
}
