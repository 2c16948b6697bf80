/*
 * Loads a combat identified by a campaign name and a combat name.
 */
namespace Vellezo.Rlcs.Management.CombatLoading
{
    public interface ICombatLoader
    {
        void LoadCombat(string campaign, string combatName);
    }
}
