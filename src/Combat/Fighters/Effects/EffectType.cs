/*
 * Effects a fighter can carry: three enclosed-space kinds, fatigued, tired, exhausted and slope.
 */
namespace Vellezo.Rlcs.Combat.Fighters.Effects
{
    public enum EffectType
    {
        EnclosedWeapon,
        EnclosedExemptPenalty,
        EnclosedDefense,
        Fatigued,
        Tired,
        Exhausted,
        Slope
    }
}
