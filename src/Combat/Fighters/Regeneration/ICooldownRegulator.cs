/*
 * Controls a cooldown: adding an amount, reducing it, querying whether one is active, or resetting
 * it.
 */
namespace Vellezo.Rlcs.Combat.Fighters.Regeneration
{
    public interface ICooldownRegulator
    {
        void ReduceCooldown();
        void AddCooldown(int quantity);
        bool IsCooldown();
        void ResetCooldown();
    }
}
