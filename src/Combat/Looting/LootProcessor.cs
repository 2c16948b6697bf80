/*
 * Gives a loot to the player by moving every weapon and armor into inventory storage and adding
 * its money, and creates the looting display from a prefab.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Looting.Display;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Looting
{
    public class LootProcessor : ScriptableObject, ILootProcessor
    {
        [SerializeField]
        private LootingDisplay lootDisplayPrefab;

        public void AcquireLoot(IPlayer player, ILoot loot)
        {
            foreach (var weapon in loot.ContainedWeapons)
            {
                player.Inventory.ToStorage(weapon);
            }
            foreach (var armor in loot.ContainedArmors)
            {
                player.Inventory.ToStorage(armor);
            }
            player.Money.ChangeMoney(loot.MoneyEquivalent);
        }

        public ILootingDisplay InstantiateLootDisplay()
        {
            // Each call returns a fresh instance, which the caller receives as an ILootingDisplay.
            return Object.Instantiate(lootDisplayPrefab);
        }

        private void OnValidate()
        {
        }
    }
}
