/*
 * Unity asset holding one slot descriptor for each of the six equipment slots. MakeInventory
 * passes the asset itself to the CharInventory constructor, which reads the six template
 * properties to build its slots. The properties have public setters, so templates changed at
 * runtime apply to every inventory made afterwards.
 */
using Vellezo.Rlcs.Equipment;
using Vellezo.Rlcs.Inventory.Slots;
using Vellezo.Rlcs.Characters.Anatomy;
using UnityEngine;

namespace Vellezo.Rlcs.Inventory
{
    [CreateAssetMenu(fileName = "HumanoidInventoryTpl", menuName = "Rlcs/Single/Inventory/HumanoidInventoryTpl")]
    public class InventoryMaker : ScriptableObject
    {
        [SerializeField]
        private SlotDescriptor helmetTpl;

        [SerializeField]
        private SlotDescriptor armorTpl;

        [SerializeField]
        private SlotDescriptor leggingsTpl;

        [SerializeField]
        private SlotDescriptor weaponTpl;

        [SerializeField]
        private SlotDescriptor shieldTpl;

        [SerializeField]
        private SlotDescriptor javelinTpl;

        public SlotDescriptor HelmetTpl { get => helmetTpl; set => helmetTpl = value; }
        public SlotDescriptor ArmorTpl { get => armorTpl; set => armorTpl = value; }
        public SlotDescriptor LeggingsTpl { get => leggingsTpl; set => leggingsTpl = value; }
        public SlotDescriptor WeaponTpl { get => weaponTpl; set => weaponTpl = value; }
        public SlotDescriptor ShieldTpl { get => shieldTpl; set => shieldTpl = value; }
        public SlotDescriptor JavelinTpl { get => javelinTpl; set => javelinTpl = value; }

        public CharInventory MakeInventory(IBodyParameters bodyParams)
        {
            return new CharInventory(this, bodyParams);
        }
    }
}
