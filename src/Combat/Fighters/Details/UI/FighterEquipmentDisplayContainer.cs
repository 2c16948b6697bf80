/*
 * Forwards equipment display requests to the IFighterEquipmentDisplay component on the same
 * GameObject, which Awake caches; DisplayEquipment relies on Awake having run first.
 */
using Vellezo.Rlcs.Inventory;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    [RequireComponent(typeof(IFighterEquipmentDisplay))]
    public class FighterEquipmentDisplayContainer : MonoBehaviour
    {
        private IFighterEquipmentDisplay eqDisplay;

        public void DisplayEquipment(CharInventory inventory) { eqDisplay.DisplayEquipment(inventory); }

        private void Awake()
        {
            eqDisplay = GetComponent<IFighterEquipmentDisplay>();
        }
    }
}
