/*
 * Passes character loading and unloading on to the health, stance and fatigue circle gauges and to
 * the next-fatigue-level icon. Which stat each gauge draws depends only on the stats reader placed
 * beside it. The icon display receives the character's stats directly.
 */
using Vellezo.Rlcs.Characters;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI.Stats.Gauges
{
    public class GaugeFighterStatsAdapter : MonoBehaviour, IFighterStatsAdapter
    {
        [SerializeField]
        private CombatCircleGauge healthGauge;

        [SerializeField]
        private CombatCircleGauge stanceGauge;

        [SerializeField]
        private CombatCircleGauge fatigueGauge;

        [SerializeField]
        private NextFatigueLevelDisplay nextFatigueLevelDisplay;

        public void LoadCharacter(ICharacter character)
        {
            this.healthGauge.LoadCharacter(character);
            this.stanceGauge.LoadCharacter(character);
            this.fatigueGauge.LoadCharacter(character);
            this.nextFatigueLevelDisplay.LoadStats(character.Stats);
        }

        public void UnloadCharacter()
        {
            this.healthGauge.UnloadCharacter();
            this.stanceGauge.UnloadCharacter();
            this.fatigueGauge.UnloadCharacter();
            this.nextFatigueLevelDisplay.UnloadStats();
        }

        private void OnValidate()
        {
        }
    }
}
