/*
 * Plunders a defeated character into a supplied loot container.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Looting.Display;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;


namespace Vellezo.Rlcs.Combat.Looting
{
    public interface ILootPlunderer
    {
        void PlunderDefeated(ICharacter defeated, ILootContainer container);
    }
}
