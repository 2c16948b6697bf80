/*
 * Shows a title derived from the given character.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    public interface IFighterTitleDisplay
    {
        void SetFighterTitle(ICharacter character);
    }
}
