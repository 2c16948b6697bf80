/*
 * Serializable record of the inventory: three worn armor slots, a weapon, a shield, one stash list
 * per armor slot plus one for weapons, and a javelin type with its count. Private serialized
 * fields let Unity's serializer store them, while the public properties let other code fill the
 * record and read it back.
 */
using Vellezo.Rlcs.Management.Persistence.Data.Items;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// Saved state of the player's inventory: worn and held items, stashes and javelins.
    /// </summary>
    [Serializable]
    public class SavedInventory
    {
        [SerializeField]
        private SavedArmor helmet;
        [SerializeField]
        private SavedArmor armor;
        [SerializeField]
        private SavedArmor leggings;
        [SerializeField]
        private SavedWeapon weapon;
        [SerializeField]
        private SavedShield shield;
        /// <summary>
        /// Each stash kind has its own list; shields have none.
        /// </summary>
        [SerializeField]
        private List<SavedArmor> stashHelmets;
        [SerializeField]
        private List<SavedArmor> stashArmors;
        [SerializeField]
        private List<SavedArmor> stashLeggings;
        [SerializeField]
        private List<SavedWeapon> stashWeapons;
        /// <summary>
        /// Javelins are saved as one type plus a quantity rather than as one entry each.
        /// </summary>
        [SerializeField]
        private SavedWeapon javelinType;
        [SerializeField]
        private int javelinQty;

        /// <summary>
        /// Plain pass-through properties; the list setters assign references, so the caller and
        /// this record share the same list instances.
        /// </summary>
        public SavedArmor Helmet { get => helmet; set => helmet = value; }
        public SavedArmor Armor { get => armor; set => armor = value; }
        public SavedArmor Leggings { get => leggings; set => leggings = value; }
        public SavedWeapon Weapon { get => weapon; set => weapon = value; }
        public SavedShield Shield { get => shield; set => shield = value; }
        public List<SavedArmor> StashHelmets { get => stashHelmets; set => stashHelmets = value; }
        public List<SavedArmor> StashArmors { get => stashArmors; set => stashArmors = value; }
        public List<SavedArmor> StashLeggings { get => stashLeggings; set => stashLeggings = value; }
        public List<SavedWeapon> StashWeapons { get => stashWeapons; set => stashWeapons = value; }
        public SavedWeapon JavelinType { get => javelinType; set => javelinType = value; }
        public int JavelinQty { get => javelinQty; set => javelinQty = value; }

        /// <summary>
        /// A weapon was saved (JsonUtility writes an empty one for none).
        /// </summary>
        public bool HasValidWeapon => weapon != null && !string.IsNullOrEmpty(weapon.ItemId);
    }
}
