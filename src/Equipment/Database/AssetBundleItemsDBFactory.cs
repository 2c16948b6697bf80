/*
 * Loads the item asset bundles from streaming assets and builds an items database from the type
 * data in three of them. The constructor loads all nine bundles, one per configured name, and
 * keeps handles only to the armor, weapon and shield type bundles. MakeItemsDatabase then reads
 * every type asset from those three handles. It must run after a constructor whose bundle loads
 * succeeded.
 */
using UnityEngine;
using System.IO;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Equipment.Shields;

namespace Vellezo.Rlcs.Equipment.Database
{
    public class AssetBundleItemsDBFactory
    {
        private AssetBundleItemsConfiguration assetBundleItemsConfig;

        /// <summary>
        /// Only these bundles are kept, because MakeItemsDatabase queries them later.
        /// </summary>
        private AssetBundle weaponTypes;
        private AssetBundle armorTypes;
        private AssetBundle shieldTypes;

        /// <summary>
        /// Loading is eager and synchronous, in this fixed order. The configuration must be
        /// non-null before any Init call reads it. Handles to the other six bundles are discarded,
        /// but those bundles stay loaded until unloaded.
        /// </summary>
        public AssetBundleItemsDBFactory(AssetBundleItemsConfiguration assetBundleItemsConfig)
        {
            this.assetBundleItemsConfig = assetBundleItemsConfig;

            InitCommonFeatures();
            InitPictures();
            InitArmorComponents();
            InitWeaponComponents();
            InitArmorTypes();
            InitWeaponTypes();
            InitShieldTypes();
            InitArmorSpecific();
            InitWeaponSpecific();
        }

        /// <summary>
        /// Each call loads every asset of the given type from its bundle again and wraps the arrays
        /// in a new ItemsDatabase. If a type bundle failed to load, its field is null and the call
        /// throws.
        /// </summary>
        public IItemsDatabase MakeItemsDatabase()
        {
            var allArmorTypes = armorTypes.LoadAllAssets<ArmorTypeData>();
            var allWeaponTypes = weaponTypes.LoadAllAssets<WeaponTypeData>();
            var allShieldTypes = shieldTypes.LoadAllAssets<ShieldTypeData>();

            return new ItemsDatabase(allArmorTypes, allWeaponTypes, allShieldTypes);
        }

        private void InitCommonFeatures()
        {
            LoadItemsAssetBundle(assetBundleItemsConfig.CommonFeaturesName);
        }
        private void InitPictures()
        {
            LoadItemsAssetBundle(assetBundleItemsConfig.ItemPictures);
        }
        private void InitArmorComponents()
        {
            LoadItemsAssetBundle(assetBundleItemsConfig.ArmorComponentsName);
        }
        private void InitWeaponComponents()
        {
            LoadItemsAssetBundle(assetBundleItemsConfig.WeaponComponentsName);
        }
        private void InitArmorTypes()
        {
            armorTypes = LoadItemsAssetBundle(assetBundleItemsConfig.ArmorTypesName);
        }
        private void InitWeaponTypes()
        {
            weaponTypes = LoadItemsAssetBundle(assetBundleItemsConfig.WeaponTypesName);
        }
        private void InitShieldTypes()
        {
            shieldTypes = LoadItemsAssetBundle(assetBundleItemsConfig.ShieldTypesName);
        }
        private void InitArmorSpecific()
        {
            LoadItemsAssetBundle(assetBundleItemsConfig.ArmorSpecificName);
        }
        private void InitWeaponSpecific()
        {
            LoadItemsAssetBundle(assetBundleItemsConfig.WeaponSpecificName);
        }

        /// <summary>
        /// With ItemsFolder "Items" and name "armortypes", the result is
        /// &lt;streamingAssetsPath&gt;/Items/armortypes. AssetBundle.LoadFromFile returns null if
        /// the file cannot be loaded.
        /// </summary>
        private AssetBundle LoadItemsAssetBundle(string name)
        {
            return AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, Path.Combine(assetBundleItemsConfig.ItemsFolder, name)));
        }
    }
}
