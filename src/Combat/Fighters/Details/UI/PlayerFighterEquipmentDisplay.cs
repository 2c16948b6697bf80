/*
 * Equipment display whose DisplayEquipment leaves the UI untouched for any inventory passed.
 */
using Vellezo.Rlcs.Inventory;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    public class PlayerFighterEquipmentDisplay : MonoBehaviour, IFighterEquipmentDisplay
    {
        public void DisplayEquipment(CharInventory inventory)
        {
        }
    }
}
