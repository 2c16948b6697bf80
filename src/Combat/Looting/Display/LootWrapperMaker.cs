/*
 * Turns loot weapons and armors into item wrappers for the looting screen. Each wrapper gets a
 * details writer bound to the label set assigned in the inspector for its kind, and all of them
 * are packed with the money into a LootWrapper.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Inventory.UI.Items;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Looting.Display
{
    public class LootWrapperMaker : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Set of labels to display information on an armor")]
        private ArmorDetailsLabelSet armorDetailsLabelSet;
        [SerializeField]
        [Tooltip("Set of labels to display information on a weapon")]
        private WeaponDetailsLabelSet weaponDetailsLabelSet;

        public LootWrapper MakeWrapper(IEnumerable<IWeapon> weapons, IEnumerable<Armor> armors, int money)
        {
            // Weapons go in before armors; LootingScreenUI sorts rows by descending price with a
            // stable sort, so this order only decides among equal prices.
            var items = new List<IItemWrapper>();

            foreach (var loot in weapons)
            {
                items.Add(new WeaponWrapper(loot, new WeaponDetailsWriter(loot, weaponDetailsLabelSet)));
            }

            foreach (var loot in armors)
            {
                items.Add(new ArmorWrapper(loot, new ArmorDetailsWriter(loot, armorDetailsLabelSet)));
            }

            return new LootWrapper(items, money);
        }

        private void OnValidate()
        {
        }
    }
}
