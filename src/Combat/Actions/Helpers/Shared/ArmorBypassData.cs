/*
 * Records which armor piece an attack hit. Bypassed is true when no armor is set, as after the
 * internal parameterless constructor.
 */
using Vellezo.Rlcs.Equipment.Armors;

namespace Vellezo.Rlcs.Combat.Actions.Helpers.Shared
{
    public class ArmorBypassData
    {
        internal ArmorBypassData()
        {
        }

        public ArmorBypassData(Armor armorHit)
        {
            ArmorHit = armorHit;
        }

        public Armor ArmorHit { get; private set; }

        public bool Bypassed => ArmorHit == null;
    }
}
