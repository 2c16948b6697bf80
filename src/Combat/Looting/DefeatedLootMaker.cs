/*
 * Builds a new loot object from a defeated-enemy plunderer and a container that starts with no
 * weapons, no armor and zero money.
 */
namespace Vellezo.Rlcs.Combat.Looting {
    using Vellezo.Rlcs.Equipment.Weapons;
    using Vellezo.Rlcs.Inventory.Slots;
    using System.Collections.Generic;
    using UnityEngine;

    [CreateAssetMenu(fileName = "DefeatedLootMaker", menuName = "Rlcs/Looting/LootMaker/Defeated")]
    public class DefeatedLootMaker : LootMaker {
        /// <summary>
        /// Passed to each plunderer this asset creates, which uses it to turn gear prices into
        /// money.
        /// </summary>
        [SerializeField]
        private LootMoneyScrapper scrapper;

        public override ILoot MakeLoot() {
            ILootPlunderer plunder = new DefeatedLootPlunderer(scrapper);
            ILootContainer container = new LootContainer(new List<IWeapon>(), new List<Vellezo.Rlcs.Equipment.Armors.Armor>(), 0);

            return new Loot(plunder, container);
        }
    }
}
