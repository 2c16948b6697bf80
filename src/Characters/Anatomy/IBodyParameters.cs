/*
 * Read-only body values: damage range, anti-armor, reach, handiness and knockdown coefficient.
 */
namespace Vellezo.Rlcs.Characters.Anatomy {
    public interface IBodyParameters {
        int MaxDamage { get; }
        int MinDamage { get; }
        int AntiArmor { get; }
        int Reach { get; }
        float Handiness { get; }
        float KnockdownCoeff { get; }
    }
}
