/*
 * Editor-configured asset that builds a timed combat end. Each MakeTimedEnd rolls a round limit
 * between the two configured rounds using the given random source, then pairs it with the
 * configured narration, so separate combats can get different limits.
 */
using Vellezo.Rlcs.Dialogue;
using Vellezo.Rlcs.Rng;
using UnityEngine;
using UnityEngine.Serialization;

namespace Vellezo.Rlcs.Combat.Timers
{
    [CreateAssetMenu(fileName = "TimedEndCombatFactory", menuName = "Rlcs/Combat/TimedEndFactory")]
    public class TimedEndCombatFactory : ScriptableObject, ITimedEndCombatFactory
    {
        [SerializeField]
        [Tooltip("Min round of forced combat end")]
        private int roundMin;

        [SerializeField]
        [Tooltip("Min round of forced combat end")]
        private int roundMax;

        [SerializeField]
        [Tooltip("Narration to launch when the round limit is reached")]
        private Narration timedEndNarration;


        public ITimedEndCombat MakeTimedEnd(IRandom random)
        {
            int roundLimit = random.RollInterval(roundMin, roundMax);
            return new TimedEndCombat(roundLimit, timedEndNarration);
        }
    }
}
