/*
 * Holds two ints, EffectiveReduction and EffectiveDamage, set once in the constructor and
 * read-only from outside. Their values are not checked.
 */
namespace Vellezo.Rlcs.Combat.Actions.Helpers.Shared
{
    public class ArmorReducedDamage
    {
        public ArmorReducedDamage(int effectiveReduction, int effectiveDamage)
        {
            EffectiveReduction = effectiveReduction;
            EffectiveDamage = effectiveDamage;
        }
        public int EffectiveReduction { get; private set;  }
        public int EffectiveDamage { get; private set;  }
    }
}
