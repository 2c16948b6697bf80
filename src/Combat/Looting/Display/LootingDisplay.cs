/*
 * Opens the looting screen for a loot. It wraps the loot's items and money, snapshots the player's
 * equipment in a new tracker, and starts the screen UI with Close as its close callback, then sets
 * a spoils or finding title. Close raises Closed and destroys the wrapper maker, the screen UI and
 * this object.
 */
using System;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Looting.Display.UI;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Looting.Display
{
    public class LootingDisplay : MonoBehaviour, ILootingDisplay
    {
        [SerializeField]
        [Tooltip("Creates the loot wrapper used by the looting screen to access the loot items")]
        private LootWrapperMaker wrapperMaker;

        [SerializeField]
        [Tooltip("The main looting UI component")]
        private LootingScreenUI screenUI;

        public event EventHandler Closed;

        private Action OnCloseCallback;

        public void DisplayCombatLoot(ILoot loot)
        {
            DisplayLoot(loot);
            screenUI.SetSpoilsTitle();
        }

        public void DisplayFindingLoot(ILoot loot)
        {
            DisplayLoot(loot);
            screenUI.SetFindingTitle();
        }

        private void DisplayLoot(ILoot loot)
        {
            var lootWrapper = wrapperMaker.MakeWrapper(loot.ContainedWeapons, loot.ContainedArmors, loot.MoneyEquivalent);
            // A new tracker is made for each display, so the undo point is the equipment the
            // player has when this screen opens.
            var lootEqTracker = new LootEquipmentTracker(PlayerLocator.GetPlayer().Inventory);
            screenUI.InitScreen(lootWrapper, lootEqTracker, Close);
        }

        private void Close()
        {
            Closed?.Invoke(this, null);
            Destroy(wrapperMaker.gameObject);
            Destroy(screenUI.gameObject);
            Destroy(gameObject);
        }

        private void OnValidate()
        {
        }
    }
}
