/*
 * Loads a character's stats for display and unloads them.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.UI.Stats
{
    public interface IFighterStatsAdapter
    {
        void LoadCharacter(ICharacter character);
        void UnloadCharacter();
    }
}
