/*
 * Integer fatigue costs for attack, feint, knockdown and recover.
 */
namespace Vellezo.Rlcs.Combat.Settings
{
    public interface IFatigueCostSettings
    {
        int Attack { get; }
        int Feint { get; }
        int Knockdown { get; }

        int Recover { get; }
    }
}
