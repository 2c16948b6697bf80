/*
 * Stores lists of armor, weapon and shield type assets, each found by its own search label, and
 * builds an items database from them. Rebuild replaces all three lists with what the retriever
 * returns for each label. MakeItemsDatabase passes the current lists to a new ItemsDatabase, so
 * the database reflects the labels only after a Rebuild.
 */
namespace Vellezo.Rlcs.Management.Repository {
    using System.Collections.Generic;
    using Vellezo.Rlcs.Equipment.Armors;
    using Vellezo.Rlcs.Equipment.Database;
    using Vellezo.Rlcs.Equipment.Shields;
    using Vellezo.Rlcs.Equipment.Weapons;
    using UnityEngine;

    [System.Obsolete("No longer used since the introduction for AssetBundles for the Item database")]
    public class AssetsRepository : ScriptableObject {
        [Header("Armors")]
        [SerializeField]
        private string armorsSearchLabel;
        [SerializeField]
        private List<ArmorTypeData> armorTypes = new List<ArmorTypeData>();

        [Space(10)]
        [Header("Weapons")]
        [SerializeField]
        private string weaponsSearchLabel;
        [SerializeField]
        private List<WeaponTypeData> weaponTypes;

        [Header("Shields")]
        [SerializeField]
        private string shieldsSearchLabel;
        [SerializeField]
        private List<ShieldTypeData> shieldTypes;

        public void Rebuild(IAssetsRetriever assetsRetriever) {
            // Each list is reassigned rather than appended to, so every rebuild drops the previous
            // contents.
            this.armorTypes = assetsRetriever.RetrieveAssets<ArmorTypeData>(this.armorsSearchLabel);
            this.weaponTypes = assetsRetriever.RetrieveAssets<WeaponTypeData>(this.weaponsSearchLabel);
            this.shieldTypes = assetsRetriever.RetrieveAssets<ShieldTypeData>(this.shieldsSearchLabel);
        }

        public IItemsDatabase MakeItemsDatabase() {
            return new ItemsDatabase(this.armorTypes, this.weaponTypes, this.shieldTypes);
        }
    }
}
