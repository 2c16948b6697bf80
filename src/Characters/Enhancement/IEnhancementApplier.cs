/*
 * Declares applying an enhancement to a player; the interface is internal because it has no access
 * modifier.
 */
namespace Vellezo.Rlcs.Characters.Enhancement
{
    interface IEnhancementApplier
    {
        void ApplyEnhancement(IPlayer player);
    }
}
