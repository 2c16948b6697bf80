/*
 * Divisors for gains from shared kills and from wounded defeats.
 */
namespace Vellezo.Rlcs.Combat.Settings
{
    public interface IGainDivisorSettings
    {
        float SharedKillDivisor { get; }
        float WoundedDivisor { get; }
    }
}
