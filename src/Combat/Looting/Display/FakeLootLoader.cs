/*
 * Builds loot from the weapon data, armor data and money set in the inspector, then shows it as
 * combat spoils on the looting display of the same object. The loot uses a plunderer that does
 * nothing.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Looting.Display
{
    [RequireComponent(typeof(ILootingDisplay))]
    public class FakeLootLoader : MonoBehaviour
    {
        [SerializeField]
        private WeaponSpecificData[] weapons;
        [SerializeField]
        private ArmorSpecificData[] armors;

        [SerializeField]
        private int money;

        private ILootingDisplay mainDisplay;

        /// <summary>
        /// Fetched in Awake so the display reference is ready before Start uses it.
        /// </summary>
        private void Awake()
        {
            mainDisplay = GetComponent<ILootingDisplay>();
        }

        private void Start()
        {
            // Each data entry makes a new weapon, and entries are kept in inspector order.
            List<IWeapon> weaponsList = new List<IWeapon>();
            foreach (var weapon in weapons)
            {
                weaponsList.Add(weapon.MakeWeapon());
            }
            List<Armor> armorsList = new List<Armor>();
            foreach (var armor in armors)
            {
                armorsList.Add(armor.MakeArmor());
            }

            var fakeLoot = new Loot(new NullLootPlunderer(), new LootContainer(weaponsList, armorsList, money));

            mainDisplay.DisplayCombatLoot(fakeLoot);
        }
    }
}
