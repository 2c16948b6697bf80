/*
 * Exposes the awareness and quickness penalties that equipment imposes, as integers.
 */
namespace Vellezo.Rlcs.Inventory.Penalties
{
    public interface IEqPenaltyApplier
    {
        int AwarenessPenalty { get; }
        int QuicknessPenalty { get; }
    }
}
