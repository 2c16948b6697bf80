using Vellezo.Rlcs.Inventory.UI;
using UnityEngine;

namespace Vellezo.Rlcs.Equipment
{
    /// <summary>
    /// Helmet and Greaves are members of their own, separate from Armor.
    /// </summary>
    public enum EquipmentType
    {
        Weapon,
        Armor,
        Helmet,
        Greaves,
        Shield,
        Throwing
    }

    /// <summary>
    /// DisplayName, Description, Price and Icon are methods rather than properties, so each call
    /// may compute its value again.
    /// </summary>
    public interface IItem
    {
        /// <summary>
        /// Identifies the type of collectable item in the past (database).
        /// </summary>
        string ItemId { get; }

        string DisplayName();

        string Description();

        int Price();

        Sprite Icon();

        EquipmentType EqType { get; }

        /// <summary>
        /// Attaches the item's image to a UI picture's frame.
        /// </summary>
        void PublishImage(IItemPicture picture, Sprite defaultIcon = null);
    }
}
