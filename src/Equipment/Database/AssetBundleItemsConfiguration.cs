/*
 * Holds the asset bundle names for items, set in the Unity Inspector and read by the item database
 * factory. Each name is a bundle file name inside ItemsFolder, which the factory resolves under
 * the streaming assets path. All values are private serialized fields exposed only through
 * get-only properties, so code can read the setup but cannot change it at runtime.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Database
{
    public class AssetBundleItemsConfiguration : ScriptableObject
    {
        /// <summary>
        /// Folder relative to Application.streamingAssetsPath, not an absolute path; the factory
        /// combines it with every bundle name below.
        /// </summary>
        [SerializeField]
        [Tooltip("Item AssetBundles folder name")]
        private string itemsFolder;

        [SerializeField]
        [Tooltip("Common item features asset bundle name")]
        private string commonFeaturesName;

        [SerializeField]
        [Tooltip("Armor components asset bundle name")]
        private string armorComponentsName;

        [SerializeField]
        [Tooltip("Weapon components asset bundle name")]
        private string weaponComponentsName;

        [SerializeField]
        [Tooltip("Armor types asset bundle name")]
        private string armorTypesName;

        /// <summary>
        /// The factory reads WeaponTypeData assets from this bundle when it builds the database.
        /// </summary>
        [SerializeField]
        [Tooltip("Weapon types asset bundle name")]
        private string weaponTypesName;

        [SerializeField]
        [Tooltip("Shield types asset bundle name")]
        private string shieldTypesName;

        [SerializeField]
        [Tooltip("Armor specific asset bundle name")]
        private string armorSpecificName;

        [SerializeField]
        [Tooltip("Weapon specific asset bundle name")]
        private string weaponSpecificName;

        /// <summary>
        /// Like the other names, this is a bundle file name that is combined with ItemsFolder.
        /// </summary>
        [SerializeField]
        [Tooltip("Item pictures asset bundle")]
        private string itemPictures;

        /// <summary>
        /// These getters return the serialized strings as they are; a field left blank in the
        /// Inspector comes back empty.
        /// </summary>
        public string ItemsFolder { get { return itemsFolder; } }
        public string CommonFeaturesName { get { return commonFeaturesName; } }
        public string ArmorComponentsName { get { return armorComponentsName; } }
        public string WeaponComponentsName { get { return weaponComponentsName; } }
        public string ArmorTypesName { get { return armorTypesName; } }
        public string WeaponTypesName { get { return weaponTypesName; } }
        public string ShieldTypesName { get { return shieldTypesName; } }
        public string ArmorSpecificName { get { return armorSpecificName; } }
        public string WeaponSpecificName { get { return weaponSpecificName; } }
        public string ItemPictures { get { return itemPictures; } }
    }
}
