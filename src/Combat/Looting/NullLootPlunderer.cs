/*
 * Plunderer that leaves the container unchanged, for loot that gains nothing from a defeated
 * character.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.Looting
{
    public class NullLootPlunderer : ILootPlunderer
    {
        public void PlunderDefeated(ICharacter defeated, ILootContainer container)
        {
            // Do nothing by default
        }
    }
}
