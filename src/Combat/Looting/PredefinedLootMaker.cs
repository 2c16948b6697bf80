/*
 * Asset that makes loot from fixed inspector lists. Each call builds new weapons and armors from
 * the data entries, keeps the set money, and wraps them in a container with a plunderer that does
 * nothing.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Looting
{
    [CreateAssetMenu(fileName = "PredefinedLootMaker", menuName = "Rlcs/Looting/LootMaker/Predefined")]
    public class PredefinedLootMaker : LootMaker
    {
        [SerializeField]
        private List<WeaponSpecificData> weapons;
        [SerializeField]
        private List<ArmorSpecificData> armors;
        [SerializeField]
        private int money;

        public override ILoot MakeLoot()
        {
            /*
             * The plunderer is a null by default, set another kind of plunderer if needed.
             */
            ILootPlunderer plunderer = new NullLootPlunderer();

            // New lists are made on each call, so each loot gets its own container contents and
            // adding to one loot does not change another.
            List<IWeapon> weaponsList = new List<IWeapon>();
            foreach (var w in weapons)
            {
                weaponsList.Add(w.MakeWeapon());
            }

            List<Armor> armorsList = new List<Armor>();
            foreach (var a in armors)
            {
                armorsList.Add(a.MakeArmor());
            }

            ILootContainer container = new LootContainer(weaponsList, armorsList, money);
            return new Loot(plunderer, container);
        }
    }
}
