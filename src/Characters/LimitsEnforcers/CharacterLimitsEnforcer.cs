/*
 * Clamps an integer into the minimum and maximum read from an injected limits settings object, so
 * callers never need to compare bounds themselves.
 */
using Vellezo.Rlcs.Combat.Settings;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.LimitsEnforcers
{
    public class CharacterLimitsEnforcer : ICharacterLimitsEnforcer
    {
        private ICharacterLimitsSettings limitsSettings;

        public CharacterLimitsEnforcer(ICharacterLimitsSettings limitsSettings)
        {
            this.limitsSettings = limitsSettings;
        }

        public int EnforceLimits(int value)
        {
            // The bounds are read on every call, so any change in the settings applies at once;
            // for example, with bounds 0 and 100, 150 becomes 100 and -5 becomes 0.
            return Mathf.Clamp(value, limitsSettings.MinValue, limitsSettings.MaxValue);
        }
    }
}
