using UnityEngine;

namespace Vellezo.Rlcs.Characters.Stats
{
    /// <summary>
    /// Per-character scriptable object data which allow the values for
    /// an enemy character's first instantiation to be set.
    /// These values get overwritten by the game save if they should exist in a previous a save file.
    /// 
    /// DO NOT MODIFY THIS.
    /// Check JsonCharacter.
    /// </summary>
    [CreateAssetMenu(fileName = "CommonInitialStats", menuName = "Rlcs/Character/InitialStats")]
    public class StatsDataInitializer : ScriptableObject, IStatsDataInitializer
    {
        /// <summary>
        /// Ranges reuse the StatSet constants, so the inspector limits follow them; StatSet clamps
        /// again when the values are applied.
        /// </summary>
        [SerializeField]
        [Range(StatSet.MinMood, StatSet.MaxMood)]
        private int mood;
        
        [SerializeField]
        [Range(StatSet.MinVirtue, StatSet.MaxVirtue)]
        private int virtue;

        public int Mood { get => mood; }
        public int Virtue { get => virtue; }
    }
}
