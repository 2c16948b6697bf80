/*
 * Shows loot from either a combat or a finding, and raises Closed when the display closes.
 */
using System;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;

namespace Vellezo.Rlcs.Combat.Looting.Display
{
    public interface ILootingDisplay
    {
        event EventHandler Closed;

        void DisplayCombatLoot(ILoot loot);
        void DisplayFindingLoot(ILoot loot);
    }
}
