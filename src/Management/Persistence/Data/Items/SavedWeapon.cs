/*
 * Serializable saved weapon that stores the item id from SavedItem plus a weapon quality, which is
 * set in the constructor and read through Quality.
 */
using Vellezo.Rlcs.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data.Items
{
    [System.Serializable]
    public class SavedWeapon : SavedItem
    {
        [SerializeField]
        private PlainWeaponQuality quality;

        public SavedWeapon(string itemId, PlainWeaponQuality quality) : base(itemId)
        {
            Quality = quality;
        }

        public PlainWeaponQuality Quality { get => quality; private set => quality = value; }
    }
}
